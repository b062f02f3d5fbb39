/*
 * Publishes the model IDs and processor references that client views use to reach connector and
 * interface setup, statistics, frequency and error/alarm injection, separately for the transmit
 * and receive sides. The owner first assigns the browser properties, the direction configuration
 * and the dual-receive flag. Activation then turns the interface and connector setup browsers into
 * IDs and operations, and deactivation clears them. The per-direction Publish/Unpublish calls pick
 * the electrical or optical family from the content's connector type and clear the other family
 * for that direction. All results live in the properties, which the many provider interfaces read.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Holds no collections or fields of its own. Every published value is an auto-property with a
    /// private setter, so only the activation, deactivation and Publish/Unpublish methods below
    /// change it.
    /// </summary>
    public sealed class ConnectorModelPublisher : ApplicationCoreFeaturePresentationModelPublisher,
        IConnectorTxRxModelPublisher,
        IConnectorRxModelPublisher,
        IInterfaceAlarmsErrorsModelProvider,
        IInterfaceAlarmsModelProvider,
        IInterfaceDualRxPort2AlarmsModelProvider,
        IInterfaceErrorsModelProvider,
        IConnectorTxModelPublisher,
        IConnectorModelPublisher,
        IApplicationCoreModelPublisher,
        IModelPublisher,
        IInitializable,
        IActivable,
        IAboutModelProvider,
        IConnectorModelPublisherConfiguration,
        IInterfaceConfigurationReportModelProvider,
        IDbConnectorsGlobalizationDependenciesModelProvider,
        ILaserModelProvider,
        IConnectorTxRxSetupModelProvider,
        IConnectorTxSetupModelProvider,
        IDbElectFrequencyTxModelDependenciesProvider,
        IDbOptFrequencyTxModelDependenciesProvider,
        IConnectorRxSetupModelProvider,
        IConnectorSetupModelProvider,
        IDbElectFrequencyRxModelDependenciesProvider,
        IDbOptFrequencyRxModelDependenciesProvider,
        IConnectorSignalAutoDetectRxModelProvider,
        IFrequencyTxRxModelProvider,
        IFrequencyRxModelProvider,
        IFrequencyTxModelProvider,
        IConnectorTxRxStatisticModelProvider,
        IConnectorTxStatisticModelProvider,
        IConnectorRxStatisticModelProvider,
        IConnectorStatisticModelProvider,
        IConnectorFeatureAdaptiveContentModelProvider,
        IDbGlobalElecConnInjectionDependenciesModelProvider,
        IDbGlobalOptConnInjectionDependenciesModelProvider,
        IInjectionProcessorDependenciesModelProvider,
        IOptConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IElecConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IGlobalErrorAlarmInjectionLayerConfigurationModelProvider,
        IInterfaceAlarmsReportModelProvider,
        IInterfaceErrorsReportModelProvider,
        IFrequencyResultsReportModelProvider,
        ISignalStatisticsOpticalDualPortReportModelProvider,
        ISignalStatisticsOpticalReportModelProvider,
        ISignalStatisticsElectricalDualPortReportModelProvider,
        ISignalStatisticsElectricalReportModelProvider,
        IConnectorBlockModelProvider,
        IModelProvider
    {
        // Everything beyond the base class arguments is injected afterwards through the property
        // setters. The instance is therefore unusable until those are assigned and activation
        // runs.
        public ConnectorModelPublisher(OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources resources)
            : base(organizationID, presentationFamily, resources)
        {
        }

        // The resource and pre-initialize hooks are empty: this publisher holds no client
        // resources, and all of its state is built in the activation hooks.
        protected override void OnAppCoreFeatureAcquireAndBrowseClientResources()
        {}

        protected override void OnAppCoreFeatureCleanupAndReleaseClientResources()
        {}

        protected override void OnAppCoreFeaturePreInitialize()
        {}

        // Builds model IDs for the interface and connector setup of each active direction, plus
        // the global injection and optional statistic IDs. The browser guards throw if the needed
        // browser property was not assigned before activation.
        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            // Created for every direction configuration, before any direction check, so
            // GlobalInjectionModelBrowser must be assigned whatever DirectionConfiguration holds.
            GlobalInjectionID = ClientModelPublicationFactory.CreateModelID(GlobalInjectionModelBrowser.GlobalInjectionID);

            // Any configuration other than RxOnly needs the transmit side. Likewise any
            // configuration other than TxOnly needs the receive side. A configuration that is
            // neither (for example one covering both directions) passes both checks and wires both
            // sides.
            if (DirectionConfiguration != DirectionConfiguration.RxOnly)
            {
                Guard.ThrowIfParamNull(TxConnectorBrowser, "TxConnector browser must be set before Activate is called !!!");

                ConnectorSetupTxID = InstrumentModelPublicationFactory.CreateModelID(TxConnectorBrowser.SetupID);

                Guard.ThrowIfParamNull(TxInterfaceBrowser, "TxInterface browser must be set before Activate is called !!!");

                InterfaceSetupTxID = InstrumentModelPublicationFactory.CreateModelID(TxInterfaceBrowser.SetupID);
            }

            if (DirectionConfiguration != DirectionConfiguration.TxOnly)
            {
                Guard.ThrowIfParamNull(RxConnectorBrowser, "RxConnector browser must be set before Activate is called !!!");

                ConnectorSetupRxID = InstrumentModelPublicationFactory.CreateModelID(RxConnectorBrowser.SetupID);

                Guard.ThrowIfParamNull(RxInterfaceBrowser, "RxInterface browser must be set before Activate is called !!!");

                InterfaceSetupRxID = InstrumentModelPublicationFactory.CreateModelID(RxInterfaceBrowser.SetupID);
            }

            // The test case handler is optional. When it is null the alarm/error statistic ID is
            // not created and keeps whatever value it had, which is null after a deactivation.
            if (TestCaseHandlerBrowser != null)
            {
                GlobalAlarmErrorStatisticID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.GlobalAlarmErrorStatisticID);
            }

            // Globalization wiring happens only for the UI presentation family. Deactivation
            // undoes it under the same condition, so the two must stay symmetric if either check
            // changes.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                DbApplicationGlobalizationOperation = ApplicationGlobalizationModelBrowser.ApplicationGlobalizationProcessor;
                ConnectorModelBrowser.GlobalizationProcessorDependenciesProvider.ConnectModels(this);
            }

            // Taken for every presentation family. ConnectorModelBrowser must therefore be set
            // even for non-UI families.
            InterfaceNameGlobalizationProcessor = ConnectorModelBrowser.DbConnectorInterfaceNameGlobalizationProcessor;
        }

        // Mirrors the direction gating of the model-ID hook but stores setup operations instead of
        // IDs. The guards are repeated because this hook reads the same browsers independently.
        protected override void OnAppCoreFeatureActivateForProcessors()
        {
            GlobalInjectionOperation = GlobalInjectionModelBrowser.GlobalInjectionProcessor;
            if (DirectionConfiguration != DirectionConfiguration.RxOnly)
            {
                Guard.ThrowIfParamNull(TxConnectorBrowser, "TxConnector browser must be set before Activate is called !!!");

                ConnectorSetupTxOperation = TxConnectorBrowser.Setup;

                Guard.ThrowIfParamNull(TxInterfaceBrowser, "TxInterface browser must be set before Activate is called !!!");

                InterfaceSetupTxOperation = TxInterfaceBrowser.Setup;
            }

            if (DirectionConfiguration != DirectionConfiguration.TxOnly)
            {
                Guard.ThrowIfParamNull(RxConnectorBrowser, "RxConnector browser must be set before Activate is called !!!");

                ConnectorSetupRxOperation = RxConnectorBrowser.Setup;

                Guard.ThrowIfParamNull(RxInterfaceBrowser, "RxInterface browser must be set before Activate is called !!!");

                InterfaceSetupRxOperation = RxInterfaceBrowser.Setup;
            }
        }

        // Clears only the IDs built by activation. The electrical/optical per-connector IDs are
        // cleared through UnpublishConnectorTxModelIDs/UnpublishConnectorRxModelIDs, not here.
        protected override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            InterfaceSetupRxID = null;
            InterfaceSetupTxID = null;
            ConnectorSetupRxID = null;
            ConnectorSetupTxID = null;
            GlobalInjectionID = null;
            GlobalAlarmErrorStatisticID = null;

            InterfaceNameGlobalizationProcessor = null;

            // The globalization dependencies are disconnected before the processor reference is
            // dropped, reversing the order in which activation set them up.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                ConnectorModelBrowser.GlobalizationProcessorDependenciesProvider.DisconnectModels();
                DbApplicationGlobalizationOperation = null;
            }
        }

        // Drops the operations taken during activation. Frequency and injection dependency
        // controllers are disconnected only by the UnpublishConnector*Processors methods.
        protected override void OnAppCoreFeatureDeactivateForProcessors()
        {
            InterfaceSetupRxOperation = null;
            InterfaceSetupTxOperation = null;

            ConnectorSetupRxOperation = null;
            ConnectorSetupTxOperation = null;

            GlobalInjectionOperation = null;
        }

        #region --------------------- IConnectorTxRxModelPublisher
        // These setup/cleanup calls do nothing and ignore their content. The model state changes
        // only through the Publish/Unpublish methods that follow.
        public void SetupConnectorRxModels(IConnectorInterfaceAdaptiveContent content)
        {

        }

        public void CleanupConnectorRxModels()
        {
        }

        public void SetupConnectorTxModels(IConnectorInterfaceAdaptiveContent content)
        {

        }

        public void CleanupConnectorTxModels()
        {
        }

        // Only the connector type is read from the content, and a null content fails on that
        // property access. For example, a Tx content whose type is electrical publishes the
        // electrical Tx IDs and clears the optical Tx IDs.
        public void PublishConnectorTxModelIDs(IConnectorInterfaceAdaptiveContent content)
        {
            PublishConnectorModelIDs(content.ConnectorType, TransmissionDirection.Tx);
        }

        // No connector type is needed because unpublishing clears both the electrical and optical
        // IDs for the direction.
        public void UnpublishConnectorTxModelIDs()
        {
            UnpublishConnectorModelIDs(TransmissionDirection.Tx);
        }

        public void PublishConnectorRxModelIDs(IConnectorInterfaceAdaptiveContent content)
        {
            PublishConnectorModelIDs(content.ConnectorType, TransmissionDirection.Rx);
        }

        public void UnpublishConnectorRxModelIDs()
        {
            UnpublishConnectorModelIDs(TransmissionDirection.Rx);
        }

        // Processor publication is separate from model-ID publication, so callers may publish IDs
        // and processors at different times for the same content.
        public void PublishConnectorTxProcessors(IConnectorInterfaceAdaptiveContent content)
        {
            PublishConnectorProcessors(content.ConnectorType, TransmissionDirection.Tx);
        }

        public void UnpublishConnectorTxProcessors()
        {
            UnpublishConnectorProcessors(TransmissionDirection.Tx);
        }

        public void PublishConnectorRxProcessors(IConnectorInterfaceAdaptiveContent content)
        {
            PublishConnectorProcessors(content.ConnectorType, TransmissionDirection.Rx);
        }

        public void UnpublishConnectorRxProcessors()
        {
            UnpublishConnectorProcessors(TransmissionDirection.Rx);
        }
        #endregion

        // Publishing one family always clears the other for the same direction, so at most one
        // family's IDs stay set per direction. Example: Rx changes from optical to electrical, so
        // ElectricalConnectorSetupRxID is created and OpticalConnectorSetupRxID becomes null.
        // Electrical is tested first, so a type matching both checks would be treated as
        // electrical.
        private void PublishConnectorModelIDs(ConnectorType connectorType, TransmissionDirection transmissionDirection)
        {
            // Both is rejected because each Publish/Unpublish helper handles exactly one direction
            // and ignores any other value.
            Guard.ThrowIfTrue(transmissionDirection == TransmissionDirection.Both, new ApplicationException("TransmissionDirection should be either Tx or Rx"));

            if (ConnectorUtil.IsElectrical(connectorType))
            {
                PublishElectricalConnectorModelIDs(transmissionDirection);
                UnpublishOpticalConnectorModelIDs(transmissionDirection);
            }
            else if (ConnectorUtil.IsOptical(connectorType))
            {
                PublishOpticalConnectorModelIDs(transmissionDirection);
                UnpublishElectricalConnectorModelIDs(transmissionDirection);
            }
            else
            {
                // Any type that is neither electrical nor optical, None included, is rejected.
                Guard.Throw(new ApplicationException(string.Format("{0} is not supported as ConnectorType", connectorType)));
            }
        }

        // Same family selection as the model-ID path. Here the clearing of the other family also
        // disconnects that family's dependency controllers when they are connected.
        private void PublishConnectorProcessors(ConnectorType connectorType, TransmissionDirection transmissionDirection)
        {
            Guard.ThrowIfTrue(transmissionDirection == TransmissionDirection.Both, new ApplicationException("TransmissionDirection should be either Tx or Rx"));

            if (ConnectorUtil.IsElectrical(connectorType))
            {
                PublishElectricalConnectorProcessors(transmissionDirection);
                UnpublishOpticalConnectorProcessors(transmissionDirection);
            }
            else if (ConnectorUtil.IsOptical(connectorType))
            {
                PublishOpticalConnectorProcessors(transmissionDirection);
                UnpublishElectricalConnectorProcessors(transmissionDirection);
            }
            else
            {
                Guard.Throw(new ApplicationException(string.Format("{0} is not supported as ConnectorType", connectorType)));
            }
        }

        // The current connector type is unknown here, so both families are cleared. The clearing
        // helpers tolerate values that were never set.
        private void UnpublishConnectorModelIDs(TransmissionDirection transmissionDirection)
        {
            Guard.ThrowIfTrue(transmissionDirection == TransmissionDirection.Both, new ApplicationException("TransmissionDirection should be either Tx or Rx"));

            UnpublishElectricalConnectorModelIDs(transmissionDirection);
            UnpublishOpticalConnectorModelIDs(transmissionDirection);
        }

        private void UnpublishConnectorProcessors(TransmissionDirection transmissionDirection)
        {
            Guard.ThrowIfTrue(transmissionDirection == TransmissionDirection.Both, new ApplicationException("TransmissionDirection should be either Tx or Rx"));

            UnpublishElectricalConnectorProcessors(transmissionDirection);
            UnpublishOpticalConnectorProcessors(transmissionDirection);
        }

        // Set during model-ID activation for every presentation family and cleared on
        // deactivation.
        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            get; private set;
        }
        // Write-only from outside. It supplies the frequency IDs and processors, the dependency
        // controllers and the globalization processors, so it must be assigned before activation
        // or any publish.
        public IConnectorModelBrowser ConnectorModelBrowser
        {
            private get; set;
        }
        // Read only by the activation hooks to decide which of the Tx and Rx browsers are
        // required.
        public DirectionConfiguration DirectionConfiguration
        {
            private get; set;
        }

        public IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser { private get; set; }

        public IGlobalInjectionModelBrowser GlobalInjectionModelBrowser { private get; set; }

        // Optional. When null, no global alarm/error statistic ID is published.
        public ITATestCaseHandler TestCaseHandlerBrowser { private get; set; }

        #region --------  Rx Part  --------
        public ITFConnectorSetupBrowser RxConnectorBrowser { private get; set; }

        public ITFInterfaceSetupBrowser RxInterfaceBrowser { private get; set; }

        public ITAElectricalConnectorRx RxElectricalBrowser { private get; set; }

        public ITAOpticalConnectorRx RxOpticalBrowser { private get; set; }

        // The second-receive-port browsers are read only when IsDualRx is true during model-ID
        // publication.
        public ITAElectricalConnectorRx Rx2ElectricalBrowser { private get; set; }

        public ITAOpticalConnectorRx Rx2OpticalBrowser { private get; set; }

        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID CfpBrowser { private get; set; }

        public IModelID InterfaceSetupRxID { get; private set; }

        public IModelID ConnectorSetupRxID { get; private set; }

        public IModelID ConnectorInterfaceCorrelatorRxID { get; private set; }

        public IDbInterfaceSetupCtrl InterfaceSetupRxOperation { get; private set; }

        public IDbConnectorSetupCtrl ConnectorSetupRxOperation { get; private set; }

        // Set and cleared by the electrical publish/unpublish helpers for the Rx direction. The
        // optical counterpart below follows the same pattern.
        public IModelID ElectricalConnectorSetupRxID { get; private set; }

        public IModelID OpticalConnectorSetupRxID { get; private set; }

        public IDbElecConnConfigurationRxCtrl ElectricalConnectorSetupRxOperation { get; private set; }

        public IDbOpConnConfigurationRxCtrl OpticalConnectorSetupRxOperation { get; private set; }
        #endregion

        #region --------  Tx Part  --------
        // Tx browsers are required by activation whenever DirectionConfiguration is not RxOnly.
        public ITFConnectorSetupBrowser TxConnectorBrowser { private get; set; }

        public ITFInterfaceSetupBrowser TxInterfaceBrowser { private get; set; }

        public ITAElectricalConnectorTx TxElectricalBrowser { private get; set; }

        public ITAOpticalConnectorTx TxOpticalBrowser { private get; set; }

        public IModelID InterfaceSetupTxID { get; private set; }

        public IModelID ConnectorSetupTxID { get; private set; }

        public IModelID ConnectorInterfaceCorrelatorTxID { get; private set; }

        public IDbInterfaceSetupCtrl InterfaceSetupTxOperation { get; private set; }

        public IDbConnectorSetupCtrl ConnectorSetupTxOperation { get; private set; }

        public IModelID ElectricalConnectorSetupTxID { get; private set; }

        public IModelID OpticalConnectorSetupTxID { get; private set; }

        public IDbElecConnConfigurationTxCtrl ElectricalConnectorSetupTxOperation { get; private set; }

        public IDbOpConnConfigurationTxCtrl OpticalConnectorTxSetupOperation { get; private set; }

        #endregion
        // ------------------------------------ IConnectorTxRxStatisticModelProvider
        #region --------  Rx Part  --------
        public IModelID ElectricalConnectorStatisticRxID { get; private set; }

        // Comes from TestCaseHandlerBrowser during activation, not from the per-direction publish
        // path.
        public IModelID GlobalAlarmErrorStatisticID { get; private set; }

        public IModelID OpticalConnectorStatisticRxID { get; private set; }
        #endregion

        #region --------  Tx Part  --------
        public IModelID ElectricalConnectorStatisticTxID { get; private set; }

        public IModelID OpticalConnectorStatisticTxID { get; private set; }
        #endregion

        // Shared by both families: whichever family publishes Rx last sets it. None of the
        // Unpublish helpers here reset it.
        public IModelID FrequencyRxID { get; private set; }

        public IModelID FrequencyTxID { get; private set; }

        // Also shared: the electrical and optical Tx processor paths both assign it, and no
        // unpublish path here resets it.
        public IDbFrequencyTxCtrl FrequencyTxOperation { get; private set; }

        public IModelID ElectricalConnectorInjectionTxID { get; private set; }

        public IDbElecConnInjectionCtrl ElectricalConnectorInjectionTxCtrl { get; private set; }

        public IModelID OpticalConnectorInjectionTxID { get; private set; }

        public IDbOpConnInjectionCtrl OpticalConnectorInjectionTxCtrl { get; private set; }

        // Fills the electrical IDs for one direction from the matching electrical browser, and the
        // frequency ID from ConnectorModelBrowser. The browser for that direction must be set or
        // the property access fails.
        private void PublishElectricalConnectorModelIDs(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                ElectricalConnectorSetupRxID = InstrumentModelPublicationFactory.CreateModelID(RxElectricalBrowser.ConfigurationID);
                ElectricalConnectorStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(RxElectricalBrowser.StatisticID);
                FrequencyRxID = ClientModelPublicationFactory.CreateModelID(ConnectorModelBrowser.DbElectFreqRxID);
                // Only the electrical Rx side publishes a signal auto-detect statistic; the
                // optical path has no counterpart.
                ElectricalConnectorSignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(RxElectricalBrowser.SignalAutoDetectStatisticID);
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                ElectricalConnectorSetupTxID = InstrumentModelPublicationFactory.CreateModelID(TxElectricalBrowser.ConfigurationID);
                ElectricalConnectorStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(TxElectricalBrowser.StatisticID);
                ElectricalConnectorInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(TxElectricalBrowser.InjectionID);
                FrequencyTxID = ClientModelPublicationFactory.CreateModelID(ConnectorModelBrowser.DbElectFreqTxID);
                // Built from the same InjectionID as ElectricalConnectorInjectionTxID by a
                // separate CreateModelID call. Both are cleared together on a Tx unpublish.
                ElectricalConnectorInjectionID = InstrumentModelPublicationFactory.CreateModelID(TxElectricalBrowser.InjectionID);
            }

            // Checked for either direction, so when dual receive is on, even a Tx publish creates
            // the second-port statistic ID. Rx2ElectricalBrowser must then be set. Example:
            // IsDualRx true with electrical Tx published gives ElectricalConnectorStatisticRx2ID a
            // value.
            if (IsDualRx == true)
            {
                ElectricalConnectorStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(Rx2ElectricalBrowser.StatisticID);
            }
        }

        // Stores the electrical configuration operation for the direction and connects this
        // publisher to the electrical frequency dependency controller. The IsConnected check keeps
        // a repeated publish from connecting the same controller twice.
        private void PublishElectricalConnectorProcessors(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                ElectricalConnectorSetupRxOperation = RxElectricalBrowser.ConfigurationOperation;

                if (!ConnectorModelBrowser.DbElectFrequencyRxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbElectFrequencyRxModelDependenciesController.ConnectModels(this);
                }
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                ElectricalConnectorSetupTxOperation = TxElectricalBrowser.ConfigurationOperation;
                ElectricalConnectorInjectionTxCtrl = TxElectricalBrowser.InjectionOperation;

                if (!ConnectorModelBrowser.DbElectFrequencyTxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbElectFrequencyTxModelDependenciesController.ConnectModels(this);
                }

                // Electrical frequency processor for Tx. The optical Tx path overwrites this same
                // property.
                FrequencyTxOperation = ConnectorModelBrowser.DbElectFrequencyTxProcessor;

                ElectricalConnectorInjectionOperation = TxElectricalBrowser.InjectionOperation;
                // Unlike the frequency controllers, this provider is connected without an
                // IsConnected check. The electrical Tx unpublish disconnects it only when it
                // reports connected.
                ConnectorModelBrowser.GlobalElectricalConnectorInjectionProcessorDependenciesProvider.ConnectModels(this);
            }
        }

        // Optical counterpart of the electrical ID publication. It fills setup, statistic and
        // injection IDs from the optical browsers and the optical frequency ID from
        // ConnectorModelBrowser.
        private void PublishOpticalConnectorModelIDs(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                OpticalConnectorSetupRxID = InstrumentModelPublicationFactory.CreateModelID(RxOpticalBrowser.ConfigurationID);
                OpticalConnectorStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(RxOpticalBrowser.StatisticID);
                FrequencyRxID = ClientModelPublicationFactory.CreateModelID(ConnectorModelBrowser.DbOptFreqRxID);
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                OpticalConnectorSetupTxID = InstrumentModelPublicationFactory.CreateModelID(TxOpticalBrowser.ConfigurationID);
                OpticalConnectorStatisticTxID = InstrumentModelPublicationFactory.CreateModelID(TxOpticalBrowser.StatisticID);
                OpticalConnectorInjectionTxID = InstrumentModelPublicationFactory.CreateModelID(TxOpticalBrowser.InjectionID);
                FrequencyTxID = ClientModelPublicationFactory.CreateModelID(ConnectorModelBrowser.DbOptFreqTxID);
                OpticalConnectorInjectionID = InstrumentModelPublicationFactory.CreateModelID(TxOpticalBrowser.InjectionID);
            }

            // As on the electrical side, dual receive adds the second-port statistic ID for either
            // direction, reading Rx2OpticalBrowser.
            if (IsDualRx == true)
            {
                OpticalConnectorStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(Rx2OpticalBrowser.StatisticID);
            }
        }

        // Optical counterpart of the electrical processor publication. The same IsConnected guard
        // prevents a second connection of the optical frequency controllers.
        private void PublishOpticalConnectorProcessors(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                OpticalConnectorSetupRxOperation = RxOpticalBrowser.ConfigurationOperation;

                if (!ConnectorModelBrowser.DbOptFrequencyRxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbOptFrequencyRxModelDependenciesController.ConnectModels(this);
                }
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                OpticalConnectorTxSetupOperation = TxOpticalBrowser.ConfigurationOperation;
                OpticalConnectorInjectionTxCtrl = TxOpticalBrowser.InjectionOperation;

                if (!ConnectorModelBrowser.DbOptFrequencyTxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbOptFrequencyTxModelDependenciesController.ConnectModels(this);
                }

                FrequencyTxOperation = ConnectorModelBrowser.DbOptFrequencyTxProcessor;

                OpticalConnectorInjectionOperation = TxOpticalBrowser.InjectionOperation;
                ConnectorModelBrowser.GlobalOpticalConnectorInjectionProcessorDependenciesProvider.ConnectModels(this);
            }
        }

        // Called both by an explicit unpublish and by an electrical publish that clears the
        // optical family. Assigning null to already-null IDs has no effect, so it is harmless when
        // nothing optical was published.
        private void UnpublishOpticalConnectorModelIDs(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                OpticalConnectorSetupRxID = null;
                OpticalConnectorStatisticRxID = null;
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                OpticalConnectorSetupTxID = null;
                OpticalConnectorStatisticTxID = null;
                OpticalConnectorInjectionTxID = null;
                OpticalConnectorInjectionID = null;
            }

            // Cleared whatever the direction, so an optical unpublish for Tx also drops the
            // optical second-port statistic ID.
            OpticalConnectorStatisticRx2ID = null;
        }

        // Each disconnect is guarded by IsConnected, so running this after an electrical publish,
        // when optical was never connected, leaves the controllers untouched.
        private void UnpublishOpticalConnectorProcessors(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                if (ConnectorModelBrowser.DbOptFrequencyRxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbOptFrequencyRxModelDependenciesController.DisconnectModels();
                }

                OpticalConnectorSetupRxOperation = null;
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                OpticalConnectorInjectionTxCtrl = null;
                if (ConnectorModelBrowser.DbOptFrequencyTxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbOptFrequencyTxModelDependenciesController.DisconnectModels();
                }

                OpticalConnectorTxSetupOperation = null;
                OpticalConnectorInjectionOperation = null;

                if (ConnectorModelBrowser.GlobalOpticalConnectorInjectionProcessorDependenciesProvider.IsConnected)
                {
                    ConnectorModelBrowser.GlobalOpticalConnectorInjectionProcessorDependenciesProvider.DisconnectModels();
                }
            }
        }

        // Electrical counterpart of the optical ID clearing, including the Rx signal auto-detect
        // statistic.
        private void UnpublishElectricalConnectorModelIDs(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                ElectricalConnectorSetupRxID = null;
                ElectricalConnectorStatisticRxID = null;
                ElectricalConnectorSignalAutoDetectStatisticRxID = null;
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                ElectricalConnectorInjectionTxID = null;
                ElectricalConnectorSetupTxID = null;
                ElectricalConnectorStatisticTxID = null;
                ElectricalConnectorInjectionID = null;
            }

            // Cleared for either direction, like the optical second-port ID. An electrical Tx
            // unpublish therefore also removes the electrical Rx2 statistic ID.
            ElectricalConnectorStatisticRx2ID = null;
        }

        // Electrical counterpart of the optical processor clearing. The frequency and global
        // injection dependency providers are disconnected only when they report connected.
        private void UnpublishElectricalConnectorProcessors(TransmissionDirection transmissionDirection)
        {
            if (transmissionDirection == TransmissionDirection.Rx)
            {
                if (ConnectorModelBrowser.DbElectFrequencyRxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbElectFrequencyRxModelDependenciesController.DisconnectModels();
                }

                ElectricalConnectorSetupRxOperation = null;
            }
            else if (transmissionDirection == TransmissionDirection.Tx)
            {
                ElectricalConnectorInjectionTxCtrl = null;

                if (ConnectorModelBrowser.DbElectFrequencyTxModelDependenciesController.IsConnected)
                {
                    ConnectorModelBrowser.DbElectFrequencyTxModelDependenciesController.DisconnectModels();
                }

                ElectricalConnectorSetupTxOperation = null;
                ElectricalConnectorInjectionOperation = null;

                if (ConnectorModelBrowser.GlobalElectricalConnectorInjectionProcessorDependenciesProvider.IsConnected)
                {
                    ConnectorModelBrowser.GlobalElectricalConnectorInjectionProcessorDependenciesProvider.DisconnectModels();
                }
            }
        }

        // Assigned only for the UI presentation family during activation; it stays null for other
        // families.
        public IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation { get; private set; }

        // Read at model-ID publish time, so changing it affects only later publishes, not IDs
        // already published.
        public bool IsDualRx { get; set; }

        public IInterfaceCapabilities InterfaceCapabilities { get; set; }

        // Built during activation for every direction configuration and cleared on deactivation.
        public IModelID GlobalInjectionID { get; private set; }

        public IDbGlobalInjectionProcessor GlobalInjectionOperation { get; private set; }

        public IModelID ElectricalConnectorInjectionID
        {
            get;
            private set;
        }

        public IDbElecConnInjectionCtrl ElectricalConnectorInjectionOperation { get; private set; }

        public IModelID OpticalConnectorInjectionID
        {
            get;
            private set;
        }

        public IDbOpConnInjectionCtrl OpticalConnectorInjectionOperation { get; private set; }

        // Set only by the electrical Rx publish and cleared by the electrical Rx unpublish.
        public IModelID ElectricalConnectorSignalAutoDetectStatisticRxID { get; private set; }

        public IList<IDbConnectorSetupCtrl> TxConnectorSetupOperation { get; private set; }

        // Set when IsDualRx is true during optical ID publication, and cleared by any optical
        // unpublish whatever its direction.
        public IModelID OpticalConnectorStatisticRx2ID { get; private set; }

        // Electrical counterpart: set when IsDualRx is true during electrical ID publication, and
        // cleared by any electrical unpublish.
        public IModelID ElectricalConnectorStatisticRx2ID { get; private set; }
    }
}
