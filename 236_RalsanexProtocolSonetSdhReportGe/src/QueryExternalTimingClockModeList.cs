/*
 * Typed int list for external timing clock modes: it inherits all storage from QueryIntList, sized
 * by count, and exposes it as ComExternalTimingClockModeList.
 */
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryExternalTimingClockModeList : QueryIntList, ComExternalTimingClockModeList
    {              
        public QueryExternalTimingClockModeList(int count) : base(count)
        {            
        }                
    }
}
