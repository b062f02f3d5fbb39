/*
 * Holds a schema version and the per-channel measurements of one PON reading. It converts to and
 * from PonMeasurementJsonModel by mapping each ChannelMeasurement in order, and each channel in
 * turn converts its wavelengths.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsanex.Ppm.Measurements
{
    public class PonMeasurement
    {
        public PonMeasurement()
        {
        }

        /// <summary>
        /// Throws if the model's ChannelMeasurements is null. SchemaVersion is copied unchanged and
        /// is not checked.
        /// </summary>
        public PonMeasurement(PonMeasurementJsonModel ponMeasurement)
        {
            SchemaVersion = ponMeasurement.SchemaVersion;
            ChannelMeasurements = new Collection<ChannelMeasurement>(ponMeasurement.ChannelMeasurements.Select(channelMeasurement => new ChannelMeasurement(channelMeasurement)).ToList());
        }

        public int SchemaVersion { get; set; }

        public Collection<ChannelMeasurement> ChannelMeasurements { get; set; }

        public PonMeasurementJsonModel ToDataModel()
        {
            return new PonMeasurementJsonModel
            {
                SchemaVersion = SchemaVersion,
                ChannelMeasurements = new Collection<ChannelMeasurementJsonModel>(ChannelMeasurements.Select(channelMeasurement => channelMeasurement.ToDataModel()).ToList())
            };
        }
    }
}
