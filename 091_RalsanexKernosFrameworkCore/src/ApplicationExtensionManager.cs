/*
 * Loads application extensions from assemblies, tracks which are loaded, and unloads them in
 * dependency order. CreateExtension resolves the assembly by path or by name, instantiates the
 * extension type through its parameterless constructor and subscribes to UnloadComplete.
 * LoadApplicationExtension then checks CanLoad, calls Load and records the extension in
 * m_loadedAppExtensions. The batch load and unload share a depth-first ordering,
 * AddExtensionToList with AddDependenciesToList, that places each extension after its
 * dependencies. Unloading only begins through BeginUnload; an extension leaves the loaded set when
 * it raises UnloadComplete, either synchronously or later.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Framework.Core
{
    public class ApplicationExtensionManager : IApplicationExtensionManager,
                                               IApplicationExtensionService,
                                               IContextualObject
    {
        /// <summary>
        /// Guards m_loadedAppExtensions and m_autoUnloadAsync; CanLoad, Load and single-extension
        /// BeginUnload calls run while it is held.
        /// </summary>
        private readonly object m_syncRoot = new object();

        private readonly IWorkContext m_workContext;

        /// <summary>
        /// Contexts that extensions publish for others; this map is not guarded by m_syncRoot.
        /// </summary>
        private readonly Dictionary<ApplicationExtensionID, IWorkContext> m_registeredExtensionContexts;
        /// <summary>
        /// Extensions whose Load returned and which have not yet raised UnloadComplete.
        /// </summary>
        private readonly Dictionary<ApplicationExtensionID, IApplicationExtension> m_loadedAppExtensions;

        private readonly IAssemblyLoader m_assemblyLoader;

        /// <summary>
        /// Optional: the constructor does not null-check it, so every use checks for null.
        /// </summary>
        private readonly IFallbackAssemblyResolver m_fallbackAssemblyResolver;

        private readonly IAssemblyNameCreator m_assemblyNameCreator;

        /// <summary>
        /// Created anew by each UnloadRegisteredExtensions call and set when the last extension
        /// finishes unloading asynchronously.
        /// </summary>
        private AutoResetEvent m_allUnloadingComplete;
        /// <summary>
        /// Set once a batch unload finds extensions still loaded after beginning their unload, so
        /// completion callbacks know to signal.
        /// </summary>
        private bool m_autoUnloadAsync;


        public ApplicationExtensionManager(IWorkContext workContext,
                                           IAssemblyLoader assemblyLoader,
                                           IFallbackAssemblyResolver fallbackAssemblyResolver,
                                           IAssemblyNameCreator assemblyNameCreator)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            Guard.ThrowIfParamNull(assemblyLoader, "assemblyLoader");
            Guard.ThrowIfParamNull(assemblyNameCreator, "assemblyNameCreator");

            m_workContext = workContext;
            m_assemblyLoader = assemblyLoader;
            m_registeredExtensionContexts = new Dictionary<ApplicationExtensionID, IWorkContext>();
            m_loadedAppExtensions = new Dictionary<ApplicationExtensionID, IApplicationExtension>();

            m_fallbackAssemblyResolver = fallbackAssemblyResolver;
            m_assemblyNameCreator = assemblyNameCreator;
        }


        /// <summary>
        /// Loads one extension by path; unlike the batch load, its dependencies must already be
        /// loaded or an ApplicationException is thrown. Returns null when CanLoad refuses.
        /// </summary>
        IApplicationExtension IApplicationExtensionService.LoadApplicationExtension(string assemblyPath, string extensionTypeString)
        {
            IApplicationExtension applicationExtension = CreateExtension(assemblyPath, null, extensionTypeString);
            if(!LoadApplicationExtension(applicationExtension, true))
            {
                return null;
            }
            return applicationExtension;
        }

        /// <summary>
        /// Same as the path overload, but resolves the assembly from its name.
        /// </summary>
        public IApplicationExtension LoadApplicationExtension(AssemblyName assemblyName, string extensionTypeString)
        {
            IApplicationExtension applicationExtension = CreateExtension(null, assemblyName, extensionTypeString);
            if (!LoadApplicationExtension(applicationExtension, true))
            {
                return null;
            }
            return applicationExtension;
        }

        IWorkContext IApplicationExtensionService.GetExtensionContext(ApplicationExtensionID ID)
        {
            Guard.ThrowIfParamNull(ID, "ID");

            IWorkContext workContext;

            // Throws ArgumentException when the ID has no registered context.
            Guard.ThrowIfFalse(m_registeredExtensionContexts.TryGetValue(ID, out workContext),
                               new ArgumentException("The specified extension has not registered a context!", "ID"));

            return workContext;
        }

        void IApplicationExtensionService.RegisterExtensionContext(ApplicationExtensionID ID, 
                                                                   IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(ID, "ID");
            Guard.ThrowIfParamNull(workContext, "workContext");

            // Dictionary.Add throws if the ID already has a context, so an extension must
            // unregister before registering again.
            m_registeredExtensionContexts.Add(ID, workContext);
        }

        void IApplicationExtensionService.UnregisterExtensionContext(ApplicationExtensionID ID)
        {
            Guard.ThrowIfParamNull(ID, "ID");

            // Removing an ID with no context is a no-op.
            m_registeredExtensionContexts.Remove(ID);
        }

        void IApplicationExtensionService.UnloadApplicationExtension(ApplicationExtensionID ID)
        {
            lock (m_syncRoot)
            {
                Guard.ThrowIfParamNull(ID, "ID");

                IApplicationExtension appExtensionToUnload;
                Guard.ThrowIfFalse(m_loadedAppExtensions.TryGetValue(ID, out appExtensionToUnload),
                                   new ArgumentException("Specified Extension is not loaded. Hence cannot unload it."));

                // Make sure that no loaded extension is dependent on the one being unloaded
                foreach (IApplicationExtension currentAppExtension in m_loadedAppExtensions.Values)
                {
                    if (currentAppExtension != appExtensionToUnload)
                    {
                        IList<ApplicationExtensionID> extensionDependencies = currentAppExtension.Dependencies;
                        for (int i = 0; i < extensionDependencies.Count; i++)
                        {
                            Guard.ThrowIfTrue(extensionDependencies[i] == ID,
                                              new ApplicationException("The dependendent for this extension have not been unloaded yet, please unload them first!"));
                        }
                    }
                }

                // Only begins unloading; the extension stays loaded until it raises
                // UnloadComplete. A synchronous raise re-enters m_syncRoot on this thread, which
                // Monitor allows.
                appExtensionToUnload.BeginUnload(WorkContext);
            }
        }

        public IWorkContext WorkContext
        {
            get { return m_workContext; }
        }

        public void LoadRegisteredExtensions(IApplicationExtensionSource extensionSource,
                                             bool traceMessageForMissingDependencies)
        {
            Guard.ThrowIfParamNull(extensionSource, "extensionSource");

            // Keyed by ID so duplicates are detected before any extension is loaded.
            Dictionary<ApplicationExtensionID, IApplicationExtension> unsortedExtensions = new Dictionary<ApplicationExtensionID, IApplicationExtension>();

            IList<ApplicationExtensionInfo> extensionInfos = extensionSource.GetRegisteredExtensions();
            for (int i = 0; i < extensionInfos.Count; i++)
            {
                AssemblyName assemblyName = null;
                // A non-empty full name selects loading by AssemblyName; otherwise the path is
                // used.
                if (!String.IsNullOrEmpty(extensionInfos[i].AssemblyFullName))
                {
                    assemblyName = m_assemblyNameCreator.CreateAssemblyName(extensionInfos[i].AssemblyFullName);
                }

                // Every listed extension is instantiated here, including ones the ordering later
                // leaves out.
                IApplicationExtension applicationExtension = CreateExtension(extensionInfos[i].AssemblyPath,
                                                                             assemblyName,
                                                                             extensionInfos[i].ExtensionClassName);

                if (unsortedExtensions.ContainsKey(applicationExtension.ID))
                {
                    string message = String.Format("An attempt was made to load extension '{0}' more than once!", applicationExtension.ID);
                    // Two entries yielding the same ID abort the whole batch before anything
                    // loads.
                    Guard.Throw(new InvalidOperationException(message));
                }
                unsortedExtensions.Add(applicationExtension.ID, applicationExtension);
            }


            List<ApplicationExtensionID> sortedExtensions = new List<ApplicationExtensionID>();
            Stack<ApplicationExtensionID> extensionStack = new Stack<ApplicationExtensionID>();

            // Depth-first ordering puts dependencies before dependents; extensions with a missing
            // dependency or a cycle are left out. Example: with A depending on B, visiting A
            // yields [B, A].
            foreach (IApplicationExtension applicationExtension in unsortedExtensions.Values)
            {
                AddExtensionToList(applicationExtension, sortedExtensions, unsortedExtensions,
                                   extensionStack, traceMessageForMissingDependencies);
            }

            for (int i = 0; i < sortedExtensions.Count; i++)
            {
                // Dependency checks are skipped because the order already tried each dependency
                // earlier in this loop.
                LoadApplicationExtension(unsortedExtensions[sortedExtensions[i]], false);
            }
        }

        public void UnloadRegisteredExtensions()
        {
            // A fresh event per batch, so a signal from an earlier batch cannot release this wait.
            m_allUnloadingComplete = new AutoResetEvent(false);

            List<ApplicationExtensionID> sortedExtensions = new List<ApplicationExtensionID>();
            Stack<ApplicationExtensionID> extensionStack = new Stack<ApplicationExtensionID>();

            Dictionary<ApplicationExtensionID, IApplicationExtension> loadedExtensions;
            lock (m_syncRoot)
            {
                // Snapshot under the lock, because synchronous UnloadComplete handlers remove
                // entries from the live map during the calls below.
                loadedExtensions = new Dictionary<ApplicationExtensionID, IApplicationExtension>(m_loadedAppExtensions);
            }

            // Extensions whose dependencies are not loaded cannot be placed; they are unloaded
            // first, since no placed extension depends on them, latest loaded first.
            List<ApplicationExtensionID> unplacedExtensions = new List<ApplicationExtensionID>();
            foreach (IApplicationExtension applicationExtension in loadedExtensions.Values)
            {
                if (!AddExtensionToList(applicationExtension, sortedExtensions, loadedExtensions,
                                        extensionStack, false))
                {
                    unplacedExtensions.Add(applicationExtension.ID);
                }
            }
            for (int i = unplacedExtensions.Count - 1; i >= 0; i--)
            {
                loadedExtensions[unplacedExtensions[i]].BeginUnload(WorkContext);
            }

            // Walking the sorted list backwards unloads dependents before their dependencies.
            // Example: sorted [B, A] begins unloading A, then B.
            for (int i = sortedExtensions.Count - 1; i >= 0; i--)
            {
                loadedExtensions[sortedExtensions[i]].BeginUnload(WorkContext);
            }

            int numberOfLoadedExtensions;
            // Reading the count and setting m_autoUnloadAsync under the lock that
            // ExtensionUnloadComplete also takes means the last completion has either already
            // brought the count to zero or will see the flag and set the event.
            lock (m_syncRoot)
            {
                numberOfLoadedExtensions = m_loadedAppExtensions.Count;
                if (numberOfLoadedExtensions > 0)
                {
                    m_autoUnloadAsync = true;
                }
            }
            // An AutoResetEvent keeps a Set that arrives before WaitOne, so the wait cannot miss
            // the last completion.
            if (numberOfLoadedExtensions > 0)
            {
                // Some extensions did not unload synchronously
                m_allUnloadingComplete.WaitOne();
            }
        }


        /// <summary>
        /// Appends extension.ID to list after its dependencies and returns whether it is, or
        /// already was, placed. extensionStack holds the IDs on the current recursion path; meeting
        /// one again means a cycle and returns false. Example: A depending on B and B on A gives
        /// false, and neither is placed.
        /// </summary>
        private bool AddExtensionToList(IApplicationExtension extension,
                                        ICollection<ApplicationExtensionID> list,
                                        IDictionary<ApplicationExtensionID, IApplicationExtension> registeredExtensions,
                                        Stack<ApplicationExtensionID> extensionStack,
                                        bool traceMessageForMissingDependencies)
        {
            bool result = true;

            if (!list.Contains(extension.ID))
            {
                if (!extensionStack.Contains(extension.ID))
                {
                    extensionStack.Push(extension.ID);

                    result = AddDependenciesToList(extension, list, registeredExtensions,
                                                   extensionStack, traceMessageForMissingDependencies);
                    if (result)
                    {
                        list.Add(extension.ID);
                    }

                    extensionStack.Pop();
                }
                else
                {
                    if (traceMessageForMissingDependencies)
                    {
                        String message = String.Format("Could not load extension: {0}. A circular dependency was detected with {1}!",
                                                       extension.ID, extensionStack.Peek());
                    }
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Places each dependency in turn and stops at the first one that registeredExtensions
        /// lacks or that cannot be placed, returning false so the dependent is left out.
        /// </summary>
        private bool AddDependenciesToList(IApplicationExtension extension,
                                           ICollection<ApplicationExtensionID> list,
                                           IDictionary<ApplicationExtensionID, IApplicationExtension> registeredExtensions,
                                           Stack<ApplicationExtensionID> extensionStack,
                                           bool traceMessageForMissingDependencies)
        {
            bool result = true;

            IList<ApplicationExtensionID> dependencies = extension.Dependencies;
            for(int i = 0; i < dependencies.Count; i++)
            {
                IApplicationExtension dependencyExtension;
                if(registeredExtensions.TryGetValue(dependencies[i], out dependencyExtension))
                {
                    if(!AddExtensionToList(dependencyExtension, list, registeredExtensions, extensionStack, traceMessageForMissingDependencies))  
                    {
                        result = false;
                        break;
                    }
                }
                else
                {
                    if (traceMessageForMissingDependencies)
                    {
                        String message = String.Format("Could not load extension: {0}. Its dependency: {1} was not loaded!",
                                                       extension.ID, dependencies[i]);
                    }

                    result = false;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Throws if the ID is already loaded and, when asked, if any dependency is not loaded. The
        /// extension is recorded only after Load returns, so a Load that throws leaves it
        /// unrecorded; false means CanLoad refused.
        /// </summary>
        private bool LoadApplicationExtension(IApplicationExtension extension, bool checkIfDependenciesLoaded)
        {
            bool result;

            lock (m_syncRoot)
            {
                if (m_loadedAppExtensions.ContainsKey(extension.ID))
                {
                    string errorMessage = String.Format("The extension {0} has already been loaded!", extension.ID);
                    Guard.Throw(new ArgumentException(errorMessage, "extension"));
                }

                if (checkIfDependenciesLoaded)
                {
                    IList<ApplicationExtensionID> extensionDependencies = extension.Dependencies;
                    for (int i = 0; i < extensionDependencies.Count; i++)
                    {
                        IApplicationExtension temp;
                        Guard.ThrowIfFalse(m_loadedAppExtensions.TryGetValue(extensionDependencies[i], out temp),
                                           new ApplicationException("The dependencies for this extension have not been loaded, please load them first!"));
                    }
                }

                if (!extension.CanLoad(WorkContext))
                {
                    result = false;
                }
                else
                {
                    extension.Load(WorkContext);
                    m_loadedAppExtensions.Add(extension.ID, extension);
                    result = true;
                }
            }

            return result;
        }

        private IApplicationExtension CreateExtension(string assemblyPath,
                                                      AssemblyName assemblyName,
                                                      string extensionTypeString)
        {
            Guard.ThrowIfParamNull(extensionTypeString, "extensionTypeString");
            
            Assembly assemblyToLoad;
            
            // Without an AssemblyName the path is required and loaded directly; with one, the path
            // and the name's CodeBase go to the fallback resolver before loading by name.
            if (assemblyName == null)
            {
                Guard.ThrowIfParamNull(assemblyPath, "assemblyPath");

                if (m_fallbackAssemblyResolver != null)
                {
                    m_fallbackAssemblyResolver.AddResolutionPath(assemblyPath);
                }
                assemblyToLoad = m_assemblyLoader.Load(assemblyPath);
            }
            else
            {
                if (m_fallbackAssemblyResolver != null)
                {
                    m_fallbackAssemblyResolver.AddResolutionPath(assemblyPath);
                }
                if (m_fallbackAssemblyResolver != null)
                {
                    m_fallbackAssemblyResolver.AddResolutionPath(assemblyName.CodeBase);
                }
                assemblyToLoad = m_assemblyLoader.Load(assemblyName);
            }

            // The true argument makes a missing type throw instead of returning null.
            Type extensionType = assemblyToLoad.GetType(extensionTypeString, true);

            Guard.ThrowIfFalse(ImplementsIApplicationExtension(extensionType),
                               new ArgumentException("The specified type does not implement IApplicationExtension!", "extensionTypeString"));

            IApplicationExtension applicationExtension = null;
            // An empty type array looks up a public parameterless instance constructor.
            ConstructorInfo details = extensionType.GetConstructor(new Type[0]);
            Guard.ThrowIfTrue(details == null,
                              new ArgumentException("The specified type does not implement a parameter-less constructor!", "extensionTypeString"));

            applicationExtension = (IApplicationExtension)details.Invoke(null);
            // Subscribing here lets ExtensionUnloadComplete remove the extension whenever it
            // reports that unloading finished.
            applicationExtension.UnloadComplete += ExtensionUnloadComplete;
            return applicationExtension;
        }

        /// <summary>
        /// Runs on whichever thread raises UnloadComplete; removing an ID that is not loaded does
        /// nothing.
        /// </summary>
        private void ExtensionUnloadComplete(object sender, EventArgs e)
        {
            IApplicationExtension extension = (IApplicationExtension)sender;
            lock (m_syncRoot)
            {
                m_loadedAppExtensions.Remove(extension.ID);
                // Signals only during a batch unload, and only when the last loaded extension
                // leaves.
                if (m_autoUnloadAsync && m_loadedAppExtensions.Count == 0)
                {
                    m_allUnloadingComplete.Set();
                }
            }
        }

        /// <summary>
        /// GetInterfaces includes interfaces inherited from base types, so a subclass of
        /// ApplicationExtension passes.
        /// </summary>
        private static bool ImplementsIApplicationExtension(Type extensionType)
        {
            bool result = false;

            Type IApplicationExtensionType = typeof(IApplicationExtension);
            Type[] allInterfaces = extensionType.GetInterfaces();
            for(int i = 0; i < allInterfaces.Length; i++)
            {
                if(IApplicationExtensionType.Equals(allInterfaces[i]))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Disposes only the fallback resolver; loaded extensions are not unloaded here.
        /// </summary>
        public void Dispose()
        {
            if (m_fallbackAssemblyResolver != null)
            {
                m_fallbackAssemblyResolver.Dispose();
            }
        }
    }
}
