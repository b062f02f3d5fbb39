/*
 * Implements the Smart Loopback scenario mounting step for Ethernet. The framework hands in a
 * model provider through OnConnectModels, and the duplex and flow-control checks read and write
 * its port configuration. CanScenarioAvailable and IsMounted only read their arguments.
 * OnVerifyIfCanSelect asks the user before forcing full duplex and switching off Rx/Tx flow
 * control. Mount applies those same changes without asking, then sets the application and tool
 * type on a background delegate. Every path that reaches CanActivateApplicationScenario needs
 * OnConnectModels to have run first, because ModelProvider is dereferenced with no null check.
 */
using Ralsanex.Protocol.Design.Presentation;
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.Interop;
    using Ralsanex.Protocol.Ethernet.Framework;
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using System.Windows.Forms;
    using Action = System.Action;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
    using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Existing design complies to layering scheme.")]
    internal sealed class DbSmartLoopbackScenarioMountingProcessor : DbScenarioMountingProcessor
    {
        public DbSmartLoopbackScenarioMountingProcessor(
            IModelDistributionManagerFactory modelDistributionManager,
            IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
            :
            base(
                modelDistributionManager,
                scenarioManagerMountingProcessor)
        {
        }
        /// <summary>
        /// Set by OnConnectModels and cleared by OnDisconnectModels, so it holds a value only while
        /// models are connected.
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

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Existing design complies to layering scheme.")]
        public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
        {
            // A null provider or a disconnected state skips the checks and falls through to true.
            if (criteriaProvider != null && criteriaProvider.ConnectionStatus)
            {
                // When connected, the scenario is unavailable if DTS is active or the remote link
                // is not Smart Loopback. For example, ConnectionStatus true, DtsStatus false and a
                // non-Smart-Loopback remote type gives false.
                if (criteriaProvider.DtsStatus || criteriaProvider.RemoteConnectionType != AssociatedRemoteConnectionType())
                {
                    return false;
                }
            }

            return true;
        }

        protected override ERemoteConnectionType AssociatedRemoteConnectionType()
        {
            return ERemoteConnectionType.ERemoteConnectionTypeSmartLoopBack;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Existing design complies to layering scheme.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // The "as" cast gives null for any configuration that is not an
            // IApplicationTypeScenarioConfiguration, and the guard then throws instead of
            // returning false.
            var applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
            Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");
            // Counts as mounted only when both values match what Mount writes: Smart Loopback
            // application and no test tool.
            return applicationTypeSelector.ApplicationType == EApplicationType.ApplicationTypeSmartLoopback
                && applicationTypeSelector.ToolSelection == EToolSelection.TestToolSelectionNone;
        }

        /// <summary>
        /// Completes mounting
        /// </summary>
        /// <param name="applicationTypeSelector">The instance of Application Type selector</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Existing design complies to layering scheme.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Design complies to Ralsanex disposal policy.")]
        protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
        {
            // Passing false means no dialog is shown and both answers count as Yes, so half duplex
            // and Rx/Tx flow control are corrected silently. The returned flag is ignored here.
            CanActivateApplicationScenario(false);

            //Not waiting for a response
            Action action = delegate()
            {
                try
                {
                    applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeSmartLoopback;
                    applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionNone;
                }
                catch (Exception e)
                {
                    // The exception is traced before it is rethrown, because the caller does not
                    // wait for this delegate.
                    Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}", e.Message));
                    throw;
                }
            };

            // Delegate BeginInvoke runs the action on a thread-pool thread, so Mount returns
            // before the application and tool types are set.
            action.BeginInvoke(null, null);
        }
        protected override bool OnVerifyIfCanSelect()
        {
            // Unlike Mount, this path shows the Yes/No dialogs. A No on either one blocks
            // selection.
            return CanActivateApplicationScenario(true);
        }
        private bool CanActivateApplicationScenario(bool showMsgToUser)
        {
            bool canGoSl = true;

            // Half duplex in either the configured or the measured statistics triggers the prompt,
            // but only the configuration model is changed to full duplex.
            if (ModelProvider.EthernetPortConfigurationModel.Duplex == EDuplex.DuplexHalf
                || ModelProvider.EthernetPortStatisticModel.Duplex == EDuplex.DuplexHalf)
            {
                String message = LanguageDesign.Design_HalfDuplex_Message;
                String title = LanguageDesign.Design_HalfDuplex_Message_Title;
                DialogResult result = showMsgToUser ? MessageBox.ShowWithKeypadNavigation(message, title, String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) : DialogResult.Yes;

                if (result == DialogResult.Yes)
                {
                    ModelProvider.EthernetPortConfigurationModel.Duplex = EDuplex.DuplexFull;
                } 
                else
                {
                    canGoSl = false;
                }
            }

            // Only the Rx-and-Tx flow-control value is treated as a conflict; other flow-control
            // settings pass unchanged.
            if (ModelProvider.EthernetPortConfigurationModel.FlowControl == EFlowControl.FlowControlEnableRxAndTx)
            {
                String message = LanguageDesign.Design_FlowControl_Message;
                String title = LanguageDesign.Design_FlowControl_Message_Title;
                // This check runs even after the duplex prompt was declined, so the user can see
                // two dialogs. Accepting this one still changes the flow control even though the
                // method then returns false.
                DialogResult result = showMsgToUser ? MessageBox.ShowWithKeypadNavigation(message, title, String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) : DialogResult.Yes;

                if (result == DialogResult.Yes)
                {
                    ModelProvider.EthernetPortConfigurationModel.FlowControl = EFlowControl.FlowControlNone;
                }
                else
                {
                    canGoSl = false;
                }
            }

            // The method returns true only if no conflict was found or every prompt shown was
            // answered Yes.
            return canGoSl;
        }
    }
}
