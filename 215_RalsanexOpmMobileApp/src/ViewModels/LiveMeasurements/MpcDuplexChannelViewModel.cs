/*
 * Holds one captured channel reading, Tx or Rx, for a duplex measurement. When the capture command
 * runs, it copies the latest valid live reading from the measurement service. Each live-reading
 * message re-evaluates whether capture is allowed, once on arrival and again after the reading's
 * lifespan has passed. Reset clears the capture when the parent view model changes mode or test
 * config.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Easy.MessageHub;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Mpc.LiveMeasurements;
using Ralsanex.Mpc.LiveMeasurements.Services;
using Ralsanex.Mpc.Measurements.Services;
using Ralsanex.Opm.Measurements;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class MpcDuplexChannelViewModel : ViewModelBase
    {
        private readonly IMpcMeasurementService _measurementService;

        private readonly Command _captureCommand;
        public ICommand CaptureCommand => _captureCommand;

        public ChannelValueViewModel ChannelValue
        {
            get { return Get<ChannelValueViewModel>(); }
            private set { Set(value); }
        }

        public IChannelResult ChannelResult
        {
            get { return Get<IChannelResult>(); }
            private set { Set(value); }
        }

        public DateTimeOffset Timestamp
        {
            get { return Get<DateTimeOffset>(); }
            private set { Set(value); }
        }

        public MeasurementType MeasurementType
        {
            get { return Get<MeasurementType>(); }
            private set { Set(value); }
        }

        public MpcDuplexChannelViewModel(IMessageHub hub, IMpcMeasurementService measurementService, MeasurementType measurementType) : base(hub)
        {
            _measurementService = measurementService;

            _captureCommand = new Command(CaptureChannel, CanCaptureChannel);

            MeasurementType = measurementType;

            Subscribe<MpcLiveMeasurementAvailable>(OnLiveMeasurementAvailable);
        }

        private async void OnLiveMeasurementAvailable(MpcLiveMeasurementAvailable e)
        {
            // Command state feeds the UI, so CanExecute is re-raised on the main thread.
            Device.BeginInvokeOnMainThread(_captureCommand.ChangeCanExecute);

            // The second refresh comes after the lifespan, so the button turns off once the last
            // reading is no longer valid.
            await Task.Delay(_measurementService.LiveMeasurementLifeSpan);

            Device.BeginInvokeOnMainThread(_captureCommand.ChangeCanExecute);
        }

        private void CaptureChannel()
        {
            CaptureChannel(_measurementService.LastLiveMeasurement);
        }

        private void CaptureChannel(MpcLiveMeasurement liveMeasurement)
        {
            // Validity is checked again here because the reading may have expired between the
            // CanExecute check and execution.
            if (_measurementService.LiveMeasurementIsValid(liveMeasurement))
            {
                // ChannelResult is set first, and ChannelValue is then built from it.
                ChannelResult = liveMeasurement.ChannelResult;
                Timestamp = liveMeasurement.Timestamp;
                ChannelValue = new ChannelValueViewModel(ChannelResult);
            }
        }

        private bool CanCaptureChannel()
        {
            return _measurementService.LiveMeasurementIsValid(_measurementService.LastLiveMeasurement);
        }

        public void Reset(MeasurementType measurementType)
        {
            // ChannelResult goes back to null and Timestamp to its default, so the parent sees an
            // empty capture and its verdict falls back to Unknown.
            ChannelValue = null;
            ChannelResult = null;
            Timestamp = default(DateTimeOffset);
            MeasurementType = measurementType;
        }
    }
}
