/*
 * Supplies the model IDs for RS and MS receive statistics and for receive setup.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    public interface IRsMsErrorsModelProvider : IModelProvider
    {
        /// <summary>
        /// The same three IDs as IRsMsAlarmsModelProvider.
        /// </summary>
        IModelID MsStatisticRxID { get; }
        
        IModelID RsStatisticRxID { get; }
        
        /// <summary>
        /// RX ID
        /// </summary>
        IModelID SonetSdhSetupRxID { get; }
    }
}
