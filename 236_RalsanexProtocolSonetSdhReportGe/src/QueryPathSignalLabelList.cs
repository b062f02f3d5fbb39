/*
 * Integer list typed as ComPathSignalLabelList; its public constructor only passes the element
 * count to QueryIntList.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryPathSignalLabelList : QueryIntList,
       ComPathSignalLabelList
    {
        public QueryPathSignalLabelList(int count)
            : base(count)
        {
        }
    }
}
