/*
 * Shows a set-as-current section at the top of the details table only while the bound view model's
 * apply command can execute. When the binding context becomes that view model, the page checks the
 * command once, then follows its CanExecuteChanged event. Each check posts an insert or remove to
 * the main thread, guarded by a shared flag.
 */
using System.Windows.Input;

using Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Opm.MobileApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PpmTestConfigurationDetailsPage : SafeContentPage
	{
        /// <summary>
        /// Kept in page resources, outside the table, so it can be reinserted.
        /// </summary>
        private TableSection SetCurrentConfigSection { get { return (TableSection)Resources["SetCurrentConfigSection"]; } }
        /// <summary>
        /// True while the section sits at index 0 of the table root.
        /// </summary>
        private bool _isCurrentConfigSectionAdded;

        public PpmTestConfigurationDetailsPage()
		{
			InitializeComponent();
		}

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is PpmTestConfigurationDetailsViewModel viewModel)
            {
                var command = viewModel.ApplyTestConfigCommand;

                UpdateSetCurrentConfigSectionVisibility(command);
                ((ICommand)command).CanExecuteChanged += CanSetAsCurrentTestConfigChanged;
            }
        }

        private void CanSetAsCurrentTestConfigChanged(object sender, System.EventArgs eventArgs)
        {
            // The sender is the command raising the event.
            UpdateSetCurrentConfigSectionVisibility((ICommand)sender);
        }

        private void UpdateSetCurrentConfigSectionVisibility(ICommand command)
        {
            if (command.CanExecute(null))
            {
                // The flag is checked on the main thread, so repeated true results insert the
                // section once.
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
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (_isCurrentConfigSectionAdded)
                    {
                        // Index 0 holds the section, since it is always inserted there.
                        TableDetail.Root.RemoveAt(0);
                        _isCurrentConfigSectionAdded = false;
                    }
                });
            }
        }
    }
}
