/*
 * Contracts for loading and unloading extensions. The service loads single extensions and keeps
 * per-extension work contexts, an extension reports finished unloading through an event, and the
 * manager loads a batch from a source and unloads them all. ApplicationExtensionManager implements
 * both the service and the manager.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Framework.Core
{
    public interface IApplicationExtensionService
    {
        IApplicationExtension LoadApplicationExtension(string assemblyPath, string extensionTypeString);

        IApplicationExtension LoadApplicationExtension(System.Reflection.AssemblyName assemblyName, string extensionTypeString);

        IWorkContext GetExtensionContext(ApplicationExtensionID ID);

        void RegisterExtensionContext(ApplicationExtensionID ID, IWorkContext workContext);

        void UnregisterExtensionContext(ApplicationExtensionID ID);

        void UnloadApplicationExtension(ApplicationExtensionID ID);
    }

    public interface IApplicationExtension
    {
        ApplicationExtensionID ID
        {
            get;
        }
        
        IList<ApplicationExtensionID> Dependencies
        {
            get;
        }
        
        bool CanLoad(IWorkContext workContext);
        
        void Load(IWorkContext workContext);
        
        /// <summary>
        /// Unloading may finish later; the implementer raises UnloadComplete when done.
        /// </summary>
        void BeginUnload(IWorkContext workContext);

        event EventHandler UnloadComplete;
    }

    public interface IApplicationExtensionManager : IDisposable
    {
        void LoadRegisteredExtensions(IApplicationExtensionSource extensionSource,
                                      bool traceMessageForMissingDependencies);

        void UnloadRegisteredExtensions(); 
    }
}
