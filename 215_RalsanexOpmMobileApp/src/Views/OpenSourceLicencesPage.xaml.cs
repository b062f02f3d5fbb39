/*
 * Shows the open-source licence page with the given view model as its binding context, which the
 * page's bindings read.
 */
using Ralsanex.Opm.MobileApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenSourceLicencesPage : SafeContentPage
    {
        public OpenSourceLicencesPage(OpenSourceLicenseViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
