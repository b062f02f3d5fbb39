/*
 * Shows a measurement's identification page and drops the geolocation and calibration-date rows
 * from the module section when the bound view model has no coordinates or no calibration date.
 */
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IdentificationPage : SafeContentPage
    {
        public IdentificationPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is IdentificationViewModel viewModel)
            {
                // Rows are only removed here and never re-added, so a later binding context with
                // values will not bring them back.
                if (string.IsNullOrEmpty(viewModel.GpsCoordinates))
                    ModuleSection.Remove(GeolocationCell);

                if (!viewModel.CalibrationDate.HasValue)
                    ModuleSection.Remove(CalibrationDateCell);
            }
        }
    }
}
