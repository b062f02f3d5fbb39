using Ralsanex.CalvaVel.App.Services;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages.Views;

/// <summary>
/// The flyout header: the signed-in user and the server instance.
/// </summary>
public class HeaderMenuView : ContentView
{
    public HeaderMenuView()
    {
        BindingContext = ServiceHelper.GetService<HeaderMenuViewModel>();
        var user = new Label { FontSize = 16, FontAttributes = FontAttributes.Bold };
        user.SetBinding(Label.TextProperty, nameof(HeaderMenuViewModel.UserName));
        user.SetDynamicResource(Label.TextColorProperty, "NavigationTextColor");
        var server = new Label { FontSize = 12 };
        server.SetBinding(Label.TextProperty, nameof(HeaderMenuViewModel.ServerInstance));
        server.SetDynamicResource(Label.TextColorProperty, "NavigationTextColor");
        Content = new VerticalStackLayout { Padding = new Thickness(16, 24), Children = { user, server } };
        this.SetDynamicResource(BackgroundColorProperty, "NavigationBarColor");
    }
}
