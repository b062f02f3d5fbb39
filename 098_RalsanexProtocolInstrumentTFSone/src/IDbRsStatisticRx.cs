/*
 * Received Rs results: alarm and error containers per Rs layer type, plus the received trace text,
 * its TraceFormat and a validity flag.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsStatisticRx : IDbBaseStatistic, IDbObject
    {
        #region Instance Members

        IDictionary<SdhRsLayerAlarmType, IDbData<IAlarmContainer>> Alarms
        {get;}

        IDictionary<SdhRsLayerErrorType, IDbData<IErrorContainer>> Errors
        {get;}

        IDbData<IStringContainerT50> TraceMessage
        {get;}

        IDbData<TraceFormat> TraceFormat
        {get;}

        /// <summary>
        /// Named TraceValidity here, and TraceValidityStatus in IDbLpStatisticRx.
        /// </summary>
        IDbData<bool> TraceValidity
        {get;}

        #endregion
    }


}
