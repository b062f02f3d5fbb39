/*
 * Combines layout, activation and initialization contracts and adds a form builder for the
 * confirmation form.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
	public interface ITopologyLayoutOrganizer : IApplicationCoreUILayoutOrganizer, ILayoutOrganizer, IActivable, IInitializable
	{

		/// <summary>
		/// Setter only: callers supply the builder but cannot read it back.
		/// </summary>
		IApplicationFormBuilder<TopologyChangeConfirmationForm> TopologyChangeConfigurationWorkspaceFormBuilder { set; }


	}
}
