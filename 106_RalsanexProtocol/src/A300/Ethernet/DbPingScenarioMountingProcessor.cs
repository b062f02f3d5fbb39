/*
 * Decides whether the ping test tool may be offered, recognizes a scenario configuration that
 * already selects it, and switches an application type selector to it. A model provider is held
 * from OnConnectModels until OnDisconnectModels clears it. Availability is refused while a
 * third-party connection is active, or while the connection and DTS statuses are both true. Mount
 * writes the two selector values inside a delegate started with BeginInvoke, so Mount returns
 * before they are written.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;
using System.Diagnostics;
using Ralsanex.Protocol.Application.Core;
using Action = System.Action;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class DbPingScenarioMountingProcessor : DbScenarioMountingProcessor
    {
        public DbPingScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager,
            IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor) : base(modelDistributionManager, scenarioManagerMountingProcessor)
        {

        }

        IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider ModelProvider { get; set; }

        protected override void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            // A null provider is rejected, so ModelProvider is null only before the first connect
            // or after a disconnect.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            ModelProvider = modelProvider;
        }

        protected override void OnDisconnectModels()
        {
            ModelProvider = null;
        }

        public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
        {
            if (null != criteriaProvider)
            {

                // && binds tighter than ||, so a third-party connection alone makes this true.
                // Example: connection true, DTS false, no third-party connection gives false here,
                // and the method returns true.
                if (criteriaProvider.ConnectionStatus == true && criteriaProvider.DtsStatus == true
                    || criteriaProvider.ThirdPartyConnectionStatus == true)
                {
                    return false;
                }

            }

            // A null criteria provider also counts as available.
            return true;
        }

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // The configuration must implement IApplicationTypeScenarioConfiguration; for any
            // other type, or null, the cast gives null and the guard throws.
            var applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
            Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");

            // Both values must match: the tools application type with any other tool selection is
            // not mounted.
            return (applicationTypeSelector.ApplicationType == EApplicationType.ApplicationTypeTools &&
                    applicationTypeSelector.ToolSelection == EToolSelection.TestToolSelectionPing);
        }

        protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
        {
            Action delSetAppToolTypeAsync = () =>
            {
                try

                {
                    // ApplicationType is written before ToolSelection, the same pair that
                    // IsMounted checks.
                    applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeTools;
                    applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionPing;
                }
                catch (Exception ex)
                {
                    // The exception message is traced, then the same exception is rethrown with
                    // its stack intact.
                    Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}", ex.Message));
                    throw;
                }

            };
            // Runs the delegate asynchronously with no callback and no state; the caller does not
            // wait for the selector to change.
            delSetAppToolTypeAsync.BeginInvoke(null, null);

        }
    }
}
