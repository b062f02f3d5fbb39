/*
 * Groups the Lo receive browsers. Unlike the Ho group, it adds a separate FgTu3 view.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITALoBrowserRx : IBrowser
	{
		ITALoRx Fg
		{
			get;
		}

		ITATcmLoRx Tcm
		{
			get;
		}

		ITATu3Rx FgTu3
		{
			get;
		}
	}
}
