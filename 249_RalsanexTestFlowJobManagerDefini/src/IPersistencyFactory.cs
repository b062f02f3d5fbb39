/*
 * Creates the local persistency from the logged-in user and local options, the stream persistency
 * from upload and download job validators, stream options, the user and a logger, and the TFS
 * operations from a logger.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IPersistencyFactory : ICopy<IPersistencyFactory>
    {
        IPersistencyLocal CreateLocalPersistency(IUser userAuthenticationCurrentLoginUser, ILocalPersistencyOptions localPersistencyOptions);
        ITFSOperations CreateTFSOperations(ILogger logger);
        IPersistencyStream CreateStreamPersistency(IUploadJobValidator uploadJobValidator, IDownloadJobValidator downloadJobValidator, IStreamPersistencyOptions streamPersistencyOptions, IUser currentLoggedInUser, ILogger logger);
    }
}
