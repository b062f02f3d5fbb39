using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Variant of page model connection that also takes a factory for model distribution managers.
    /// </summary>
    public interface IProtocolPageDependenciesProvider
    {
        /// <summary>
        /// Setup connections to Models.
        /// </summary>
        void ConnectModels(IPageModelProvider dependencies, IModelDistributionManagerFactory modelDistributionManagerFactory);

        /// <summary>
        /// Remove connections to Models
        /// </summary>
        void DisconnectModels();

        /// <summary>
        /// returns whether the builder already connected to model or not
        /// </summary>
        bool IsConnected { get; }
    }

    /// <summary>
    /// Page builder that connects to models through a page model provider and reports whether it is
    /// connected.
    /// </summary>
    public interface IProtocolPageBuilder : IApplicationPageBuilder, IViewBuilder, IActivable
    {
        /// <summary>
        /// Setup connections to Models.
        /// </summary>
        void ConnectModels(IPageModelProvider dependencies);

        /// <summary>
        /// Remove connections to Models
        /// </summary>
        void DisconnectModels();

        /// <summary>
        /// returns whether the builder already connected to model or not
        /// </summary>
        bool IsConnected { get; }
    }
}
