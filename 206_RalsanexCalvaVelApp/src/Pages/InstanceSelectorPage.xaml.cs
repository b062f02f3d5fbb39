/*
 * Shows a MAUI page where the user picks or types an instance key and connects to it, while the
 * injected view model does the loading, validation and connecting. The constructor loads stored
 * endpoints and validates the starting key. Each text edit revalidates the key, tapping a history
 * item fills the entry, and focus changes show or hide the history list. Connecting asks for
 * confirmation first and does nothing while the key has an error.
 */
using System.Diagnostics.CodeAnalysis;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Microsoft.Maui.Controls.Xaml;

namespace Ralsanex.CalvaVel.App.Pages;

[ExcludeFromCodeCoverage]
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InstanceSelectorPage : ContentPage
{
    private readonly InstanceSelectorViewModel _viewModel;

    public InstanceSelectorPage(InstanceSelectorViewModel vm)
    {
        InitializeComponent();

        // The same view model is the binding source and the target of every handler's command
        // calls.
        BindingContext = _viewModel = vm;

        if (_viewModel.LoadEndpointsFromMemoryCommand.CanExecute(null))
        {
            _viewModel.LoadEndpointsFromMemoryCommand.Execute(null);
        }

        if (_viewModel.ValidateNewKeyCommand.CanExecute(null))
        {
            _viewModel.ValidateNewKeyCommand.Execute(null);
        }

        this.On<iOS>().SetUseSafeArea(true);
    }

    private void OnItemTapped(object sender, ItemTappedEventArgs e)
    {
        // Setting Text raises TextChanged when the value differs, so the tapped key is revalidated
        // through OnKeyEntryTextChanged.
        KeyEntry.Text = e.Item as string;
    }

    private async void OnConnect(object sender, EventArgs e)
    {
        if (_viewModel.NewKey.HasError)
        {
            return;
        }

        if (await DisplayAlert(Localization.TITLE_CHANGE_INSTANCE, Localization.MSG_CHANGE_INSTANCE, Localization.LABEL_PROCEED, Localization.LABEL_CANCEL)
            && _viewModel.ConnectCommand.CanExecute(null))
        {
            _viewModel.ConnectCommand.Execute(null);
        }

        // The keyboard is hidden whether the user proceeded or cancelled.
        if (KeyEntry.IsSoftInputShowing())
        {
            await KeyEntry.HideSoftInputAsync(CancellationToken.None);
        }
    }

    private void OnKeyEntryTextChanged(object sender, TextChangedEventArgs e)
    {
        if (_viewModel.ValidateNewKeyCommand.CanExecute(null))
        {
            _viewModel.ValidateNewKeyCommand.Execute(null);
        }
    }

    private void EntryFocused(object sender, FocusEventArgs e)
    {
        // The history list appears only when there are stored keys to show.
        if (_viewModel.ItemsKeys.Any())
        {
            History.IsVisible = true;
            HistoryLabel.IsVisible = true;
        }
    }

    private void EntryUnfocused(object sender, FocusEventArgs e)
    {
        History.IsVisible = false;
        HistoryLabel.IsVisible = false;
    }
}
