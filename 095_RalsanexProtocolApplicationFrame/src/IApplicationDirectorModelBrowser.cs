/*
 * Joins three base browser interfaces into one contract and adds getter-only access to a
 * save-and-load processor, its dependencies controller and a logger model browser.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.TestCaseHandler;

    public interface IApplicationDirectorModelBrowser : IBaseApplicationDirectorModelBrowser, 
        IApplicationCoreDirectorModelBrowser, IApplicationGlobalizationModelBrowser
    {
        IDbSaveAndLoadProcessor SaveAndLoadProcessor { get; }

        /// <summary>
        /// The generic argument is IDbSaveAndLoadProcessorDependenciesProvider, the same controller
        /// pattern other access interfaces here use with different providers.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbSaveAndLoadProcessorDependenciesProvider>
            SaveAndLoadDependenciesController { get; }

        ILoggerModelBrowser LoggerModelContainer { get; }
    }
}
