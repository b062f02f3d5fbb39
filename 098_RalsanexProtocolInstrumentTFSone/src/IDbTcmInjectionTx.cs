/*
 * Tcm transmit injection on top of IDbBaseInjection: the alarm type, manual and automated error
 * types, the injected Apid and a ContinuousRate double. Unlike the Rs and Ms versions, it has no
 * burst types.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbTcmInjectionTx : IDbBaseInjection, IDbObject
    {
        #region Instance Members

        IDbDataValidList<TcmAlarmType> AlarmType
        {get;}

        IDbDataValidList<TcmErrorType> ManualErrorType
        {get;}

        IDbDataValidList<TcmErrorType> AutomatedErrorType
        {get;}

        IDbData<IApidContainer> InjectedApid
        {get;}
        
        IDbData<double> ContinuousRate
        {get;}

        #endregion
    }


}
