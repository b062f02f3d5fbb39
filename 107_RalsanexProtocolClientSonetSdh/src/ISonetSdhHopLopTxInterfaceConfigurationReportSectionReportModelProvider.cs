/*
 * Declares a model provider contract with four read-only model IDs: transmit Hop Tcm
 * configuration, Lop Tcm configuration, Lop Tcm injection and SonetSdh setup.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhHopLopTxInterfaceConfigurationReportSectionReportModelProvider : IModelProvider
    {
        IModelID HopTcmConfigurationTxID { get; }
        IModelID LopTcmConfigurationTxID { get; }
        IModelID LopTcmInjectionTxID { get; }
        IModelID SonetSdhSetupTxID { get; }
    }
}
