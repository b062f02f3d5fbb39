/*
 * Shows the section for setting the current test configuration at the top of the details table
 * only while the view model's apply command can execute. When the binding context becomes that
 * view model, visibility is set once and then follows the command's CanExecuteChanged event. Table
 * changes run on the main thread, guarded by a flag.
 */
using Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MpcTestConfigurationDetailsPage : SafeContentPage
    {
        /// <summary>
        /// Records whether the section sits at the table root, so repeated insert or remove
        /// requests do nothing.
        /// </summary>
        private bool _isCurrentConfigSectionAdded;

        /// <summary>
        /// Read from the page resources, so the same section instance is reinserted each time it is
        /// shown.
        /// </summary>
        private TableSection SetCurrentConfigSection => (TableSection)Resources[nameof(SetCurrentConfigSection)];

        public MpcTestConfigurationDetailsPage()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is MpcTestConfigurationDetailsViewModel viewModel)
            {
                var command = viewModel.ApplyTestConfigCommand;

                // Set initial visibility
                UpdateSetCurrentConfigSectionVisibility(command);

                // Track it going forward
                command.CanExecuteChanged += CanSetAsCurrentTestConfigChanged;
            }
        }

        private void CanSetAsCurrentTestConfigChanged(object sender, EventArgs eventArgs)
        {
            // Assumes the event's sender is the command itself.
            UpdateSetCurrentConfigSectionVisibility((System.Windows.Input.ICommand)sender);
        }

        private void UpdateSetCurrentConfigSectionVisibility(System.Windows.Input.ICommand command)
        {
            if (command.CanExecute(null))
            {
                // We must add the section to the TableView
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (!_isCurrentConfigSectionAdded)
                    {
                        TableDetail.Root.Insert(0, SetCurrentConfigSection);
                        _isCurrentConfigSectionAdded = true;
                    }
                });
            }
            else
            {
                // We must remove the section from the TableView
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (_isCurrentConfigSectionAdded)
                    {
                        // Removes index 0, relying on the inserted section still being first.
                        TableDetail.Root.RemoveAt(0);
                        _isCurrentConfigSectionAdded = false;
                    }
                });
            }
        }
    }
}
