namespace Ralsanex.Protocol.Application.Core
{

  using System.Collections.Generic;

  using Ralsanex.Kernos.Framework.Core;
  using Ralsanex.Protocol.Application.FrameworkTypes;
  using Ralsanex.Protocol.Application.ModelServices;
  using Ralsanex.Protocol.Application.Core.Properties;
  using Ralsanex.Protocol.Application.ModelViewPresenter;
  using Ralsanex.Protocol.Application.UI;

  /// <summary>
  /// Represents ErrorInjectionConfigFormPresenter
  /// </summary>
  public class ErrorInjectionConfigFormPresenter : ApplicationViewPresenter
  {
    private readonly IViewItemPresenterFactory m_viewItemPresenterFactory;
    /// <summary>
    /// Filled only through RegisterViewItemPresenter; connect and disconnect run over it in the
    /// order the presenters were registered.
    /// </summary>
    private readonly IList<IViewItemPresenter> m_listOfViewItemsPresenters = new List<IViewItemPresenter>();
    /// <summary>
    /// The error injection config form view containing the error injection items.
    /// </summary>
    private readonly IErrorInjectionConfigFormView m_errorInjectionConfigFormView;
    /// <summary>
    /// Only read while connecting; its Size is copied onto the view at that time and is not tracked
    /// after that.
    /// </summary>
    private readonly IErrorInjectionConfigCtrlStripSizeGetterParam m_injectionConfigCtrlStripSizeGetterParam;

    /// <summary>
    /// Initializes a new instance of the <see cref="ErrorInjectionConfigFormPresenter"/> class.
    /// </summary>
    /// <param name="applicationViewContent">a view which should implement the interface </param>
    /// <param name="ctrlStripSizeGetterParam">The size of the control service.</param>
    /// <param name="viewItemPresenterFactory">view item presenter factory interface </param>
    public ErrorInjectionConfigFormPresenter(IErrorInjectionConfigFormView applicationViewContent, IErrorInjectionConfigCtrlStripSizeGetterParam ctrlStripSizeGetterParam, IViewItemPresenterFactory viewItemPresenterFactory)
      : base(applicationViewContent)
    {
      // Kept as the typed view interface so the presenter can set FormTitle and the strip size,
      // which the base class is not given a typed handle for.
      m_errorInjectionConfigFormView = applicationViewContent;
      // Stored without a check; a null factory fails only when ViewItemPresenterFactory is read.
      m_viewItemPresenterFactory = viewItemPresenterFactory;
      m_injectionConfigCtrlStripSizeGetterParam = ctrlStripSizeGetterParam;
    }
    /// <summary>
    /// Descendant classes should override this method and connect the view 
    /// with corresponding model.
    /// </summary>
    protected sealed override void OnConnectView()
    {
      // Title and strip size are set before any item presenter connects, so items connect into a
      // form whose title and size are already in place.
      m_errorInjectionConfigFormView.FormTitle = Properties.LanguageResources.InjectionPopupTitle;
      m_errorInjectionConfigFormView.ErrorInjectionCtrlStripSize = m_injectionConfigCtrlStripSizeGetterParam.Size;
      // Presenters registered after OnConnectView has run are not connected until the next
      // connect.
      foreach (IViewItemPresenter presenter in m_listOfViewItemsPresenters)
      {
        // If one presenter throws, the ones after it stay unconnected.
        presenter.ConnectView();
      }
    }

    /// <summary>
    /// Descendant classes should override this method and disconnect 
    /// the view from the model.
    /// </summary>
    protected sealed override void OnDisconnectView()
    {
      // Disconnects in the same order as connect, not reversed; the title and size set on connect
      // are left on the view.
      foreach (IViewItemPresenter presenter in m_listOfViewItemsPresenters)
      {
        presenter.DisconnectView();
      }
    }

    /// <summary>
    /// Gets the view item presenter factory.
    /// </summary>
    /// <value>The view item presenter factory .</value>
    protected IViewItemPresenterFactory ViewItemPresenterFactory
    {
      get
      {
        // The null check runs on each read rather than in the constructor, so a presenter built
        // without a factory works until a subclass asks for one.
        Guard.ThrowIfParamNull(m_viewItemPresenterFactory, "ViewItemPresneter service was not enabled !!!");
        return m_viewItemPresenterFactory;
      }
    }

    /// <summary>
    /// Registers the view item presenter.
    /// </summary>
    /// <param name="presenter">The presenter.</param>
    protected void RegisterViewItemPresenter(IViewItemPresenter presenter)
    {
      // A null presenter is rejected here so the connect and disconnect loops never meet a null
      // entry; the same presenter registered twice is added twice and connected twice.
      Guard.ThrowIfParamNull(presenter, "presenter");
      m_listOfViewItemsPresenters.Add(presenter);
    }
  }
}
