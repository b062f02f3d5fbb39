namespace Ralsanex.Opm.Cidm.Olts
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>The results of one or more OLTS tests.</summary>
    public class OltsResultCollection : Collection<LinkResult>, ICloneable
    {
        /// <summary>Copies each result into a new collection.</summary>
        public object Clone()
        {
            var copy = new OltsResultCollection();
            foreach (var result in this)
                copy.Add((LinkResult)result?.Clone());
            return copy;
        }
    }
}
