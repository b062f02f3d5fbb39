/*
 * Typed int list for external Ethernet signal rates: all storage comes from QueryIntList, sized by
 * count, and the class exists to satisfy ComExternalEthernetSignalRateList.
 */
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalEthernetSignalRateList : QueryIntList, ComExternalEthernetSignalRateList
    {
        public QueryExternalEthernetSignalRateList(int count) : base(count)
        {            
        }                
    }
}
