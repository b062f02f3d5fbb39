/*
 * Readable control settings: a connector power rating chosen from a valid list of
 * CfpPowerRatingEnum, and five boolean flags covering transmit disable, resets, low-power mode and
 * power shutdown.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbCfpControlConfiguration : IDbObject
    {
        IDbDataValidList<CfpPowerRatingEnum> ConnectorPowerRating { get; }
        IDbData<bool> TxDisableStatus { get; }
        IDbData<bool> TxAndRxIcResetStatus { get; }
        IDbData<bool> ModuleLowPowerModeStatus { get; }
        IDbData<bool> ModuleResetStatus { get; }
        IDbData<bool> CfpPowerShutdownStatus { get; }
    }
}
