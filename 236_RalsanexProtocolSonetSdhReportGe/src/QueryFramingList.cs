/*
 * Typed int list for framings: storage sized by count comes from QueryIntList, and the class makes
 * it usable as ComFramingList.
 */
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryFramingList : QueryIntList, ComFramingList
    {                
        public QueryFramingList(int count) : base(count)
        {            
        }                
    }
}
