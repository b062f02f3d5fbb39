namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Database implementation dependency provider interface that swill need to build a persistency based scenario manager mounting.
    /// </summary>
    public interface IDbPersistencyBasedScenarioManagerMountingDependenciesProvider : IDbScenarioManagerMountingDependenciesProvider
    {
        /// <summary>
        /// Gets the operation to control the current test portal snapshot.
        /// </summary>
        IDbTestPortalSnapshotProcessor TestPortalSnapshotOperation { get; }
    }
}
