/*
 * Connects the zoom-in box view to its model and layout parameters. The constructor checks and
 * stores its arguments, then registers child presenters for the alarm and error subviews, which it
 * creates through the supplied factory. On connect it sets the zoom box action from the layout
 * parameters and its caption from the model provider. On disconnect it clears the action but
 * leaves the caption as it was.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Kernos.Framework.Core;
  using Application.FrameworkTypes;
  using Application.Core;
  using Application.ModelServices;
  using Application.ModelViewPresenter;

  public class E4AlarmsErrorsZoomInBoxPresenter : DbModelApplicationViewPresenter
  {
    #region Construction

    public E4AlarmsErrorsZoomInBoxPresenter(IE4AlarmsErrorsZoomInBoxView view,
      IE4AlarmsErrorsZoomInBoxModelProvider modelProvider,
      IModelDistributionManagerFactory modelDistributionManager,
      IViewItemPresenterFactory viewItemPresenterFactory,
      IE4AlarmsErrorsZoomInBoxPresenterFactory e4AlarmsErrorsZoomInBoxPresenterFactory,
      IE4AlarmsErrorsZoomInBoxLayoutParam layoutParam)
      : base(view, modelDistributionManager, viewItemPresenterFactory)
    {
      // modelDistributionManager and viewItemPresenterFactory are not checked here; they go
      // straight to the base constructor.
      Guard.ThrowIfParamNull(view, "view");
      Guard.ThrowIfParamNull(modelProvider, "modelProvider");
      Guard.ThrowIfParamNull(layoutParam, "layoutParam");
      Guard.ThrowIfParamNull(e4AlarmsErrorsZoomInBoxPresenterFactory, "e4AlarmsErrorsZoomInBoxPresenterFactory");

      View = view;
      ModelProvider = modelProvider;
      LayoutParam = layoutParam;
      m_e4AlarmsErrorsZoomInBoxPresenterFactory = e4AlarmsErrorsZoomInBoxPresenterFactory;
      // This runs last because it reads View and the factory field. It also reads
      // View.E4AlarmsView and View.E4ErrorsView. With E4AlarmsErrorsZoomInBoxAppControl as the
      // view, those are set only after its controls are wrapped.
      RegisterChildPresenters();
    }
    #endregion

    #region Implementation of ApplicationViewPresenter

    protected sealed override void OnApplicationConnectModels()
    {
      // The click action comes from the nested zoom-in box layout parameters, and the caption
      // comes from the model provider's globalization processor.
      View.E4ZoomBox.Action = LayoutParam.E4ZoomInBoxLayoutParam.ShowViewAction;
      View.E4ZoomBox.Text = ModelProvider.LayerAndMappingGlobalizationProcessor.E4Caption;
    }

    protected sealed override void OnApplicationDisconnectModels()
    {
      // Only the action is removed, so the box keeps its last caption while disconnected.
      View.E4ZoomBox.Action = null;
    }
    #endregion

    #region Private

    /// <summary>
    /// Used only while the constructor registers the child presenters.
    /// </summary>
    private readonly IE4AlarmsErrorsZoomInBoxPresenterFactory m_e4AlarmsErrorsZoomInBoxPresenterFactory;

    private IE4AlarmsErrorsZoomInBoxView View
    {
      get;
      set;
    }

    private IE4AlarmsErrorsZoomInBoxModelProvider ModelProvider
    {
      get;
      set;
    }

    private IE4AlarmsErrorsZoomInBoxLayoutParam LayoutParam
    {
      get;
      set;
    }

    private void RegisterChildPresenters()
    {
      RegisterChildPresenter(m_e4AlarmsErrorsZoomInBoxPresenterFactory.CreateE4AlarmsCondensedPresenter(View.E4AlarmsView));
      RegisterChildPresenter(m_e4AlarmsErrorsZoomInBoxPresenterFactory.CreateE4ErrorsCondensedPresenter(View.E4ErrorsView));
    }
    #endregion
  }
}
