using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// A cell that leads to another page when tapped.
    /// </summary>
    public class NavigationViewCell : CommandViewCell
    {
    }
}
