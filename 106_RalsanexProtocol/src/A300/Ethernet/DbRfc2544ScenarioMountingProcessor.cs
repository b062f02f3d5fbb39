/*
 * Connects the RFC 2544 dual test set scenario to the scenario mounting framework. The base class
 * supplies a model provider through OnConnectModels and clears it through OnDisconnectModels.
 * Availability is judged from connection criteria against the RFC 2544 dual test set remote
 * connection type. IsMounted recognises a configuration already set to RFC 2544 with no tool, and
 * Mount writes those same two values asynchronously.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class DbRfc2544ScenarioMountingProcessor : DbScenarioMountingProcessor
	{
		public DbRfc2544ScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
			: base(modelDistributionManager, scenarioManagerMountingProcessor) { }

		/// <summary>
		/// Set only between OnConnectModels and OnDisconnectModels, and null outside that window.
		/// </summary>
		private IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider ModelProvider { get; set; }

		protected override void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
		{
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");
			ModelProvider = modelProvider;
		}

		protected override void OnDisconnectModels()
		{
			ModelProvider = null;
		}

		public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
		{
			// A null criteria provider counts as available. Otherwise the scenario is unavailable
			// when a third-party connection is up, or when connection and DTS are both up but the
			// remote type is not the RFC 2544 dual test set. For example, connected with DTS up,
			// remote type RFC 2544 dual test set and no third party returns true.
			if (criteriaProvider != null &&
				((criteriaProvider.ConnectionStatus &&
				criteriaProvider.DtsStatus &&
				criteriaProvider.RemoteConnectionType != AssociatedRemoteConnectionType()) ||
				criteriaProvider.ThirdPartyConnectionStatus))
			{
				return false;
			}
			return true;
		}

		protected override ERemoteConnectionType AssociatedRemoteConnectionType()
		{
			return ERemoteConnectionType.ERemoteConnectionTypeDualTestSetRFC2544;
		}

		public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
		{
			IApplicationTypeScenarioConfiguration appTypeConfig = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
			// A configuration that is null or is not an application-type configuration makes the
			// guard throw instead of returning false.
			Guard.ThrowIfParamNull(appTypeConfig, "applicationTypeSelector");

			return
				appTypeConfig.ApplicationType == EApplicationType.ApplicationTypeRFC2544 &&
				appTypeConfig.ToolSelection == EToolSelection.TestToolSelectionNone;
		}

		protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
		{
			// Both property writes run together on a worker thread; any failure is traced with its
			// message and then rethrown there.
			System.Action setApptoolType = delegate
			{
				try
				{
					applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeRFC2544;
					applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionNone;
				}
				catch (Exception ex)
				{
					Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}",ex.Message));
					throw;
				}
			};

			// Queues the delegate and returns at once, so the selector may not yet hold the new
			// values when Mount returns.
			setApptoolType.BeginInvoke(null, null);
		}
	}

}
