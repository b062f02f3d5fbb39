/*
 * Presenter for the detailed performance page. It does no model distribution of its own; it only
 * creates two child presenters through the factory, one per standard. Because it takes the view
 * interface, the same presenter can drive either the page or the report section, and both build
 * their controls in their constructors.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Client.PerformanceMonitoring;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Application.Core;

	public class HopPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
	{
	    #region Application ViewandModelProvider Access
		private IHopPerformanceMonitoringView View { get; set; }
		private IHopPerformanceMonitoringModelProvider ModelProvider { get; set;}
		private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }
        #endregion

		public HopPerformanceMonitoringPresenter(IHopPerformanceMonitoringView view, IHopPerformanceMonitoringModelProvider modelProvider, IEpmsPresenterFactory epmsPresenterFactory, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
			: base(view, modelDistributionManager, viewItemPresenterFactory)
        {
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			View = view;
			ModelProvider = modelProvider;
			EpmsPresenterFactory = epmsPresenterFactory;

			//Register Childpresenter
			RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G828IsmControl, ModelProvider.HopEpmsG828IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G828Ism)));
            // Each child pairs a control with the model provider and layout of the same standard;
            // swapping them would show one standard's statistics in the other standard's layout.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2101IsmControl, ModelProvider.HopEpmsM2101IsmModelProvider, new EpmsLayoutParam(EpmsStandard.M2101Ism)));
		}
	}
}
