/*
 * Drives the MPC live-measurement screen from MpcLiveMeasurementAvailable messages. Each reading
 * updates the loss/power mode, the names, the channel display, the wavelength list and the
 * selection. A change of measurement type or test config resets the Tx and Rx captures. In duplex
 * mode the two MpcDuplexChannelViewModel captures feed three things: the global verdict, whether a
 * measurement may be taken, and the values passed to TakeDuplexMeasurement. Changes to either
 * capture arrive through its PropertyChanged event. Transfer-all requests show a progress popup,
 * then download and delete the stored measurements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Common.Models;
using Ralsanex.Mpc.LiveMeasurements;
using Ralsanex.Mpc.LiveMeasurements.Services;
using Ralsanex.Mpc.Measurements.Services;
using Ralsanex.Mpc.Settings.Services;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.LiveMeasurements.Services;
using Xamarin.Forms;
using AppResources = Ralsanex.Opm.MobileApp.Resources.AppResources;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class MpcLiveMeasurementViewModel : LiveMeasurementViewModel
    {
        private readonly IMpcMeasurementService _measurementService;
        private readonly IActionPopupService _actionPopupService;

        /// <summary>
        /// The test config of the previous reading, which is compared with the next one to detect a
        /// config change. It is written only at the end of UpdateDuplexChannels.
        /// </summary>
        private IMpcTestConfig _previousTestConfig;

        public override IAsyncCommand ReferenceCommand { get; }
        public override string ReferenceLabel { get; }

        public string MeasurementName
        {
            get { return Get<string>(); }
            private set { Set(value); }
        }

        public bool IsDuplex
        {
            get { return Get<bool>(); }
            private set { Set(value); }
        }

        public IList<WavelengthViewModel> Wavelengths
        {
            get { return Get<List<WavelengthViewModel>>(); }
            private set { Set(value); }
        }

        private WavelengthViewModel _selectedWavelength;
        public WavelengthViewModel SelectedWavelength
        {
            get { return _selectedWavelength; }
            set { SetSelectedWavelength(value); }
        }

        /// <summary>
        /// This is async void because a property setter calls it. The ReferenceEquals check means
        /// reassigning the same item does not resend the wavelength to the device. Setting null
        /// only clears the selection and sends nothing.
        /// </summary>
        private async void SetSelectedWavelength(WavelengthViewModel selectedWavelength)
        {
            if (!ReferenceEquals(selectedWavelength, _selectedWavelength))
            {
                _selectedWavelength = selectedWavelength;
                OnPropertyChanged(nameof(SelectedWavelength));

                if (_selectedWavelength != null)
                {
                    await Session.LiveMeasurementService.SetWavelength(_selectedWavelength.Value);
                }
            }
        }

        public ChannelViewModel Channel
        {
            get { return Get<ChannelViewModel>(); }
            private set { Set(value); }
        }

        public MpcDuplexChannelViewModel TxChannel { get; }
        public MpcDuplexChannelViewModel RxChannel { get; }

        public Verdict GlobalVerdict
        {
            get { return Get<Verdict>(); }
            private set { Set(value); }
        }

        public MpcLiveMeasurementViewModel(
            ISessionManager sessionManager,
            IMessageHub hub,
            INavigator navigator,
            IRealtimeMeasurementsFactory realtimeMeasurementsFactory,
            IActionPopupService actionPopupService) 
                : base(sessionManager, hub, navigator, realtimeMeasurementsFactory)
        {
            // The cast throws if the session's measurement service is not an MPC one.
            _measurementService = (IMpcMeasurementService) Session.MeasurementService;
            _actionPopupService = actionPopupService;

            ReferenceCommand = new AsyncCommand(TakeReference);
            ReferenceLabel = AppResources.ReferenceButton;

            Subscribe<TransferAllMeasurementsRequest>(OnTransferAllMeasurementsRequest);
            Subscribe<MpcLiveMeasurementAvailable>(OnLiveMeasurementAvailable);

            // Both captures start in the mode the base class currently reports.
            var measurementType = IsInLossMode
                ? MeasurementType.Loss
                : MeasurementType.Power;

            TxChannel = new MpcDuplexChannelViewModel(hub, _measurementService, measurementType);
            RxChannel = new MpcDuplexChannelViewModel(hub, _measurementService, measurementType);

            GlobalVerdict = Verdict.Unknown;

            SubscribeEvents();
        }

        protected override async Task TakeMeasurementInternal()
        {
            if (IsDuplex)
            {
                await _measurementService.TakeDuplexMeasurement(
                    TxChannel.ChannelResult,
                    TxChannel.Timestamp,
                    RxChannel.ChannelResult,
                    RxChannel.Timestamp);
            }
            else
            {
                await _measurementService.TakeSimplexMeasurement();
            }
        }

        protected override async Task ClearLiveMeasurement()
        {
            await base.ClearLiveMeasurement();

            // The captures are reset to the mode in effect after the base clear.
            ResetDuplexChannels(IsInLossMode
                ? MeasurementType.Loss
                : MeasurementType.Power);
        }

        private void ResetDuplexChannels(MeasurementType measurementType)
        {
            TxChannel.Reset(measurementType);
            RxChannel.Reset(measurementType);

            UpdateGlobalVerdict();
        }

        private void OnTransferAllMeasurementsRequest(TransferAllMeasurementsRequest e)
        {
            // A count above 1 uses the plural text with the count formatted in. A count of 1 or
            // less uses the singular message.
            var message = e.MeasurementsCount > 1
                ? string.Format(AppResources.TransferMeasurementsPopupMessage, e.MeasurementsCount)
                : AppResources.TransferMeasurementPopupMessage;

            Device.BeginInvokeOnMainThread(async () =>
            {
                await _actionPopupService.DisplayActionPopupWithProgress(AppResources.TransferringMeasurementsPopupTitle, message,
                    progressForeverLeft: false,
                    async () => await OnTransferOk(e),
                    async () => await OnTransferCancel(e));
            });
        }

        private async Task OnTransferOk(TransferAllMeasurementsRequest e)
        {
            try
            {
                // Download runs before delete so measurements are stored before they are removed.
                // If the download throws, the delete is skipped and the error goes back to the
                // requester.
                await Session.MeasurementService.DownloadAndStoreAll();
                await Session.MeasurementService.DeleteAll();
                e.TrySetResponse(new object());
            }
            catch (Exception exception)
            {
                e.TrySetError(exception);
            }
        }

        private static Task OnTransferCancel(TransferAllMeasurementsRequest e)
        {
            // Cancel also answers with a plain response object, the same as success, so the
            // requester is not left waiting.
            e.TrySetResponse(new object());
            return Task.CompletedTask;
        }

        private async Task TakeReference()
        {
            await Session.MeasurementService.TakeReference();
        }

        private async void OnLiveMeasurementAvailable(MpcLiveMeasurementAvailable e)
        {
            var liveMeasurement = e.Measurement;

            // The old mode is captured before IsInLossMode is overwritten, because
            // UpdateDuplexChannels needs it to detect a type change.
            var previousMeasurementType = IsInLossMode
                ? MeasurementType.Loss
                : MeasurementType.Power;

            IsInLossMode = liveMeasurement.MeasurementType == MeasurementType.Loss;

            CurrentTestConfigName = liveMeasurement.TestConfig.Name;
            MeasurementName = liveMeasurement.Name;

            Channel = RealtimeMeasurementsFactory.CreateChannelViewModel(liveMeasurement.ChannelResult);

            IsDuplex = liveMeasurement.TestConfig.IsDuplex;
            // The wavelength list must be updated before the selection is looked up in it. Both
            // run before UpdateDuplexChannels, because that method overwrites _previousTestConfig,
            // which UpdateWavelengths compares against.
            UpdateWavelengths(liveMeasurement);
            UpdateSelectedWavelength(liveMeasurement);

            await UpdateDuplexChannels(liveMeasurement, previousMeasurementType);

            UpdateCanTakeMeasurement();

            // After the lifespan, CanTakeMeasurement is checked again so the measure action
            // reflects the expired reading. This is async void because it is a message handler.
            await Task.Delay(_measurementService.LiveMeasurementLifeSpan);

            UpdateCanTakeMeasurement();
        }

        private async Task UpdateDuplexChannels(MpcLiveMeasurement measurement, MeasurementType previousMeasurementType)
        {
            if (measurement.MeasurementType != previousMeasurementType
                || !measurement.TestConfig.Equals(_previousTestConfig))
            {
                // The reset runs while TakeMeasurementSemaphore is held, so it is serialized with
                // other holders of that semaphore. The release in finally keeps the semaphore from
                // staying taken if Reset throws.
                await TakeMeasurementSemaphore.WaitAsync();

                try
                {
                    ResetDuplexChannels(measurement.MeasurementType);
                }
                finally
                {
                    TakeMeasurementSemaphore.Release();
                }
            }

            _previousTestConfig = measurement.TestConfig;
        }

        private void UpdateGlobalVerdict()
        {
            // Fail outranks Pass. For example, Tx Pass with Rx Fail gives Fail, Tx null with Rx
            // Pass gives Pass, and both null gives Unknown.
            if (TxChannel.ChannelResult?.Verdict == Verdict.Fail
                || RxChannel.ChannelResult?.Verdict == Verdict.Fail)
            {
                GlobalVerdict = Verdict.Fail;
            }
            else if (TxChannel.ChannelResult?.Verdict == Verdict.Pass
                     || RxChannel.ChannelResult?.Verdict == Verdict.Pass)
            {
                GlobalVerdict = Verdict.Pass;
            }
            else
            {
                GlobalVerdict = Verdict.Unknown;
            }
        }

        private void SubscribeEvents()
        {
            TxChannel.PropertyChanged += OnChannelPropertyChanged;
            RxChannel.PropertyChanged += OnChannelPropertyChanged;
        }

        private void UnsubscribeEvents()
        {
            TxChannel.PropertyChanged -= OnChannelPropertyChanged;
            RxChannel.PropertyChanged -= OnChannelPropertyChanged;
        }

        private void OnChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only ChannelResult changes matter here. Timestamp and ChannelValue changes are
            // ignored.
            if (e.PropertyName == nameof(MpcDuplexChannelViewModel.ChannelResult))
            {
                UpdateCanTakeMeasurement();
                UpdateGlobalVerdict();
            }
        }

        protected override bool CanTakeMeasurement()
        {
            // In duplex mode the check uses the captured Tx/Rx results and timestamps. Simplex
            // mode ignores the captures.
            return IsDuplex
                ? _measurementService.CanTakeDuplexMeasurement(TxChannel.ChannelResult, TxChannel.Timestamp, RxChannel.ChannelResult, RxChannel.Timestamp)
                : _measurementService.CanTakeSimplexMeasurement();
        }

        private void UpdateWavelengths(MpcLiveMeasurement measurement)
        {
            // The wavelength list is built from the first reading's test config and rebuilt when
            // the test config changes; _previousTestConfig still holds the previous reading's config here.
            if (Wavelengths == null || !measurement.TestConfig.Equals(_previousTestConfig))
            {
                Wavelengths = measurement.TestConfig.Thresholds
                    .Select(thresholds => new WavelengthViewModel(thresholds.Wavelength))
                    .ToList();
            }
        }

        private void UpdateSelectedWavelength(MpcLiveMeasurement measurement)
        {
            // The backing field is set directly, not through the setter, so a wavelength reported
            // by the device is not sent back to it. The selection becomes null when no list entry
            // matches the reading.
            _selectedWavelength = Wavelengths.FirstOrDefault(wavelength => wavelength.Value == measurement.ChannelResult.Wavelength);
            OnPropertyChanged(nameof(SelectedWavelength));
        }

        public override void PauseUpdates()
        {
            // Only the live-reading subscription is paused. Transfer requests are still handled.
            Unsubscribe<MpcLiveMeasurementAvailable>(OnLiveMeasurementAvailable);
        }

        public override void ResumeUpdates()
        {
            Subscribe<MpcLiveMeasurementAvailable>(OnLiveMeasurementAvailable);
        }

        public override void Dispose()
        {
            // The handlers are detached before the channels are disposed, so disposal does not
            // call back into this view model.
            UnsubscribeEvents();
            TxChannel.Dispose();
            RxChannel.Dispose();

            base.Dispose();
        }
    }
}
