/*
 * Exposes one model ID, the transmit-side setup, for pointer adjust.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    public interface IPointerAdjustModelProvider : IModelProvider
    {
        IModelID SonetSdhSetupTxID { get;  }
    }
}
