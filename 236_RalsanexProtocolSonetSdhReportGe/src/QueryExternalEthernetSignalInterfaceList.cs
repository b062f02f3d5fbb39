/*
 * Typed int list for external Ethernet signal interfaces: it adds nothing to QueryIntList, but
 * lets a list sized by count satisfy ComExternalEthernetSignalInterfaceList.
 */
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalEthernetSignalInterfaceList : QueryIntList, ComExternalEthernetSignalInterfaceList       
    {              
        public QueryExternalEthernetSignalInterfaceList(int count) : base(count)
        {            
        }                
    }
}
