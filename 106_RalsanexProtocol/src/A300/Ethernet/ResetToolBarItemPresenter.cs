/*
 * Presents the statistics reset toolbar button. Its enabled state comes from the test statistic
 * model's notifications, while a click resets statistics through the test injection model, so the
 * two models from the same provider play different roles. The reset runs on the calling thread
 * behind an activity indicator shown over the main form.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class ResetToolBarItemPresenter : SharedUIToolBarItemApplicationViewPresenter
	{
		private readonly IResetToolBarItemModelProvider m_modelProvider;
		private readonly IGlobalizationServices m_globalization;
		private readonly IMainFormService m_mainFormService;

		public ResetToolBarItemPresenter(IToolBarItemView view, IInvokable invokable, IResetToolBarItemModelProvider resetToolbarButtonModelProvider, IGlobalizationServices globalizationServices, IMainFormService mainFormService)
			: base(view, invokable)
		{
			Guard.ThrowIfParamNull(resetToolbarButtonModelProvider, "resetToolbarButtonModelProvider");
			Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
			Guard.ThrowIfParamNull(mainFormService, "mainFormService");

			m_modelProvider = resetToolbarButtonModelProvider;
			m_globalization = globalizationServices;
			m_mainFormService = mainFormService;
		}

		protected override void OnSharedUIToolBarItemConnectView()
		{
			View.Icon = Properties.Resources.Reset24x24;
			View.DisplayText = LanguageDesign.Design_Injection_Reset;
		}
		protected override void OnSharedUIToolBarItemDisconnectView() { }
		protected override void OnRegisterBaseObjectForNotification()
			{
			// Each notification from the statistic model calls UpdateView with that model.
			RegisterBaseObjectForNotification((IBaseObject)m_modelProvider.TestStatisticModel, UpdateView);
		}
		private void UpdateView(IBaseObject baseObject)
		{
			ITestStatistic testStatistic = baseObject as ITestStatistic;
			// A notifying object that is not a test statistic throws.
			Guard.ThrowIfParamNull(testStatistic, "testStatistic");

			View.Enabled = GetResetStatisticDisplayState(testStatistic);
		}

		protected override void OnToolBarItemClick(object sender, EventArgs args)
		{
			// The indicator shows the localized reset message until the using block ends, after
			// ResetStatistics returns or throws.
			using (DefaultUIActivityIndicator.ScopeIndication(m_globalization.GetString(LanguageStream.ID, "Stream.ResetMessage"), m_mainFormService.GetMainForm()))
			{
				m_modelProvider.TestInjectionModel.ResetStatistics();
			}
		}

		/// <summary>
		/// Returns true only for TestStateMonitoringStopped; every other test state disables the
		/// button.
		/// </summary>
		private static bool GetResetStatisticDisplayState(ITestStatistic testStatistic)
		{
			ETestState testState = testStatistic.TestState;
			return testState == ETestState.TestStateMonitoringStopped
				? true
				: false;
		}
	}
}
