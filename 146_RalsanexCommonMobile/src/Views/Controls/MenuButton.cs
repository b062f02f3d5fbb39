using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// A button of the side menu.
    /// </summary>
    public class MenuButton : ExtendedButton
    {
    }
}
