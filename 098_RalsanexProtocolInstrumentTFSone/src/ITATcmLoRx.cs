/*
 * Declares exactly the same members and types as ITATcmHoRx, so the Ho and Lo Tcm receive views
 * differ only in interface type.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITATcmLoRx : IBrowser
	{
		IDbObjectID TcmInjectionID
		{
			get;
		}

		IDbObjectID TcmStatisticID
		{
			get;
		}

		IDbObjectID TcmConfigurationID
		{
			get;
		}

		IDbTcmInjectionRxCtrl TcmInjectionOperation
		{
			get;
		}

		IDbTcmConfigurationRxCtrl TcmConfigurationOperation
		{
			get;
		}
	}
}
