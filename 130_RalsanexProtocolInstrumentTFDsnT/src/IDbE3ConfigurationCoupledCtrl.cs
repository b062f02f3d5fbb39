/*
 * Set-only counterpart of IDbE3ConfigurationCoupled that writes one E3Framing value.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE3ConfigurationCoupledCtrl : IDbObjectController

    {
        E3Framing Framing { set; }
    }
}
