/*
 * Model provider for SFP data that exposes only the module inventory model ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface ISfpModelProvider : IModelProvider
    {
        //
        // Model IDs
        //

        IModelID ModuleInventoryID { get; }
    }
}
