/*
 * Code-behind for a page that binds a route-linking view model and forwards UI events to its
 * commands. Search text runs the search command once it reaches a length set in the "Settings"
 * configuration section, and a tapped list item runs the link command. The soft keyboard is hidden
 * when search is pressed or the page disappears.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.Configuration;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.CalvaVel.App.Pages
{
    [ExcludeFromCodeCoverage]
    public partial class OpticalRouteLinkPage
    {
        private readonly ViewModels.OpticalRouteLinkViewModel _viewModel;
        private readonly Configuration.AppConfiguration       _configuration;

        public OpticalRouteLinkPage(ViewModels.OpticalRouteLinkViewModel vm, IConfiguration configuration)
        {
            InitializeComponent();

            // GetRequiredSection throws if "Settings" is missing, and the settings are read once
            // here.
            _configuration = configuration.GetRequiredSection("Settings").Get<Configuration.AppConfiguration>();
            BindingContext = _viewModel = vm;

            On<iOS>().SetUseSafeArea(true);
        }

        private void OnSearchTextChange (object sender, TextChangedEventArgs e)
        {
            // With a threshold of 3, "ab" does nothing and "abc" searches.
            if (e.NewTextValue.Length >= _configuration.NumberOfCharsForRouteSearch)
            {
                if (_viewModel.SearchCommand.CanExecute(e.NewTextValue))
                {
                    _viewModel.SearchCommand.Execute(e.NewTextValue);
                }
            }
        }

        private void OnItemTapped (object sender, ItemTappedEventArgs e)
        {
            if (_viewModel.LinkRouteDeviceCommand.CanExecute(e.Item))
            {
                _viewModel.LinkRouteDeviceCommand.Execute(e.Item);
            }
        }

        private async void searchBarLink_SearchButtonPressed(object sender, EventArgs e)
        {
            if (searchBarLink.IsSoftInputShowing())
            {
                await searchBarLink.HideSoftInputAsync(CancellationToken.None);
            }
        }

        protected override async void OnDisappearing()
        {
            if (searchBarLink.IsSoftInputShowing())
            {
                await searchBarLink.HideSoftInputAsync(CancellationToken.None);
            }
            // Because the method is async void, this call may run after the caller has already
            // returned.
            base.OnDisappearing();
        }
    }
}
