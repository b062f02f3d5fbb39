using System;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.LiveMeasurements.Services;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Devices;
using Ralsanex.Ppm.Devices.Communication;
using Ralsanex.Ppm.Serialization;
using Ralsanex.Ppm.Services;

namespace Ralsanex.Ppm.LiveMeasurements.Services
{
    /// <summary>
    /// Turns the meter's live-data notifications into hub messages: each reading, pause changes,
    /// a pending stored measurement and a change of the meter's current test configuration.
    /// </summary>
    internal class PpmLiveMeasurementService : PpmDeviceServiceBase, ILiveMeasurementService
    {
        private readonly IPpmBinarySerializer _serializer;
        private bool _isPaused;
        private Guid _testConfigId;

        public PpmLiveMeasurementService(IPpmSession session, ICommunicationAdapter adapter, IMessageHub hub, IPpmBinarySerializer serializer)
            : base(session, adapter, hub)
        {
            _serializer = serializer;
        }

        public virtual Task StartLiveMeasurementNotify()
        {
            return RegisterNotifyCallback(PpmGattServices.PPM_LIVE_MEASUREMENT_SERVICE, PpmGattCharacteristics.LIVE_DATA, OnLiveData, null);
        }

        public virtual Task StopLiveMeasurementNotify()
        {
            return UnregisterNotifyCallback(PpmGattCharacteristics.LIVE_DATA);
        }

        private void OnLiveData(object state, byte[] data)
        {
            var measurement = _serializer.Deserialize<PpmLiveMeasurement>(data);

            if (measurement.TestConfigId != _testConfigId)
            {
                _testConfigId = measurement.TestConfigId;
                Hub.Publish(new LiveMeasurementTestConfigChanged { TestConfigId = measurement.TestConfigId });
            }

            if (measurement.IsPaused != _isPaused)
            {
                _isPaused = measurement.IsPaused;
                if (_isPaused)
                    Hub.Publish(new LiveMeasurementPaused());
                else
                    Hub.Publish(new LiveMeasurementUnpaused());
            }

            if (measurement.HasStoredMeasurement)
            {
                Hub.Publish(new NewMeasurementsAvailable());
            }

            Hub.Publish(new PpmLiveMeasurementAvailable { Measurement = measurement });
        }

        public virtual Task SetMeasurementType(MeasurementType type)
        {
            return Adapter.SetValue(Session, PpmGattServices.PPM_LIVE_MEASUREMENT_SERVICE, PpmGattCharacteristics.MEASUREMENT_TYPE, (byte)type);
        }

        public virtual Task SetUpstreamStatus(UpstreamStatus status)
        {
            return Adapter.SetValue(Session, PpmGattServices.PPM_LIVE_MEASUREMENT_SERVICE, PpmGattCharacteristics.UPSTREAM_STATUS, (byte)status);
        }

        public virtual Task SetVflStatus(VflStatus status)
        {
            return Adapter.SetValue(Session, PpmGattServices.PPM_LIVE_MEASUREMENT_SERVICE, PpmGattCharacteristics.VFL_STATUS, (byte)status);
        }

        /// <summary>
        /// The meter measures all its wavelengths at once and has no wavelength to choose.
        /// </summary>
        public virtual Task SetWavelength(int wavelength)
        {
            throw new NotSupportedException();
        }
    }
}
