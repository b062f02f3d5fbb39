/*
 * Judges one measured channel against an MPC test configuration, taking the detector kind into
 * account, and returns the channel's result.
 */
using Ralsanex.Opm.Measurements;
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Mpc.TestConfigurations;

namespace Ralsanex.Mpc.Measurements
{
    public interface IMpcTestAnalyzer
    {
        IChannelResult Analyze(MpcChannel channel, IMpcTestConfig testConfig, DetectorKind detectorKind);
    }
}
