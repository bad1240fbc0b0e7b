using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Ixdalin.Utilities.Reflection
{
    /// <summary>
    /// Type helpers and a search for the places where an object is referenced in an object graph.
    /// </summary>
    public static class Reflection
    {
        #region Types

        /// <summary>
        /// Gets the real type of an object: a lazy-loading proxy gives the type it stands for.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Its type.</returns>
        public static Type GetType(object obj)
        {
            Type type = obj.GetType();

            while (type.BaseType != null && type.GetInterface("INHibernateProxy") != null)
            {
                type = type.BaseType;
            }

            return type;
        }

        /// <summary>
        /// Gets the name of the member an expression reads, e.g. x => x.Name gives "Name".
        /// </summary>
        public static string GetMemberName<T>(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body;

            // Value-type members are boxed by a Convert node around the member access.
            if (body is UnaryExpression)
            {
                body = ((UnaryExpression)body).Operand;
            }

            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>
        /// Gets every class (abstract ones included) of the base type's assembly that derives from it.
        /// </summary>
        public static List<Type> GetSubClassList(Type baseType)
        {
            List<Type> list = new List<Type>();

            foreach (Type type in baseType.Assembly.GetTypes())
            {
                if (type.IsSubclassOf(baseType))
                {
                    list.Add(type);
                }
            }

            return list;
        }

        /// <summary>
        /// Gets the classes of the interface's assembly that can be created and implement it.
        /// </summary>
        public static List<Type> GetInterfaceClassList(Type interfaceType)
        {
            List<Type> list = new List<Type>();

            foreach (Type type in interfaceType.Assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && interfaceType.IsAssignableFrom(type))
                {
                    list.Add(type);
                }
            }

            return list;
        }

        /// <summary>
        /// Tells whether a type implements an interface (or derives from a class).
        /// </summary>
        public static bool ImplementsInterface(Type type, Type interfaceType)
        {
            return interfaceType.IsAssignableFrom(type);
        }
        #endregion

        #region Reference Search

        /// <summary>
        /// Tells whether the target is referenced anywhere below the root.
        /// </summary>
        /// <param name="root">Object the search starts from.</param>
        /// <param name="target">Object looked for.</param>
        /// <param name="recursive">False looks at the root's own properties only.</param>
        /// <param name="ignore">References (object and property name) that do not count.</param>
        public static bool ReferenceExists(object root, object target, bool recursive, List<FindResult> ignore)
        {
            return Search(root, target, recursive, ignore, true).Count > 0;
        }

        /// <summary>
        /// Tells whether the target is referenced by the items of the root's named collections.
        /// </summary>
        public static bool ReferenceExists(object root, List<string> collectionNames, object target)
        {
            return SearchCollections(root, collectionNames, target, true).Count > 0;
        }

        /// <summary>
        /// Gets every place below the root where the target is referenced.
        /// </summary>
        public static List<FindResult> FindAllReferences(object root, object target, bool recursive, List<FindResult> ignore)
        {
            return Search(root, target, recursive, ignore, false);
        }

        /// <summary>
        /// Gets every place in the items of the root's named collections where the target is referenced.
        /// </summary>
        public static List<FindResult> FindAllReferences(object root, List<string> collectionNames, object target)
        {
            return SearchCollections(root, collectionNames, target, false);
        }

        private static List<FindResult> SearchCollections(object root, List<string> collectionNames, object target, bool stopAtFirst)
        {
            List<FindResult> results = new List<FindResult>();
            HashSet<object> visited = new HashSet<object>(ReferenceComparer.Instance);

            foreach (string collectionName in collectionNames)
            {
                PropertyInfo property = FindProperty(root, collectionName);
                IEnumerable items = property == null ? null : property.GetValue(root, null) as IEnumerable;

                if (items == null)
                {
                    continue;
                }

                foreach (object item in items)
                {
                    Walk(item, target, true, null, stopAtFirst, visited, results);

                    if (stopAtFirst && results.Count > 0)
                    {
                        return results;
                    }
                }
            }

            return results;
        }

        private static List<FindResult> Search(object root, object target, bool recursive, List<FindResult> ignore, bool stopAtFirst)
        {
            List<FindResult> results = new List<FindResult>();
            Walk(root, target, recursive, ignore, stopAtFirst, new HashSet<object>(ReferenceComparer.Instance), results);
            return results;
        }

        private static void Walk(object obj, object target, bool recursive, List<FindResult> ignore, bool stopAtFirst,
            HashSet<object> visited, List<FindResult> results)
        {
            if (obj == null || obj == target || !IsSearchable(obj.GetType()) || !visited.Add(obj))
            {
                return;
            }

            foreach (PropertyInfo property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0 || IsIgnored(obj, property, ignore)
                    || FindProperty(obj, property.Name).DeclaringType != property.DeclaringType)
                {
                    // A property hidden by a "new" one of a derived class counts once, as the derived one.
                    continue;
                }

                object value;
                try
                {
                    value = property.GetValue(obj, null);
                }
                catch (TargetInvocationException)
                {
                    continue;
                }

                if (value == null || value is string || value.GetType().IsValueType)
                {
                    continue;
                }

                List<object> children = new List<object>();
                if (value is IEnumerable)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        children.Add(item);
                    }
                }
                else
                {
                    children.Add(value);
                }

                if (children.Contains(target))
                {
                    results.Add(new FindResult(obj, property.Name));

                    if (stopAtFirst)
                    {
                        return;
                    }
                }

                if (recursive)
                {
                    foreach (object child in children)
                    {
                        Walk(child, target, true, ignore, stopAtFirst, visited, results);

                        if (stopAtFirst && results.Count > 0)
                        {
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the public property of that name, the most derived one where a class hides another.
        /// </summary>
        private static PropertyInfo FindProperty(object obj, string name)
        {
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    return property;
                }
            }

            return null;
        }

        private static bool IsIgnored(object obj, PropertyInfo property, List<FindResult> ignore)
        {
            object[] attributes = property.GetCustomAttributes(typeof(ReflectionIgnoreAttribute), true);
            if (attributes.Length > 0 && ((ReflectionIgnoreAttribute)attributes[0]).Ignore)
            {
                return true;
            }

            if (ignore != null)
            {
                foreach (FindResult result in ignore)
                {
                    if (result.FoundObject == obj && result.PropertyName == property.Name)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only the program's own classes are walked; framework and library objects are leaves.
        /// </summary>
        private static bool IsSearchable(Type type)
        {
            if (type.IsValueType || type == typeof(string) || type.IsArray)
            {
                return false;
            }

            string assemblyName = type.Assembly.GetName().Name;
            return !(assemblyName == "mscorlib" || assemblyName == "System" || assemblyName.StartsWith("System.")
                || assemblyName.StartsWith("NHibernate") || assemblyName.StartsWith("Iesi.") || assemblyName.StartsWith("log4net")
                || assemblyName.StartsWith("Microsoft."));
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
        #endregion
    }
}
