/*
 * Decoupled signal structure model provider exposing both the receive and the transmit SONET/SDH
 * setup IDs.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhBertDecoupledSignalStructureAreaModelProvider : IDecoupledSignalStructureAreaModelProvider
    {
        IModelID SonetSdhSetupRxID { get; }
        IModelID SonetSdhSetupTxID { get; }
    }
}
