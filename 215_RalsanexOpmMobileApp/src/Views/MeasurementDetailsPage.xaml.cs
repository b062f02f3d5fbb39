/*
 * Offers the bound MeasurementDetailsViewModel's export commands in an action sheet and runs the
 * one the user picks. The binding context must be that view model, or the cast throws.
 */
using System;
using System.Linq;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class MeasurementDetailsPage : SafeContentPage
    {
        public MeasurementDetailsPage()
        {
            this.InitializeComponent();
        }

        private async void OnExportationClicked(object sender, EventArgs e)
        {
            MeasurementDetailsViewModel vm = (MeasurementDetailsViewModel)this.BindingContext;
            // Only commands that can run now are offered, so the sheet never lists an export that
            // would do nothing.
            NameAsyncCommand[] commands = vm.ExportCommands.Where(nameCommand => nameCommand.Command.CanExecute(null)).ToArray();
            string[] choices = commands.Select(nameCommand => nameCommand.Name).ToArray();
            string action = await this.DisplayActionSheet(AppResources.SelectFormat, AppResources.Cancel, null, choices);
            // On Cancel, the returned text matches no command, so nothing runs. If two runnable
            // commands share a name, SingleOrDefault throws.
            commands.SingleOrDefault(nameCommand => nameCommand.Name == action)?.Command.Execute(null);
        }
    }
}
