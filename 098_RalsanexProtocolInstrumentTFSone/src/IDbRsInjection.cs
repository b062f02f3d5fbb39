/*
 * Rs injection choices on top of IDbBaseInjection: the alarm, alarm burst, manual, automated and
 * burst error types, plus trace text per TraceFormat and the chosen format.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbRsInjection : IDbBaseInjection, IDbObject
    {
        #region Instance Members

        IDbDataValidList<SdhRsLayerAlarmType> AlarmType
        {get;}

        IDbDataValidList<SdhRsLayerAlarmType> AlarmBurstType
        {get;}

        IDbDataValidList<SdhRsLayerErrorType> ManualErrorType
        {get;}

        IDbDataValidList<SdhRsLayerErrorType> AutomatedErrorType
        {get;}

        IDbDataValidList<SdhRsLayerErrorType> ErrorBurstType
        {get;}

        /// <summary>
        /// Holds one text per TraceFormat key; IDbRsInjectionCtrl.SetTraceMessage takes the same
        /// key with a StringContainerT50.
        /// </summary>
        IDictionary<TraceFormat, IDbData<IStringContainerT50>> TraceMessages
        {get;}

        IDbDataValidList<TraceFormat> TraceFormat
        {get;}

        #endregion
    }


}
