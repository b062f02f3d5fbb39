using Ralsanex.Protocol.Client.Framework.Types;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Declares the API offered by a container that produces model updates for ModelController that use Adaptive content.
    /// </summary>
    /// <remarks><see cref="IAdaptiveContentModelNotifier"/></remarks>
    /// <seealso cref="IAdaptiveContentModelNotifier"/>
    public interface IAdaptiveContentModelController: IAdaptiveContentModelNotifier
    {
        /// <summary>
        /// Invoked by the container when Initializing.
        /// </summary>
        /// <param name="dependencies">Dependencies used by the concrete container.</param>
        void Initialize( IEnumerable<IAdaptiveContentDependency> dependencies);

        /// <summary>
        /// Invoked by the container when Uninitializing.
        /// </summary>
        void Uninitialize();

        /// <summary>
        /// Invoked by the container when being Activated.
        /// </summary>
        /// <param name="modelProvider">The model provider object.</param>
        void Activate(IModelProvider modelProvider);

        /// <summary>
        /// Invoked by the container when Deactivating.
        /// </summary>
        void Deactivate();
    }
}
