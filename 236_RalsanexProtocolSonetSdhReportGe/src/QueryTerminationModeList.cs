/*
 * A QueryIntList of the given count exposed as ComTerminationModeList; it declares no members, so
 * every list behaviour comes from QueryIntList.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using Ralsanex.Kernos.Globalization;
	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QueryTerminationModeList: QueryIntList, ComTerminationModeList
	{
		public QueryTerminationModeList(int count):base(count)
		{
		}
	}
}
