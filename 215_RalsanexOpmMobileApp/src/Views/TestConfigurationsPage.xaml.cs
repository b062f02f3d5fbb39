/*
 * Code-behind for a Xamarin.Forms page that builds its XAML layout and clears the list's selection
 * whenever the page appears.
 */
using Ralsanex.Common.Mobile.Views;
using Ralsanex.Common.Mobile.Views.Controls;
using Ralsanex.Opm.MobileApp.Resources;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class TestConfigurationsPage : SafeContentPage
    {
        public TestConfigurationsPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clears any row left selected from an earlier visit, so it isn't shown highlighted
            // and can be selected again.
            TestConfigurationsListView.SelectedItem = null;
        }
    }
}
