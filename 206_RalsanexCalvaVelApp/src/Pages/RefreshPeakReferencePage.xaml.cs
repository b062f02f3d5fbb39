/*
 * Page that binds to the view model passed to its constructor and, on iOS, keeps its content
 * inside the safe area.
 */
using Ralsanex.CalvaVel.App.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class RefreshPeakReferencePage : ContentPage
{
    private readonly RefreshPeakReferenceViewModel _viewModel;

    public RefreshPeakReferencePage(RefreshPeakReferenceViewModel vm)
	{
		InitializeComponent();
		// Field and binding context hold the same instance.
		BindingContext = _viewModel = vm;

        // Only iOS gets the safe-area setting.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
            On<Microsoft.Maui.Controls.PlatformConfiguration.iOS>().SetUseSafeArea(true);
	}
}
