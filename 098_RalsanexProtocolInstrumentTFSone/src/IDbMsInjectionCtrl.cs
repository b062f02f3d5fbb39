/*
 * Write side of IDbMsInjection, with one setter per selection. IDbBaseInjectionCtrl adds the
 * shared injection controls, as IDbBaseInjection does for the read side.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbMsInjectionCtrl : IDbBaseInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        SdhMsLayerAlarmType AlarmType
        {set;}

        SdhMsLayerAlarmType AlarmBurstType
        {set;}

        SdhMsLayerErrorType ManualErrorType
        {set;}

        SdhMsLayerErrorType AutomatedErrorType
        {set;}

        SdhMsLayerErrorType ErrorBurstType
        {set;}

        #endregion
    }



}
