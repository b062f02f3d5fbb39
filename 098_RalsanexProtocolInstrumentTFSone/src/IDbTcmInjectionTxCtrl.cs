/*
 * Write side of IDbTcmInjectionTx. The alarm, error and Apid selections have setters here, but
 * ContinuousRate does not.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbTcmInjectionTxCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        TcmAlarmType AlarmType
        {set;}

        TcmErrorType ManualErrorType
        {set;}

        TcmErrorType AutomatedErrorType
        {set;}

        ApidContainer InjectedApid
        {set;}

        #endregion
    }


}
