/*
 * Decides whether the cable test scenario can be used, and mounts it on the instrument.
 * Availability is denied while a connection or a third-party connection is active. The scenario
 * counts as mounted when the application type is cable test and no tool is selected. Selecting and
 * mounting both need port 1 on the electrical interface: selecting asks the user before switching
 * it, while mounting switches it silently and then sets the application type in a background call.
 * ModelProvider is only set between OnConnectModels and OnDisconnectModels.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.Core;
using Action = System.Action;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class DbCableTestScenarioMountingProcessor : DbScenarioMountingProcessor
    {
        private IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider ModelProvider { get; set; }

        public DbCableTestScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager
            , IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
            : base(modelDistributionManager, scenarioManagerMountingProcessor)
        {
        }

        protected override void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            // A null provider throws here, so CanActivateApplicationScenario can read
            // ModelProvider without its own check.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            ModelProvider = modelProvider;
        }

        protected override void OnDisconnectModels()
        {
            ModelProvider = null;
        }

        /// <summary>
        /// A null criteria provider counts as available. Otherwise, either active connection makes
        /// the scenario unavailable.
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

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // The as-cast gives null for any other configuration type, and the guard then turns
            // that into an exception.
            var applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
            Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");

            // Both fields must match, so cable test with any tool selected does not count as
            // mounted.
            return applicationTypeSelector.ApplicationType == EApplicationType.ApplicationTypeCableTest
                && applicationTypeSelector.ToolSelection == EToolSelection.TestToolSelectionNone;
        }

        protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
        {

            // Called with false, so no dialog is shown: port 1 is switched to electrical if
            // needed, and the returned value is not used.
            CanActivateApplicationScenario(false);
            Action action = () =>
            {
                try
                {
                    applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeCableTest;
                    applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionNone;
                }
                catch (Exception ex)
                {
                    // The exception message is traced before the exception is rethrown.
                    Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}", ex.Message));
                    throw;
                }
            };
            // BeginInvoke runs the delegate on a thread pool thread and returns at once, so Mount
            // does not wait for the instrument to accept the new settings.
            action.BeginInvoke(null, null);
        }

        protected override bool OnVerifyIfCanSelect()
        {
            return CanActivateApplicationScenario(true);
        }

        /// <summary>
        /// Connected models are required, because ModelProvider is null otherwise. Example: port 1
        /// is not electrical and showMsgToUser is true. If the user answers No, the port is left
        /// unchanged and false is returned; if they answer Yes, the port is switched and true is
        /// returned.
        /// </summary>
        private bool CanActivateApplicationScenario(bool showMsgToUser)
        {
            bool canActivate = true;
            // If port 1 is already electrical, nothing is asked or changed and the result is true.
            if (ModelProvider.SimplifiedTestConfigurationModel.GetInterfaceType(EPortId.PortId1) != EInterfaceType.TestInterfaceTypeElectrical)
            {
                string message = LanguageCableTest.CableTest_Message;
                string title = LanguageCableTest.CableTest_Message_Title;

                // When no message is wanted the answer is taken as Yes, so the switch happens
                // without asking.
                DialogResult result = showMsgToUser ?
                    (DialogResult)MessageBox.ShowWithKeypadNavigation(message, title, String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    : DialogResult.Yes;

                if (result == DialogResult.Yes)
                {
                    ModelProvider.SimplifiedTestConfigurationModel.SetInterfaceType(EPortId.PortId1, EInterfaceType.TestInterfaceTypeElectrical);
                }
                else
                {
                    canActivate = false;
                }
            }

            return canActivate;
        }
    }
}
