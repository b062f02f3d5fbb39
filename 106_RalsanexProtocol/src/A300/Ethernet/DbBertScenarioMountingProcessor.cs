/*
 * Decides when the Bert scenario may be offered, whether it is mounted, and how to mount it by
 * switching the application type to Bert with no test tool. The base class hands in a model
 * provider through OnConnectModels and withdraws it through OnDisconnectModels. The port checks in
 * CanActivateApplicationScenario read that provider, so it must be connected first. User selection
 * runs those checks with prompts, while mounting runs them silently and then sets the application
 * type on a background call.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.A300.Ethernet
{
    internal sealed class DbBertScenarioMountingProcessor : DbScenarioMountingProcessor
    {
        public DbBertScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
            : base(modelDistributionManager, scenarioManagerMountingProcessor)
        {
        }

        #region DbScenarioMountingProcessor members

        /// <summary>
        /// Holds the provider given to OnConnectModels; it is null before connect and after
        /// disconnect.
        /// </summary>
        private IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider ModelProvider { get; set; }

        #endregion

        #region CompatibilityAppScenarioMountingProcessor members

        protected override void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            ModelProvider = modelProvider;
        }

        protected override void OnDisconnectModels()
        {
            ModelProvider = null;
        }

        //When the Protocol application starts (either from Transport application at first, or directly from Protocol icon),
        //the application type needs to be forced to Bert
        public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
        {
            // A null criteria provider leaves the scenario available. Otherwise the scenario is
            // withheld when the connection and DTS statuses are both true, or when a third-party
            // connection is present. For example, connection true, DTS false and no third-party
            // connection gives true.
            if (criteriaProvider != null)
            {
                if ((criteriaProvider.ConnectionStatus == true && criteriaProvider.DtsStatus == true) || criteriaProvider.ThirdPartyConnectionStatus)
                    return false;
            }
            return true;
        }

        public override bool IsMounted(IScenarioConfiguration scenarioConfiguration)
        {
            // A configuration that does not implement IApplicationTypeScenarioConfiguration
            // becomes null here and is handed to the null guard.
            var applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
            Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");

            // Bert with any tool selection other than none counts as not mounted.
            return (applicationTypeSelector.ApplicationType == EApplicationType.ApplicationTypeBert &&
                    applicationTypeSelector.ToolSelection == EToolSelection.TestToolSelectionNone);
        }

        /// <summary>
        /// Passing false below applies the half-duplex and flow-control corrections without asking;
        /// its result is not used, so mounting goes ahead either way.
        /// </summary>
        protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
        {
            //Should not autoswitch, wait for User Action.
            CanActivateApplicationScenario(false);

            //Do not allow anymore to wait for the remote, because locally the instrument must be standby 
            //in order to accept a remote loopback configuration
            var asynchToken = new System.Action(() =>
                                                    {
                                                        try
                                                        {
                                                            applicationTypeSelector.ApplicationType = EApplicationType.ApplicationTypeBert;
                                                            applicationTypeSelector.ToolSelection = EToolSelection.TestToolSelectionNone;
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // The failure is written to the trace before it is
                                                            // rethrown, so it is recorded even though it
                                                            // surfaces only on the asynchronous call, which
                                                            // nothing here waits on.
                                                            Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}", ex.Message));
                                                            throw;
                                                        }
                                                    });
            // BeginInvoke runs the delegate on a thread-pool thread and Mount returns at once, so
            // IsMounted can still report false until both assignments finish.
            asynchToken.BeginInvoke(null, null);
        }

        protected override bool OnVerifyIfCanSelect()
        {
            // User-driven selection asks before each port correction, and declining any of them
            // blocks the selection.
            return CanActivateApplicationScenario(true);
        }

        /// <summary>
        /// Verify if Application is valid against LAN/WAN connection for desired frame
        /// </summary>
        /// <returns>Return if Application can be select or not</returns>
        private bool CanActivateApplicationScenario(bool showMsgToUser)
        {
            // Starts true and is cleared only by a declined correction. Both checks always run, so
            // Yes to one and No to the other changes one setting and still returns false.
            bool applicationNeeAutoSwitch = true;

            // Half duplex in either the configured or the measured statistics triggers this check,
            // but only the configuration model is switched to full duplex.
            if (ModelProvider.EthernetPortConfigurationModel.Duplex == EDuplex.DuplexHalf || ModelProvider.EthernetPortStatisticModel.Duplex == EDuplex.DuplexHalf)
            {
                string messageBoxText = LanguageDesign.Design_HalfDuplex_Message;
                string titleBoxMsg = LanguageDesign.Design_HalfDuplex_Message_Title;

                // Without prompting, the answer is taken as Yes, so a silent call always applies
                // the correction.
                var msgBoxResult = showMsgToUser ? (DialogResult)MessageBox.ShowWithKeypadNavigation(messageBoxText, titleBoxMsg, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) : DialogResult.Yes;

                if (msgBoxResult == DialogResult.Yes)
                {
                    ModelProvider.EthernetPortConfigurationModel.Duplex = EDuplex.DuplexFull;
                }
                else
                {
                    applicationNeeAutoSwitch = false;
                }
            }
            // Only flow control enabled for both Rx and Tx triggers this check; a Yes turns flow
            // control off.
            if (ModelProvider.EthernetPortConfigurationModel.FlowControl == EFlowControl.FlowControlEnableRxAndTx)
            {
                string messageBoxText = LanguageDesign.Design_FlowControl_Message;
                string titleBoxMsg = LanguageDesign.Design_FlowControl_Message_Title;

                var msgBoxResult = showMsgToUser ? (DialogResult)MessageBox.ShowWithKeypadNavigation(messageBoxText, titleBoxMsg, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) : DialogResult.Yes;

                if (msgBoxResult == DialogResult.Yes)
                {
                    ModelProvider.EthernetPortConfigurationModel.FlowControl = EFlowControl.FlowControlNone;
                }
                else
                {
                    applicationNeeAutoSwitch = false;
                }
            }

            return applicationNeeAutoSwitch;

        }

        #endregion
    }
}
