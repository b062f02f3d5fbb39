/*
 * Write-side counterpart of the Ds1 coupled configuration, with set-only properties named like the
 * read view's; FdlEnable has no setter here, and the Tx controller adds ZeroCodeSuppressionMethod.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs1ConfigurationCoupledCtrl : IDbObjectController, IDbObjectProcessor
    {
        Ds1Framing Framing { set; }
        bool FractionalStatus { set; }
        Ds0Mode Mode { set; }
    }
    public interface IDbDs1ConfigurationTxCtrl : IDbDs1ConfigurationCoupledCtrl, IDbObjectController, IDbObjectProcessor
    {
        Ds0ZeroSuppressionMethod ZeroCodeSuppressionMethod { set; }
    }
}
