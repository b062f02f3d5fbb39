/*
 * Set-only counterpart of IDbE4ConfigurationCoupled that writes one E4Framing value.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE4ConfigurationCoupledCtrl : IDbObjectController

    {
        E4Framing Framing { set; }
    }
}
