/*
 * Receive-side model provider for Hop and Lop interface configuration. It pairs an IModelID with
 * the controller that operates on that model for Hop Tcm configuration, Lop Tcm configuration, Hop
 * Tcm injection, Lop Tcm injection and the setup model, five pairs in all.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopLopRxInterfaceConfigurationModelProvider : IModelProvider
    {
        IModelID HopTcmConfigurationRxID { get; }

        IDbTcmConfigurationRxCtrl HopTcmConfigurationRxOperation { get; }

        IModelID LopTcmConfigurationRxID { get; }

        IDbTcmConfigurationRxCtrl LopTcmConfigurationRxOperation { get; }

        IModelID HopTcmInjectionRxID { get; }

        IDbTcmInjectionRxCtrl HopTcmInjectionRxOperation { get; }

        IModelID LopTcmInjectionRxID { get; }

        IDbTcmInjectionRxCtrl LopTcmInjectionRxOperation { get; }

        IModelID SonetSdhSetupRxID { get; }

        IDbSonetSdhSetupCtrl SonetSdhSetupRxCtrl { get; }

    }
}
