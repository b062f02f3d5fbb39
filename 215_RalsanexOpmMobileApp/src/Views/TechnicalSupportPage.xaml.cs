/*
 * Displays the technical support page, whose compiled XAML layout binds to a view model supplied
 * by the caller.
 */
using Ralsanex.Opm.MobileApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TechnicalSupportPage : SafeContentPage
    {
        public TechnicalSupportPage (TechnicalSupportViewModel vm)
        {
            this.InitializeComponent();
            // Assigned after InitializeComponent, so the bindings it created resolve against this
            // view model.
            this.BindingContext = vm;
        }
    }
}
