/*
 * A QueryIntList of the given count exposed as ComSynchStatusMessageList; no members are added, so
 * all list behaviour comes from QueryIntList.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QuerySynchStatusMessageList: QueryIntList, ComSynchStatusMessageList
	{
		public QuerySynchStatusMessageList(int count):base(count)
		{
		}


	}

}
