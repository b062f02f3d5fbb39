/*
 * A popup page, built from its XAML layout, that the back button cannot close.
 */
using Rg.Plugins.Popup.Pages;

namespace Ralsanex.Opm.MobileApp.Views
{
    public partial class ActionPopupPage : PopupPage
    {
        public ActionPopupPage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the popup stays open.
            return true;
        }
    }
}
