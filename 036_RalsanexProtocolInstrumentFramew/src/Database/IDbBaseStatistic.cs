/*
 * Base statistic object with three Boolean values: whether a summary alarm is present, whether one
 * appears in history, and whether the statistic is valid.
 */
using System;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface IDbBaseStatistic : ProtocolDb.IDbObject
    {
        #region members
        ProtocolDb.IDbData<Boolean>     SummaryAlarmPresent  { get; }
        ProtocolDb.IDbData<Boolean>     SummaryAlarmHistory  { get; }
        ProtocolDb.IDbData<Boolean>     Valid                { get; }
        #endregion members
    }
}
