/*
 * Extends the layout parameter provider contract with read-only access to a confirmation form.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
	public interface ITopologyModifyStructureLayoutParam : ILayoutParameterProvider
	{
		ITopologyChangeConfirmationForm TopologyChangeConfirmationForm { get; }
	}

}
