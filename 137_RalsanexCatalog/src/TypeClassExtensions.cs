using System;
using System.Reflection;

namespace Ralsanex.Catalog
{
    public static class TypeClassExtensions
    {
        /// <summary>
        /// Looks only at the type itself and not at its base classes.
        /// </summary>
        public static TAttribute GetAttribute<TAttribute>(this Type type) where TAttribute : Attribute
        {
            return type.GetAttribute<TAttribute>(false);
        }

        /// <summary>
        /// Retrieve an attribute from Type, Return null if not present
        /// </summary>
        /// <typeparam name="TAttribute">Attribute to retrieve</typeparam>
        /// <param name="type">Type to look into</param>
        /// <param name="inherit">True for inherit from parent type or derived type</param>
        /// <returns>TAttribute, null if not found</returns>
        public static TAttribute GetAttribute<TAttribute>(this Type type, bool inherit) where TAttribute : Attribute
        {
            // With inherit set, base classes are searched too. An attribute declared with
            // Inherited = false, such as SerializeIncludingBaseAttribute, is still found only on
            // the type that carries it.
            object[] objCustomAttributes = type.GetCustomAttributes(typeof(TAttribute), inherit);
            if (objCustomAttributes == null || objCustomAttributes.Length == 0)
            {
                return null;
            }
            // Only the first match is returned when the attribute is applied more than once.
            return (objCustomAttributes[0] as TAttribute);
        }
    }
}
