/*
 * Opens the report popup as a modal dialog in the same way as the remote discovery action. It uses
 * a deck workspace in the Popup view context and a form builder from the factory with this action
 * as form creator, and CreateWorkspaceForm builds the popup from the stored model publisher.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class ReportPopUpLauncherAction : Action, IApplicationWorkspaceFormCreator<ReportPopup>
	{
		private readonly ICompatibleAppScenarioPresentationModelPublisher m_modelPublisher;
		private readonly IGlobalizationServices m_globalization;

		public ReportPopUpLauncherAction(ICompatibleAppScenarioPresentationModelPublisher modelPublisher, IGlobalizationServices globalizationServices, IProtocolViewBuilderFactory viewBuilderFactory)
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
			DeckWorkspaceBuilder deckWrkSpaceBuilder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

			IApplicationFormBuilder<ReportPopup> wrkSpaceFormbuilder = ViewBuilderFactory.CreateApplicationWorkspaceFormBuilder(deckWrkSpaceBuilder, this);

			// The popup is disposed as soon as ShowDialog returns.
			using (ReportPopup popup = wrkSpaceFormbuilder.CreateForm())
			{
				// The title is read from the report generation language resources each time the
				// popup opens.
				popup.Text = m_globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportPopUpName");
				popup.StartPosition = FormStartPosition.CenterParent;
				popup.ShowDialog();
			}
		}

		public ReportPopup CreateWorkspaceForm(IWorkContext workContext, WorkspaceBuilder workspaceBuilder)
		{
			// Every popup built here receives the same model publisher and a fixed false argument.
			return new ReportPopup(workContext, workspaceBuilder, m_modelPublisher, false);
		}
	}
}
