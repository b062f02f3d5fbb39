/*
 * Typed int list for external timing interface types: sized by count in QueryIntList and exposed
 * as ComExternalTimingInterfaceTypeList.
 */
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalTimingInterfaceTypeList : QueryIntList, ComExternalTimingInterfaceTypeList
    {        
        public QueryExternalTimingInterfaceTypeList(int count) : base(count)
        {            
        }                
    }
}
