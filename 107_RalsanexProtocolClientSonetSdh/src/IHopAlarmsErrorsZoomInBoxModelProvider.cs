/*
 * Combines the Hop alarm, error, Tcm alarm and Tcm error model providers and adds two more model
 * IDs. All four bases declare SonetSdhSetupRxID, so one property on the implementing class can
 * satisfy every one of them.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsErrorsZoomInBoxModelProvider : IHopAlarmsModelProvider, IHopErrorsModelProvider, IHopTcmAlarmsModelProvider, IHopTcmErrorsModelProvider, IModelProvider
    {
        IModelID HopTcmConfigurationRxID { get; }
        IModelID SonetSdhSetupID { get; }
    }
}
