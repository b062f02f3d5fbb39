/*
 * Supplies two pieces of the App class's XAML setup. One loads the App's XAML definition into the
 * instance at runtime. The other builds a bottom toolbar ControlTemplate from code. The template
 * reads several application resources, and some lookups happen only when the template is
 * instantiated, so the resources must exist before any control uses it.
 */
using Ralsanex.Common;
using Ralsanex.Common.Mobile.Information;
using Ralsanex.Common.Mobile.Interactives.File.FilePicker;
using Ralsanex.Common.Mobile.Interactives.File.FileSharer;
using Ralsanex.Common.Mobile.Interactives.Email;
using Ralsanex.Core;
using Ralsanex.Logging;
using Ralsanex.Logging.Sinks;
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.MobileApp.Logging;
using Ralsanex.Opm.MobileApp.ViewModels.Devices;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Ralsanex.Opm.MobileApp.ViewModels.Settings;
using DryIoc;
using Ralsanex.Opm.MobileApp.Models.Devices;
using Ralsanex.Opm.MobileApp.Models.Resources;
using Ralsanex.Opm.MobileApp.Models.Settings;
using Ralsanex.Opm.MobileApp.Models.Measurements;
using Xamarin.Forms;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Xamarin;
using Ralsanex.Mpc;
using Ralsanex.Ppm;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Ralsanex.Opm.MobileApp
{
    public partial class App : Application
    {
        private void __InitComponentRuntime ()
        {
            // Parses the XAML associated with the App type and applies it to this instance,
            // including the resource dictionary that the template below indexes.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(App));
        }

        private ControlTemplate CreateBottomToolbarTemplate ()
        {
            // The factory lambda runs each time the template is applied, so every templated
            // control receives its own layout tree rather than a shared one.
            return new ControlTemplate (() =>
            {
                // Resources["..."] is evaluated at instantiation time, and a missing key makes the
                // ResourceDictionary indexer throw.
                var layout = new StackLayout
                {
                    Spacing = 0,
                    BackgroundColor = (Color)Resources["BottomToolbarBackgroundColor"]
                };
                // Dynamic bindings, unlike the direct lookups above, follow later changes to these
                // resource values, so the insets can be updated after the template is applied.
                layout.SetDynamicResource (Layout.PaddingProperty, "BottomSafeAreaInsets");
                layout.SetDynamicResource (View.MarginProperty, "NegativeBottomSafeAreaInsets");

                // Thin 0.5-unit separator line drawn above the toolbar content.
                layout.Children.Add (new BoxView
                {
                    VerticalOptions = LayoutOptions.End,
                    Style = (Style)Resources["SectionHorizontalSeparatorLine"],
                    HeightRequest = 0.5
                });

                // Slot where the templated control's own content appears, fixed at 30 units high
                // with 5 units of padding on every side.
                layout.Children.Add (new ContentPresenter
                {
                    VerticalOptions = LayoutOptions.End,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 30,
                    Padding = new Thickness (5)
                });

                return layout;
            });
        }
    }
}
