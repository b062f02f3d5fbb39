using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// The standards of the brief of a measurement of the exchange data model.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "CidmStandardCollection")]
    public class StandardCollection : Collection<Standard>, ICloneable
    {
        public StandardCollection()
        {
        }

        public StandardCollection(IList<Standard> list)
            : base(list)
        {
        }

        /// <summary>A deep copy: each standard is cloned.</summary>
        public virtual object Clone()
        {
            var cloned = new StandardCollection();
            foreach (Standard standard in this.Items)
            {
                cloned.Add(standard == null ? null : (Standard)standard.Clone());
            }
            return cloned;
        }
    }
}
