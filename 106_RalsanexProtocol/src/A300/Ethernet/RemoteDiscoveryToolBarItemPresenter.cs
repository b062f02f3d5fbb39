/*
 * Presents the remote discovery toolbar button. Its label and icon are set when the view connects.
 * Its enabled state follows the test injection model's running status through notifications, and a
 * click runs the remote discovery action taken from the layout parameter.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class RemoteDiscoveryToolBarItemPresenter : SharedUIToolBarItemApplicationViewPresenter
	{
		private readonly IRemoteDiscoveryToolBarItemModelProvider m_modelProvider;
		private readonly IRemoteDiscoveryLayoutParam m_param;

		public RemoteDiscoveryToolBarItemPresenter(IToolBarItemView view, IInvokable invokable, IRemoteDiscoveryToolBarItemModelProvider modelProvider, IRemoteDiscoveryLayoutParam param)
			: base(view, invokable)
        {
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(param, "param");
			m_modelProvider = modelProvider;
			m_param = param;
        }

        protected override void OnToolBarItemClick(object sender, EventArgs args)
        {			
			// Read on every click, so a replacement set on the parameter takes effect; a null
			// action throws.
			RemoteDiscoveryButtonAction action = m_param.RemoteDiscoveryAction;
			Guard.ThrowIfParamNull(action, "action");
			action.Execute();
        }

		protected override void OnSharedUIToolBarItemConnectView()
		{
			View.Icon = Properties.Resources.RemoteDiscovery24x24;
			// Two lines: the discover text, a line break, then the remote mode text.
			View.DisplayText = string.Format("{0}{1}{2}", LanguageRsc.RSC_Discover, Environment.NewLine, LanguageRsc.DualTestSet_Mode_Remote);
		}

		protected override void OnSharedUIToolBarItemDisconnectView() { }

		protected override void OnRegisterBaseObjectForNotification()
		{
			// Each notification from the test injection model calls UpdateView with that model.
			RegisterBaseObjectForNotification((IBaseObject)m_modelProvider.TestInjectionModel, UpdateView);
		}

		private void UpdateView(IBaseObject baseObject)
		{
			ITestInjection testInjection = baseObject as ITestInjection;
			Guard.ThrowIfParamNull(testInjection, "testInjection");

			// Disabled while the injection is running and enabled again once it stops.
			View.Enabled = !testInjection.RunningStatus;
		}
	}
}
