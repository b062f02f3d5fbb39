using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Write side of a path's receive settings.
    /// </summary>
    public interface IDbBasePathInjectionRxCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        TraceFormat ExpectedTraceFormat
        {set;}

        bool TimMonitoringStatus
        {set;}

        PathSignalLabel ExpectedPathSignalLabel
        {set;}

        bool PlmMonitoringStatus
        {set;}

        void SetExpectedTraceMessage(TraceFormat traceFormat, StringContainerT50 expectedTraceMessage);

        void CopyTraceFromReceived();

        #endregion
    }


}
