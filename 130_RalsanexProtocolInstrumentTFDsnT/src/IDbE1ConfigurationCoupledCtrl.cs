/*
 * Controller with one setter for each E1 coupled setting: framing, fractional status and E0 mode.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE1ConfigurationCoupledCtrl : IDbObjectController, IDbObjectProcessor
    {
        E1Framing Framing { set; }
        bool FractionalStatus { set; }
        E0Mode Mode { set; }
    }
}
