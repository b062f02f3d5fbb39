namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    // The director's model container is its model browser: ApplicationDirectorPresentationModelPublisher casts it to IApplicationDirectorModelBrowser.
    public interface IApplicationDirectorModelContainer : IBaseApplicationDirectorModelContainer, IApplicationDirectorModelBrowser
    {
        IDbSaveAndLoadProcessor SaveAndLoadProcessor { get; }
        IDbModelProcessorDependenciesController<IDbSaveAndLoadProcessorDependenciesProvider> SaveAndLoadDependenciesController { get; }
    }
}
