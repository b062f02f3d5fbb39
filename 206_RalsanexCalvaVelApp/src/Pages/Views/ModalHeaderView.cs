using System.Windows.Input;

namespace Ralsanex.CalvaVel.App.Pages.Views;

/// <summary>
/// The title bar of a modal page, with a close button that runs CancelCommand, or else closes the modal page.
/// </summary>
public class ModalHeaderView : ContentView
{
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ModalHeaderView));
    public static readonly BindableProperty CancelCommandProperty = BindableProperty.Create(nameof(CancelCommand), typeof(ICommand), typeof(ModalHeaderView));
    public static readonly BindableProperty CanCancelProperty = BindableProperty.Create(nameof(CanCancel), typeof(bool), typeof(ModalHeaderView), true);

    public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

    public ICommand CancelCommand { get => (ICommand)GetValue(CancelCommandProperty); set => SetValue(CancelCommandProperty, value); }

    /// <summary>False hides the close button: the page cannot be left without a choice.</summary>
    public bool CanCancel { get => (bool)GetValue(CanCancelProperty); set => SetValue(CanCancelProperty, value); }

    public ModalHeaderView()
    {
        var title = new Label { FontSize = 20, VerticalOptions = LayoutOptions.Center };
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        title.SetDynamicResource(Label.TextColorProperty, "ModalTitleColor");
        var close = new ImageButton { WidthRequest = 24, HeightRequest = 24, HorizontalOptions = LayoutOptions.End };
        close.SetDynamicResource(StyleProperty, "ModalCloseImage");
        close.SetBinding(IsVisibleProperty, new Binding(nameof(CanCancel), source: this));
        close.Clicked += async (_, _) => await CloseAsync();
        Content = new Grid { Padding = new Thickness(16, 12), Children = { title, close } };
    }

    /// <summary>Runs CancelCommand when one is bound, else closes the modal page.</summary>
    public async Task CloseAsync()
    {
        if (CancelCommand != null)
        {
            if (CancelCommand.CanExecute(null))
            {
                CancelCommand.Execute(null);
            }

            return;
        }

        await Shell.Current.GoToAsync("..");
    }
}
