using Xamarin.Forms;

namespace Ralsanex.Common.Mobile.Views.Controls
{
    /// <summary>
    /// An image cell that leads to another page when tapped (its Command).
    /// </summary>
    public class NavigationImageCell : ImageCell
    {
    }
}
