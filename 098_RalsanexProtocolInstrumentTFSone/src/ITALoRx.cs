/*
 * Has the same IDs as ITAHoRx, including the G828 and M2101 near and far Epms statistics. Its one
 * control, InjectionOperation, uses the Lp receive control type instead of the BasePath one.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITALoRx : IBrowser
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

		IDbLpInjectionRxCtrl InjectionOperation
		{
			get;
		}
	}
}
