/*
 * Integer list typed as ComPatternList; its public constructor just hands the element count to
 * QueryIntList.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryPatternList : QueryIntList,
       ComPatternList
    {
        public QueryPatternList(int count)
            : base(count)
        {
        }
    }
}
