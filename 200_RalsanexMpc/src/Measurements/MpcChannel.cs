using Ralsanex.Common.Models;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Mpc.Measurements
{
    /// <summary>
    /// Holds the MPC channel (TX or RX) measurement data.
    /// </summary>
    public class MpcChannel : BindableObject
    {
        /// <summary>
        /// Creates a new instace of the measurement result based on the provided <paramref name="wavelength"/>,
        /// <paramref name="power"/> and <paramref name="measurementType"/>.
        /// </summary>
        /// <param name="wavelength">The measured wavelength.</param>
        /// <param name="power">The measured power.</param>
        /// <param name="referencePower">The reference power.</param>
        /// <param name="measurementType">The measurement type.</param>
        /// <param name="timestamp">The measurement timestamp.</param>
        public MpcChannel(int wavelength, double power, double referencePower, MeasurementType measurementType, System.DateTimeOffset timestamp)
        {
            // All values are fixed at construction; the properties have no setters, so a changed
            // reading needs a new instance.
            Wavelength = wavelength;
            Power = power;
            ReferencePower = referencePower;
            MeasurementType = measurementType;
            Timestamp = timestamp;
        }

        /// <summary>
        /// Creates a new instace of the measurement result based on the provided <paramref name="channel"/> data model.
        /// </summary>
        /// <param name="channel">The data model to create the instance from.</param>
        public MpcChannel(MpcChannelJsonModel channel)
        {
            // Copies the stored model field for field; the model must not be null.
            Wavelength = channel.Wavelength;
            Power = channel.Power;
            ReferencePower = channel.ReferencePower;
            MeasurementType = channel.MeasurementType;
            Timestamp = channel.Timestamp;
        }

        /// <summary>
        /// Gets the measured wavelength.
        /// </summary>
        public int Wavelength { get; }

        /// <summary>
        /// Gets the measured power.
        /// </summary>
        public double Power { get; }

        /// <summary>
        /// Gets the reference power.
        /// </summary>
        public double ReferencePower { get; }

        /// <summary>
        /// Gets the channel measurement type.
        /// </summary>
        public MeasurementType MeasurementType { get; }

        /// <summary>
        /// The measurement timestamp.
        /// </summary>
        public System.DateTimeOffset Timestamp { get; }

        /// <summary>
        /// Partially creates a new <see cref="MpcChannelJsonModel"/> instance from the current instance, used for
        /// serialization.
        /// </summary>
        /// <returns>Returns the new <see cref="MpcChannelJsonModel"/> instance.</returns>
        public MpcChannelJsonModel ToDataModel()
        {
            // Field-for-field inverse of the JSON-model constructor, so a channel survives a save
            // and load unchanged.
            return new MpcChannelJsonModel
            {
                Wavelength = Wavelength,
                Power = Power,
                ReferencePower = ReferencePower,
                MeasurementType = MeasurementType,
                Timestamp = Timestamp
            };
        }
    }
}
