/*
 * Presents the combined DS1 alarms and errors view: it sets the group title from the model
 * provider's globalization processor when models connect, and hands the alarms and errors sections
 * to two child presenters built by the injected factory. The constructor creates both children
 * once, each bound to the matching sub-view of the view.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;


namespace Ralsanex.Protocol.Client.DsnPdh
{
  public class DS1AlarmsErrorsPresenter : DbModelApplicationViewPresenter
  {
    private readonly IDS1AlarmsErrorsPresenterFactory m_ds1AlarmsErrorsPresenterFactory;


    #region Ctor

    public DS1AlarmsErrorsPresenter(
                                    IDS1AlarmsErrorsView view,
                                    IDS1AlarmsErrorsModelProvider modelProvider,
                                    IModelDistributionManagerFactory modelDistributionManager,
                                    IViewItemPresenterFactory viewItemPresenterFactory,
                                    IDS1AlarmsErrorsPresenterFactory ds1AlarmsErrorsPresenterFactory)
      :
      base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(ds1AlarmsErrorsPresenterFactory, "ds1AlarmsErrorsPresenterFactory");

      View = view;
      ModelProvider = modelProvider;
      m_ds1AlarmsErrorsPresenterFactory = ds1AlarmsErrorsPresenterFactory;

      // Must follow the assignments above, because it reads View and the factory field to build
      // the child presenters.
      RegisterChildPresenters();
    }

    #endregion


    #region DbModelApplicationViewPresenter

    protected override void OnApplicationConnectModels()
    {
      // The caption comes from the model provider's globalization processor, not from the view's
      // own resources.
      View.Ds1Title.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
    }

    #endregion


    private IDS1AlarmsErrorsView View
    {
      get;
      set;
    }

    private IDS1AlarmsErrorsModelProvider ModelProvider
    {
      get;
      set;
    }

    private void RegisterChildPresenters()
    {
      RegisterChildPresenter(m_ds1AlarmsErrorsPresenterFactory.CreateDS1AlarmsDetailedPresenter(View.DS1AlarmsView));
      RegisterChildPresenter(m_ds1AlarmsErrorsPresenterFactory.CreateDS1ErrorsDetailedPresenter(View.DS1ErrorsView));
    }
  }
}
