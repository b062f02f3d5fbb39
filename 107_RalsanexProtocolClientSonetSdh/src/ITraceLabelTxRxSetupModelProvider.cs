namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface provides the required non-view models and non-action operations required for a trace
    /// labels TX-RX setup providers.
    /// </summary>
    public interface ITraceLabelTxRxSetupModelProvider : ITraceLabelTxSetupModelProvider, ITraceLabelRxSetupModelProvider
    {
        /// <summary>
        /// This ID has no Rx or Tx suffix, unlike the IDs this interface inherits from both base
        /// interfaces.
        /// </summary>
        Ralsanex.Protocol.Application.ModelServices.IModelID SonetSdhSetupID { get; }
        /// <summary>
        /// HopTcmConfigurationTxCtrl on the TX base has this same type. Here it is exposed again
        /// under the Operation name.
        /// </summary>
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.IDbTcmConfigurationTxCtrl HopTcmConfigurationTxOperation { get; }
    }
}
