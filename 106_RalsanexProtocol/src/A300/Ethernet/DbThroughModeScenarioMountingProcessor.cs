/*
 * Decides whether the Ethernet through-mode scenario can be offered, selected or counted as
 * mounted, and mounts it by setting the application type. OnConnectModels supplies the models and
 * OnDisconnectModels drops them. Selection and mounting both read port 1's interface type through
 * those models, so they must be connected first. Selection may ask the user before it forces port
 * 1 to electrical, while Mount forces it without asking and then sets the type off the calling
 * thread.
 */
using System;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Action = System.Action;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class DbThroughModeScenarioMountingProcessor : DbScenarioMountingProcessor
	{
		public DbThroughModeScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
			: base(modelDistributionManager, scenarioManagerMountingProcessor)
		{
		}

		/// <summary>
		/// Set by OnConnectModels and cleared by OnDisconnectModels; CanActivateApplicationScenario
		/// reads it, so it must be connected before selection or mounting.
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

		/// <summary>
		/// A null criteria provider counts as available; otherwise any live connection, own or
		/// third-party, makes the scenario unavailable.
		/// </summary>
		public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
		{
			if (criteriaProvider != null)
			{
				if (criteriaProvider.ConnectionStatus || criteriaProvider.ThirdPartyConnectionStatus)
				{
					return false;
				}
			}

			return true;
		}

		public override bool IsMounted(Ralsanex.Protocol.Application.Core.IScenarioConfiguration scenarioConfiguration)
		{
			var applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;

			// Throws when the configuration is not an IApplicationTypeScenarioConfiguration,
			// because the cast above yields null in that case.
			Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");

			return (applicationTypeSelector.ApplicationType == EApplicationType.ApplicationTypeEthernetThroughmode && applicationTypeSelector.ToolSelection == EToolSelection.TestToolSelectionNone);
		}

		protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
		{
			// Passing false skips the dialog, so an optical 10G port 1 is switched to electrical
			// without asking.
			this.CanActivateApplicationScenario(false);

			Action asyncAction = () =>
			{
				try
				{
					applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeEthernetThroughmode;
					applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionNone;
				}
				catch (Exception exp)
				{
					System.Diagnostics.Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}", exp.Message));
					throw;
				}
			};

			// Runs the setters on a pool thread so Mount returns at once; a failure is traced and
			// then rethrown on that thread.
			asyncAction.BeginInvoke(null, null);
		}

		protected override bool OnVerifyIfCanSelect()
		{
			return this.CanActivateApplicationScenario(true);
		}

		private bool CanActivateApplicationScenario(bool showMsgToUser)
		{
			var result = true;
			var interfaceType = ModelProvider.SimplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1);

			// Only optical 10G LAN or WAN on port 1 needs action; any other interface returns true
			// untouched. For example, 10GIG_LAN with showMsgToUser true and the user answering No
			// returns false and leaves the port as it was.
			if (interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_LAN || interfaceType == EInterfaceType.TestInterfaceTypeOptical_10GIG_WAN)
			{
				var msg = LanguageThroughMode.ThroughMode_Message;
				var msgTitle = LanguageThroughMode.ThroughMode_Message_Title;
				var msgResult = showMsgToUser ? (System.Windows.Forms.DialogResult)MessageBox.ShowWithKeypadNavigation(msg, msgTitle, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Information) : System.Windows.Forms.DialogResult.Yes;

				if (msgResult == System.Windows.Forms.DialogResult.Yes)
				{
					// Lets the form process pending messages after the dialog closes, before the
					// interface change runs.
					System.Windows.Forms.Application.DoEvents();
					ModelProvider.SimplifiedTestConfigurationModel.SetInterfaceType(EPortId.PortId1, EInterfaceType.TestInterfaceTypeElectrical);
				}
				else
				{
					result = false;
				}
			}

			return result;
		}
	}
}
