/*
 * Persistent settings: Hop and Lop background traffic as SdhBackgroundTraffic selections, the
 * Sts1StuffColumnBulkOverwrite flag and the Stm64ReiComputationMethod selection.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    public interface IDbSonetSdhPersistentSettings : IDbObject
    {
        #region Instance Members

        IDbDataValidList<SdhBackgroundTraffic> HopBackgroundTraffic
        {get;}

        IDbDataValidList<SdhBackgroundTraffic> LopBackgroundTraffic
        {get;}

        IDbData<bool> Sts1StuffColumnBulkOverwrite
        {get;}

        IDbDataValidList<Stm64ReiComputationMethod> Stm64ReiComputationMethod
        {get;}

        #endregion
    }


}
