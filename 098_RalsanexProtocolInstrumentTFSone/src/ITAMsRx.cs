/*
 * Ms receive browser. The overhead statistic IDs come as a list rather than a single ID, and the
 * Epms statistics use G829 where the path browsers use G828.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITAMsRx : IBrowser
	{
		IDbObjectID MsStatisticID
		{
			get;
		}

		IList<IDbObjectID> MsOhStatisticID
		{
			get;
		}

		IDbObjectID MsOhInjectionID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticG829IsmNearID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticM2101IsmNearID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticG829IsmFarID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticM2101IsmFarID
		{
			get;
		}

		IDbMsOhInjectionRxCtrl MsOhInjectionOperation
		{
			get;
		}
	}
}
