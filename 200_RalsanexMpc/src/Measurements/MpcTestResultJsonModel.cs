/*
 * Serialized test result carrying one channel result for TX and one for RX.
 */
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Mpc.Measurements
{
    public class MpcTestResultJsonModel : TestResultJsonModel
    {
        public ChannelResultJsonModel TxChannelResult { get; set; }
        public ChannelResultJsonModel RxChannelResult { get; set; }
    }
}
