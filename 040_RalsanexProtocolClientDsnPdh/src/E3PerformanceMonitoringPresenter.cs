/*
 * Builds the E3 performance monitoring page from two child presenters, one for the view's G826Ism
 * control and one for its M2100Ism control. The constructor does all the wiring. Each child
 * receives its view control, the matching standard's model provider from the E3 model provider,
 * and a layout parameter naming that standard. Each child is then registered with the base
 * presenter.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Application.ModelViewPresenter;
  using Ralsanex.Protocol.Application.ModelServices;
  using Ralsanex.Protocol.Application.Core;
  using Ralsanex.Protocol.Client.PerformanceMonitoring;

  public class E3PerformanceMonitoringPresenter : DbModelApplicationViewPresenter
  {
    private IEpmsPresenterFactory EpmsPresenterFactory
    {
      get;
      set;
    }


    private IE3PerformanceMonitoringView View
    {
      get;
      set;
    }

    private IE3PerformanceMonitoringModelProvider ModelProvider
    {
      get;
      set;
    }




    public E3PerformanceMonitoringPresenter( IE3PerformanceMonitoringView view,
                                                   IE3PerformanceMonitoringModelProvider modelProvider,
                                                   IEpmsPresenterFactory epmsPresenterFactory,
                                                   IModelDistributionManagerFactory modelDistributionManager,
                                                   IViewItemPresenterFactory viewItemPresenterFactory )
      : base( view, modelDistributionManager, viewItemPresenterFactory )
    {
      // Only view and modelProvider go through Guard; the presenter factory is stored as passed.
      Guard.ThrowIfParamNull( view, "view" );
      Guard.ThrowIfParamNull( modelProvider, "modelProvider" );
      Guard.ThrowIfParamNull( modelProvider, "modelProvider" );

      this.View = view;
      this.ModelProvider = modelProvider;
      this.EpmsPresenterFactory = epmsPresenterFactory;

      
      // View, ModelProvider and EpmsPresenterFactory must already be set, because both creation
      // calls read them. Each layout parameter's standard must match its control and model
      // provider: G826Ism goes with G826IsmControl, and M2100Ism goes with M2100IsmControl.
      this.RegisterChildPresenter( this.EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter( this.View.G826IsmControl,
                                                                                                       this.ModelProvider.E3EpmsG826IsmModelProvider,
                                                                                                       new EpmsLayoutParam(Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.G826Ism)));
      this.RegisterChildPresenter( this.EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter( this.View.M2100IsmControl,
                                                                                                       this.ModelProvider.E3EpmsM2100IsmModelProvider,
                                                                                                       new EpmsLayoutParam(Ralsanex.Protocol.Client.PerformanceMonitoring.EpmsStandard.M2100Ism)));

    }

  }
}
