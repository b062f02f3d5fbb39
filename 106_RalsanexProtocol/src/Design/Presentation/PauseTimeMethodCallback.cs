/*
 * Callback receiving a pause time as a double; unlike BandwidthMethodCallback, no unit is passed
 * with it.
 */
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate void PauseTimeMethodCallback( double value );
}
