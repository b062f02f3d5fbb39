using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Write side of a path's transmit injection settings.
    /// </summary>
    public interface IDbBasePathInjectionCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        SdhPathAlarmType AlarmType
        {set;}

        SdhPathAlarmType AlarmBurstType
        {set;}

        SdhPathErrorType ManualErrorType
        {set;}

        SdhPathErrorType AutomatedErrorType
        {set;}

        SdhPathErrorType ErrorBurstType
        {set;}

        TraceFormat TraceFormat
        {set;}

        bool TraceIntrusiveStatus
        {set;}

        /// <summary>
        /// Stores the message under the given format only.
        /// </summary>
        void SetTrace(TraceFormat traceFormat, StringContainerT50 traceMessage);

        #endregion
    }


}
