using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Ixdalin.Utilities
{
    /// <summary>
    /// Copies objects field by field: into another object of the same or a derived type, or into a
    /// new object, shallow or deep. Lazy-loading proxies are copied as the object they stand for,
    /// with the data the proxy holds, and persistent collections become plain lists (so the copy
    /// can be written as XML).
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

        /// <summary>
        /// Makes a new object of the source's class with the source's field values.
        /// </summary>
        /// <param name="source">Object copied.</param>
        /// <param name="deep">True also copies the program's objects and the lists the source refers
        /// to (each once, so shared references and cycles stay as they are); false shares them.</param>
        /// <returns>The copy.</returns>
        public static object Copy(object source, bool deep)
        {
            return Copy(source, deep, new Dictionary<object, object>(ReferenceComparer.Instance));
        }

        private static object Copy(object source, bool deep, Dictionary<object, object> copies)
        {
            source = Unproxy(source);

            object copy;
            if (copies.TryGetValue(source, out copy))
            {
                return copy;
            }

            Type type = source.GetType();
            while (type.Assembly.FullName.Contains("Proxy") && type.BaseType != null)
            {
                type = type.BaseType;
            }

            copy = FormatterServices.GetUninitializedObject(type);
            copies.Add(source, copy);

            for (Type level = type; level != null && level != typeof(object); level = level.BaseType)
            {
                foreach (FieldInfo field in level.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(source);
                    field.SetValue(copy, deep ? CopyValue(value, field.FieldType, copies) : value);
                }
            }

            return copy;
        }

        /// <summary>
        /// Deep copy of a field's value: the program's objects and all collections are copied, the
        /// other framework objects (strings, fonts, types...) are shared.
        /// </summary>
        private static object CopyValue(object value, Type declaredType, Dictionary<object, object> copies)
        {
            if (value == null || value is string || value.GetType().IsValueType || value is Type || value is Delegate)
            {
                return value;
            }

            value = Unproxy(value);
            object copy;
            if (copies.TryGetValue(value, out copy))
            {
                return copy;
            }

            if (value is Array)
            {
                Array array = (Array)value;
                Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                copies.Add(value, arrayCopy);
                for (int i = 0; i < array.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(array.GetValue(i), array.GetType().GetElementType(), copies), i);
                }
                return arrayCopy;
            }

            if (!IsFramework(value.GetType()))
            {
                return Copy(value, true, copies);
            }

            if (!(value is IEnumerable))
            {
                return value;
            }

            if (value is IDictionary)
            {
                IDictionary dictionary = (IDictionary)CreateCollection(value, declaredType, typeof(Dictionary<,>), typeof(Hashtable));
                copies.Add(value, dictionary);
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    dictionary.Add(CopyValue(entry.Key, typeof(object), copies), CopyValue(entry.Value, typeof(object), copies));
                }
                return dictionary;
            }

            if (value is IList)
            {
                IList list = (IList)CreateCollection(value, declaredType, typeof(List<>), typeof(ArrayList));
                copies.Add(value, list);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, typeof(object), copies));
                }
                return list;
            }

            // Other collections (e.g. sets) are copied through the Add method of a plain set.
            Type elementType = ElementType(value.GetType());
            Type setType = elementType == null ? null : typeof(HashSet<>).MakeGenericType(elementType);
            if (setType != null && declaredType.IsAssignableFrom(setType))
            {
                object set = Activator.CreateInstance(setType);
                copies.Add(value, set);
                MethodInfo add = setType.GetMethod("Add");
                foreach (object item in (IEnumerable)value)
                {
                    add.Invoke(set, new[] { CopyValue(item, elementType, copies) });
                }
                return set;
            }

            return value;
        }

        /// <summary>
        /// A new empty collection: of the value's own class when that is the framework's plain one
        /// with a parameterless constructor, else (e.g. a persistent collection) the generic plain
        /// collection of its element type(s).
        /// </summary>
        private static object CreateCollection(object value, Type declaredType, Type genericPlain, Type plain)
        {
            Type type = value.GetType();
            string assembly = type.Assembly.GetName().Name;
            bool plainFramework = assembly == "mscorlib" || assembly == "System" || assembly.StartsWith("System.");
            if (plainFramework && type.GetConstructor(Type.EmptyTypes) != null)
            {
                return Activator.CreateInstance(type);
            }

            foreach (Type contract in type.GetInterfaces())
            {
                if (contract.IsGenericType && (contract.GetGenericTypeDefinition() == typeof(IDictionary<,>) || contract.GetGenericTypeDefinition() == typeof(IList<>)))
                {
                    Type plainType = genericPlain.MakeGenericType(contract.GetGenericArguments());
                    if (plainType.GetGenericArguments().Length == contract.GetGenericArguments().Length && declaredType.IsAssignableFrom(plainType))
                    {
                        return Activator.CreateInstance(plainType);
                    }
                }
            }

            return Activator.CreateInstance(plain);
        }

        private static Type ElementType(Type type)
        {
            foreach (Type contract in type.GetInterfaces())
            {
                if (contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                {
                    return contract.GetGenericArguments()[0];
                }
            }

            return null;
        }

        /// <summary>
        /// The object a lazy-loading proxy stands for (loaded if need be); other objects as they are.
        /// </summary>
        private static object Unproxy(object obj)
        {
            Type proxy = obj.GetType().GetInterface("INHibernateProxy");
            if (proxy == null)
            {
                return obj;
            }

            PropertyInfo initializerProperty = proxy.GetProperty("HibernateLazyInitializer");
            object initializer = initializerProperty.GetValue(obj, null);
            return initializerProperty.PropertyType.GetMethod("GetImplementation", Type.EmptyTypes).Invoke(initializer, null);
        }

        private static bool IsFramework(Type type)
        {
            string name = type.Assembly.GetName().Name;
            return name == "mscorlib" || name == "System" || name.StartsWith("System.") || name.StartsWith("Microsoft.")
                || name.StartsWith("NHibernate") || name.StartsWith("Iesi.");
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
