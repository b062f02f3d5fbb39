using System;
using System.Collections.ObjectModel;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Base of the contract's named collections: items by position, by name (Indexof) and by instance,
    /// and a Clone that each collection defines for its own item type.
    /// </summary>
    public abstract class BaseCollection<T> : Collection<T>
    {
        public abstract Int32 Indexof(String name);

        public Int32 Indexof(T item)
        {
            return IndexOf(item);
        }

        public abstract BaseCollection<T> Clone();
    }
}
