/*
 * Groups the Lo transmit browsers. Besides Fg and Tcm, it has Tu3-specific Fg and OhGroup views
 * alongside the Lop OhGroup.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITALoBrowserTx : IBrowser
	{
		ITAFgLoTx Fg
		{
			get;
		}

		ITATcmLoTx Tcm
		{
			get;
		}

		ITAFgTu3Tx FgTu3
		{
			get;
		}

		ITALopOhGroup OhGroup
		{
			get;
		}

		ITATu3OhGroup Tu3OhGroup
		{
			get;
		}
	}
}
