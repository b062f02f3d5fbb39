/*
 * Turns instrument measurement-change events into live measurements published on the message hub.
 * StartLiveMeasurementNotify subscribes to the session instrument's MeasureDataChanged event. Each
 * event builds an MpcLiveMeasurement from the instrument's current reading, the identification and
 * measurement index stored in app settings, and the current test configuration as analyzed by the
 * injected analyzer, then publishes it wrapped in MpcLiveMeasurementAvailable. The measurement
 * type and wavelength setters forward their values to the instrument, while the upstream status is
 * only kept in a field and stamped onto each later measurement. StopLiveMeasurementNotify and
 * Dispose detach the handler.
 */
using System;
using System.Threading.Tasks;

using Easy.MessageHub;

using Ralsanex.Common.Ble;
using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.Instruments;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Measurements;
using Ralsanex.Mpc.Services;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Mpc.LiveMeasurements.Services
{
    internal class MpcLiveMeasurementService : MpcDeviceServiceBase, ILiveMeasurementService
    {
        /// <summary>
        /// Used as the name prefix when the stored identification has no job text.
        /// </summary>
        public const string DefaultNamePrefix = "Auto-MPC";

        private readonly IMessageHub _messageHub;
        private readonly IAppSettingRepository _appSettingRepository;
        private readonly IMpcTestAnalyzer _analyzer;
        /// <summary>
        /// Starts as Meter and changes only through SetUpstreamStatus; it is copied into every
        /// measurement built after the change.
        /// </summary>
        private UpstreamStatus _upstreamStatus = UpstreamStatus.Meter;

        public MpcLiveMeasurementService(IMpcSession session, IMessageHub messageHub, IAppSettingRepository appSettingRepository, IMpcTestAnalyzer analyzer)
            : base(session)
        {
            _messageHub = messageHub;
            _appSettingRepository = appSettingRepository;
            _analyzer = analyzer;
        }

        public Task SetMeasurementType(MeasurementType value)
        {
            if (value == MeasurementType.Undefined)
                throw new ArgumentException($"The {nameof(value)} cannot be undefined.", nameof(value));

            // The instrument stores its own measure mode, so CreateLiveMeasurement later reads the
            // type back from the instrument rather than from a field here.
            Session.Instrument.MeasureMode = value.ToKernosPMMeasureMode();

            return Task.CompletedTask;
        }

        public Task SetUpstreamStatus(UpstreamStatus value)
        {
            if (value == UpstreamStatus.Undefined)
                throw new ArgumentException($"The {nameof(value)} cannot be undefined.", nameof(value));

            _upstreamStatus = value;

            return Task.CompletedTask;
        }

        /// <summary>
        /// VFL control has no MPC counterpart here, so this always throws NotSupportedException.
        /// </summary>
        public Task SetVflStatus(VflStatus value)
        {
            throw new NotSupportedException();
        }

        public async Task SetWavelength(int wavelength)
        {
            try
            {
                await Session.Instrument.SetWavelength(wavelength);
            }
            catch (DisconnectedDeviceException ex)
            {
                // A disconnected device is only logged, so the returned task still completes
                // normally and callers get no error.
                Console.WriteLine($"{nameof(MpcLiveMeasurementService)}: {ex.Message}");
            }
        }

        public Task StartLiveMeasurementNotify()
        {
            // Removing the handler before adding it keeps repeated Start calls from attaching it
            // twice, which would publish every reading twice.
            Session.Instrument.MeasureDataChanged -= OnMeasureDataChanged;
            Session.Instrument.MeasureDataChanged += OnMeasureDataChanged;
            return Task.CompletedTask;
        }

        /// <summary>
        /// The handler is async void, so any exception is caught here and logged instead of
        /// escaping the event invocation.
        /// </summary>
        private async void OnMeasureDataChanged(object sender, MeasureDataEventArgs e)
        {
            try
            {
                var measurement = await CreateLiveMeasurement();
                _messageHub.Publish(new MpcLiveMeasurementAvailable() { Measurement = measurement });
            }
            catch (Exception ex)
            {
                Console.WriteLine($"{nameof(MpcLiveMeasurementService)}: {ex.Message}");
            }
        }

        private async Task<MpcLiveMeasurement> CreateLiveMeasurement()
        {
            // The timestamp is taken before the awaits below, so it reflects when the event
            // arrived.
            var timestamp = DateTimeOffset.Now;
            var moduleId = Session.Device.Id;
            var measurementType = Session.Instrument.MeasureMode.ToMeasurementType();
            var detectorKind = Session.Instrument.Info.DetectorKind;
            IMeasure measure = Session.Instrument.Measure;
            var txChannel = new MpcChannel(measure.Wvl, measure.Power, measure.RefPower, measurementType, measure.DateTime);
            string name = await GetName();
            var testConfig = await Session.TestConfigService.GetCurrentTestConfig();
            // The analyzer judges the Tx channel reading against the current test configuration
            // for this detector kind.
            var channelResult = _analyzer.Analyze(txChannel, testConfig, detectorKind);

            return new MpcLiveMeasurement()
            {
                Name = name,
                Timestamp = timestamp,
                ModuleId = moduleId,
                MeasurementType = measurementType,
                UpstreamStatus = _upstreamStatus,
                TestConfig = testConfig,
                DetectorKind = detectorKind,
                Channel = txChannel,
                ChannelResult = channelResult
            };
        }

        private async Task<string> GetName()
        {
            var identification = await GetIdentification();
            string namePrefix = string.IsNullOrEmpty(identification.Job) ? DefaultNamePrefix : identification.Job;
            int index = await GetMeasurementIndex();
            // The index is read but not incremented here. For example, an empty job and index 42
            // give "Auto-MPC00042".
            return $"{namePrefix}{index:D5}";
        }

        private async Task<Identification> GetIdentification()
        {
            var appSetting = await _appSettingRepository.GetById<Identification>(_appSettingRepository.IdentificationId, _appSettingRepository.IdentificationDefaultValue);
            return appSetting.Value;
        }

        private async Task<int> GetMeasurementIndex()
        {
            var appSetting = await _appSettingRepository.GetById<int>(_appSettingRepository.MeasurementIndexId, _appSettingRepository.MeasurementIndexDefaultValue);
            return appSetting.Value;
        }

        public Task StopLiveMeasurementNotify()
        {
            // Must mirror the subscription in StartLiveMeasurementNotify; removing a handler that
            // is not attached does nothing.
            Session.Instrument.MeasureDataChanged -= OnMeasureDataChanged;
            return Task.CompletedTask;
        }

        public override void Dispose()
        {
            // Detaching first stops the instrument from invoking this service's handler after
            // disposal.
            Session.Instrument.MeasureDataChanged -= OnMeasureDataChanged;
            base.Dispose();
        }
    }
}
