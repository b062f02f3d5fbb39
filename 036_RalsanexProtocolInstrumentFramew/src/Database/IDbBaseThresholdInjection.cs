using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Database view of a threshold injection; each feature adds its own thresholds.
    /// </summary>
    public interface IDbBaseThresholdInjection : IDbObject
    {
    }
}
