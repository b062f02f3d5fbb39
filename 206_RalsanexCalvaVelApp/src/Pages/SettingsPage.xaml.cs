/*
 * Settings page bound to an injected view model, where pressing reset asks for confirmation and,
 * on OK, runs the view model's reset command.
 */
using Ralsanex.CalvaVel.App.ViewModels;
using Ralsanex.CalvaVel.App.Resources;
using Microsoft.Maui.Controls.Xaml;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.Pages
{
    [ExcludeFromCodeCoverage]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        private readonly SettingsViewModel _viewModel;

        public SettingsPage(SettingsViewModel vm)
        {
            InitializeComponent();
            // One instance serves both bindings and the reset handler, so the two act on the same
            // state.
            BindingContext = _viewModel = vm;
        }

        private async void ResetToFactorySettings_Pressed(object sender, EventArgs e)
        {
            var confirmation = await DisplayAlert(Localization.LABEL_RESTORE_FACTORY_SETTINGS_QUESTION,
                                      Localization.LABEL_RESTORE_FACTORY_SETTINGS_CONFIRMATION,
                                      Localization.LABEL_OK,
                                      Localization.LABEL_CANCEL);

            // Cancel yields false and skips the reset; CanExecute still gates the command after
            // the user confirms.
            if (confirmation && _viewModel.ResetToFactoryDefaultSettingsCommand.CanExecute(null))
                _viewModel.ResetToFactoryDefaultSettingsCommand.Execute(null);
        }
    }
}
