/*
 * Pairs a link element with a sub-link element.
 */
using Ralsanex.Olm;

namespace Ralsanex.Renderer.Olm.Models
{
	public class ViewportGroupElementObject
    {
		public LinkElement GroupElement { get; set; }

        public SubLinkElement SubLinkElement { get; set; }
    }
}
