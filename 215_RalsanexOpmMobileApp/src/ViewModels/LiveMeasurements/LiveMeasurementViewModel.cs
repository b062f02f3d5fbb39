/*
 * Base for live measurement screens. It owns the take-measurement and measurement-type commands
 * and leaves capture, reference handling and update control to subclasses. Taking a measurement
 * creates a dedicated view model, shows it in a popup, lets it run the subclass capture, then
 * clears the live reading. Switching type only asks the session's live service to change mode. The
 * IsInLossMode and CanChangeMeasurementType flags are set by subclasses, not by the switch.
 */
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.Measurements;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public abstract class LiveMeasurementViewModel : SessionViewModelBase
    {
        private readonly AsyncCommand _takeMeasurementCommand;
        /// <summary>
        /// Holds one permit, so overlapping take-measurement requests run one after another instead
        /// of concurrently.
        /// </summary>
        protected SemaphoreSlim TakeMeasurementSemaphore { get; } = new SemaphoreSlim(1, 1);

        protected INavigator Navigator { get; }
        protected IRealtimeMeasurementsFactory RealtimeMeasurementsFactory { get; }

        protected LiveMeasurementViewModel(ISessionManager sessionManager, IMessageHub hub, INavigator navigator,
            IRealtimeMeasurementsFactory realtimeMeasurementsFactory) 
            : base(sessionManager, hub)
        {
            Navigator = navigator;
            RealtimeMeasurementsFactory = realtimeMeasurementsFactory;
            
            // Built with CanTakeMeasurement so subclasses can gate the button. They call
            // UpdateCanTakeMeasurement whenever that answer may have changed.
            _takeMeasurementCommand = new AsyncCommand(TakeMeasurement, CanTakeMeasurement);
            SwitchMeasurementTypeCommand = new AsyncCommand(SwitchMeasurementType);

            // Defaults until a subclass learns the real state: type switching allowed, power mode,
            // unknown configuration name.
            CanChangeMeasurementType = true;
            IsInLossMode = false;
            CurrentTestConfigName = AppResources.Unknown;
        }

        private async Task TakeMeasurement()
        {
            await TakeMeasurementSemaphore.WaitAsync();

            try
            {
                var viewModel = RealtimeMeasurementsFactory.CreateTakeMeasurementViewModel();

                await Navigator.PushPopupAsync<MeasurementTakenPopupPage, ITakeMeasurementViewModel>(viewModel);

                // The popup's view model drives the capture by calling back into
                // TakeMeasurementInternal.
                await viewModel.TakeMeasurement(TakeMeasurementInternal);

                // Reached only when the popup and the capture completed without throwing.
                await ClearLiveMeasurement();
            }
            finally
            {
                // Released in finally so that a failed capture does not block every later request.
                TakeMeasurementSemaphore.Release();
            }
        }

        protected virtual Task ClearLiveMeasurement()
        {
            return Task.CompletedTask;
        }

        protected virtual bool CanTakeMeasurement()
        {
            return true;
        }

        protected void UpdateCanTakeMeasurement()
        {
            _takeMeasurementCommand.ChangeCanExecute();
        }

        protected abstract Task TakeMeasurementInternal();

        private async Task SwitchMeasurementType()
        {
            // When the mode is locked, the user gets an alert and the service is not called.
            if (CanChangeMeasurementType)
            {
                // Toggles relative to the current flag. This method leaves IsInLossMode unchanged,
                // so the flag changes only when a subclass updates it.
                if (IsInLossMode)
                {
                    await SwitchToPowerMode();
                }
                else
                {
                    await SwitchToLossMode();
                }
            }
            else
            {
                await Navigator.DisplayAlert(AppResources.Error, AppResources.PowerMeterImmutableDisplayModeMessage, AppResources.OK);
            }
        }

        private async Task SwitchToLossMode()
        {
            await Session.LiveMeasurementService.SetMeasurementType(MeasurementType.Loss);
        }

        private async Task SwitchToPowerMode()
        {
            await Session.LiveMeasurementService.SetMeasurementType(MeasurementType.Power);
        }

        public IAsyncCommand TakeMeasurementCommand => _takeMeasurementCommand;

        public IAsyncCommand SwitchMeasurementTypeCommand { get; }
        public abstract IAsyncCommand ReferenceCommand { get; }

        public bool CanChangeMeasurementType
        {
            get => Get<bool>();
            protected set => Set(value);
        }

        public bool IsInLossMode
        {
            get => Get<bool>();
            protected set => Set(value);
        }

        public string CurrentTestConfigName
        {
            get => Get<string>();
            protected set => Set(value);
        }

        public abstract string ReferenceLabel { get; }

        public abstract void PauseUpdates();

        public abstract void ResumeUpdates();
    }
}
