/*
 * Optical through-mode provider that adds the optical connector injection model ID. It restates
 * two base interfaces it already gets through IRxOpticalTransportPerPortStatusModelProvider.
 */
using Ralsanex.Sdk.Common;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IRxThroughOpticalTransportPerPortStatusModelProvider : IRxOpticalTransportPerPortStatusModelProvider,
                                                                              IRxTransportPerPortStatusModelProvider,
                                                                              IPerPortStatusModelProvider
    {
        IModelID OpticalConnectorInjectionID { get; }
    }
}
