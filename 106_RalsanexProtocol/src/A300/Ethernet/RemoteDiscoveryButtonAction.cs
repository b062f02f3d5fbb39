/*
 * Opens the remote discovery popup as a modal dialog. Execute asks the view builder factory for a
 * form builder and passes itself as the form creator, whose CreateWorkspaceForm builds the popup
 * with the stored model publisher. All three constructor dependencies are required.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class RemoteDiscoveryButtonAction : Action, IApplicationWorkspaceFormCreator<RemoteDiscoveryPopup>
	{
		private readonly ICompatibleAppScenarioPresentationModelPublisher m_modelPublisher;
		private readonly IGlobalizationServices m_globalization;

		public RemoteDiscoveryButtonAction(ICompatibleAppScenarioPresentationModelPublisher modelPublisher, IGlobalizationServices globalizationServices, IProtocolViewBuilderFactory viewBuilderFactory)
		{
			Guard.ThrowIfParamNull(modelPublisher, "modelPublisher");
			Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
			Guard.ThrowIfParamNull(viewBuilderFactory, "viewBuilderFactory");

			m_modelPublisher = modelPublisher;
			m_globalization = globalizationServices;
			ViewBuilderFactory = viewBuilderFactory;
		}
		private IProtocolViewBuilderFactory ViewBuilderFactory { get; set; }

		public override void Execute()
		{
			// A deck workspace identified by the Popup view context hosts the dialog content.
			DeckWorkspaceBuilder deckWrkSpaceBuilder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

			IApplicationFormBuilder<RemoteDiscoveryPopup> wrkSpaceFormbuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder(deckWrkSpaceBuilder, this);

			// ShowDialog blocks until the popup closes, and the using block then disposes it.
			using (RemoteDiscoveryPopup popup = wrkSpaceFormbuilder.CreateForm())
			{
				// The title is read from the globalization service each time the popup opens, so
				// it follows the current language.
				popup.Text = m_globalization.GetString(LanguageRsc.ID, "RSC.RemoteDiscoveryPopUpName");
				popup.StartPosition = FormStartPosition.CenterParent;
				popup.ShowDialog();
			}
		}

		public RemoteDiscoveryPopup CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
		{
			return new RemoteDiscoveryPopup(workContext, workspaceBuilder, m_modelPublisher);
		}
	}
}
