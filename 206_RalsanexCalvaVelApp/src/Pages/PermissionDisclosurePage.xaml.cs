/*
 * Shows a MAUI page bound to an injected view model and tells that view model whether the carousel
 * is on its first item.
 */
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.Resources;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class PermissionDisclosurePage : ContentPage
{
    PermissionDisclosureViewModel viewModel;
    public PermissionDisclosurePage(PermissionDisclosureViewModel vm)
    {
        InitializeComponent();
        BindingContext = viewModel = vm;
        // Keeps iOS content out of unsafe screen areas.
        On<iOS>().SetUseSafeArea(true);
    }

    private void OnPositionChanged(object sender, PositionChangedEventArgs e)
    {
        // Position 0 sets true; moving to position 1 sets false.
        viewModel.IsFirstCarouselPage = e.CurrentPosition == 0;
    }
}
