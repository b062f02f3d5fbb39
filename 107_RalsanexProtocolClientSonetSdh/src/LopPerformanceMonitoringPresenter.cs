/*
 * Sets up the presenter for the low-order path performance monitoring view. The constructor stores
 * the view and model provider, then uses the EPMS presenter factory to create one child presenter
 * per standard. Each child pairs a control from the view with the matching sub-provider and an
 * EpmsLayoutParam for that standard, and all model and view handling is left to those children.
 * The same presenter works with either the on-screen page or the report section, since both
 * implement ILopPerformanceMonitoringView.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  public class LopPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
  {
    private ILopPerformanceMonitoringView View
    {
      get;
      set;
    }

    private ILopPerformanceMonitoringModelProvider ModelProvider
    {
      get;
      set;
    }

    private IEpmsPresenterFactory EpmsPresenterFactory
    {
      get; 
      set;
    }

    //------------------------------------------------------------------------//
    //------------------------------------------------------------------------//
    //------------------------------------------------------------------------//

    #region initializa / shutdown
    // constructor
    public LopPerformanceMonitoringPresenter(ILopPerformanceMonitoringView view,
                                             ILopPerformanceMonitoringModelProvider modelProvider,
                                             IEpmsPresenterFactory epmsPresenterFactory,
                                             IModelDistributionManagerFactory modelDistributionManager,
                                             IViewItemPresenterFactory viewItemPresenterFactory)

      : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      // The view and provider are checked before any child is built, because both are dereferenced
      // in the RegisterChildPresenter calls below.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");

      View = view;
      ModelProvider = modelProvider;
      // The factory is used right away in the constructor, so it must be non-null when passed in.
      EpmsPresenterFactory = epmsPresenterFactory;

      // Within each call the view control, the sub-provider and the EpmsStandard must name the
      // same standard, G828Ism with G828Ism, so that each control receives its own standard's
      // statistics and layout.
      RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G828IsmControl, ModelProvider.LopEpmsG828IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G828Ism)));

      RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2101IsmControl, ModelProvider.LopEpmsM2101IsmModelProvider, new EpmsLayoutParam(EpmsStandard.M2101Ism)));

    }
    #endregion
  }
}
