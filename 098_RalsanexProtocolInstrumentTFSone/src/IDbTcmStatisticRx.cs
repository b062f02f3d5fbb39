/*
 * Received Tcm results: alarm and error containers per TcmAlarmType and TcmErrorType, shared
 * statistics from IDbBaseStatistic, and the received Apid, which sits alongside
 * IDbTcmInjectionRx.ExpectedApid.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbTcmStatisticRx : IDbBaseStatistic, IDbObject
    {
        #region Instance Members

        IDictionary<TcmAlarmType, IDbData<IAlarmContainer>> Alarms
        {get;}

        IDictionary<TcmErrorType, IDbData<IErrorContainer>> Errors
        {get;}


        IDbData<IApidContainer> ReceivedApid
        {get;}


        #endregion
    }

}
