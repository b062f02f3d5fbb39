using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// A component loader.
    /// </summary>
    public class ComponentLoader
    {
        /// <summary>
        /// Components command line arguments (not appilcation command line).
        /// </summary>
        private List<string> commandLineArgs;

        /// <summary>
        /// Next registration index.
        /// </summary>
        private int nextRegIndex;

        /// <summary>
        /// Occurs when registering the component.
        /// </summary>
        public event EventHandler<ComponentRegisteringEventArgs> ComponentRegistering;

        /// <summary>
        /// Occurs when the component registration is complete.
        /// </summary>
        public event EventHandler<ComponentRegisteredEventArgs> ComponentRegistered;

        /// <summary>
        /// Creates a component loader.
        /// </summary>
        /// <param name="entryAssembly">The entry assembly.</param>
        /// <param name="spsn">The process suffix.</param>
        /// <param name="isSingleInstanceApp">Indicates whether the host app is a single instance one.</param>
        /// <param name="cmdLineArgs">Component command line arguments.</param>
        /// <returns>The component loader.</returns>
        public static ComponentLoader Create(Assembly entryAssembly, string spsn, bool isSingleInstanceApp, string[] cmdLineArgs)
        {
            // Passes a null folder name, so settings folders fall back to the SPSN.
            return Create(entryAssembly, spsn, null, isSingleInstanceApp, cmdLineArgs);
        }

        /// <summary>
        /// Creates a component loader.
        /// </summary>
        /// <param name="entryAssembly">The entry assembly.</param>
        /// <param name="spsn">The system process suffix.</param>
        /// <param name="folderName">The folder name (used to store user settings).</param>
        /// <param name="isSingleInstanceApp">Indicates whether the host app is a single instance one.</param>
        /// <param name="cmdLineArgs">Component command line arguments.</param>
        /// <returns>The component loader.</returns>
        public static ComponentLoader Create(Assembly entryAssembly, string spsn, string folderName, bool isSingleInstanceApp, string[] cmdLineArgs)
        {
            return new ComponentLoader(entryAssembly, spsn, folderName, isSingleInstanceApp, cmdLineArgs);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentLoader"/> class.
        /// </summary>
        /// <param name="entryAssembly">The entry assembly.</param>
        /// <param name="spsn">The process suffix.</param>
        /// <param name="isSingleInstanceApp">Indicates whether the host app is a single instance one.</param>
        private ComponentLoader(Assembly entryAssembly, string spsn, string folderName,
            bool isSingleInstanceApp, IEnumerable<string> cmdLineArgs)
        {
            this.EntryAssembly = entryAssembly;
            this.Spsn = spsn;
            this.FolderName = folderName;
            this.IsSingleInstanceApp = isSingleInstanceApp;
            // A null cmdLineArgs throws here, since the list copies the sequence.
            this.commandLineArgs = new List<string>(cmdLineArgs);
            this.ComponentsByName = new Dictionary<string, Component>();
        }

        /// <summary>
        /// Gets application single instance.
        /// </summary>
        public bool IsSingleInstanceApp { get; private set; }

        /// <summary>
        /// Gets components command line arguments.
        /// </summary>
        public string[] CommandLineArguments
        {
            get { return commandLineArgs.ToArray(); }
            set { commandLineArgs = new List<string>(value); }
        }

        /// <summary>
        /// Gets the entry assembly.
        /// </summary>
        public Assembly EntryAssembly { get; private set; }

        /// <summary>
        /// Gets the component SPSN (Used to know the process that owns a component : GUI, BL...).
        /// </summary>
        public string Spsn { get; private set; }

        /// <summary>
        /// Gets the component folder name (Used to store user settings).
        /// </summary>
        public string FolderName { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the component registration has started.
        /// </summary>
        public bool Registering { get; private set; }

        /// <summary>
        /// Gets the loaded components.
        /// </summary>
        public Dictionary<string, Component> ComponentsByName { get; private set; }

        /// <summary>
        /// Registers the specified components.
        /// </summary>
        /// <param name="blComponentRegs">The business logic components.</param>
        /// <param name="uiComponentRegs">The user interface components.</param>
        public void RegisterComponents(IComponentRegistration[] blComponentRegs, IComponentRegistration[] uiComponentRegs)
        {
            // Business logic components register first, outside the builder update, so UI
            // components can rely on their services.
            InnerRegisterComponents(blComponentRegs, false);

            if (uiComponentRegs != null)
            {
                var applicationBuilderService = Context.ApplicationBuilderService;
                try
                {
                    // UI registrations are batched between BeginUpdate and EndUpdate; the finally
                    // block ends the batch even when a registration throws.
                    applicationBuilderService.BeginUpdate();
                    this.Registering = true;

                    InnerRegisterComponents(uiComponentRegs, false);
                }
                finally
                {
                    this.Registering = false;
                    applicationBuilderService.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Unregister components from the last registered to the first one.
        /// </summary>
        public void UnregisterComponents()
        {
            // Reverse registration order lets later components, which may depend on earlier ones,
            // tear down first.
            foreach (var pair in this.ComponentsByName.OrderByDescending(p => p.Value.RegistrationIndex))
            {
                try
                {
                    if (pair.Value.Registered)
                    {
                        // Each failure is logged and skipped so one component cannot stop the
                        // others from unregistering.
                        pair.Value.Registration.Unregister();
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Runs the application.
        /// </summary>
        public void Run()
        {
            // The current thread's context is captured as the UI context before launch, so Run
            // must be called on the UI thread.
            Context.UISyncContext = SynchronizationContext.Current;
            // Launch is expected to block for the application's lifetime; components are
            // unregistered once it returns.
            Context.ApplicationService.Launch();

            UnregisterComponents();
        }

        /// <summary>
        /// Determines whether the specified component is registered.
        /// </summary>
        /// <param name="componentName">The component name.</param>
        /// <returns>True if it's registered, false otherwise.</returns>
        public bool IsRegistered(string componentName)
        {
            return (this.ComponentsByName.TryGetValue(componentName, out Component loadedComp) && loadedComp.Registered);
        }

        public ComponentSettings GetSettings(string componentName)
        {
            return this.ComponentsByName.TryGetValue(componentName, out Component loadedComp) ? loadedComp.Settings : null;
        }

        #region Private Members

        private void InnerRegisterComponents(IComponentRegistration[] componentRegs, bool retryRegister)
        {
            var registered = true;
            // With retryRegister false the loop runs once. With true it repeats while a pass
            // registered something, but a second attempt on a registered component throws.
            while (registered)
            {
                registered = false;
                foreach (var componentReg in componentRegs)
                {
                    if (InnerRegisterComponent(componentReg))
                    {
                        registered = retryRegister;
                    }
                }
            }
        }

        private bool InnerRegisterComponent(IComponentRegistration componentReg)
        {
            var regType = componentReg.GetType();
            // The component is keyed by the registration type's namespace, so two registrations in
            // one namespace collide.
            string componentName = regType.Namespace;
            if (this.ComponentsByName.TryGetValue(componentName, out Component loadedComp) && loadedComp.Registered)
            {
                throw new InvalidOperationException(string.Format("Component '{0}' already registered.", componentName));
            }

            var registerd = false;
            if (componentReg.CanRegister())
            {
                // A component refused by CanRegister or cancelled earlier is reused here, keeping
                // its settings rather than reloading them.
                if (loadedComp == null)
                {
                    loadedComp = new Component(this.EntryAssembly, regType.Assembly, componentName, componentReg)
                    {
                        Spsn = this.Spsn,
                        FolderName = this.FolderName
                    };
                    this.ComponentsByName[componentName] = loadedComp;

                    // User settings load over the embedded defaults, so a key in the user file
                    // overrides the default.
                    ComponentSettingsFactory.LoadUserSettings(loadedComp);
                }

                var cancel = false;
                if (ComponentRegistering != null)
                {
                    var cmrea = new ComponentRegisteringEventArgs(loadedComp);
                    ComponentRegistering(this, cmrea);
                    cancel = cmrea.Cancel;
                }

                // ExcludeComponent reads false when absent, so components register unless settings
                // exclude them; a null Settings would throw here.
                if (!cancel && !loadedComp.Settings.Bool["ExcludeComponent"])
                {
                    loadedComp.Registration.Register(loadedComp.Settings);
                    // The index is assigned only after Register succeeds; a throwing Register
                    // leaves the component unregistered with index -1.
                    loadedComp.RegistrationIndex = this.nextRegIndex++;
                    loadedComp.Registered = true;
                    registerd = true;

                    if (ComponentRegistered != null)
                    {
                        ComponentRegistered(this, new ComponentRegisteredEventArgs(loadedComp));
                    }
                }
            }

            return registerd;
        }

        #endregion
    }
}
