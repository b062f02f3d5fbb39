/*
 * Typed int list for GFP channel CMF UPI values, sized by count in QueryIntList and exposed as
 * ComGfpChannelCmfUpiList.
 */
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Protocol;
using Ralsanex.Protocol.SonetSdh.ReportGenerator8100.Properties;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryGfpChannelCmfUpiList : QueryIntList, ComGfpChannelCmfUpiList
    {
        public QueryGfpChannelCmfUpiList(int count) : base(count)
        {            
        }                
    }
}
