/*
 * Presenter for the alarms-and-errors zoom-in page. It passes most of its dependencies to
 * AlarmErrorPresenter and checks only the page factory itself. It then registers a single child
 * presenter for the page's E4AlarmsErrorsView, created by that factory.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Kernos.Framework.Core;
  using Application.Core;
  using Application.ModelServices;

  public class E4AlarmsErrorsZoomInPresenter : AlarmErrorPresenter
  {
    #region Construction

    public E4AlarmsErrorsZoomInPresenter(IE4AlarmsErrorsZoomInView view,
      IAlarmErrorModelProvider modelProvider,
      IModelDistributionManagerFactory modelDistributionManager,
      IViewItemPresenterFactory viewItemPresenterFactory,
      IE4AlarmsErrorsZoomInPagePresenterFactory e4AlarmsErrorsZoomInPagePresenterFactory,
      IAlarmErrorLayoutParam layoutParam,
      IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam,
      IErrorInjectionPresenterFactory errorInjectionPresenterFactory
      )
      : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory, layoutParam, errorInjectionConfigCtrlStripSizeSetterParam, errorInjectionPresenterFactory)
    {
      Guard.ThrowIfParamNull(e4AlarmsErrorsZoomInPagePresenterFactory, "e4AlarmsErrorsZoomInPagePresenterFactory");

      // Kept with the page-specific interface type so that E4AlarmsErrorsView can be read when
      // registering the child.
      m_view = view;
      m_e4AlarmsErrorsZoomInPagePresenterFactory = e4AlarmsErrorsZoomInPagePresenterFactory;
      // Must come after both assignments above, because it reads m_view and the factory field.
      RegisterChildPresenters();
    }
    #endregion

    #region Private

    private readonly IE4AlarmsErrorsZoomInView m_view;
    private readonly IE4AlarmsErrorsZoomInPagePresenterFactory m_e4AlarmsErrorsZoomInPagePresenterFactory;

    private void RegisterChildPresenters()
    {
      RegisterChildPresenter(m_e4AlarmsErrorsZoomInPagePresenterFactory.CreateE4AlarmsErrorsPresenter(m_view.E4AlarmsErrorsView));
    }
    #endregion
  }
}
