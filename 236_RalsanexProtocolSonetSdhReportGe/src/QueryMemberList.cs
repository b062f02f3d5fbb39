/*
 * Provides a string list of fixed size that also satisfies ComMemberList, with all its storage and
 * access inherited from QueryStringList.
 */
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    // memberList
    public class QueryMemberList : QueryStringList, ComMemberList
    {
        /// <summary>
        /// The list starts with count empty strings; entries are filled afterwards through the
        /// indexer or SetValue.
        /// </summary>
        public QueryMemberList(int count) : base(count) { }
    }
    
}
