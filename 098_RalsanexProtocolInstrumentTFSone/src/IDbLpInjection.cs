using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Low path injection settings, which cover the transmitted trace message for each trace
    /// format.
    /// </summary>
    public interface IDbLpInjection : IDbBaseInjection, IDbObject
    {
        #region Instance Members

        IDbDataValidList<SdhLowPathAlarmType> AlarmType
        {get;}

        IDbDataValidList<SdhLowPathAlarmType> AlarmBurstType
        {get;}

        IDbDataValidList<SdhLowPathErrorType> ManualErrorType
        {get;}

        IDbDataValidList<SdhLowPathErrorType> AutomatedErrorType
        {get;}

        IDbDataValidList<SdhLowPathErrorType> ErrorBurstType
        {get;}

        IDictionary<TraceFormat, IDbData<IStringContainerT50>> TraceMessages
        {get;}

        IDictionary<TraceFormat, IDbData<bool>> UseDefaultTraceIndicators
        {get;}

        IDbDataValidList<TraceFormat> TraceFormat
        {get;}

        #endregion
    }


}
