/*
 * Displays the license agreement page, bound to the view model supplied by the caller.
 */
namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class EndUserLicenseAgreementPage : SafeContentPage
    {
        public EndUserLicenseAgreementPage (ViewModels.EndUserLicenseAgreementViewModel viewModel)
        {
            // Required by Xamarin for binding.
            this.InitializeComponent();

            // Child controls inherit this context, so their bindings read from the view model.
            this.BindingContext = viewModel;
        }
    }
}
