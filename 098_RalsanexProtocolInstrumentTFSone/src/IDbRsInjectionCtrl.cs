/*
 * Write side of IDbRsInjection, extending IDbBaseInjectionCtrl with a setter for each selection
 * and a per-format trace setter.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsInjectionCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        SdhRsLayerAlarmType AlarmType
        {set;}

        SdhRsLayerAlarmType AlarmBurstType
        {set;}

        SdhRsLayerErrorType ManualErrorType
        {set;}

        SdhRsLayerErrorType AutomatedErrorType
        {set;}

        SdhRsLayerErrorType ErrorBurstType
        {set;}

        TraceFormat TraceFormat
        {set;}

        /// <summary>
        /// Sets the text for the given format only; TraceFormat has its own setter.
        /// </summary>
        void SetTraceMessage(TraceFormat traceFormat, StringContainerT50 traceMessage);

        #endregion
    }


}
