/*
 * Root receive browser. From it a caller reaches the RsMs, Ho and Lo receive groups, and through
 * them each per-layer receive view.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
	/// <summary>
	/// Description of ITFSonetSdhBrowserRx.
	/// </summary>
	public interface ITFSonetSdhBrowserRx : ITFSonetSdhBrowser
	{
		ITARsMsBrowserRx RsMs
		{
			get;
		}
		
		ITAHoBrowserRx Ho
		{
			get;
		}
		
		ITALoBrowserRx Lo
		{
			get;
		}
	}
}
