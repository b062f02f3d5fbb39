/*
 * A QueryIntList of the given count exposed as ComSsBitsList; it adds no members of its own.
 */
namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	using Ralsanex.Protocol.SonetSdh.Instrument8100;
	using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

	public class QuerySsBitsList: QueryIntList, ComSsBitsList
	{
		public QuerySsBitsList(int count):base(count)
		{
		}


	}

}
