using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace CodeBetter.Json.Helpers
{
    /// <summary>
    /// Json tools to handle lists.
    /// If List<> is correctly defined, for example :
    ///  - serializable & declared in the use or base classes
    ///  - empty constructor
    /// it's not necessary to use json converter attributes
    /// </summary>
    internal static class ListHelper
    {
        /// <summary>
        /// Arrays give their element type, and generic types give their first type argument, so
        /// Dictionary&lt;K,V&gt; gives K. Anything else falls back to object.
        /// </summary>
        public static Type GetListItemType(Type enumerableType)
        {
            if (enumerableType.IsArray)
            {
                return enumerableType.GetElementType();
            }

            if (enumerableType.IsGenericType)
            {
                return enumerableType.GetGenericArguments()[0];
            }

            return typeof(object);
        }

        private static readonly Type _IReadonlyGenericType = typeof(ReadOnlyCollection<>);

        // Creates the array which will be assigned to the field/property.
        public static Array ToArray(List<object> container, Type itemType)
        {
            // Array.Copy converts each object into itemType, and an element that does not fit
            // makes it throw.
            Array array = Array.CreateInstance(itemType, container.Count);
            Array.Copy((Array)container.ToArray(), 0, array, 0, container.Count);
            return array;
        }

        // Creates the list which will be assigned to the field/property.
        public static IList CreateContainer(Type listType, Type listItemType, out bool isReadOnly)
        {
            // default initialization
            isReadOnly = false;
            
            // first, handle case of arrays
            if (listType.IsArray)
            {
                // Items for an array are gathered in an untyped list first, and ToArray then
                // builds the typed array from it.
                return new List<object>();
            }

            // second, check for non readonly collections
            if (listType.GetConstructor(BindingFlags.Instance | BindingFlags.Public, null, new Type[] { }, null) != null)
            {
                // A type with a public parameterless constructor is built as itself. The cast
                // fails when that type does not implement IList.
                return (IList)Activator.CreateInstance(listType);
            }

            // third, check for readonly collections
            // (not enough to support all cases, but okay for general use)
            if (listType.IsGenericType && _IReadonlyGenericType.IsAssignableFrom(listType.GetGenericTypeDefinition()))
            {
                // A read-only collection cannot be filled in place, so a typed List<> is returned
                // and isReadOnly reports this.
                isReadOnly = true;
                Type specificListType = typeof(List<>).MakeGenericType(listItemType);
                return (IList)Activator.CreateInstance(specificListType);
            }
            return new List<object>();
        }
    }
}
