/*
 * Groups the Ho transmit browsers: the Fg, Tcm and OhGroup transmit views.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITAHoBrowserTx : IBrowser
	{
		ITAFgHoTx Fg
		{
			get;
		}

		ITATcmHoTx Tcm
		{
			get;
		}

		ITAHoOhGroup OhGroup
		{
			get;
		}
	}
}
