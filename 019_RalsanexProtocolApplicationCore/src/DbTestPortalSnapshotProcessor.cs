using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides an implementation of the processor for snapshots to be used in case of test-portals.
    /// </summary>
    internal class DbTestPortalSnapshotProcessor : DbModelObjectProcessor<IDbTestPortalSnapshotProcessorDependenciesProvider>, IDbTestPortalSnapshotProcessor
    {
        /// <summary>
        /// This is set on model connection. TryApplySnapshot relies on it being set first.
        /// </summary>
        private IDbTestPortalSnapshotProcessorDependenciesProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// This holds the last scenario manager seen while no director or scenario change was in
        /// progress, and it is used as the snapshot id.
        /// </summary>
        private OrganizationID CurrentScenarioManager
        {
            get;
            set;
        }

        private bool IsDirectorChanging
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="modelDistributionManagerFactory">The factory which will create instances of IModelDistributionManager. There must only be one instance created for some specific ShipmentManagerID instance.</param>
        public DbTestPortalSnapshotProcessor(IModelDistributionManagerFactory modelDistributionManagerFactory)
            : base(modelDistributionManagerFactory)
        {
        }

        /// <summary>
        /// Called when the object should create its model distribution description, which indicates how and in what order the model distribution manager should distribute models to which model handlers.
        /// </summary>
        protected override void OnApplicationConnectModels(IDbTestPortalSnapshotProcessorDependenciesProvider modelProvider)
        {
            ModelProvider = modelProvider;

            // This registers a handler for active unit monitor updates at DeliveryRate.Instant.
            ModelDistributionOrder.Add(
                Distribution.Of(modelProvider.DbActiveUnitMonitorID).To(
                    new ModelReceivedHandler(OnActiveUnitMonitorHandler)).
                At(DeliveryRate.Instant));
        }

        private void OnActiveUnitMonitorHandler(IModelID sender, IDbObject data)
        {
            var activeUnitControl = data as IDbActiveUnitMonitor;

            if (activeUnitControl != null)
            {
                // This flag is always refreshed. The scenario manager is updated only when nothing
                // is changing and a manager is set, so a change in progress never replaces the
                // last stable id.
                IsDirectorChanging = activeUnitControl.IsDirectorChanging.Value;
                if ((!activeUnitControl.IsDirectorChanging.Value)
                    && (!activeUnitControl.IsScenarioChanging.Value)
                    && (activeUnitControl.CurrentlyActivatedScenarioManager.Value != null))
                {
                    CurrentScenarioManager = activeUnitControl.CurrentlyActivatedScenarioManager.Value;
                }
            }
        }

        /// <summary>
        /// While a director change is in progress, no snapshot of the current test is taken. The
        /// restore for the given unit id is still attempted, and its result is returned.
        /// </summary>
        public bool TryApplySnapshot(OrganizationID clientUnitID)
        {
            if (!IsDirectorChanging && CurrentScenarioManager != null)
            {
                ModelProvider.TestOperation.TakeSnapshotOfCurrentTest(GetCurrentSnapshotID());
            }

            return ModelProvider.TestOperation.TryRestoreSnapshotInCurrentTest(clientUnitID.Id);
        }

        public string GetCurrentSnapshotID()
        {
            // This reads the id of the last stable scenario manager; before any monitor update has
            // set one, this property is null.
            return CurrentScenarioManager?.Id;
        }
    }
}
