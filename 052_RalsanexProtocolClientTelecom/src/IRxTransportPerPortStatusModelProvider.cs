/*
 * Adds Rx pattern statistic and interface setup model IDs to the per-port status provider. It is
 * the base of the electrical and optical Rx providers.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IRxTransportPerPortStatusModelProvider : IPerPortStatusModelProvider, IModelProvider
    {
        IModelID PatternStatisticRxID { get; }
        IModelID InterfaceSetupRxID { get; }
    }
}
