/*
 * Presents the report toolbar button: a fixed icon and label, no model notifications, and a click
 * that runs the report popup launcher action supplied by the model provider.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class ReportToolBarItemPresenter : SharedUIToolBarItemApplicationViewPresenter
	{
		private readonly IReportToolBarItemModelProvider m_modelProvider;

		public ReportToolBarItemPresenter(IToolBarItemView view, IInvokable invokable, IReportToolBarItemModelProvider modelProvider)
			: base(view, invokable)
		{
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			m_modelProvider = modelProvider;
		}

		protected override void OnSharedUIToolBarItemConnectView()
		{
			View.Icon = Properties.Resources.ReportIcon24x24;
			View.DisplayText = LanguageReportGeneration.ReportGeneration_FileType_Report;
		}

		protected override void OnSharedUIToolBarItemDisconnectView() { }

		/// <summary>
		/// Nothing is registered, so this presenter never updates the button's enabled state.
		/// </summary>
		protected override void OnRegisterBaseObjectForNotification() { }

		protected override void OnToolBarItemClick(object sender, EventArgs args)
		{
			// Fetched on every click; a null action throws before anything opens.
			Ralsanex.Kernos.Framework.Core.Action action = m_modelProvider.ReportPopUpLauncherAction;
			Guard.ThrowIfParamNull(action, "action");
			action.Execute();
		}
	}
}
