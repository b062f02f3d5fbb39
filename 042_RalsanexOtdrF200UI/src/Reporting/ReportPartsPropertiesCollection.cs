/*
 * Deep-copies a list of report cell settings. Clone builds a new collection and adds a clone of
 * each element in order, while a null element is added as null, so the copy keeps the same count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI.Reporting
{
    public class ReportPartsPropertiesCollection : Collection<ReportPartsProperties>, ICloneable
    {
        public ReportPartsPropertiesCollection() { }

        /// <summary>
        /// Collection&lt;T&gt; wraps the passed list instead of copying it, so later changes to
        /// that list show through.
        /// </summary>
        public ReportPartsPropertiesCollection(IList<ReportPartsProperties> list) : base(list) { }

        public virtual object Clone()
        {
            ReportPartsPropertiesCollection result = new ReportPartsPropertiesCollection();
            
            ICloneable clone;
            foreach (ReportPartsProperties element in Items)
            {
                clone = element;
                if (clone == null)
                    result.Add(element);
                else
                    result.Add((ReportPartsProperties)clone.Clone());
            }

            return result;
        }
    }
}
