/*
 * Controller for Ds3 coupled configuration; only Framing has a setter, FeacEnable does not.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface IDbDs3ConfigurationCoupledCtrl : IDbObjectController, IDbObjectProcessor
    {
        Ds3Framing Framing { set; }
    }
}
