/*
 * Publishes the model IDs and operation-control objects that the clock synchronization pages use,
 * built from instrument browsers that a host passes in through setters. The host sets
 * ClockSyncModelBrowser, ClockSyncBrowser (which splits into the receive and transmit
 * external-timing browsers) and TestCaseBrowser. The base class then runs activation hooks that
 * turn the browsers' IDs into model IDs and copy out the configuration and test controls.
 * Deactivation hooks set these published values back to null, so consumers see them only while the
 * feature is active. In the UI presentation family, the clock interface name globalization
 * dependencies are connected to this publisher on activation and disconnected on deactivation.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Processors;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.TFInterfaceTypes;

namespace Ralsanex.Protocol.Client.Clock
{
    public sealed class ClockSyncModelPublisher: ApplicationCoreFeaturePresentationModelPublisher, IClockSyncModelPublisher
    {
        #region Constructor

        public ClockSyncModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources resources) :
            base(organizationID, presentationFamily, resources)
        { }

        #endregion

        #region ApplicationCoreFeaturePresentationModelPublisher overrides

        /// <summary>
        /// No instrument resources are acquired here, so the matching release hook below has
        /// nothing to undo.
        /// </summary>
        protected override void OnAppCoreFeatureAcquireAndBrowseInstrumentResources()
        {
        }

        protected override void OnAppCoreFeatureCleanupAndReleaseInstrumentResources()
        {
        }

        /// <summary>
        /// Each browser ID is wrapped into a model ID by the publication factory, so
        /// ExternalTimingRxBrowser, ExternalTimingTxBrowser and TestCaseBrowser must already be set
        /// when this runs, or the property access throws NullReferenceException.
        /// </summary>
        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            RxConfigurationID = InstrumentModelPublicationFactory.CreateModelID(ExternalTimingRxBrowser.ConfigurationID);
            RxStatisticID = InstrumentModelPublicationFactory.CreateModelID(ExternalTimingRxBrowser.StatisticID);
            TxConfigurationID = InstrumentModelPublicationFactory.CreateModelID(ExternalTimingTxBrowser.ConfigurationID);
            TxStatisticID = InstrumentModelPublicationFactory.CreateModelID(ExternalTimingTxBrowser.StatisticID);
            GlobalAlarmErrorStatisticID = InstrumentModelPublicationFactory.CreateModelID(TestCaseBrowser.GlobalAlarmErrorStatisticID);
            TestOperationID = InstrumentModelPublicationFactory.CreateModelID(TestCaseBrowser.TestOperationID);

            // Only the UI family connects the globalization dependencies to this publisher, but
            // every family publishes the processor read after this block.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                ClockSyncModelBrowser.ClockInterfaceNameGlobalizationProcessorDependenciesProvider.ConnectModels(this);
            }

            ClockInterfaceNameGlobalizationProcessor = ClockSyncModelBrowser.ClockInterfaceNameGlobalizationProcessor;
        }

        /// <summary>
        /// Publishes the browsers' configuration controls and the test control; like the model ID
        /// hook, this needs the browsers to be set first.
        /// </summary>
        protected override void OnAppCoreFeatureActivateForProcessors()
        {
            RxOperation = ExternalTimingRxBrowser.ConfigurationOperation; 
            TxOperation = ExternalTimingTxBrowser.ConfigurationOperation;
            TestOperation = TestCaseBrowser.TestOperationCtrl;
        }

        /// <summary>
        /// Clears every published ID and the globalization processor, and only then disconnects the
        /// UI dependencies; activation runs the same steps in the opposite order.
        /// </summary>
        protected override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            RxConfigurationID = null;
            RxStatisticID = null;
            TxConfigurationID = null;
            TxStatisticID = null;
            GlobalAlarmErrorStatisticID = null;
            TestOperationID = null;
            ClockInterfaceNameGlobalizationProcessor = null;

            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
            {
                ClockSyncModelBrowser.ClockInterfaceNameGlobalizationProcessorDependenciesProvider.DisconnectModels();
            }
        }

        /// <summary>
        /// After this runs, RxOperation, TxOperation and TestOperation read as null until the
        /// processors are activated again.
        /// </summary>
        protected override void OnAppCoreFeatureDeactivateForProcessors()
        {
            RxOperation = null;
            TxOperation = null;
            TestOperation = null;
        }

        #endregion

        #region IClockSyncModelPublisherConfiguration

        /// <summary>
        /// The getter is private: the host injects the model browser, and only the activation and
        /// deactivation hooks read it.
        /// </summary>
        public IClockSyncModelBrowser ClockSyncModelBrowser
        {
            private get;
            set;
        }

        /// <summary>
        /// This property is write-only and keeps only the value's receive and transmit
        /// sub-browsers. Assigning null clears both, so a later activation cannot pick up stale
        /// browsers.
        /// </summary>
        public IClockSync ClockSyncBrowser
        {
            set
            {
                if (value != null)
                {
                    ExternalTimingRxBrowser = value.TAExternalTimingRx;
                    ExternalTimingTxBrowser = value.TAExternalTimingTx;
                }
                else
                {
                    ExternalTimingRxBrowser = null;
                    ExternalTimingTxBrowser = null;
                }
            }
        }

        public ITATestCaseHandler TestCaseBrowser
        {
            private get;
            set;
        }
        
        public ITAExternalTimingRx ExternalTimingRxBrowser
        {
            private get;
            set;
        }

        public ITAExternalTimingTx ExternalTimingTxBrowser
        {
            private get;
            set;
        }

        #endregion

        #region IClockSyncPageModelProvider

        public IModelID RxConfigurationID
        {
            get;
            private set;
        }
        public IModelID TxConfigurationID
        {
            get;
            private set;
        }
        #endregion

        #region IClockSyncZoomInModelProvider
        /// <summary>
        /// These explicit implementations go through the public properties, so setting an ID
        /// through this interface replaces the value the activation hook published, and
        /// deactivation still clears it.
        /// </summary>
        IModelID IClockSyncZoomInModelProvider.TxStatisticID
        {
            get
            {
                return TxStatisticID;
            }
            set
            {
                TxStatisticID = value;
            }
        }
        IModelID IClockSyncZoomInModelProvider.RxStatisticID
        {
            get
            {
                return RxStatisticID;
            }
            set
            {
                RxStatisticID = value;
            }
        }
        public IModelID RxStatisticID
        {
            get;
            private set;
        }
        IModelID IClockSyncZoomInModelProvider.TestOperationID
        {
            get
            {
                return TestOperationID;
            }
            set
            {
                TestOperationID = value;
            }
        }
        public IModelID TxStatisticID
        {
            get;
            private set;
        }
        public IModelID GlobalAlarmErrorStatisticID
        {
            get;
            private set;
        }
        #endregion

        #region IClockSyncPageModelProvider interface

        public IDbExternalTimingConfigurationRxCtrl RxOperation
        {
            get;
            private set;
        }
        public IDbExternalTimingConfigurationTxCtrl TxOperation
        {
            get;
            private set;
        }
        #endregion

        #region IClockBoxModelProvider

        public ITestOperationCtrl TestOperation
        {
            get;
            private set;
        }

        public IModelID TestOperationID
        {
            get; private set;
        }

        #endregion
        #region IDbConnectorsGlobalizationModelProvider

        public IDbClockInterfaceNameGlobalizationProcessor ClockInterfaceNameGlobalizationProcessor
        {
            get;
            private set;
        }

        #endregion
        #region IClockSyncReportModelProvider

        /// <summary>
        /// Unlike the other published values, this one has a public setter and no hook sets or
        /// clears it, so it keeps whatever value the host assigned.
        /// </summary>
        public IInterfaceCapabilities InterfaceCapabilities
        {
            get;
            set;
        }

        #endregion
    }
}
