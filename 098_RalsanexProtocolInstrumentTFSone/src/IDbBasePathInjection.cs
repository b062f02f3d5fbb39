using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// High path injection settings, which cover the transmitted trace message for each trace
    /// format.
    /// </summary>
    public interface IDbBasePathInjection : IDbBaseInjection, IDbObject
    {
        #region Instance Members

        IDbDataValidList<SdhPathAlarmType> AlarmType
        {get;}

        IDbDataValidList<SdhPathAlarmType> AlarmBurstType
        {get;}

        IDbDataValidList<SdhPathErrorType> ManualErrorType
        {get;}

        IDbDataValidList<SdhPathErrorType> AutomatedErrorType
        {get;}

        IDbDataValidList<SdhPathErrorType> ErrorBurstType
        {get;}

        IDictionary<TraceFormat, IDbData<IStringContainerT50>> TraceMessages
        {get;}

        IDictionary<TraceFormat, IDbData<bool>> UseDefaultTraceIndicators
        {get;}

        IDbDataValidList<TraceFormat> TraceFormat
        {get;}

        IDbData<bool> TraceIntrusiveStatus
        {get;}

        #endregion
    }


}
