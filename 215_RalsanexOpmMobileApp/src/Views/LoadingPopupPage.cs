using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    /// <summary>
    /// A popup with a running activity indicator, shown while a long task is in progress.
    /// </summary>
    public class LoadingPopupPage : PopupPage
    {
        public LoadingPopupPage()
        {
            CloseWhenBackgroundIsClicked = false;
            Content = new ActivityIndicator { IsRunning = true, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        }
    }
}
