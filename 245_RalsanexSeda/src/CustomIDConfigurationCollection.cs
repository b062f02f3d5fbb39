/*
 * A list of custom-ID configurations whose Clone copies each entry; the cast back to
 * CustomIDConfiguration holds because the inherited Clone keeps each item's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CustomIDConfigurationCollection : Collection<CustomIDConfiguration>, ICloneable
    {
        [NonSerialized]
        private CustomIDConfiguration[] loadedItems;

        public CustomIDConfigurationCollection()
        {
        }

        /// <summary>
        /// Wraps the given list without copying it, as Collection&lt;T&gt; does.
        /// </summary>
        public CustomIDConfigurationCollection(IList<CustomIDConfiguration> list) : base(list)
        {
        }
        
        public virtual object Clone()
        {
            var clone = new CustomIDConfigurationCollection();
            foreach (var item in Items)
            {
                var cloneable = item as ICloneable;
                // Null entries fail this test and are added back as null.
                if (cloneable != null)
                    clone.Add((CustomIDConfiguration)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }
    }
}
