/*
 * Delegate taking a stream, an EBandwidthRate unit and a double value.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public delegate void MultiStreamBandwidthMethodCallback(ETrafficStreamIdentifier streamNumber, EBandwidthRate bandwidthRateUnit, double value);
}
