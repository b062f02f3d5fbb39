/*
 * Supplies the model IDs for RS and MS receive statistics and for receive setup.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    public interface IRsMsAlarmsModelProvider : IModelProvider
    {
        /// <summary>
        /// The same three IDs as IRsMsErrorsModelProvider.
        /// </summary>
        IModelID MsStatisticRxID { get; }
        
        IModelID RsStatisticRxID { get; }
        
        /// <summary>
        /// RX ID
        /// </summary>
        IModelID SonetSdhSetupRxID { get; }
    }
}
