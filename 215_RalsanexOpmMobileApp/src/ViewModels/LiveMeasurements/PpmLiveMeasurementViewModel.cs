/*
 * Drives the PPM live-measurement screen. Each PpmLiveMeasurementAvailable message replaces the
 * current measurement and copies its VFL status, upstream direction and loss/power mode into the
 * UI. It also rebuilds the three layer views. The test-config-dependent settings are refreshed
 * only when the config id changes. Separate messages do three things: download newly stored
 * measurements, show a popup that copies all measurements, and disable VFL control when the device
 * session closes.
 */
using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.Commands;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.MobileApp.Interactives.Popup;
using Ralsanex.Opm.MobileApp.Views;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.LiveMeasurements;
using Ralsanex.Ppm.LiveMeasurements.Services;
using Ralsanex.Ppm.Settings.Services;
using Ralsanex.Ppm.Devices;
using Xamarin.Forms;
using AppResources = Ralsanex.Opm.MobileApp.Resources.AppResources;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class PpmLiveMeasurementViewModel : LiveMeasurementViewModel
    {
        private readonly IActionPopupService _actionPopupService;

        public override IAsyncCommand ReferenceCommand { get; }
        public override string ReferenceLabel { get; }

        public PpmLiveMeasurement Measurement
        {
            get { return Get<PpmLiveMeasurement>(); }
            private set { Set(value); }
        }

        public LayerViewModel FirstLayer
        {
            get { return Get<LayerViewModel>(); }
            private set { Set(value); }
        }

        public LayerViewModel SecondLayer
        {
            get { return Get<LayerViewModel>(); }
            private set { Set(value); }
        }

        public LayerViewModel ThirdLayer
        {
            get { return Get<LayerViewModel>(); }
            private set { Set(value); }
        }

        public UpstreamStatus UpstreamStatus
        {
            get { return Get<UpstreamStatus>(); }
            private set { Set(value); }
        }

        public bool CanChangeUpstreamStatus
        {
            get { return Get<bool>(); }
            private set { Set(value); }
        }

        public VflStatus VflStatus
        {
            get { return Get<VflStatus>(); }
            private set { Set(value); }
        }

        public bool CanChangeVflStatus
        {
            get { return Get<bool>(); }
            private set { Set(value); }
        }

        /// <summary>
        /// Holds the most recent download started by StoreNewMeasurements. The task is not awaited
        /// here, and each new notice replaces it.
        /// </summary>
        public Task DowloadAndStoreMeasurementTask { get; private set; }

        public PpmLiveMeasurementViewModel(
            ISessionManager sessionManager,
            IMessageHub hub,
            INavigator navigator,
            IRealtimeMeasurementsFactory realtimeMeasurementsFactory, 
            IActionPopupService actionPopupService)
                : base(sessionManager, hub, navigator, realtimeMeasurementsFactory)
        {
            _actionPopupService = actionPopupService;

            ReferenceCommand = new AsyncCommand(DisplayReference);
            ReferenceLabel = AppResources.Reference;

            // Upstream direction starts editable. VFL stays locked until a reading reports a
            // defined VFL status.
            CanChangeUpstreamStatus = true;
            CanChangeVflStatus = false;

            UpstreamStatus = UpstreamStatus.Disabled;

            Subscribe<CopyAllMeasurementsRequest>(OnCopyAllMeasurementsRequest);
            Subscribe<NewMeasurementsAvailable>(StoreNewMeasurements);
            Subscribe<PpmLiveMeasurementAvailable>(OnLiveMeasurementAvailable);

            Subscribe<DeviceSessionClosed>(OnDeviceDisconnected);
        }

        protected override async Task TakeMeasurementInternal()
        {
            // The cast throws if the session is not a PPM session.
            await ((IPpmSession) Session).PpmMeasurementService.TakeMeasurement();
        }

        private async Task DisplayReference()
        {
            await Navigator.PushPageAsync<ReferencePage>();
        }

        private void StoreNewMeasurements(NewMeasurementsAvailable e)
        {
            // With no session the notice is ignored and the previous task is kept.
            if (Session != null)
            {
                DowloadAndStoreMeasurementTask = Session.MeasurementService.DownloadAndStoreNew();
            }
        }

        public async Task SetVflStatus(VflStatus vflStatus)
        {
            await Session.LiveMeasurementService.SetVflStatus(vflStatus);
        }

        public async Task SetTestDirections(UpstreamStatus upstreamStatus)
        {
            await Session.LiveMeasurementService.SetUpstreamStatus(upstreamStatus);
        }

        private void OnCopyAllMeasurementsRequest(CopyAllMeasurementsRequest e)
        {
            // A count above 1 uses the plural text with the count formatted in. A count of 1 or
            // less uses the singular message.
            var message = e.MeasurementsCount > 1
                ? string.Format(AppResources.CopyMeasurementsPopupMessage, e.MeasurementsCount)
                : AppResources.CopyMeasurementPopupMessage;

            Device.BeginInvokeOnMainThread(async () =>
            {
                await _actionPopupService.DisplayActionPopupWithProgress(AppResources.CopyingMeasurementsPopupTitle, message,
                    progressForeverLeft: false,
                    async () => await OnCopyOk(e),
                    async () => await OnCopyCancel(e));
            });
        }

        private async Task OnCopyOk(CopyAllMeasurementsRequest e)
        {
            try
            {
                // Unlike the MPC transfer, copying downloads and stores without deleting anything
                // from the device. A failure goes back to the requester as an error.
                await Session.MeasurementService.DownloadAndStoreAll();
                e.TrySetResponse(new object());
            }
            catch (Exception exception)
            {
                e.TrySetError(exception);
            }
        }

        private static Task OnCopyCancel(CopyAllMeasurementsRequest e)
        {
            // Cancelling answers with the same plain response object as success.
            e.TrySetResponse(new object());
            return Task.CompletedTask;
        }

        private void OnDeviceDisconnected(DeviceSessionClosed e)
        {
            // VFL control is locked until the next reading reports a defined status, which turns
            // it back on.
            CanChangeVflStatus = false;
        }

        private void OnLiveMeasurementAvailable(PpmLiveMeasurementAvailable e)
        {
            // The previous measurement is kept so its test config id can be compared after
            // Measurement is replaced.
            var previousMeasurement = Measurement;
            Measurement = e.Measurement;

            // Update VFL status
            VflStatus = Measurement.VflStatus;
            // An Undefined VFL status means the reading gives no VFL control, so the switch is
            // disabled.
            CanChangeVflStatus = Measurement.VflStatus != VflStatus.Undefined;

            // Update test directions
            UpstreamStatus = Measurement.UpstreamStatus;

            // Update measurement type
            IsInLossMode = Measurement.MeasurementType == MeasurementType.Loss;

            // Update test results
            UpdateLayers();

            // This comparison is null-safe. Two readings without a config do not trigger an
            // update. Gaining, losing or switching a config does, and losing one resets the name
            // to Unknown with everything editable.
            if (Measurement.TestConfig?.Id != previousMeasurement?.TestConfig?.Id)
            {
                UpdateCurrentTestConfig();
            }
        }

        private void UpdateCurrentTestConfig()
        {
            var testConfig = Measurement.TestConfig;

            if (testConfig != null)
            {
                // A config with no name is shown as Unknown.
                CurrentTestConfigName = testConfig.Name ?? AppResources.Unknown;
                // A direction or type already defined by the config cannot be changed by the user;
                // Undefined leaves it editable.
                CanChangeUpstreamStatus = testConfig.UpstreamStatus == UpstreamStatus.Undefined;
                CanChangeMeasurementType = testConfig.MeasurementType == MeasurementType.Undefined;
            }
            else
            {
                CurrentTestConfigName = AppResources.Unknown;
                CanChangeUpstreamStatus = true;
                CanChangeMeasurementType = true;
            }
        }

        private void UpdateLayers()
        {
            // The reading must contain at least three layer results, mapped in order to the first,
            // second and third layer.
            FirstLayer = RealtimeMeasurementsFactory.CreateLayerViewModel(Measurement.TestResult.LayerResults[0]);
            SecondLayer = RealtimeMeasurementsFactory.CreateLayerViewModel(Measurement.TestResult.LayerResults[1]);
            ThirdLayer = RealtimeMeasurementsFactory.CreateLayerViewModel(Measurement.TestResult.LayerResults[2]);
        }

        public override void PauseUpdates()
        {
            // Only the live-reading subscription is paused. New-measurement, copy and disconnect
            // messages are still handled.
            Unsubscribe<PpmLiveMeasurementAvailable>(OnLiveMeasurementAvailable);
        }

        public override void ResumeUpdates()
        {
            Subscribe<PpmLiveMeasurementAvailable>(OnLiveMeasurementAvailable);
        }
    }
}
