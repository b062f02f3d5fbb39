/*
 * Builds an alarm and error page presenter that, during construction, creates one child presenter
 * per visible section of its view and registers each with the base presenter. The base class
 * receives the view, model provider and shared factories, while this class keeps the view, model
 * provider, layout parameters and a child factory for its own use. The LoEnable flag and the
 * DsnPdhMappingRx mapping decide which children are created, and the same two values are later
 * passed to the view's layout update when the view connects.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;

using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class SonetSdhDsnPdhAlarmErrorPresenter : AlarmErrorPresenter
	{
		#region Private Members

		/// <summary>
		/// Supplies the sub-views that each child presenter is bound to.
		/// </summary>
		readonly ISonetSdhDsnPdhAlarmErrorView m_view;

		/// <summary>
		/// Passed on only to the interface child presenter used when LoEnable is false.
		/// </summary>
		ISonetSdhDsnPdhAlarmErrorModelProvider m_modelProvider;

		/// <summary>
		/// Creates every child presenter that this page registers.
		/// </summary>
		readonly ISonetSdhDsnPdhAlarmErrorPresenterFactory m_sonetSdhDsnPdhAlarmErrorPresenterFactory;

		/// <summary>
		/// Read both at construction, to choose the child presenters, and at view connection, to
		/// lay out the view.
		/// </summary>
		ISonetSdhDsnPdhAlarmErrorPageLayoutParam LayoutParam
		{
			get;
			set;
		}

		#endregion

		#region Public Methods

		public SonetSdhDsnPdhAlarmErrorPresenter(
			ISonetSdhDsnPdhAlarmErrorView view,
			ISonetSdhDsnPdhAlarmErrorModelProvider modelProvider,
			// parent param
			IModelDistributionManagerFactory modelDistributionManager,
			IViewItemPresenterFactory viewItemPresenterFactory,
			// layout param
			ISonetSdhDsnPdhAlarmErrorPageLayoutParam layoutParam,
			// injection config 
			IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
			// injection config presenter
			IErrorInjectionPresenterFactory errorInjectionPresenterFactory,
			// child
			ISonetSdhDsnPdhAlarmErrorPresenterFactory sonetSdhDsnPdhAlarmErrorPresenterFactory
			)
			: base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
		{
			// Only the child factory is checked here, because the other arguments go straight to
			// the base constructor.
			Guard.ThrowIfParamNull( sonetSdhDsnPdhAlarmErrorPresenterFactory, "sonetSdhDsnPdhAlarmErrorPresenterFactory" );

			// initialization
			m_view = view;
			m_modelProvider = modelProvider;

			// Must be assigned before registration below, which reads LoEnable, DsnPdhMappingRx
			// and the section layout parameters from it.
			LayoutParam = layoutParam;

			// Must also be set before RegisterChildPresenters, which uses it for every child.
			m_sonetSdhDsnPdhAlarmErrorPresenterFactory = sonetSdhDsnPdhAlarmErrorPresenterFactory;

			// register child presenters
			RegisterChildPresenters();
		}

		#endregion

		#region Observer overrides

		protected override void OnApplicationConnectView()
		{
			// Passes the same two values that chose the child presenters, so the view layout
			// matches the registered sections.
			m_view.UpdateLayout( LayoutParam.LoEnable, LayoutParam.DsnPdhMappingRx );
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Registers the pattern and high-order sections unconditionally, then one pair chosen by
		/// LoEnable, then at most one DSn/PDH section. For example, LoEnable false with Ds1
		/// registers pattern, hop, interface, RS/MS and DS1, five children in total.
		/// </summary>
		void RegisterChildPresenters()
		{
			RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreatePatternSinglePortAlarmsErrorsAppControlPresenter( m_view.PatternSinglePortAlarmsErrorsView ) );

			// hop alarm/error 
			RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateStsHoAlarmsErrorsZoomInBoxPresenter( m_view.HopAlarmsErrorsZoomInBoxView, LayoutParam.HopAlarmsErrorsZoomInBoxLayoutParam ) );

			// lo/rs/ms alarm/error 
			if( LayoutParam.LoEnable )
			{
				RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateInterfaceAndRsMsAlarmsErrorsZoomInBoxPresenter( m_view.InterfaceAndRsMsAlarmsErrorsZoomInBoxView, LayoutParam.InterfaceAndRsMsAlarmsErrorsZoomInBoxLayoutParam ) );
				RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateStsLoAlarmsErrorsZoomInBoxPresenter( m_view.LopAlarmsErrorsZoomInBoxView, LayoutParam.LopAlarmsErrorsZoomInBoxLayoutParam ) );
			}
			else
			{
				// Unlike its siblings, this child receives the model provider as well as its view.
				RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateInterfaceAlarmsErrorsAppControlPresenter( m_view.InterfaceAlarmsErrorsView, m_modelProvider ) );
				RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateRsMsAlarmsErrorsDetailedDisplay2Presenter( m_view.RsMsAlarmsErrorsView ) );
			}

			// dsn alarm/error
			switch( LayoutParam.DsnPdhMappingRx )
			{
				// A DsnPdhMapping value without a case here falls through the switch, and no
				// DSn/PDH child is registered.
				case DsnPdhMapping.Ds3:
				{
					RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateDS3AlarmsErrorsZoomInBoxPresenter(m_view.DS3AlarmsErrorsZoomInBoxView, LayoutParam.DS3AlarmsErrorsZoomInBoxLayoutParam) );
					break;
				}
				case DsnPdhMapping.Ds1:
				{
					RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateDS1AlarmsErrorsZoomInBoxPresenter(m_view.DS1AlarmsErrorsZoomInBoxView, LayoutParam.DS1AlarmsErrorsZoomInBoxLayoutParam) );
					break;
				}
				case DsnPdhMapping.E1:
				{
					RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateE1AlarmsErrorsZoomInBoxPresenter(m_view.E1AlarmsErrorsZoomInBoxView, LayoutParam.E1AlarmsErrorsZoomInBoxLayoutParam) );
					break;
				}
				case DsnPdhMapping.E3:
				{
					RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateE3AlarmsErrorsZoomInBoxPresenter(m_view.E3AlarmsErrorsZoomInBoxView, LayoutParam.E3AlarmsErrorsZoomInBoxLayoutParam) );
					break;
				}
				case DsnPdhMapping.E4:
				{
					RegisterChildPresenter( m_sonetSdhDsnPdhAlarmErrorPresenterFactory.CreateE4AlarmsErrorsZoomInBoxPresenter(m_view.E4AlarmsErrorsZoomInBoxView, LayoutParam.E4AlarmsErrorsZoomInBoxLayoutParam) );
					break;
				}
			}
		}

		#endregion
	}
}
