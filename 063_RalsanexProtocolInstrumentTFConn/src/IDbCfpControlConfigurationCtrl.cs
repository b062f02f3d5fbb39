/*
 * Write-only counterpart of the control settings, taking a raw CfpPowerRatingEnum and five
 * booleans; its properties mirror those of IDbCfpControlConfiguration, but none can be read back
 * here.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;


namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    public interface IDbCfpControlConfigurationCtrl : IDbObjectController
    {
        CfpPowerRatingEnum ConnectorPowerRating { set; }
        bool TxDisableStatus { set; }
        bool TxAndRxIcResetStatus { set; }
        bool ModuleLowPowerModeStatus { set; }
        bool ModuleResetStatus { set; }
        bool CfpPowerShutdownStatus { set; }
    }
}
