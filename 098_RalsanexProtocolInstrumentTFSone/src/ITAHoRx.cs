/*
 * Receive-side browser exposing the IDs of statistic and injection objects, plus four Epms
 * statistic IDs: G828 and M2101, each near and far. InjectionOperation is the only control it
 * offers.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITAHoRx : IBrowser
	{
		IDbObjectID StatisticID
		{
			get;
		}

		IDbObjectID OhStatisticID
		{
			get;
		}

		IDbObjectID InjectionID
		{
			get;
		}

		IDbObjectID PtrAdjStatisticID
		{
			get;
		}

		IDbObjectID EpmsStatisticG828IsmNearID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticM2101IsmNearID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticG828IsmFarID
		{
			get;
		}
		
		IDbObjectID EpmsStatisticM2101IsmFarID
		{
			get;
		}

		IDbBasePathInjectionRxCtrl InjectionOperation
		{
			get;
		}
	}
}
