/*
 * Tcm receive browser with injection, statistic and configuration IDs. The injection and
 * configuration each have a control, while the statistic has only its ID.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITATcmHoRx : IBrowser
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
