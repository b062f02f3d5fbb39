/*
 * Shows the supplied detector view model as the page's binding source and turns off a list's
 * refresh indicator when the refresh handler runs.
 */
using Ralsanex.Opm.MobileApp.ViewModels.Devices;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views.Devices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DetectorPage : SafeContentPage
    {
        public DetectorPage(DetectorViewModel viewModel)
        {
            InitializeComponent();

            BindingContext = viewModel;
        }

        /// <summary>
        /// Only a ListView sender is acted on; any other sender is ignored.
        /// </summary>
        private void CancelRefreshing(object sender, EventArgs e)
        {
            if (sender is ListView list)
            {
                list.IsRefreshing = false;
            }
        }
    }
}
