/*
 * Popup page built from compiled XAML that ignores the hardware back button.
 */
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MeasurementTakenPopupPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        public MeasurementTakenPopupPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returning true marks the back press as handled, so the default back action does not
        /// close this popup.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
