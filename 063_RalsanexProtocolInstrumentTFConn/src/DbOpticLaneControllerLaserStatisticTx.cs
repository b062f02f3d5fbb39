/*
 * Declares a transmit-side laser statistic for an optic lane controller that adds no fields or
 * members of its own; everything it carries comes from DbBaseStatistic.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
#pragma warning disable 0618
	[Serializable]
	public class DbOpticLaneControllerLaserStatisticTx : DbBaseStatistic, IDbOpticLaneControllerLaserStatisticTx
	{
		public DbOpticLaneControllerLaserStatisticTx()
		{
		}
	}
	#pragma warning restore 0618
}
