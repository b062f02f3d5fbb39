/*
 * Builds a flyout shell with the given menu page as the flyout and the live measurement page,
 * inside a navigation stack, as the detail.
 */
using System;

using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    public class RootPage : FlyoutPage
    {
        public RootPage(MenuPage menuPage, LiveMeasurementPage liveMeasurementPage)
        {
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetBackButtonTitle(this, "");

            // Lets the menu close the flyout by setting IsPresented to false.
            menuPage.MenuClosed += CloseMenuEventHandler;

            Flyout = menuPage;
            Detail = new NavigationPage(liveMeasurementPage);
        }

        private void CloseMenuEventHandler(object sender, EventArgs e)
        {
            IsPresented = false;
        }
    }
}
