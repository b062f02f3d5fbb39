/*
 * Shows one wavelength's MPC thresholds as a single summary line and opens an edit page for them.
 * The constructor builds the Description text from the MinPower/MaxPower and MinLoss/MaxLoss
 * values and then subscribes to the thresholds' PropertyChanged event. Every change to the
 * thresholds rebuilds the whole text. Dispose removes that subscription. NavigateToEditCommand
 * asks the factory for a details view model over the same thresholds object and parent config.
 */
using System.Text;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.Kernos;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views;

namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    public class MpcTestConfigurationThresholdsViewModel : ViewModelBase
    {
        private readonly MpcThresholds _mpcThresholds;
        private readonly INavigator _navigator;
        private readonly ITestConfigurationThresholdsFactory _factory;
        private readonly IMpcTestConfig _parentTestConfig;

        public MpcTestConfigurationThresholdsViewModel(IMessageHub hub, MpcThresholds mpcThresholds, 
            IMpcTestConfig parentTestConfig, ITestConfigurationThresholdsFactory factory, INavigator navigator)
            : base(hub)
        {
            _mpcThresholds = mpcThresholds;
            _navigator = navigator;
            _factory = factory;
            _parentTestConfig = parentTestConfig;

            NavigateToEditCommand = new AsyncCommand(NavigateToEdit);

            // Description is filled once here; after that the PropertyChanged handler keeps it
            // current.
            Description = GenerateDescription(_mpcThresholds);
            // Dispose undoes this subscription; as long as the handler stays attached, the
            // thresholds object holds a reference to this view model.
            _mpcThresholds.PropertyChanged += MpcThresholdsOnPropertyChanged;
        }

        public int Wavelength => _mpcThresholds.Wavelength;

        public string Description
        {
            get
            {
                return Get<string>();
            }
            set
            {
                Set(value);
            }
        }

        public IAsyncCommand NavigateToEditCommand { get; }

        private Task NavigateToEdit()
        {
            // Each tap builds a new details view model from the factory. Because it edits the same
            // thresholds instance, its changes come back through the PropertyChanged handler.
            return _navigator.PushPageAsync<MpcThresholdsPage, MpcTestConfigurationThresholdsDetailsViewModel>(
                    _factory.CreateTestConfigThresholdsDetails(_mpcThresholds, _parentTestConfig));
        }

        private static string GenerateDescription(MpcThresholds mpcThresholds)
        {
            var sb = new StringBuilder();

            // Example: MinPower 1.256 with no MaxPower, and MinLoss 0.5 with MaxLoss 3, give the
            // power label with "(mW)", then the minimum abbreviation and "1.26", then "; ", then
            // the loss label with "(dB)", then "0.5", the To word and "3".
            if (mpcThresholds.MinPower.HasValue || mpcThresholds.MaxPower.HasValue)
            {
                sb.Append($"{AppResources.Power} ({Convert.ToString(Unit.mW)}): " + 
                          $"{GenereateDescriptionSection(mpcThresholds.MinPower, mpcThresholds.MaxPower)}");
                // The "; " separator is written only when a loss section will follow, so a
                // power-only line has no trailing separator.
                if (mpcThresholds.MinLoss.HasValue || mpcThresholds.MaxLoss.HasValue)
                {
                    sb.Append("; ");
                }
            }
            if (mpcThresholds.MinLoss.HasValue || mpcThresholds.MaxLoss.HasValue)
            {
                sb.Append($"{AppResources.Loss} ({Convert.ToString(Unit.dB)}): " +
                          $"{GenereateDescriptionSection(mpcThresholds.MinLoss, mpcThresholds.MaxLoss)}");
            }

            string description = sb.ToString();

            // When none of the four bounds has a value, the builder stays empty and the resource's
            // no-threshold message is shown instead.
            return !string.IsNullOrEmpty(description) ? description : AppResources.NoThresholdSpecifiedForThisWavelength;
        }

        /// <summary>
        /// This is called only when at least one of min or max has a value, so the last branch
        /// always has a min. The "0.##" format drops trailing zeros and rounds to two decimals; for
        /// example, 2.0 gives "2".
        /// </summary>
        private static string GenereateDescriptionSection(double? min, double? max)
        {
            if (min.HasValue && max.HasValue)
            {
                return $"{min:0.##} {AppResources.To} {max:0.##}";
            }
            if (!min.HasValue)
            {
                return $"{AppResources.MaximumAbbreviation}: {max:0.##}";
            }
            return $"{AppResources.MinimumAbbreviation}: {min:0.##}";
        }

        private void MpcThresholdsOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change rebuilds the whole text, whichever property it was.
            Description = GenerateDescription(_mpcThresholds);
        }

        public override void Dispose()
        {
            _mpcThresholds.PropertyChanged -= MpcThresholdsOnPropertyChanged;
            base.Dispose();
        }
    }
}
