/*
 * A QueryIntList of the given count exposed as ComTraceFormatList, with no members of its own.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTraceFormatList: QueryIntList, ComTraceFormatList
	{
		public QueryTraceFormatList(int count):base(count)
		{
		}


	}
}
