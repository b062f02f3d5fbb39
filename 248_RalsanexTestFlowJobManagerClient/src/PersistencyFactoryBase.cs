using Ralsanex.TestFlow.JobManager.Definitions;
using Ralsanex.TestFlow.Persistency;

namespace Ralsanex.TestFlow.JobManager.Client
{
    /// <summary>
    /// Abstract class for Persistency Factories
    /// </summary>
    public abstract class PersistencyFactoryBase : IPersistencyFactory, ICopy<IPersistencyFactory>
    {
        protected PersistencyFactoryBase(IContainer container)
        {
            Container = container;
        }

        protected IContainer Container { get; set; }

        /// <summary>
        /// Create local persistency object.
        /// </summary>
        public virtual IPersistencyLocal CreateLocalPersistency(IUser currentLoginUser,
            ILocalPersistencyOptions localPersistencyOptions)
        {
            // Returns null by default; derived factories override this to supply local storage.
            return null;
        }

        /// <summary>
        /// Create TFS Operations Object.
        /// </summary>
        /// <param name="logger">Logging object.</param>
        /// <returns>TFS operations object.</returns>
        public virtual ITFSOperations CreateTFSOperations(ILogger logger)
        {
            // The options are resolved from the container on each call, so an ITFSOptions
            // registration must exist before this is called.
            return new TFSOperations(Container.Resolve<ITFSOptions>(), logger);
        }

        /// <summary>
        /// Create Stream Object.
        /// </summary>
        /// <param name="uploadJobValidator">Upload validator object. It should implement IUploadJobValidator interface.</param>
        /// <param name="downloadJobValidator">Download validator object. It should implement IDownloadJobValidator interface.</param>
        /// <param name="streamPersistencyOptions">Stream persistency options.</param>
        /// <param name="currentLoggedInUser">Current user object.</param>
        /// <param name="logger">Logging object.</param>
        /// <returns>Stream persistency object.</returns>
        public IPersistencyStream CreateStreamPersistency(IUploadJobValidator uploadJobValidator,
            IDownloadJobValidator downloadJobValidator, IStreamPersistencyOptions streamPersistencyOptions,
            IUser currentLoggedInUser,
            ILogger logger)
        {
            // Returns null when no options are given or the download validator does not allow the
            // operation; downloadJobValidator must not be null, or this throws.
            if (streamPersistencyOptions != null && downloadJobValidator.IsAllowedOperation())
            {
                return new Persistency.PersistencyStream(streamPersistencyOptions, uploadJobValidator, downloadJobValidator, currentLoggedInUser, logger);
            }
            return null;
        }

        /// <summary>
        /// Creates a copy of its instance
        /// </summary>
        /// <returns>Factory object as IPersistencyFactory</returns>
        public IPersistencyFactory Copy()
        {
            // Returns the same instance, so all "copies" share state and the container.
            return this; // by default always give the same implementation
        }
    }
}
