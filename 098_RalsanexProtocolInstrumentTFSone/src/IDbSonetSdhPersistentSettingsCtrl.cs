/*
 * Setters for the four values of IDbSonetSdhPersistentSettings, each taking the plain enum or bool
 * that the read side wraps.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbSonetSdhPersistentSettingsCtrl : IDbObjectController, IDbObjectProcessor
    {
        #region Instance Members

        SdhBackgroundTraffic HopBackgroundTraffic
        {set;}

        SdhBackgroundTraffic LopBackgroundTraffic
        {set;}

        bool Sts1StuffColumnBulkOverwrite
        {set;}

        Stm64ReiComputationMethod Stm64ReiComputationMethod
        {set;}

        #endregion
    }


}
