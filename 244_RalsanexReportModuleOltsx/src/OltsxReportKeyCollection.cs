/*
 * Holds report keys in order and adds lookup by their Key value through linear scans; TryGetKey
 * builds on the string indexer, while ContainsKey scans separately.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsanex.Report.Module.Oltsx
{
    public class OltsxReportKeyCollection : Collection<OltsxReportKey>
    {
        public OltsxReportKeyCollection() : base()
        { }

        public OltsxReportKeyCollection(IList<OltsxReportKey> list)
            : base(list)
        { }

        public OltsxReportKey this[string key]
        {
            get
            {
                // Keys may repeat, so the first match in list order wins; with no match this
                // yields the default value.
                return Items.FirstOrDefault(i => i.Key == key);
            }
        }

        public bool ContainsKey(string key)
        {
            return Items.Any(i => i.Key == key);
        }

        public bool TryGetKey(string key, out OltsxReportKey reportKey)
        {
            reportKey = this[key];
            // A default result from the indexer reads as not found.
            return reportKey != null;
        }
    }
}
