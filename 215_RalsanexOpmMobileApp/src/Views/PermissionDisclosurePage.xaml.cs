/*
 * Shows the permission disclosures as a carousel of two items, location and analytics, each with
 * its own image, label and texts. The location text depends on whether the app runs on Android or
 * iOS. The next handler moves one item forward, and on the last item it runs the close command of
 * the view model.
 */
using Ralsanex.Opm.MobileApp.ViewModels;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ralsanex.Opm.MobileApp.Resources;
using Application = Xamarin.Forms.Application;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PermissionDisclosurePage : ContentPage
    {
        internal PermissionDisclosurePage(PermissionDisclosureViewModel viewModel)
        {
            // On Android the location item also gets a usage description, while on iOS it stays
            // null. Only the analytics item sets SettingsDescription.
            PermissionDisclosures = new List<PermissionDisclosureItemViewModel>
            {
                new PermissionDisclosureItemViewModel
                {
                    Image = "ic_location",
                    Label = AppResources.GeolocationLabel,
                    Description = Device.RuntimePlatform == Device.Android ? AppResources.LocationRequestDescriptionAndroid : AppResources.LocationRequestDescriptionIOS,
                    UsageDescription = Device.RuntimePlatform == Device.Android ? AppResources.LocationUsageDescription : null
                },
                new PermissionDisclosureItemViewModel
                {
                    Image = "ic_data_collection",
                    Label = AppResources.AnalyticsLabel,
                    Description = AppResources.AnalyticsRequestDescription,
                    UsageDescription = AppResources.AnalyticsUsageDescription,
                    SettingsDescription = AppResources.AnalyticsSettingsDescription
                }
            };
            InitializeComponent();
            // The binding context is the view model and not the page, so NextPage gets the close
            // command by casting it.
            BindingContext = viewModel;
        }

        public List<PermissionDisclosureItemViewModel> PermissionDisclosures { get; }

        private void NextPage(object sender, System.EventArgs args)
        {
            // With two items, the positions are 0 and 1. At 0 a press moves to 1, and at 1 it runs
            // the close command.
            if (CarouselView.Position < PermissionDisclosures.Count - 1)
            {
                CarouselView.Position += 1;
            }
            else
            {
                (BindingContext as PermissionDisclosureViewModel)?.ClosePermissionDisclosurePageCommand.ExecuteIfCan(null);
            }
        }
    }
}
