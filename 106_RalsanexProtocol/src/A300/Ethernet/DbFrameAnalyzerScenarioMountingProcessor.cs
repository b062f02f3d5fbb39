/*
 * Decides whether the frame analyzer scenario is available and mounted, and mounts it.
 * Availability comes from the criteria provider's connection, DTS and third-party flags. Mounting
 * is judged by the application type and tool selection of a scenario configuration. Mount sets
 * those same two values on a background thread. The model provider handed over by the
 * connect/disconnect overrides is kept only between those two calls.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ethernet.Framework;
using Action = System.Action;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class DbFrameAnalyzerScenarioMountingProcessor : Ralsanex.Protocol.Ethernet.Framework.DbScenarioMountingProcessor
    {
        #region Constructor

        public DbFrameAnalyzerScenarioMountingProcessor(
             IModelDistributionManagerFactory modelDistributionManager, IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
            : base(modelDistributionManager, scenarioManagerMountingProcessor)
        {
        }

        #endregion

        #region private properties

        /// <summary>
        /// Set by OnConnectModels and reset to null by OnDisconnectModels, so it is null before the
        /// first connect and after every disconnect.
        /// </summary>
        private IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider ModelProvider { get; set; }

        #endregion

        #region Overrides

        protected override void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            ModelProvider = modelProvider;
        }

        protected override void OnDisconnectModels()
        {
            ModelProvider = null;
        }

        /// <summary>
        /// A null provider counts as available. For example, ConnectionStatus true with DtsStatus
        /// false and no third-party connection returns true, but ThirdPartyConnectionStatus true
        /// returns false whatever the other two flags hold.
        /// </summary>
        public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
        {
            if (criteriaProvider != null)
            {
                if ((criteriaProvider.ConnectionStatus && criteriaProvider.DtsStatus) || criteriaProvider.ThirdPartyConnectionStatus)
                {
                    return false;
                }
            }

            return true;
        }

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration) 
        {
            // A configuration that does not implement IApplicationTypeScenarioConfiguration
            // becomes null here and is stopped by the guard.
            IApplicationTypeScenarioConfiguration applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
            Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");

            // Both values must match the pair that Mount writes; a frame analyzer configuration
            // with any tool selected is not treated as mounted.
            return ((applicationTypeSelector.ApplicationType == EApplicationType.ApplicationTypeFrameAnalyzer)
                     && (applicationTypeSelector.ToolSelection == EToolSelection.TestToolSelectionNone));
        }

        protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
        {
            Action setAppToolTypeAsync = delegate()
            {
                try
                {
                    applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeFrameAnalyzer;
                    applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionNone;
                }
                catch (Exception error)
                {
                    System.Diagnostics.Trace.WriteLine(String.Format("SetAppToolTypeAsync Exception : {0}", error.Message));
                    throw;
                }
            };
            // BeginInvoke runs the delegate on a worker thread and Mount returns at once. Nothing
            // waits on the result, so the rethrown exception surfaces on that worker and not in
            // Mount's caller.
            setAppToolTypeAsync.BeginInvoke(null, null);
        }

        #endregion
    }
}
