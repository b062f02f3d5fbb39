/*
 * Shows the boot screen bound to its view model, starts the boot sequence only when the view model
 * reports it has not run yet, then warns the user if the language check fails.
 */
using Ralsanex.CalvaVel.App.Pages.Views;
using Ralsanex.CalvaVel.App.Providers.UtilityProvider;
using Ralsanex.CalvaVel.App.Resources;
using Ralsanex.CalvaVel.App.ViewModels;

namespace Ralsanex.CalvaVel.App.Pages;

public partial class BootPage : ContentPage
{
    private readonly BootViewModel _viewModel;
    private readonly IHelperProvider _helperProvider;

    public BootPage(BootViewModel vm, IHelperProvider helperProvider)
    {
        InitializeComponent();
        _viewModel = vm;
        BindingContext = vm;
        _helperProvider = helperProvider;

        //Check if the viewmodel is initected if not then do OnAppearing and send them to the login
        if (!_viewModel.IsInitected)
            _viewModel.StartBootSequenceCommand.Execute(null);

        CheckCulture();
    }

    private void CheckCulture()
    {
        // Nothing is shown when language support is reported.
        if (_helperProvider.HasLangaugeSupport()) return;

        var msg = $"{Localization.MSG_LANG_SUPPORT}";
        // The alert goes through the application's main page and has only a cancel button, since
        // accept is null.
        Application.Current.MainPage.DisplayAlert(Localization.TITLE_LANG_SUPPORT, msg, null, Localization.LABEL_CANCEL);
    }
}
