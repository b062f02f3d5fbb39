/*
 * Declares the base publisher contract that the transmit and receive publishers extend. It
 * combines four trace-label provider contracts, the OH override general status provider and
 * IModelPublisher. All six of its own members are set-only, so the direction configuration, the OH
 * settings ID and operation and the three model browsers are injected by the caller and cannot be
 * read back through this contract.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Client.Framework;

    public interface ISonetSdhModelPublisher : ITraceLabelTxRxSetupModelProvider, ITraceLabelTxSetupModelProvider, ITraceLabelResultModelProvider, ITraceLabelRxSetupModelProvider, IOhOverrideGeneralStatusModelProvider, IModelPublisher
    {
        DirectionConfiguration DirectionConfiguration { set; }
        IModelID OhSettingsID { set; }
        IDbOhSettingsProcessor OhSettingsOperation { set; }
        IGlobalInjectionModelBrowser GlobalInjectionModelBrowser { set; }
        ISonetSdhModelBrowser SonetSdhModelBrowser { set; }
        IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { set; }
    }
}
