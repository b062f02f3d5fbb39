/*
 * Tcm receive expectations: the expected Apid as an IApidContainer, the Tim and Uneq monitoring
 * alarm flags, and the CopyTraceFromReceived operation state.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbTcmInjectionRx : IDbObject
    {
        #region Instance Members

        IDbData<IApidContainer> ExpectedApid
        {get;}

        IDbData<bool> MonitoringAlarmTim
        {get;}

        IDbData<bool> MonitoringAlarmUneq
        {get;}

        IDbData<IOperationState> CopyTraceFromReceivedOperation
        {get;}

        #endregion
    }


}
