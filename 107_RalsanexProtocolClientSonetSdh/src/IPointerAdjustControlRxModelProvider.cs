namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// ModelProvider of rx page pointer adjust control
    /// </summary>
    public interface IPointerAdjustControlRxModelProvider : IModelProvider
    {
        /// <summary>Pointer statistics model id</summary>
        IModelID PointerAdjustStatisticHoRxId { get; }

        /// <summary>Pointer statistics model id</summary>
        IModelID PointerAdjustStatisticLoRxId { get; }

        /// <summary>
        /// Rx ID
        /// </summary>
        IModelID SonetSdhSetupRxID { get; }
    }
}
