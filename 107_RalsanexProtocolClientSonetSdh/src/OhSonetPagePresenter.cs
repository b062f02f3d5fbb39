/*
 * Presents the overhead page for SONET signals. Child presenters for the TX and RX sides are
 * created from the layout direction in the constructor, and connecting the view sets the view's
 * mode to that same direction. This presenter itself reads no model and handles no events; model
 * handling is left to the child presenters.
 */
namespace Ralsanex.Protocol.Client.SonetSdh {
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

/// <summary>
/// Overhead SONET TX/RX page view presenter.
/// </summary>
internal class OhSonetPagePresenter : ApplicationViewPresenter {
    #region Ctor.
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="view">Page view. The view must not be null.</param>
    /// <param name="modelProvider">Model provider. The model provider must not be null.</param>
    /// <param name="presenterFactory">Child component factory. The factory must not be null.</param>
    /// <param name="layoutParam">Layout parameters. The parameter must not be null.</param>
    public OhSonetPagePresenter(IOhSonetView view,
                                IOhSonetViewModelProvider modelProvider,                                
                                IOhSonetPresenterFactory presenterFactory,
                                IOhSonetSdhPageLayoutParam layoutParam)
        : base(view) {

        Guard.ThrowIfParamNull(view, "view");
        Guard.ThrowIfParamNull(modelProvider, "modelProvider");
        Guard.ThrowIfParamNull(presenterFactory, "presenterFactory");
        Guard.ThrowIfParamNull(layoutParam, "layoutParam");

        View = view;
        ModelProvider = modelProvider;
        LayoutParam = layoutParam;
        PresenterFactory = presenterFactory;

        CreateChildPresenters();
    }
    #endregion

    #region ApplicationViewPresenter overrides.
    protected override void OnConnectView() {
        // The view's mode is the layout direction itself, with no rate-based variants as on the
        // SDH page.
        View.Mode = LayoutParam.Direction;
    }

    protected override void OnDisconnectView() {
    }

    protected override void OnConnectModels() {
    }

    protected override void OnDisconnectModels() {
    }
    #endregion

    #region Private properties.
    private IOhSonetView View { get; set; }
    private IOhSonetViewModelProvider ModelProvider { get; set; }
    private IOhSonetSdhPageLayoutParam LayoutParam { get; set; }
    private IOhSonetPresenterFactory PresenterFactory { get; set; }
    #endregion

    #region Private members.
    private void CreateChildPresenters() {
        // Both creates the RX and TX presenters, Tx and Rx create only their own side, and an
        // undefined direction creates none. These choices match the mode later set in
        // OnConnectView.
        switch (LayoutParam.Direction) {
            default: break;
            case Direction.Both:
                RegisterChildPresenter(PresenterFactory.CreateOhSonetRxPresenter(View.RxView));
                RegisterChildPresenter(PresenterFactory.CreateOhSonetTxPresenter(View.TxView));
                break;
            case Direction.Tx:
                RegisterChildPresenter(PresenterFactory.CreateOhSonetTxPresenter(View.TxView));
                break;
            case Direction.Rx:
                RegisterChildPresenter(PresenterFactory.CreateOhSonetRxPresenter(View.RxView));
                break;
        }
    }
    #endregion
}
}
