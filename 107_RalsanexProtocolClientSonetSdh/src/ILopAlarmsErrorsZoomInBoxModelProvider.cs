/*
 * Combines the Lop alarm, error, Tcm alarm and Tcm error model providers, and adds IDs for the
 * receive Lop Tcm configuration and the setup model.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsErrorsZoomInBoxModelProvider : ILopAlarmsModelProvider, ILopErrorsModelProvider, ILopTcmAlarmsModelProvider, ILopTcmErrorsModelProvider, IModelProvider
    {
        IModelID LopTcmConfigurationRxID { get; }
        IModelID SonetSdhSetupID { get; }
    }
}
