/*
 * Turns on iOS safe-area padding for a content page and, each time the safe-area insets change,
 * publishes them as two app-wide resources.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.Opm.MobileApp.Views
{
    public class SafeContentPage : ContentPage
    {
        public SafeContentPage()
        {
            PropertyChanged += OnPropertyChanged;

            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored, so the resources update only when the insets
            // change.
            if (e.PropertyName == "SafeAreaInsets")
            {
                Thickness safeInsets = On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();

                // The top inset is set to zero, so only the left, right and bottom insets are
                // shared. The negated copy turns a bottom inset of 34 into -34, which can cancel
                // that padding when used as a margin.
                Xamarin.Forms.Application.Current.Resources["BottomSafeAreaInsets"] = new Thickness(safeInsets.Left, 0, safeInsets.Right, safeInsets.Bottom);
                Xamarin.Forms.Application.Current.Resources["NegativeBottomSafeAreaInsets"] = new Thickness(safeInsets.Left * -1, 0, safeInsets.Right * -1, safeInsets.Bottom * -1);
            }
        }
    }
}
