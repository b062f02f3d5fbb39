/*
 * Coupled signal structure model provider that adds only the transmit SONET/SDH setup ID.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISonetSdhBertCoupledSignalStructureAreaModelProvider : ICoupledSignalStructureAreaModelProvider
    {
        IModelID SonetSdhSetupTxID { get; }
    }
}
