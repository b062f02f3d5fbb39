namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The user provided IDbTestPortalSnapshotProcessor should implement this interface to allow a specific
    /// IDbTestPortalSnapshotProcessorDependenciesProvider to build a IDbTestPortalSnapshotProcessor.
    /// </summary>
    public interface IDbTestPortalSnapshotProcessor : Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectProcessor
    {
        /// <summary>
        /// Tries to apply a snapshot to the test portal.
        /// The snapshot can be null and indicates to the test portal to clear its snapshot.
        /// The operation may failed so its success is returned.
        /// </summary>
        /// <param name="clientUnitID">The unit ID to apply the snapshot to.</param>
        /// <returns>True if the snapshot was effectively applied, false otherwise.</returns>
        bool TryApplySnapshot(Ralsanex.Protocol.Client.Framework.Types.OrganizationID clientUnitID);

        /// <summary>
        /// Gets the current snapshot ID of the test portal.
        /// </summary>
        /// <returns>The current snapshot ID of the test portal.</returns>
        string GetCurrentSnapshotID();
    }
}
