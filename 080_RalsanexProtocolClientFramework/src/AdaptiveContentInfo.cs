/*
 * Holds one adaptive content registration: its controller, the model provider handed to it on
 * activation, the dependencies handed to it on initialization, and the listener set once
 * activation finishes.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    public sealed class AdaptiveContentInfo
    {
        public IAdaptiveContentModelController Controller { get; private set; }
        public IEnumerable<IAdaptiveContentDependency> Dependencies { get; private set; }
        public IAdaptiveContentModelListener Listener { get; private set; }
        public IModelProvider ModelProvider { get; private set; }

        /// <summary>
        /// Stores the given references as they are, with no null checks; the two-argument
        /// RegisterAdaptiveContent passes null dependencies and a null listener.
        /// </summary>
        public AdaptiveContentInfo(
            IAdaptiveContentModelController controller,
            IModelProvider modelProvider,
            IEnumerable<IAdaptiveContentDependency> dependencies,
            IAdaptiveContentModelListener listener)
        {
            Controller = controller;
            Dependencies = dependencies;
            Listener = listener;
            ModelProvider = modelProvider;
        }
    }
}
