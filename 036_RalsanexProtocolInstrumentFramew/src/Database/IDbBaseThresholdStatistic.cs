/*
 * Statistic object whose one member summarizes threshold crossing as a
 * ThresholdCrossingIndication, where None (0) is distinct from NotCrossed (1).
 */
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
#warning 'IDbBaseThresholdStatistic' type exposes that inheritance hierarchy from 'IDbObject' can't be guaranteed

    public interface IDbBaseThresholdStatistic : ProtocolDb.IDbObject
    {
        #region members
        ProtocolDb.IDbData<ThresholdCrossingIndication>    CrossingIndicationSummary  { get; }
        #endregion members

    }
}
