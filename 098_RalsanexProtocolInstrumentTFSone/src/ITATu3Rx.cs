/*
 * Tu3 receive browser with the same IDs as ITAHoRx and ITALoRx. Its InjectionOperation uses the
 * BasePath receive control, as ITAHoRx does, not the Lp one used by ITALoRx.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITATu3Rx : IBrowser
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
