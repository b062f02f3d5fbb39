/*
 * Converts one channel's measurement between a domain object and its JSON data model, field by
 * field. Each nested wavelength measurement goes through its own constructor or ToDataModel, so
 * the conversion recurses down the tree. Both directions build new collections instead of passing
 * the source list through.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Ppm.Measurements
{
    public class ChannelMeasurement
    {
        public ChannelMeasurement()
        {
        }

        /// <summary>
        /// Requires channelMeasurement and its WavelengthMeasurements to be non-null, because
        /// Select on a null list throws ArgumentNullException.
        /// </summary>
        public ChannelMeasurement(ChannelMeasurementJsonModel channelMeasurement)
        {
            Index = channelMeasurement.Index;
            Direction = channelMeasurement.Direction;
            Signal = channelMeasurement.Signal;
            IsActive = channelMeasurement.IsActive;
            WavelengthMeasurements = new Collection<WavelengthMeasurement>(channelMeasurement.WavelengthMeasurements.Select(wavelengthMeasurement => new WavelengthMeasurement(wavelengthMeasurement)).ToList());
        }

        public int Index { get; set; }
        public Direction Direction { get; set; }
        public Signal Signal { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// The parameterless constructor leaves this null, so it must be assigned before
        /// ToDataModel is called.
        /// </summary>
        public Collection<WavelengthMeasurement> WavelengthMeasurements { get; set; }

        public ChannelMeasurementJsonModel ToDataModel()
        {
            return new ChannelMeasurementJsonModel
            {
                Index = Index,
                Direction = Direction,
                Signal = Signal,
                IsActive = IsActive,
                WavelengthMeasurements = new Collection<WavelengthMeasurementJsonModel>(WavelengthMeasurements.Select(wavelengthMeasurement => wavelengthMeasurement.ToDataModel()).ToList())
            };
        }
    }

    public class ChannelMeasurementJsonModel
    {
        public int Index { get; set; }
        public Direction Direction { get; set; }
        public Signal Signal { get; set; }
        public bool IsActive { get; set; }

        public Collection<WavelengthMeasurementJsonModel> WavelengthMeasurements { get; set; }
    }
}
