/*
 * Reuses QueryIntList, created with a given count, as the ComErrorTypeList interop list type.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryErrorTypeList : QueryIntList, 
        ComErrorTypeList
    {

        public QueryErrorTypeList(int count)
            : base(count)
        {
        }
    }
}
