using System;
using System.Reflection;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Shallow copy of one object's fields into another object of the same or a derived type.
    /// </summary>
    public static class ObjectCopy
    {
        /// <summary>
        /// Copies every instance field of the source's class hierarchy into the destination;
        /// referenced objects and lists are shared, not cloned.
        /// </summary>
        /// <param name="source">Object copied from.</param>
        /// <param name="destination">Object copied into.</param>
        public static void Copy(object source, object destination)
        {
            for (Type type = source.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                // Fields of a class the destination does not derive from have nowhere to go.
                if (!type.IsInstanceOfType(destination))
                {
                    continue;
                }

                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    field.SetValue(destination, field.GetValue(source));
                }
            }
        }
    }
}
