using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to register for the initialization and uninitialization of client resources.
    /// </summary>
    public interface IClientResourcesManagement
    {
        /// <summary>
        /// Register for Initializing and un-initializing.
        /// </summary>
        /// <param name="initializationListener">Initialization Listener</param>
        /// <param name="uninitializationListener">Un-Initialization Listener</param>
        void AddInitializationActions(Action<ClientResources> initializationListener, Action<ClientResources> uninitializationListener);
    }
}
