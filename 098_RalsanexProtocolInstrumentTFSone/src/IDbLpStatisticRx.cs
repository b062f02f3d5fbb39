/*
 * Received Lp results: alarm and error containers per SdhLowPathAlarmType and SdhLowPathErrorType,
 * plus the received trace text, its format, a validity flag and the VtSignalLabel.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbLpStatisticRx : IDbBaseStatistic, IDbObject
    {
        #region Instance Members

        IDictionary<SdhLowPathAlarmType, IDbData<IAlarmContainer>> Alarms
        {get;}

        IDictionary<SdhLowPathErrorType, IDbData<IErrorContainer>> Errors
        {get;}

        IDbData<IStringContainerT50> TraceMessage
        {get;}

        IDbData<TraceFormat> TraceFormat
        {get;}

        /// <summary>
        /// Named TraceValidityStatus here, while IDbRsStatisticRx names the same kind of flag
        /// TraceValidity.
        /// </summary>
        IDbData<bool> TraceValidityStatus
        {get;}

        IDbData<VtSignalLabel> PathSignalLabel
        {get;}

        #endregion
    }


}
