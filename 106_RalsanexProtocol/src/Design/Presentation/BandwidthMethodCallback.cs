/*
 * Callback receiving a bandwidth value together with its EBandwidthRate unit.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate void BandwidthMethodCallback( EBandwidthRate bandwidthRateUnit, double value );
}
