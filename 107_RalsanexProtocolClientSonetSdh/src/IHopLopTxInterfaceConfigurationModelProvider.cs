/*
 * Transmit-side counterpart of IHopLopRxInterfaceConfigurationModelProvider, matching it member
 * for member. It has five IModelID and controller pairs (Hop and Lop Tcm configuration, Hop and
 * Lop Tcm injection, and the setup model), with Tx controller types in place of the Rx ones.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopLopTxInterfaceConfigurationModelProvider : IModelProvider
    {
        IModelID HopTcmConfigurationTxID { get; }

        IDbTcmConfigurationTxCtrl HopTcmConfigurationTxOperation { get; }

        IModelID LopTcmConfigurationTxID { get; }

        IDbTcmConfigurationTxCtrl LopTcmConfigurationTxOperation { get; }

        IModelID HopTcmInjectionTxID { get; }

        IDbTcmInjectionTxCtrl HopTcmInjectionTxOperation { get; }

        IModelID LopTcmInjectionTxID { get; }

        IDbTcmInjectionTxCtrl LopTcmInjectionTxOperation { get; }

        IModelID SonetSdhSetupTxID { get; }

        IDbSonetSdhSetupCtrl SonetSdhSetupTxCtrl { get; }

    }
}
