using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Action = System.Action;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Data model mounting processor for EtherSam scenario of Compatibility (A300)
    /// </summary>
    internal sealed class DbEtherSamScenarioMountingProcessor : DbScenarioMountingProcessor
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DbEtherSamScenarioMountingProcessor"/> class.
        /// </summary>
        /// <param name="modelDistributionManager">The data model distribution manager.</param>
        /// <param name="scenarioManagerMountingProcessor">Compatibility application scenario manager mounting processor.</param>
        public DbEtherSamScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager,
                                                   IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor)
            : base(modelDistributionManager, scenarioManagerMountingProcessor)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the To data model provider of protocol messenger.
        /// </summary>
        /// <value>The To data model provider of protocol messenger.</value>
        private IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider ModelProvider { get; set; }

        #endregion

        #region Event

        /// <summary>
        /// Occurs when models connect.
        /// </summary>
        /// <param name="modelProvider">The data model provider.</param>
        protected override void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            // The provider is kept for the port-setting checks, which read it without a null
            // check, so those checks need a connected provider.
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Occurs when models disconnect.
        /// </summary>
        protected override void OnDisconnectModels()
        {
            // After disconnect, CanActivateApplicationScenario and therefore Mount and
            // OnVerifyIfCanSelect would throw a NullReferenceException.
            ModelProvider = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Determines whether this <see cref="DbScenarioMountingProcessor"/> can scenario available.
        /// </summary>
        /// <param name="criteriaProvider">The criteria provider.</param>
        /// <returns>
        ///   <c>true</c> if this instance can scenario available; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
        {
            // A null criteria provider leaves the scenario available.
            if (criteriaProvider != null)
            {
                // The scenario is withheld when a third-party client is connected, or when a
                // remote connection with DTS is active under any type other than the one this
                // scenario is associated with.
                if ((criteriaProvider.ConnectionStatus && criteriaProvider.DtsStatus && criteriaProvider.RemoteConnectionType != AssociatedRemoteConnectionType())
                    || criteriaProvider.ThirdPartyConnectionStatus)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the associated A700\A850\A580\A22 remote connection type.
        /// </summary>
        /// <returns></returns>
        protected override Protocol.Instrument.Interop.ERemoteConnectionType AssociatedRemoteConnectionType()
        {
            // This is the remote connection type compared against in CanScenarioAvailable, so a
            // connection of this type does not hide the scenario.
            return Protocol.Instrument.Interop.ERemoteConnectionType.ERemoteConnectionTypeDualTestSetSat;
        }


        /// <summary>
        /// Determines whether the specifed <see cref="IScenarioConfiguration"/> is mounted.
        /// </summary>
        /// <param name="scenarioConfiguration">The <see cref="IScenarioConfiguration"/> which is to be checked.</param>
        /// <returns>true if mounted; false if not.</returns>
        public override bool IsMounted(Protocol.Application.Core.IScenarioConfiguration scenarioConfiguration)
        {
            IApplicationTypeScenarioConfiguration applicationTypeSelector = scenarioConfiguration as IApplicationTypeScenarioConfiguration;
            // Throws when the configuration is null or is not an
            // IApplicationTypeScenarioConfiguration.
            Guard.ThrowIfParamNull(applicationTypeSelector, "applicationTypeSelector");
            // Mounted only when both values match; EtherSAM with any other tool selection counts
            // as not mounted.
            return ((applicationTypeSelector.ApplicationType == Protocol.Instrument.Interop.EApplicationType.ApplicationTypeSat)
                    && (applicationTypeSelector.ToolSelection == Protocol.Instrument.Interop.EToolSelection.TestToolSelectionNone));
        }

        /// <summary>
        /// Mounts the specifed <see cref="IApplicationTypeSelector"/>.
        /// </summary>
        /// <param name="applicationTypeSelector">The <see cref="IApplicationTypeSelector"/> to be mounted.</param>
        protected override void Mount(IApplicationTypeSelector applicationTypeSelector)
        {
            // Runs without prompting, so any half-duplex or flow-control setting is corrected
            // silently; the result is ignored and mounting always proceeds.
            CanActivateApplicationScenario(false);
            Action setAppToolTypeAsync = new Action(() =>
            {
                try
                {
                    // Application type is set before tool selection, matching the pair that
                    // IsMounted checks.
                    applicationTypeSelector.ApplicationType = Protocol.Instrument.Interop.EApplicationType.ApplicationTypeSat;
                    applicationTypeSelector.ToolSelection = Protocol.Instrument.Interop.EToolSelection.TestToolSelectionNone;
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("SetAppToolTypeAsync Exception : {0}", ex.Message));
                    // The rethrow happens on a thread-pool thread, and no EndInvoke is ever
                    // called, so the caller never sees this exception; only the trace line records
                    // it.
                    throw;
                }
            });

            // Fire-and-forget: Mount returns before the two values are set, so IsMounted may still
            // report false right after this call.
            setAppToolTypeAsync.BeginInvoke(null, null);
        }

        /// <summary>
        /// Verifies whether the application\scenario can be selectable.
        /// </summary>
        protected override bool OnVerifyIfCanSelect()
        {
            // Selecting the scenario interactively asks the user before each setting is changed; a
            // No answer blocks selection.
            return CanActivateApplicationScenario(true);
        }

        /// <summary>
        /// This method will check if the Application/Scenario can be activated based upon
        /// the 2 usecases  HALF duplex and FlowControl = ON
        /// isUserPrompt is true only if the activation is being done by the user.. when the same Application is activated again 
        /// from First party Control Client, we dont prompt for UI change.   
        /// </summary>
        /// <returns></returns>
        private bool CanActivateApplicationScenario(bool showMsgToUser)
        {
            // Stays true when neither half duplex nor flow control is found, so no prompt is
            // shown.
            bool canActivateAppScenario = true;

            // Half duplex
            if (((ModelProvider.EthernetPortConfigurationModel.Duplex == Protocol.Instrument.Interop.EDuplex.DuplexHalf)
            || (ModelProvider.EthernetPortStatisticModel.Duplex == Protocol.Instrument.Interop.EDuplex.DuplexHalf)))
            {
                string message = LanguageDesign.Design_HalfDuplex_Message;
                string messageTitle = LanguageDesign.Design_HalfDuplex_Message_Title;
                // prompt the msg box to user only said.. Application selection context not default context.
                System.Windows.Forms.DialogResult res = (showMsgToUser) ? MessageBox.ShowWithKeypadNavigation(message, messageTitle, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                                                        : System.Windows.Forms.DialogResult.Yes;
                // With no prompt, res is always Yes, so the port is forced to full duplex.
                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    // Only the configured duplex is changed, even when the half-duplex value came
                    // from the statistics model.
                    ModelProvider.EthernetPortConfigurationModel.Duplex = Protocol.Instrument.Interop.EDuplex.DuplexFull;
                }
                else
                {
                    // Declining keeps half duplex and blocks activation.
                    canActivateAppScenario = false;
                }
            }

            // FlowControl
            if (ModelProvider.EthernetPortConfigurationModel.FlowControl == Protocol.Instrument.Interop.EFlowControl.FlowControlEnableRxAndTx)
            {
                string message = LanguageDesign.Design_FlowControl_Message;
                string messageTitle = LanguageDesign.Design_FlowControl_Message_Title;
                System.Windows.Forms.DialogResult res = (showMsgToUser) ? MessageBox.ShowWithKeypadNavigation(message, messageTitle, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                                                        : System.Windows.Forms.DialogResult.Yes;
                if (res == System.Windows.Forms.DialogResult.Yes)
                {
                    ModelProvider.EthernetPortConfigurationModel.FlowControl = Protocol.Instrument.Interop.EFlowControl.FlowControlNone;
                }
                else
                {
                    canActivateAppScenario = false;
                }
            }
            return canActivateAppScenario;
        }
        #endregion
    }
}
