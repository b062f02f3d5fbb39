/*
 * Edits the power and loss thresholds for one wavelength of an MPC test configuration. Each of the
 * four limits is a value state built from the stored threshold. Minimum and maximum states are
 * paired both ways so each can check itself against its counterpart. Every edit calls
 * RefreshHasChange, which compares the states with the stored thresholds and enables Apply only
 * while they differ. ApplyChange writes all four values back and saves the parent configuration
 * only when no state reports an error.
 */
namespace Ralsanex.Opm.MobileApp.ViewModels.TestConfigurations
{
    using System.Threading.Tasks;
    using Common.Mobile.Commands;
    using Common.Models;
    using Kernos;
    using Mpc.TestConfigurations;
    using Resources;
    using Interactives.Navigation;

    public class MpcTestConfigurationThresholdsDetailsViewModel : BindableObject
    {
        readonly IMpcTestConfig _parentTestConfig;
        readonly INavigator _navigator;
        readonly MpcThresholds _mpcThresholds;
        readonly AsyncCommand _applyChangeCommand;

        bool _hasChange;

        public MpcTestConfigurationThresholdsDetailsViewModel(MpcThresholds mpcThresholds, IMpcTestConfig parentTestConfig, INavigator navigator)
        {
            _mpcThresholds = mpcThresholds;
            _parentTestConfig = parentTestConfig;
            _navigator = navigator;
            _hasChange = false;
            MinimumAbsolutePower = new MinimumValueState(_mpcThresholds.MinPower, -45d, -60d, 30d, RefreshHasChange);
            MaximumAbsolutePower = new MaximumValueState(_mpcThresholds.MaxPower, 15d, -60d, 30d, RefreshHasChange);
            // Pairing happens only after both states exist, and in both directions, so either end
            // of the range can be checked against the other.
            MinimumAbsolutePower.CombineWithMaximum(MaximumAbsolutePower);
            MaximumAbsolutePower.CombineWithMinimum(MinimumAbsolutePower);
            MinimumLoss = new MinimumValueState(_mpcThresholds.MinLoss, 0d, 0d, 60d, RefreshHasChange);
            MaximumLoss = new MaximumValueState(_mpcThresholds.MaxLoss, 60d, 0d, 60d, RefreshHasChange);
            MinimumLoss.CombineWithMaximum(MaximumLoss);
            MaximumLoss.CombineWithMinimum(MinimumLoss);
            // Apply is enabled only while _hasChange is true, and that flag starts false, so a
            // freshly opened screen shows Apply disabled.
            _applyChangeCommand = new AsyncCommand(ApplyChange, () => _hasChange);
        }

        public IAsyncCommand ApplyChangeCommand => _applyChangeCommand;

        public int Wavelength => _mpcThresholds.Wavelength;

        public bool IsEditable => _parentTestConfig.IsEditable;

        public MinimumValueState MinimumAbsolutePower { get; }

        public MaximumValueState MaximumAbsolutePower { get; }

        public string AbsolutePowerUnit => Convert.ToString(Unit.dBm);

        public MinimumValueState MinimumLoss { get; }

        public MaximumValueState MaximumLoss { get; }

        public string LossUnit => Convert.ToString(Unit.dB);

        async Task ApplyChange()
        {
            // Input text errors are reported before min/max validation errors, so the user sees
            // one alert at a time, and nothing is written while either check fails.
            if (MinimumAbsolutePower.HasInputTextError() || MaximumAbsolutePower.HasInputTextError() || MinimumLoss.HasInputTextError() || MaximumLoss.HasInputTextError())
            {
                await _navigator.DisplayAlert(AppResources.InvalidThreshold, AppResources.InvalidThresholdMessage, AppResources.OK);
            }
            else if (MinimumAbsolutePower.HasValidationError || MaximumAbsolutePower.HasValidationError || MinimumLoss.HasValidationError || MaximumLoss.HasValidationError)
            {
                await _navigator.DisplayAlert(AppResources.InvalidThreshold, AppResources.InvalidMinMaxThresholdMessage, AppResources.OK);
            }
            else
            {
                _mpcThresholds.MinPower = MinimumAbsolutePower.ToValue();
                _mpcThresholds.MaxPower = MaximumAbsolutePower.ToValue();
                _mpcThresholds.MinLoss = MinimumLoss.ToValue();
                _mpcThresholds.MaxLoss = MaximumLoss.ToValue();
                await _parentTestConfig.Save();
                // The states now match the stored values, so Apply is disabled again until the
                // next edit.
                _hasChange = false;
                _applyChangeCommand.ChangeCanExecute();
            }
        }

        void RefreshHasChange()
        {
            var hasChange = MinimumAbsolutePower.HasChange(_mpcThresholds.MinPower)
                || MaximumAbsolutePower.HasChange(_mpcThresholds.MaxPower)
                || MinimumLoss.HasChange(_mpcThresholds.MinLoss)
                || MaximumLoss.HasChange(_mpcThresholds.MaxLoss);

            // The command is refreshed only when the flag flips, so repeated edits that keep it
            // true cause no extra refreshes.
            if (hasChange != _hasChange)
            {
                _hasChange = hasChange;
                _applyChangeCommand.ChangeCanExecute();
            }
        }
    }
}
