/*
 * Collects the settings a job manager client is built from through chained Add… calls. Each call
 * stores an options object in a property, and most also register it in a SimpleContainer that the
 * constructor creates. A synchronization configuration is later built from that same container,
 * with stream persistency resolved only when a user is given. The authentication object is built
 * lazily on its first read, from the authentication options and from any logger options in the
 * container. So AddAuthenticationCapability must run before that read, and AddLogger, if used,
 * should too. Subclasses add platform-specific registrations by overriding
 * OnAddPlatformSpecificTypes.
 */
using System;
using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Utility.Network;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public abstract class JobManagerConfigurationBase : IJobManagerConfiguration
    {
        /// <summary>
        /// Built once by the UserAuthentication getter and then reused. AddAuthenticationCapability
        /// never clears it, so new options passed after the first read do not rebuild it.
        /// </summary>
        private IUserAuthentication m_userAuthentication;
        /// <summary>
        /// Taken only by CreateSynchroConfiguration; the lazy UserAuthentication getter runs
        /// without it.
        /// </summary>
        private readonly object m_synchroLock = new object();

        /// <summary>
        /// Defaults the lifestyle to Singleton and leaves JobManagerClientInformation null.
        /// </summary>
        protected JobManagerConfigurationBase(string jobCreatorAppName):this(jobCreatorAppName, LifeStyle.Singleton)
        {
        }

        protected JobManagerConfigurationBase(string jobCreatorAppName, ClientInformation clientInformation) : this(jobCreatorAppName, LifeStyle.Singleton,clientInformation)
        {
        }
        /// <summary>
        /// Each instance gets its own container, seeded with a persistency job entity factory. The
        /// four-argument constructor repeats this setup rather than chaining, so a change here must
        /// be made there as well.
        /// </summary>
        protected JobManagerConfigurationBase(string jobCreatorAppName, LifeStyle lifeStyle)
        {
            JobCreatorAppName = jobCreatorAppName;
            LifeStyle = lifeStyle;
            Container = new SimpleContainer();
            Container.Register<IPersistencyJobEntityFactory>(new PersistencyJobEntityFactory());
        }

        protected JobManagerConfigurationBase(string jobCreatorAppName, LifeStyle lifeStyle, ClientInformation clientInformation)
        {
            JobCreatorAppName = jobCreatorAppName;
            LifeStyle = lifeStyle;
            Container = new SimpleContainer();
            Container.Register<IPersistencyJobEntityFactory>(new PersistencyJobEntityFactory());
            JobManagerClientInformation = clientInformation;
        }


        public LifeStyle LifeStyle { get; private set; }
        
        public string JobCreatorAppName { get; private set; }

        public ClientInformation JobManagerClientInformation { get; private set; }
        public IContainer Container { get; private set; }

        internal IUserAuthentication UserAuthentication {
            get
            {
                // Fails before anything is built when the options are absent or their Path is null
                // or empty; for example, options whose Path is "" still throw.
                if (UserAuthenticationOptions == null || string.IsNullOrEmpty(UserAuthenticationOptions.Path))
                {
                    throw new Exception("Add AddAuthenticationCapability in JobManager configuration.");
                }

                if (m_userAuthentication == null)
                {
                    var loggerOptions = Container.Resolve<ILoggerOptions>();
                    // If no logger options are resolved, the null-conditional leaves loggerOptions
                    // as null and login logging defaults to off.
                    var loginLogs = loggerOptions?.LoginLogs ?? false;
                    var logger = JobManagerFactoryUtil.GetLogger(loggerOptions, loginLogs, "LoginLog");
                    var iamWebAPI = new IAMWebAPI(UserAuthenticationOptions, logger);
                    // The cached instance depends on the shared network availability singleton and
                    // on the Path checked above.
                    m_userAuthentication = new UserAuthentication(iamWebAPI, NetworkAvailabilityHandler.Instance, logger, JobCreatorAppName, UserAuthenticationOptions.Path);
                }

                return m_userAuthentication;
            }
        }


        public IUserRoleValidatorsFactory UserRoleValidatorsFactory { get; private set; }
        public IUserAuthenticationOptions UserAuthenticationOptions { get; private set; }
        public ILoggerOptions LoggerOptions { get; private set; }
        public ILocalPersistencyOptions LocalPersistencyOptions { get; private set; }
        public IStreamPersistencyOptions StreamPersistencyOptions { get; private set; }
        public IDiskManagerOptions DiskManagerOptions { get; private set; }
        public ITFSCommunicationOptions TFSCommunicationOptions { get; set; }
        /// <summary>
        /// Every action-based Add overload follows the same pattern: create a concrete options
        /// object, let the caller's action fill it, then store and register it. Calling again
        /// replaces the stored property with the new object.
        /// </summary>
        public IJobManagerConfiguration AddLogger(Action<ILoggerOptions> loggerOptions)
        {
            var loggerSetting = new LoggerOptions();
            loggerOptions(loggerSetting);
            LoggerOptions = loggerSetting;
            Container.Register<ILoggerOptions>(loggerSetting);
            return this;
        }

        public virtual IJobManagerConfiguration AddLocalPersistency(Action<ILocalPersistencyOptions> persistencyOption)
        {
            var persistency = new LocalPersistencyOptions();
            persistencyOption(persistency);
            LocalPersistencyOptions = persistency;
            Container.Register<ILocalPersistencyOptions>(persistency);
            return this;
        }
        public virtual  IJobManagerConfiguration AddLocalPersistency(ILocalPersistencyOptions persistencyOption)
        {

            LocalPersistencyOptions = persistencyOption;
            // The generic type is inferred from the parameter, so the object is registered as
            // ILocalPersistencyOptions.
            Container.Register(persistencyOption);
            return this;
        }
        public IJobManagerConfiguration AddStreamPersistency(Action<IStreamPersistencyOptions> persistencyOption)
        {
            var persistency = new StreamPersistencyOptions();
            persistencyOption(persistency);
            StreamPersistencyOptions = persistency;
            Container.Register<IStreamPersistencyOptions>(persistency);
            return this;
        }
        /// <summary>
        /// Kafka options built this way are registered only as IStreamPersistencyOptions. The
        /// overload taking an IKafkaPersistencyOptions instance also registers the Kafka interface.
        /// </summary>
        public virtual IJobManagerConfiguration AddStreamPersistency(Action<IKafkaPersistencyOptions> persistencyOption)
        {
            var persistency = new KafkaPersistencyOptions();
            persistencyOption(persistency);
            StreamPersistencyOptions = persistency;
            Container.Register<IStreamPersistencyOptions>(persistency);
            return this;
        }

        /// <summary>
        /// Registered under both IKafkaPersistencyOptions and IStreamPersistencyOptions, so
        /// CreateSynchroConfiguration finds it like the other stream overloads.
        /// </summary>
        public virtual IJobManagerConfiguration AddStreamPersistency(IKafkaPersistencyOptions persistencyOption)
        {
            StreamPersistencyOptions = persistencyOption;
            Container.Register(persistencyOption);
            Container.Register<IStreamPersistencyOptions>(persistencyOption);
            return this;
        }
        public IJobManagerConfiguration AddStreamPersistency(IStreamPersistencyOptions persistencyOption)
        {
            // Sets the same property as the Kafka overloads, so whichever stream overload runs
            // last determines StreamPersistencyOptions.
            StreamPersistencyOptions = persistencyOption;
            Container.Register(persistencyOption);
            return this;
        }

       
        public IJobManagerConfiguration AddDiskManagerConfiguration(IDiskManagerOptions diskManagerOptions)
        {
            DiskManagerOptions = diskManagerOptions;
            Container.Register(diskManagerOptions);
            return this;
        }

        /// <summary>
        /// Fills a fresh DiskManagerOptions through the caller's action and registers it as
        /// IDiskManagerOptions.
        /// </summary>
        public IJobManagerConfiguration AddDiskManagerConfiguration(Action<IDiskManagerOptions> diskManagerOptions)
        {
            var dmOptions=new DiskManagerOptions();
            diskManagerOptions(dmOptions);
            DiskManagerOptions = dmOptions;
            Container.Register<IDiskManagerOptions>(dmOptions);
            return this;
        }
        public IJobManagerConfiguration AddTFSConfiguration(ITFSCommunicationOptions tfsCommunicationOptions)
        {
            TFSCommunicationOptions = tfsCommunicationOptions;
            Container.Register(tfsCommunicationOptions);
            return this;
        }
        public IJobManagerConfiguration AddTFSConfiguration(Action<ITFSCommunicationOptions> tfsCommunicationOptions)
        {
            var settings = new TFSCommunicationOptions();
            tfsCommunicationOptions(settings);
            TFSCommunicationOptions = settings;
            Container.Register<ITFSCommunicationOptions>(settings);
            return this;
        }
        /// <summary>
        /// Only registered in the container; no property keeps the factory.
        /// </summary>
        public virtual IJobManagerConfiguration AddPersistencyFactory(IPersistencyFactory persistencyFactory)
        {
            Container.Register(persistencyFactory);
            return this;
        }

        /// <summary>
        /// Public entry point for the virtual hook; the base hook does nothing.
        /// </summary>
        public void AddPlatformSpecificTypes()
        {
            OnAddPlatformSpecificTypes();
        }

        /// <summary>
        /// Stores the options without registering them in the container and creates a new role
        /// validator factory on every call. The authentication object itself is only built later,
        /// on the first read of UserAuthentication.
        /// </summary>
        public IJobManagerConfiguration AddAuthenticationCapability(IUserAuthenticationOptions userAuthenticationOptions)
        {
            UserAuthenticationOptions = userAuthenticationOptions;
            UserRoleValidatorsFactory = new UserRoleValidatorsFactory();
            return  this;
        }

        public IJobManagerConfiguration AddAuthenticationCapability(Action<IUserAuthenticationOptions> userAuthenticationOptions)
        {
            var options=new UserAuthenticationOptions();
            userAuthenticationOptions(options);
            // Delegates so both overloads set the same properties the same way.
            return  AddAuthenticationCapability(options);
        }

        public ISynchroConfiguration CreateSynchroConfiguration(IUser user)
        {
            lock (m_synchroLock)
            {
                IStreamPersistencyOptions streamPersistency = null;
                // With a null user, the synchro configuration receives null stream persistency
                // even when stream options were registered.
                if (user != null)
                {
                    streamPersistency = Container.Resolve<IStreamPersistencyOptions>();
                }
                // Every call returns a new SynchroConfiguration that shares this instance's
                // container, app name and client information.
                return new SynchroConfiguration(Container, streamPersistency ,JobCreatorAppName, JobManagerClientInformation);
            }
        }

        protected virtual void OnAddPlatformSpecificTypes()
        {
            //virtual empty, we want just to invoke empty when we do not make any overwrite
        }

        /// <summary>
        /// These lifestyle setters overwrite the value chosen in the constructor; the last call
        /// wins.
        /// </summary>
        public IJobManagerConfiguration LifestyleSingleton()
        {
            LifeStyle = LifeStyle.Singleton;
            return this;
        }
        public IJobManagerConfiguration LifestyleTransient()
        {
            LifeStyle = LifeStyle.Transient;
            return this;
        }

        

        public IJobManagerConfiguration LifestylePerJob()
        {
            LifeStyle = LifeStyle.PerJob;
            return this;
        }

        /// <summary>
        /// Releases nothing; the container and the cached authentication object are left as they
        /// are.
        /// </summary>
        public void Dispose()
        {
            
        }
    }
}
