using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// A button of a page's bottom toolbar.
    /// </summary>
    public class ToolbarButton : ExtendedButton
    {
    }
}
