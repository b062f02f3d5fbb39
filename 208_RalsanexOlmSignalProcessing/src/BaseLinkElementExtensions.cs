// The element tests that files of this library call on an element itself (linkElement.IsGroup()) where the OLM model
// (207) declares them as static methods of BaseLinkElement taking the element: these hand on to them.
using Ralsanex.Olm;

namespace Ralsanex.Olm.SignalProcessing
{
    internal static class BaseLinkElementExtensions
    {
        internal static bool IsGroup(this BaseLinkElement linkElement)
        {
            return BaseLinkElement.IsGroup(linkElement);
        }

        internal static bool IsSub(this BaseLinkElement linkElement)
        {
            return BaseLinkElement.IsSub(linkElement);
        }
    }
}
