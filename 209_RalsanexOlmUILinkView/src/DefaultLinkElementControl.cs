/*
 * Default-size link element UI that adds nothing of its own: both Design and construction pass
 * straight to the base class.
 */
namespace Ralsanex.Olm.UI.LinkView
{
    class DefaultLinkElementControl:LinkElementControlBase
    {
        public override void Design()
        {
            base.Design();
        }

        internal DefaultLinkElementControl(LinkElementControl control) : base(control)
        {


        }
    }
}
