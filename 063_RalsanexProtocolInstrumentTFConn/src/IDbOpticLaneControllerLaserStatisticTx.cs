using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Transmit laser results of an optic lane controller; it adds nothing to the base statistic.
    /// </summary>
    public interface IDbOpticLaneControllerLaserStatisticTx : IDbBaseStatistic
    {
    }
}
