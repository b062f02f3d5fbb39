/*
 * Public browser for the director. Besides the globalization processor it inherits, it exposes the
 * mounted-scenario finder, the test portal snapshot processor and three dependency controllers.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core{
    public interface IApplicationCoreDirectorModelBrowser : IApplicationGlobalizationModelBrowser {

        #region IDbMountedScenarioFinderProcessor Members
        IDbMountedScenarioFinderProcessor MountedScenarioFinderProcessor { get; }
        #endregion

        #region IDbTestPortalSnapshotProcessor Members
        IDbTestPortalSnapshotProcessor TestPortalSnapshotProcessor { get; }
        #endregion

        #region IDbModelProcessorDependenciesController<ISuspendResumeModelProvider> Members
        /// <summary>
        /// Each controller is generic over a provider interface, so it deals in one kind of
        /// dependency provider: suspend/resume here, then instrument failure and test portal
        /// snapshot.
        /// </summary>
        IDbModelProcessorDependenciesController<ISuspendResumeModelProvider> SuspendResumeProcessorDependenciesController { get; }
        #endregion

        #region IDbModelProcessorDependenciesController<IInstrumentFailureModelProvider> Members
        IDbModelProcessorDependenciesController<IInstrumentFailureModelProvider> InstrumentFailureProcessorDependenciesController { get; }
        #endregion

        #region IDbModelProcessorDependenciesController<IDbTestPortalSnapshotProcessorDependenciesProvider> Members
        /// <summary>
        /// Typed by the snapshot processor's dependencies provider interface, which pairs it with
        /// TestPortalSnapshotProcessor above.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbTestPortalSnapshotProcessorDependenciesProvider> TestPortalSnapshotProcessorDependenciesController { get; }
        #endregion

    }

}
