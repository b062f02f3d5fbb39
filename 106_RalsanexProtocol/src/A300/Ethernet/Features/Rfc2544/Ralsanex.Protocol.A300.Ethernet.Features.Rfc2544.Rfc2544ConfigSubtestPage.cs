/*
 * Nests a parameterless, void-returning delegate type inside this partial protocol page class.
 */
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{
	public partial class Rfc2544ConfigSubtestPage : ProtocolPage
	{
		public delegate void RequestPageModleDelegate();
	}
}
