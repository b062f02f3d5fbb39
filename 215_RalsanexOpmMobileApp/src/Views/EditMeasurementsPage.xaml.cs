/*
 * Shows an action sheet listing the bound measurements view model's export commands that can
 * currently run, then executes the one the user picks.
 */
using System.Linq;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.ViewModels.Measurements;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditMeasurementsPage : SafeContentPage
    {
        public EditMeasurementsPage()
        {
            InitializeComponent();
        }

        private async void OnExportationClicked(object sender, System.EventArgs e)
        {
            // Throws if the binding context is not a MeasurementsViewModel.
            var measurementsViewModel = (MeasurementsViewModel)BindingContext;

            NameAsyncCommand[] availableCommands = measurementsViewModel.ExportCommands.Where(nameCommand => nameCommand.Command.CanExecute(null)).ToArray();
            var actions = availableCommands.Select(nameCommand => nameCommand.Name).ToArray();

            var action = await DisplayActionSheet(AppResources.SelectFormat, AppResources.Cancel, null, actions);

            // Cancelling or dismissing returns no matching name, so nothing runs; if two commands
            // share the picked name, SingleOrDefault throws.
            var actionCommand = availableCommands.SingleOrDefault(nameCommand => nameCommand.Name == action);

            actionCommand?.Command.Execute(null);
        }
    }
}
