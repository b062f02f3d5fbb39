/*
 * Model provider contract that also exposes the identifier of the module inventory model.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ICfpModelProvider : IModelProvider
	{
		IModelID ModuleInventoryID { get; }
	}
}
