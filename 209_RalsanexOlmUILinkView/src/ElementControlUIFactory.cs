/*
 * Maps an element display size to a matching link element UI, wrapping the given control in either
 * the Default or the Lite implementation.
 */
using Ralsanex.FastReporter.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    class ElementControlUIFactory
    {
        internal static ILinkElementControlUI GetLinkElementUI(Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize displayCriteria,LinkElementControl elementControl)
        {
            switch (displayCriteria)
            {
                case Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.Default:
                    return new DefaultLinkElementControl(elementControl);
                case Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementSize.Lite:
                    return new LiteLinkElementControl(elementControl);
                default:
                    // Any other size yields null, so callers must check the result before use.
                    return null;

            }
        }
    }
}
