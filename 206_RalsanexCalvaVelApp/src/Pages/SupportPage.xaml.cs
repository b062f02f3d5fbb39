/*
 * Builds a XAML page that binds to the supplied view model and keeps its content inside the iOS
 * safe area.
 */
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Microsoft.Maui.Controls.Xaml;

namespace Ralsanex.CalvaVel.App.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SupportPage
{
	public SupportPage(SupportViewModel vm)
	{
        InitializeComponent();
        BindingContext = vm;
        // This setting takes effect only when running on iOS.
        On<iOS>().SetUseSafeArea(true);
    }
}
