/*
 * Mounts the trace route tool scenario on an application type selector and reports whether it is
 * available or mounted. The base class hands in a model provider through OnConnectModels, and
 * OnDisconnectModels clears it. CanScenarioAvailable blocks the scenario in only two cases.
 * IsMounted tests a configuration for the tools application with trace route selected. Mount
 * writes that same pair asynchronously, so the scenario later reads as mounted.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Action = System.Action;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class DbTraceRouteScenarioMountingProcessor : DbScenarioMountingProcessor
    {
        /// <summary>
        /// Holds the provider from OnConnectModels until OnDisconnectModels sets it back to null.
        /// </summary>
        private IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider ModelProvider { get; set; }

        public DbTraceRouteScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
            : base(modelDistributionManager, scenarioManagerMountingProcessor)
        {
        }

        protected override void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            this.ModelProvider = modelProvider;                    
        }

        protected override void OnDisconnectModels()
        {            
            ModelProvider = null;            
        }

        public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
        {                           
            if (criteriaProvider != null)
            {
                // For example, connection true with DTS false and no third-party connection falls
                // through and returns true. Connection and DTS both true, or a third-party
                // connection alone, return false. A null criteria provider also yields true.
                if(((criteriaProvider.ConnectionStatus == true && criteriaProvider.DtsStatus == true)) 
                    || criteriaProvider.ThirdPartyConnectionStatus == true) 
                {
                    return false;
                }                               
            }

            return true;
        }


        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            IApplicationTypeScenarioConfiguration applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
            // A configuration of any other type becomes null through the as-cast and is stopped
            // here.
            Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");
            
            return (applicationTypeSelector.ApplicationType == EApplicationType.ApplicationTypeTools && applicationTypeSelector.ToolSelection == EToolSelection.TestToolSelectionTraceRoute);
        }

        protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
        {
            // The application type is set before the tool selection. A failure is written to trace
            // output and rethrown inside the asynchronous call.
            Action action = () =>
            {
                try
                {
                    applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeTools;
                    applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionTraceRoute;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}", ex.Message));
                    throw;
                }
            };
            // BeginInvoke runs the action asynchronously, so Mount returns before the selector is
            // updated and its caller never sees the rethrown exception.
            action.BeginInvoke(null, null);

        }
    }
}
