/*
 * Root transmit browser, mirroring the receive one. It leads to the RsMs, Ho and Lo transmit
 * groups and their per-layer views.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITFSonetSdhBrowserTx.
	/// </summary>
	public interface ITFSonetSdhBrowserTx : ITFSonetSdhBrowser
	{
		ITARsMsBrowserTx RsMs
		{
			get;
		}
		
		ITAHoBrowserTx Ho
		{
			get;
		}
		
		ITALoBrowserTx Lo
		{
			get;
		}
	}
}
