using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Controller of a threshold injection; each feature adds the setters of its own thresholds.
    /// </summary>
    public interface IDbBaseThresholdInjectionCtrl : ProtocolDb.IDbObjectController,
                                                     ProtocolDb.IDbObjectProcessor
    {
    }
}
