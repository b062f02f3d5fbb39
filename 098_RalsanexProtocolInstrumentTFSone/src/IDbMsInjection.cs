/*
 * Ms injection choices layered on IDbBaseInjection, with separate valid-list selections for the
 * alarm, alarm burst, manual error, automated error and error burst types.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsInjection : IDbBaseInjection, IDbObject
    {
        #region Instance Members

        IDbDataValidList<SdhMsLayerAlarmType> AlarmType
        {get;}

        /// <summary>
        /// Uses the same SdhMsLayerAlarmType enum as AlarmType but is held as a separate value.
        /// </summary>
        IDbDataValidList<SdhMsLayerAlarmType> AlarmBurstType
        {get;}

        IDbDataValidList<SdhMsLayerErrorType> ManualErrorType
        {get;}

        IDbDataValidList<SdhMsLayerErrorType> AutomatedErrorType
        {get;}

        IDbDataValidList<SdhMsLayerErrorType> ErrorBurstType
        {get;}

        #endregion
    }



}
