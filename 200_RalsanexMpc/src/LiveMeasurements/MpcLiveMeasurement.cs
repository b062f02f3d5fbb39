/*
 * Represents a live reading from an MPC instrument. It adds the test configuration, detector kind,
 * raw channel reading and analyzed channel result to the base live measurement, and each property
 * is read and written through the inherited Get and Set helpers.
 */
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Mpc.Measurements;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Mpc.LiveMeasurements
{
    public class MpcLiveMeasurement : LiveMeasurement
    {
        public IMpcTestConfig TestConfig
        {
            get => Get<IMpcTestConfig>();
            set => Set(value);
        }

        public DetectorKind DetectorKind
        {
            get => Get<DetectorKind>();
            set => Set(value);
        }

        public MpcChannel Channel
        {
            get => Get<MpcChannel>();
            set => Set(value);
        }

        public IChannelResult ChannelResult
        {
            get => Get<IChannelResult>();
            set => Set(value);
        }
    }
}
