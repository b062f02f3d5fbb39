/*
 * Typed int list for GFP CDF UPI values, sized by count in QueryIntList and exposed as
 * ComGfpCdfUpiList.
 */
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpCdfUpiList : QueryIntList, ComGfpCdfUpiList
    {                
        public QueryGfpCdfUpiList(int count) : base(count)
        {            
        }                
    }
}
