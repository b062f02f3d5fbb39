namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Kernos.UI.Framework;

    /// <summary>
    /// An activable builder of an application page, registered with the view registration service.
    /// </summary>
    public interface IApplicationPageBuilder : IApplicationBuilder, IViewBuilder {
    }
}
