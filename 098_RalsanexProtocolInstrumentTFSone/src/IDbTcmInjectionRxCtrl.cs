/*
 * Write side of IDbTcmInjectionRx: it sets the expected Apid as a concrete ApidContainer and the
 * two monitoring flags, or calls CopyTraceFromReceived.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbTcmInjectionRxCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        ApidContainer ExpectedApid
        {set;}

        bool MonitoringAlarmTim
        {set;}

        bool MonitoringAlarmUneq
        {set;}

        void CopyTraceFromReceived();

        #endregion
    }


}
