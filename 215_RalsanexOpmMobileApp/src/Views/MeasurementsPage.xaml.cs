/*
 * Shows the view model's measurements in a list, clearing any row selection and reattaching the
 * list to the view model's collection each time the page appears.
 */
using Ralsanex.Common.Mobile.Views.Controls;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MeasurementsPage : SafeContentPage
    {
        public MeasurementsPage(MeasurementsViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Clearing the selection means a row tapped earlier is not still highlighted on
            // return.
            MeasurementsListView.SelectedItem = null;

            // Skips reattaching if the binding context has since been replaced by another type.
            if (BindingContext is MeasurementsViewModel viewModel)
            {
                MeasurementsListView.ItemsSource = viewModel.Measurements;
            }
        }
    }
}
