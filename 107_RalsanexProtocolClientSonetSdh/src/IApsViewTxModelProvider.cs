/*
 * Gives the transmit Aps view the IModelID of the MsOhInjection model, paired with the
 * IDbMsOhInjectionCtrl that operates on it.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IApsViewTxModelProvider : IModelProvider
    {
        IDbMsOhInjectionCtrl MsOhInjectionOperation { get; }

        IModelID MsOhInjectionID { get; }
    }
}
