namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// A builder of the application (page, form, report section or shared item presenter builder)
    /// that the layout organizers activate and deactivate.
    /// </summary>
    public interface IApplicationBuilder : IActivable {
    }
}
