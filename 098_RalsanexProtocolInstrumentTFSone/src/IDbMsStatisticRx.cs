/*
 * Received Ms results: one IAlarmContainer per SdhMsLayerAlarmType and one IErrorContainer per
 * SdhMsLayerErrorType, with shared statistic members from IDbBaseStatistic.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsStatisticRx : IDbBaseStatistic, IDbObject
    {
        #region Instance Members

        IDictionary<SdhMsLayerAlarmType, IDbData<IAlarmContainer>> Alarms
        {get;}

        IDictionary<SdhMsLayerErrorType, IDbData<IErrorContainer>> Errors
        {get;}

        #endregion
    }


}
