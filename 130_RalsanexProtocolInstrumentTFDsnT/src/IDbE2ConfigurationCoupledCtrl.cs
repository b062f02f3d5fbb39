/*
 * Set-only counterpart of IDbE2ConfigurationCoupled that writes one E2Framing value.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbE2ConfigurationCoupledCtrl : IDbObjectController

    {
        E2Framing Framing { set; }
    }
}
