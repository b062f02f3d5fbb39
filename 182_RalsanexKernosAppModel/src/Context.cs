/*
 * Abstract base for an application context that builds a command line, a service resolver and a
 * view-model resolver in its constructor, then lazily creates and caches the platform,
 * manufacturer, product, folder paths, main view style and factories on first read. Subclasses
 * supply the Create methods and view-model registration. Disposing clears both resolvers.
 */
using System;

namespace Ralsanex.Kernos.AppModel
{
    public abstract class Context
        : IDisposable
    {
        /// <summary>
        /// Set once in the constructor; every other member relies on these existing before any
        /// virtual registration call runs.
        /// </summary>
        private readonly CommandLine commandLine;
        private readonly ServiceResolver services;
        private readonly ViewModelResolver viewModelResolver;

        /// <summary>
        /// Each lazy field is null until its property is first read.
        /// </summary>
        private Platform platform;
        private Manufacturer manufacturer;
        private Product product;
        private FolderPaths folderPaths;
        private MainViewStyle mainViewStyle;
        private IViewFactory viewFactory;
        private ICommandFactory commandFactory;

        /// <summary>
        /// Called from the matching property getters, not from the constructor, so subclass state
        /// is ready by then unless a registration step reads the property.
        /// </summary>
        protected abstract Manufacturer CreateManufacturer();
        protected abstract FolderPaths CreateFolderPaths();
        protected abstract Product CreateProduct();
        protected abstract IViewFactory CreateViewFactory();
        protected abstract ICommandFactory CreateCommandFactory();
        protected abstract void RegisterViewModels();

        protected Context(string[] args)
        {
            commandLine = new CommandLine(args);
            services = new ServiceResolver();
            viewModelResolver = new ViewModelResolver();

            // Both calls run before the derived constructor body, so overrides must not depend on
            // fields the subclass sets there. Services are registered before view models.
            RegisterServices();
            RegisterViewModels();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // View models are cleared before services. Passing true applies to both resolvers.
                viewModelResolver.UnregisterAllInstances(true);
                services.UnregisterAllInstances(true);
            }
        }

        public CommandLine CommandLine
        {
            get
            {
                return commandLine;
            }
        }

        public ServiceResolver Services
        {
            get
            {
                return services;
            }
        }

        public ViewModelResolver ViewModels
        {
            get
            {
                return viewModelResolver;
            }
        }

        public Platform Platform
        {
            get
            {
                if(platform == null)
                {
                    // The platform starts from the detected hardware model on first access and is
                    // kept for the instance's lifetime.
                    platform = AppModel.Platform.FromHardwareModel();

                    if(EngModeAvailable)
                    {
                        // Only with EngModeAvailable, the "platform" command-line value is passed
                        // to FromArgument along with the hardware-derived software model, and the
                        // result replaces it.
                        platform.SoftwareModel = PlatformModelExtensions.FromArgument(platform.SoftwareModel, commandLine.GetArgumentValue("platform"));
                    }
                }

                return platform;
            }
        }
        
        public Manufacturer Manufacturer
        {
            get
            {
                // If a Create method returns null, the next read calls it again.
                if(manufacturer == null)
                {
                    manufacturer = CreateManufacturer();
                }

                return manufacturer;
            }
        }

        public Product Product
        {
            get
            {
                if(product == null)
                {
                    product = CreateProduct();
                }

                return product;
            }
        }

        public FolderPaths FolderPaths
        {
            get
            {
                if(folderPaths == null)
                {
                    folderPaths = CreateFolderPaths();
                }

                return folderPaths;
            }
        }

        public MainViewStyle MainViewStyle
        {
            get
            {
                if(mainViewStyle == null)
                {
                    // Reading this first also triggers platform creation and any command-line
                    // override.
                    mainViewStyle = AppModel.MainViewStyle.FromPlatformModel(Platform.SoftwareModel);
                }

                return mainViewStyle;
            }
        }

        public IViewFactory ViewFactory
        {
            get
            {
                if(viewFactory == null)
                {
                    viewFactory = CreateViewFactory();
                }

                return viewFactory;
            }
        }

        public ICommandFactory CommandFactory
        {
            get
            {
                if(commandFactory == null)
                {
                    commandFactory = CreateCommandFactory();
                }

                return commandFactory;
            }
        }

        /// <summary>
        /// These defaults return false. Subclasses override them, and this one gates the platform
        /// command-line override.
        /// </summary>
        public virtual bool EngModeAvailable
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsTestFlowEnabled
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsBriefModeEnabled
        {
            get
            {
                return false;
            }
        }
        
        public virtual bool DialogPresent
        {
            get
            {
                return false;
            }
        }

        protected virtual void RegisterServices()
        {
            // The lambda reads Platform only when the factory is invoked, so platform detection is
            // deferred until an LedService is actually built.
            Services.Register(typeof(LedService), new Func<object>(() => new LedService(Platform)));
        }
    }
}
