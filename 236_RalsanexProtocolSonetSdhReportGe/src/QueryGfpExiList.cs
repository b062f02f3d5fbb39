/*
 * Typed int list for GFP extension modes; the count is passed straight to QueryIntList.
 */
using Instrument    = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	public class QueryGfpExiList : QueryIntList, Instrument.ComGfpExiList
	{
        public QueryGfpExiList(int count) : base(count){}
    }
}
