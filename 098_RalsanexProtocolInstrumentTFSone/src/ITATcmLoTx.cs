/*
 * Declares the same members and types as ITATcmHoTx; only the interface type tells the Ho and Lo
 * Tcm transmit views apart.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITATcmLoTx : IBrowser
	{
		IDbObjectID TcmInjectionID
		{
			get;
		}

		IDbObjectID TcmConfigurationID
		{
			get;
		}

		IDbTcmInjectionTxCtrl TcmInjectionOperation
		{
			get;
		}

		IDbTcmConfigurationTxCtrl TcmConfigurationOperation
		{
			get;
		}
	}
}
