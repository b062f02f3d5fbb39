/*
 * Drives the SONET/SDH alarm and error page: the shared dependencies go to AlarmErrorPresenter,
 * and the view, model provider and presenter factory are kept. The constructor then makes a child
 * presenter for each sub-view the page exposes and registers it. The lower-order zoom box gets a
 * presenter only when the layout's receive LoType is not None, and the view's LoEnabled flag is
 * set from that same test.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class SonetSdhAlarmErrorPresenter : AlarmErrorPresenter
	{
		#region Fields

		private readonly ISonetSdhAlarmErrorView m_view;
		private readonly ISonetSdhBertAlarmErrorModelProvider m_modelProvider;
		private readonly ISonetSdhAlarmErrorPresenterFactory m_sonetSdhAlarmErrorPresenterFactory;

		#endregion

		#region Constructors

		public SonetSdhAlarmErrorPresenter
		(
			ISonetSdhAlarmErrorView view,
			ISonetSdhBertAlarmErrorModelProvider modelProvider,
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory,
			ISonetSdhAlarmErrorPageLayoutParam layoutParam,
			IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
			IErrorInjectionPresenterFactory errorInjectionPresenterFactory,
			ISonetSdhAlarmErrorPresenterFactory sonetSdhAlarmErrorPresenterFactory
		)
			: base
			(
				view,
				modelProvider,
				modelDistributionManager,
				viewItemPresenterFactory,
				layoutParam,
				errorInjectionConfigCtrlStripSizeSetterParam,
				errorInjectionPresenterFactory
			)
		{
			Guard.ThrowIfParamNull(errorInjectionPresenterFactory, "errorInjectionPresenterFactory");

			// These assignments must come before RegisterChildPresenters, which reads m_view,
			// LayoutParam and the factory.
			m_view = view;
			this.LayoutParam = layoutParam;
			m_modelProvider = modelProvider;
			m_sonetSdhAlarmErrorPresenterFactory = sonetSdhAlarmErrorPresenterFactory;

			RegisterChildPresenters();
		}

		#endregion

		#region Methods

		private void RegisterChildPresenters()
		{
			// Register all ApplicationControls
			RegisterChildPresenter(m_sonetSdhAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter(m_view.InterfaceAlarmsErrorsView, m_modelProvider));
			// Only the interface presenter above receives the model provider; this one and the
			// pattern presenter get just their view, and the zoom boxes also get a layout
			// parameter.
			RegisterChildPresenter(m_sonetSdhAlarmErrorPresenterFactory.CreateRsMsAlarmsErrorsDetailedDisplay2Presenter(m_view.RsMsAlarmsErrorsView));
			RegisterChildPresenter(m_sonetSdhAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter(m_view.PatternSinglePortAlarmsErrorsView));

			RegisterChildPresenter(m_sonetSdhAlarmErrorPresenterFactory.CreateStsHoAlarmsErrorsZoomInBoxPresenter(m_view.HopAlarmsErrorsZoomInBoxView, LayoutParam.HopAlarmsErrorsZoomInBoxLayoutParam));

			// For example, LoTypeRx == None makes LoEnabled false: the lower zoom box is hidden
			// and no presenter is created for it. Any other value shows it and builds its
			// presenter with LopAlarmsErrorsZoomInBoxLayoutParam.
			m_view.LoEnabled = (LayoutParam.LoTypeRx != LoType.None);
			if (m_view.LoEnabled)
			{
				RegisterChildPresenter(
						m_sonetSdhAlarmErrorPresenterFactory.CreateStsLoAlarmsErrorsZoomInBoxPresenter(
														m_view.LopAlarmsErrorsZoomInBoxView, LayoutParam.LopAlarmsErrorsZoomInBoxLayoutParam));
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Typed as the SONET/SDH layout parameter and set once in the constructor; child presenter
		/// creation reads both zoom-box layouts and LoTypeRx from it.
		/// </summary>
		private ISonetSdhAlarmErrorPageLayoutParam LayoutParam
		{ get; set; }

		#endregion Properties
	}
}
