/*
 * Rs receive browser, with its overhead statistic IDs given as a list. Unlike ITAMsRx, it exposes
 * only the near G829 Epms statistic ID, with no far or M2101 ones.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITARsRx : IBrowser
	{
		IDbObjectID RsStatisticID
		{
			get;
		}

		IList<IDbObjectID> RsOhStatisticID
		{
			get;
		}
		
		IDbObjectID RsInjectionID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticG829IsmNearID
		{
			get;
		}

		IDbRsInjectionRxCtrl RsInjectionOperation
		{
			get;
		}
	}
}
