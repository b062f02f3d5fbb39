/*
 * Bundles the Rs and Ms transmit browsers under one object.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	public interface ITARsMsBrowserTx : IBrowser
	{
		ITARsTx Rs
		{
			get;
		}

		ITAMsTx Ms
		{
			get;
		}
	}
}
