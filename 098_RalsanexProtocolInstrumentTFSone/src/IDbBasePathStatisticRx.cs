using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Receive statistics of a path: alarms and errors per type, and the received trace and
    /// signal label.
    /// </summary>
    public interface IDbBasePathStatisticRx : IDbObject
    {
        #region Instance Members

        IDictionary<SdhPathAlarmType, IDbData<IAlarmContainer>> Alarms
        {get;}

        IDictionary<SdhPathErrorType, IDbData<IErrorContainer>> Errors
        {get;}

        IDbData<IStringContainerT50> Trace
        {get;}

        IDbData<TraceFormat> TraceFormat
        {get;}

        IDbData<bool> TraceValidityStatus
        {get;}

        IDbData<PathSignalLabel> PathSignalLabel
        {get;}

        #endregion
    }


}
