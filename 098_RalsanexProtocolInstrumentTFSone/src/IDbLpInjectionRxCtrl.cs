/*
 * Write side of IDbLpInjectionRx. Its setters mirror that interface's properties, and it adds the
 * IDbObjectController and IDbObjectProcessor bases.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbLpInjectionRxCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        TraceFormat ExpectedTraceFormat
        {set;}

        bool TimMonitoringStatus
        {set;}

        VtSignalLabel ExpectedPathSignalLabel
        {set;}

        bool PlmMonitoringStatus
        {set;}

        /// <summary>
        /// Sets the entry for one TraceFormat, and takes the concrete StringContainerT50 rather
        /// than the interface type.
        /// </summary>
        void SetExpectedTraceMessage(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage);

        void CopyTraceFromReceived();

        #endregion
    }


}
