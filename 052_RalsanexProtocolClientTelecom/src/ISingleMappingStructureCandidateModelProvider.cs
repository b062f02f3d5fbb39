/*
 * Generic candidate provider for a single mapping with an unconstrained TMappingCtrl. Both the
 * content ID and the operation of that type can be set as well as read.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface ISingleMappingStructureCandidateModelProvider<TMappingCtrl> : IStructureCandidateModelProvider
    {
        //
        // Model IDs
        //

        IModelID ContentId { get; set; }

        //
        // Operations
        //

        TMappingCtrl ContentOperation { get; set; }
    }
}
