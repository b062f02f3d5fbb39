/*
 * Builds the E2 performance monitoring page from two child presenters, one for the view's G826Ism
 * control and one for its M2100Ism control. All the work happens in the constructor. Each child
 * receives its view control, the matching standard's model provider taken from the E2 model
 * provider, and a layout parameter naming that standard. Each child is then registered with the
 * base presenter.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Application.ModelViewPresenter;
  using Ralsanex.Protocol.Application.ModelServices;
  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Client.PerformanceMonitoring;

  public class E2PerformanceMonitoringPresenter : DbModelApplicationViewPresenter
  {
    private IE2PerformanceMonitoringView View
    {
      get;
      set;
    }

    private IE2PerformanceMonitoringModelProvider ModelProvider
    {
      get;
      set;
    }

    private IEpmsPresenterFactory EpmsPresenterFactory
    {
      get;
      set;
    }


    public E2PerformanceMonitoringPresenter( IE2PerformanceMonitoringView view,
                                             IE2PerformanceMonitoringModelProvider modelProvider,
                                             IEpmsPresenterFactory epmsPresenterFactory,
                                             IModelDistributionManagerFactory modelDistributionManager,
                                             IViewItemPresenterFactory viewItemPresenterFactory )
      : base( view, modelDistributionManager, viewItemPresenterFactory )
    {
      // Only view and modelProvider pass through Guard; the presenter factory is stored as given.
      Guard.ThrowIfParamNull( view, "view" );
      Guard.ThrowIfParamNull( modelProvider, "modelProvider" );
      Guard.ThrowIfParamNull( modelProvider, "modelProvider" );

      this.View = view;
      this.ModelProvider = modelProvider;
      this.EpmsPresenterFactory = epmsPresenterFactory;

      // View, ModelProvider and EpmsPresenterFactory must be assigned before this point, because
      // both creation calls read them. The standard in each layout parameter must match the
      // control and model provider it is paired with: G826Ism with G826IsmControl, and M2100Ism
      // with M2100IsmControl.
      EpmsLayoutParam g826LayoutParam = new EpmsLayoutParam( EpmsStandard.G826Ism );
      this.RegisterChildPresenter( this.EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter( this.View.G826IsmControl,
                                                                                                       this.ModelProvider.E2EpmsG826IsmModelProvider,
                                                                                                       g826LayoutParam ) );

      EpmsLayoutParam m2100LayoutParam = new EpmsLayoutParam( EpmsStandard.M2100Ism );
      this.RegisterChildPresenter( this.EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter( this.View.M2100IsmControl,
                                                                                                       this.ModelProvider.E2EpmsM2100IsmModelProvider,
                                                                                                       m2100LayoutParam ) );
    }
  }
}
