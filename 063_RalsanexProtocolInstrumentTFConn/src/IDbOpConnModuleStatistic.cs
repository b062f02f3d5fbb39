/*
 * Single boolean module presence reading, built directly on IDbObject rather than on the base
 * statistic.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbOpConnModuleStatistic : IDbObject
    {
        IDbData<bool> ModulePresenceStatus { get; }
    }
}
