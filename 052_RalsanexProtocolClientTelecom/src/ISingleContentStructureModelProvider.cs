/*
 * Structure provider for a single-content structure, with one content model ID for each direction,
 * Rx and Tx.
 */
using Ralsanex.Sdk.Common;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface ISingleContentStructureModelProvider : IStructureModelProvider
    {
        IModelID ContentRxId { get; }

        IModelID ContentTxId { get; }
    }
}
