/*
 * Through signal structure model provider that exposes only the receive SONET/SDH setup ID.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhBertThroughSignalStructureAreaModelProvider : IThroughSignalStructureAreaModelProvider
    {
        IModelID SonetSdhSetupRxID { get; }
    }
}
