/*
 * Builds a content page from its compiled XAML, binds it to the view model passed to the
 * constructor, and keeps its content within the iOS safe area.
 */
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using AppResource = global::Ralsanex.CalvaVel.App.Resources.Localization;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LicenseAgreementPage : ContentPage
{
    public LicenseAgreementPage(LicenseAgreementViewModel vm)
    {
        InitializeComponent();
        BindingContext = vm;
        // This is an iOS-specific setting, so it has no effect on other platforms.
        On<Microsoft.Maui.Controls.PlatformConfiguration.iOS>().SetUseSafeArea(true);
    }
}
