using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Write side of IDbLpInjection.
    /// </summary>
    public interface IDbLpInjectionCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        SdhLowPathAlarmType AlarmType
        {set;}

        SdhLowPathAlarmType AlarmBurstType
        {set;}

        SdhLowPathErrorType ManualErrorType
        {set;}

        SdhLowPathErrorType AutomatedErrorType
        {set;}

        SdhLowPathErrorType ErrorBurstType
        {set;}

        TraceFormat TraceFormat
        {set;}

        /// <summary>
        /// Stores the message under the given format only.
        /// </summary>
        void SetTraceMessage(TraceFormat traceFormat, StringContainerT50 traceMessage);

        #endregion
    }


}
