/*
 * Publishes the model IDs and operation references that the pattern feature needs, reading them
 * from injected browsers and exposing them through many provider interfaces. The work follows a
 * lifecycle. In unframed mode, acquire builds per-lane Tx and Rx publishers. Activation for model
 * IDs creates the IDs, and activation for processors fetches the operations and connects
 * dependency providers to this object; the two deactivation steps and cleanup clear all of it
 * again. PatternFramed chooses between the path that reads single TA, Sdt and Rtd entries from the
 * browsers and the per-lane path. DirectionConfiguration decides whether Tx, Rx or both are
 * handled, and IsDualRx adds a second receiver's statistics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Explicit interface members below let several provider interfaces share one backing field;
    /// for example, four of them return the Rx configuration ID.
    /// </summary>
    public sealed class PatternPresentationModelPublisher : ApplicationCoreFeaturePresentationModelPublisher, IPatternPresentationModelPublisherTxRx, IDbGlobalPatternInjectionDependenciesModelProvider, IPatternGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IPatternConfigurationRxModelProvider, IPatternConfigurationTxModelProvider, IPatternConfigurationCoupledModelProvider,  IPatternSignalAutodetectModelProvider, IPatternRoundTripDelayModelProvider, IPatternRoundTripDelayReportModelProvider, IPerLanePatternUnframedConfigurationPageModelProvider, IPatternSinglePortAlarmsErrorsModelProvider, IPatternLanesAlarmErrorSummaryModelProvider, IDbPatternGlobalizationDependenciesModelProvider, IDbBitErrorInjectionDependenciesProvider, IPatternPerformanceMonitoringModelProvider, IPatternDualPortPerformanceMonitoringModelProvider, IPatternBertDualRxAlarmsReportModelProvider, IPatternBertAlarmsReportModelProvider, IPatternBertDualRxErrorsReportModelProvider, IPatternBertErrorsReportModelProvider, IDualRxBertResultsReportModelProvider, IBertResultsReportModelProvider, IDualRxSDTResultsReportModelProvider, ISDTResultsReportModelProvider, IPatternRxLiveTrafficAdaptiveContentModelProvider
    {
        /// <summary>
        /// Backing fields for explicitly implemented members: the framed-mode Tx and Rx
        /// configuration operations and IDs, and the expert-mode statistic ID served through
        /// IBertResultsReportModelProvider.
        /// </summary>
        private IDbPatternConfigurationTxCtrl m_patternConfigurationTxOperation;
        private IDbPatternConfigurationRxCtrl m_patternConfigurationRxOperation;
        private IModelID m_patternRxConfigurationID;
        private IModelID m_patternTxConfigurationID;
        private IModelID m_testCaseHandlerExpertModeStatisticID; 

        /// <summary>
        /// The defaults assume framed traffic with SDT available. Both flags have public setters,
        /// so they can be changed before the acquire and activation steps read them.
        /// </summary>
        public PatternPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, IApplicationCoreDirectorResources directorPresentationResources)
            : base(organizationID, presentationFamily, directorPresentationResources)
        {
            PatternFramed = true;
            TASdtAvailable = true;
        }

        protected override void OnAppCoreFeatureAcquireAndBrowseInstrumentResources()
        {
            // Only the unframed path builds per-lane publishers. In framed mode both lane lists
            // stay null, which is why the deactivation and cleanup steps check them for null.
            if(!PatternFramed)
            {
                if(IsTxPresent())
                {
                    // A new list is built on each acquire. Each publisher wraps one lane's TA in
                    // browser lane order, so list position equals lane index; for example, with 4
                    // lanes, entries 0 to 3 wrap Lanes[0] to Lanes[3].
                    PatternTxLanesModelPublisher = new List<IPatternTxModelPublisher>();
                    for(int i = 0; i < PatternTxBrowser.Lanes.Count; i++)
                    {
                        ITAPatternTx tA = PatternTxBrowser.Lanes[i];
                        PatternTxModelPublisher patternTxModelPublisher = new PatternTxModelPublisher(InstrumentModelPublicationFactory);
                        patternTxModelPublisher.PatternTx = tA;
                        PatternTxLanesModelPublisher.Add(patternTxModelPublisher);
                    }
                }

                if(IsRxPresent())
                {
                    PatternRxLanesModelPublisher = new List<IPatternRxModelPublisher>();
                    for(int i = 0; i < PatternRxBrowser.Lanes.Count; i++)
                    {
                        ITAPatternRx tA = PatternRxBrowser.Lanes[i];
                        PatternRxModelPublisher patternRxModelPublisher = new PatternRxModelPublisher(InstrumentModelPublicationFactory);
                        patternRxModelPublisher.PatternRx = tA;
                        PatternRxLanesModelPublisher.Add(patternRxModelPublisher);
                    }
                }
            }
        }

        protected override void OnAppCoreFeatureCleanupAndReleaseInstrumentResources()
        {
            // Clears and drops both lane lists. The null checks cover framed mode and absent
            // directions, where the lists were never built.
            if(PatternTxLanesModelPublisher != null)
            {
                PatternTxLanesModelPublisher.Clear();
                PatternTxLanesModelPublisher = null;
            }

            if(PatternRxLanesModelPublisher != null)
            {
                PatternRxLanesModelPublisher.Clear();
                PatternRxLanesModelPublisher = null;
            }
        }


        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            // The expert-mode statistic ID is optional: it is created only when a test case
            // handler browser was supplied, and otherwise stays null.
            if(TestCaseHandlerBrowser != null)
            {
                m_testCaseHandlerExpertModeStatisticID = InstrumentModelPublicationFactory.CreateModelID(TestCaseHandlerBrowser.ExpertModeStatisticID);
            }

            if(PatternFramed)
            {
                if(IsRxPresent())
                {
                    // Framed Rx: the configuration, statistic, signal autodetect and threshold
                    // injection IDs all come from the single TA of the Rx browser.
                    m_patternRxConfigurationID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.ConfigurationID);
                    PatternStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.StatisticID);
                    PatternSignalAutoDetectStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.SignalAutoDetectStatisticID);
                    PatternThresholdInjectionRxID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.ThresholdInjectionID);
                    // When TASdtAvailable is false, these three SDT IDs are not created and stay
                    // null for the report providers.
                    if(TASdtAvailable)
                    {
                        PatternSdtStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.Sdt.StatisticID);
                        PatternSdtThresholdStatisticID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.Sdt.ThresholdStatisticID);
                        PatternSdtInjectionID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.Sdt.InjectionID);
                    }

                    // With two receivers, the Rx2 browser supplies a second statistic ID and SDT
                    // ID pair. The EPMS providers then become dual-port ones, each pairing an Rx
                    // NearID with the matching Rx2 NearID, with their second and fourth arguments
                    // passed as null. Each activation sets either the single-port pair or the
                    // dual-port pair, never both.
                    if (IsDualRx)
                    {
                        PatternStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(PatternRx2Browser.TA.StatisticID);
                        PatternSdtStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(PatternRx2Browser.Sdt.StatisticID);
                        PatternSdtThresholdStatisticRx2ID = InstrumentModelPublicationFactory.CreateModelID(PatternRx2Browser.Sdt.ThresholdStatisticID);

                        PatternDualPortEpmsG821IsmModelProvider = new DualPortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.EpmsStatisticG821NearID), null, InstrumentModelPublicationFactory.CreateModelID(PatternRx2Browser.TA.EpmsStatisticG821NearID), null);
                        PatternDualPortEpmsM2100OosmModelProvider = new DualPortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.EpmsStatisticM2100OosmNearID), null, InstrumentModelPublicationFactory.CreateModelID(PatternRx2Browser.TA.EpmsStatisticM2100OosmNearID), null);
                    }
                    else
                    {
                        PatternEpmsG821IsmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.EpmsStatisticG821NearID), null);
                        PatternEpmsM2100OosmModelProvider = new SinglePortEpmsModelProvider(InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.TA.EpmsStatisticM2100OosmNearID), null);
                    }

                }

                if(IsTxPresent())
                {
                    // The global injection and bit error injection IDs come from the client
                    // factory and model browsers, while the TA injection and configuration IDs
                    // come from the instrument factory.
                    GlobalInjectionID = ClientModelPublicationFactory.CreateModelID(GlobalInjectionModelBrowser.GlobalInjectionID);
                    PatternInjectionID = InstrumentModelPublicationFactory.CreateModelID(PatternTxBrowser.TA.InjectionID);
                    m_patternTxConfigurationID = InstrumentModelPublicationFactory.CreateModelID(PatternTxBrowser.TA.ConfigurationID);
                    BitErrorInjectionID = ClientModelPublicationFactory.CreateModelID(PatternModelBrowser.BitErrorInjectionID);
                }

                // Round-trip delay IDs are created only for BothCoupled. They read the Rtd entry
                // of the Rx browser, so that browser must be set in this case.
                if(DirectionConfiguration == DirectionConfiguration.BothCoupled)
                {
                    RtdStatisticRxID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.Rtd.StatisticID);
                    RtdInjectionID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.Rtd.InjectionID);
                    RtdUnitSettingsID = ClientModelPublicationFactory.CreateModelID(PatternModelBrowser.RtdUnitSettingsID);
                }
            }
            else  
            {
                if (IsTxPresent())
                {
                    // Unframed Tx needs the lane list built during acquire, because it is
                    // enumerated here. Each lane publisher is activated, and then its
                    // configuration ID is stored under its lane index.
                    TxPatternLaneConfigurationID = InstrumentModelPublicationFactory.CreateModelID(PatternTxBrowser.PatternLaneController.ConfigurationID);

                    TxPatternConfigurationID = new Dictionary<int, IModelID>();
                    TxPatternConfigurationOperation = new Dictionary<int, IDbPatternConfigurationTxCtrl>();

                    foreach (var patternTxLaneModelPublisher in PatternTxLanesModelPublisher)
                    {
                        patternTxLaneModelPublisher.ActivateForModelIDs();
                        // IndexOf returns the loop position because every entry is a distinct
                        // publisher, so the keys run 0, 1, 2 and so on with no duplicate for Add
                        // to reject.
                        var index = PatternTxLanesModelPublisher.IndexOf(patternTxLaneModelPublisher);
                        TxPatternConfigurationID.Add(index, InstrumentModelPublicationFactory.CreateModelID(PatternTxBrowser.Lane(index).ConfigurationID));
                    }
                }

                if(IsRxPresent())
                {
                    RxPatternLaneConfigurationID = InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.PatternLaneController.ConfigurationID);
                    // The lane controller's Rx configuration operation is taken here as well, and
                    // the processor step assigns it again.
                    RxPatternLaneConfigurationOperation = PatternRxBrowser.PatternLaneController.ConfigurationOperation;
                    RxPatternConfigurationID = new Dictionary<int, IModelID>();

                    foreach (var patternTxLaneModelPublisher in PatternRxLanesModelPublisher)
                    {
                        patternTxLaneModelPublisher.ActivateForModelIDs();

                        var index = PatternRxLanesModelPublisher.IndexOf(patternTxLaneModelPublisher);
                        RxPatternConfigurationID.Add(index, InstrumentModelPublicationFactory.CreateModelID(PatternRxBrowser.Lane(index).ConfigurationID));
                    }

                    // The lanes error/alarm display selector ID comes from the client factory and
                    // is created only for Rx in unframed mode.
                    PatternLanesErrorAlarmDisplaySelectorSettingID = ClientModelPublicationFactory.CreateModelID(PatternModelBrowser.LanesErrorAlarmDisplaySelectorSettingID);

                }
            }
        }

        protected override void OnAppCoreFeatureActivateForProcessors()
        {
            // The same framed/unframed and direction branches as the ID step decide which
            // operations are fetched, so both steps read the same flags.
            if(PatternFramed)
            {
                if(IsRxPresent())
                {
                    m_patternConfigurationRxOperation = PatternRxBrowser.TA.ConfigurationOperation;
                }

                if(IsTxPresent())
                {
                    GlobalInjectionOperation = GlobalInjectionModelBrowser.GlobalInjectionProcessor;
                    PatternInjectionOperation = PatternTxBrowser.TA.InjectionOperation;
                    m_patternConfigurationTxOperation = PatternTxBrowser.TA.ConfigurationOperation;

                    // Passes this publisher as the model source to the global pattern injection
                    // and bit error injection dependency providers. They are connected only in
                    // framed mode with Tx present, which is why deactivation checks IsConnected
                    // before disconnecting them.
                    PatternModelBrowser.GlobalPatternInjectionProcessorDependenciesProvider.ConnectModels(this);
                    PatternModelBrowser.DbBitErrorInjectionDependenciesProvider.ConnectModels(this);

                    BitErrorInjectionOperation = PatternModelBrowser.BitErrorInjectionOperation;
                }

                if(DirectionConfiguration == DirectionConfiguration.BothCoupled)
                {
                    RtdInjectionOperation = PatternRxBrowser.Rtd.InjectionOperation;
                    RtdUnitSettingsOperation = PatternModelBrowser.RtdUnitSettingsOperation;
                }
            }
            else 
            {
                if (IsTxPresent())
                {
                    TxPatternLaneConfigurationOperation = PatternTxBrowser.PatternLaneController.ConfigurationOperation;

                    // Replaces the dictionary created during the ID step, then fills it with each
                    // lane's Tx configuration operation keyed by lane index.
                    TxPatternConfigurationOperation = new Dictionary<int, IDbPatternConfigurationTxCtrl>();

                    foreach (var patternTxLaneModelPublisher in PatternTxLanesModelPublisher)
                    {
                        patternTxLaneModelPublisher.ActivateForProcessors();
                        var index = PatternTxLanesModelPublisher.IndexOf(patternTxLaneModelPublisher);
                        TxPatternConfigurationOperation.Add(index, PatternTxBrowser.Lane(index).ConfigurationOperation);
                    }
                }

                if(IsRxPresent())
                {
                    RxPatternLaneConfigurationOperation = PatternRxBrowser.PatternLaneController.ConfigurationOperation;
                    RxPatternConfigurationOperation = new Dictionary<int, IDbPatternConfigurationRxCtrl>();

                    foreach (var patternRxLaneModelPublisher in PatternRxLanesModelPublisher)
                    {
                        patternRxLaneModelPublisher.ActivateForProcessors();
                        var index = PatternRxLanesModelPublisher.IndexOf(patternRxLaneModelPublisher);
                        RxPatternConfigurationOperation.Add(index, PatternRxBrowser.Lane(index).ConfigurationOperation);
                    }

                    PatternLanesErrorAlarmDisplaySelectorSettingOperation = PatternModelBrowser.LanesErrorAlarmDisplaySelectorOperation;
                }
            }

            // Runs for every mode and direction: the globalization operation is always fetched and
            // its dependency provider always connected, matching the unconditional disconnect
            // during deactivation.
            DbApplicationGlobalizationOperation = ApplicationGlobalizationModelBrowser.ApplicationGlobalizationProcessor;
            PatternModelBrowser.GlobalizationProcessorDependenciesProvider.ConnectModels(this);
        }

        protected override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            // Nulls every framed-mode ID whether or not it was created; assigning null to a
            // property that was never set changes nothing.
            m_testCaseHandlerExpertModeStatisticID = null;
            PatternSdtStatisticRxID = null;
            PatternSdtThresholdStatisticID = null;
            PatternSdtInjectionID = null;
            PatternStatisticRx2ID = null;
            PatternSdtStatisticRx2ID = null;
            PatternSdtThresholdStatisticRx2ID = null;
            PatternStatisticRxID = null;
            GlobalInjectionID = null;
            PatternInjectionID = null;
            BitErrorInjectionID = null;
            m_patternRxConfigurationID = null;
            RxPatternLaneConfigurationID = null;
            TxPatternLaneConfigurationID = null;
            PatternSignalAutoDetectStatisticRxID = null;
            m_patternTxConfigurationID = null;
            PatternThresholdInjectionRxID = null;
            RtdStatisticRxID = null;
            RtdInjectionID = null;


            // Lane publishers are deactivated before the lists are touched. Only the Rx lane list
            // is released here; the Tx list remains until cleanup.
            if (PatternRxLanesModelPublisher != null)
            {
                foreach (var patternRxLaneModelPublisher in PatternRxLanesModelPublisher)
                {
                    patternRxLaneModelPublisher.DeactivateForModelIDs();
                }
            }

            if (PatternTxLanesModelPublisher != null)
            {
                foreach (var patternTxLaneModelPublisher in PatternTxLanesModelPublisher)
                { 
                    patternTxLaneModelPublisher.DeactivateForModelIDs();  
                }
            }


            PatternRxLanesModelPublisher = null;

            PatternLanesErrorAlarmDisplaySelectorSettingID = null;

            // The EPMS providers are cleared both here and in the processor deactivation step, so
            // they end up null whichever of the two steps runs first.
            PatternEpmsG821IsmModelProvider = null;
            PatternEpmsM2100OosmModelProvider = null;
            PatternDualPortEpmsG821IsmModelProvider = null;
            PatternDualPortEpmsM2100OosmModelProvider = null;
        }        
        
        protected override void OnAppCoreFeatureDeactivateForProcessors()
        {
            // Globalization is disconnected unconditionally, matching its unconditional connect;
            // the other two providers are disconnected only when IsConnected reports a connection.
            PatternModelBrowser.GlobalizationProcessorDependenciesProvider.DisconnectModels();
            if (PatternModelBrowser.GlobalPatternInjectionProcessorDependenciesProvider.IsConnected)
                PatternModelBrowser.GlobalPatternInjectionProcessorDependenciesProvider.DisconnectModels();
            if (PatternModelBrowser.DbBitErrorInjectionDependenciesProvider.IsConnected)
                PatternModelBrowser.DbBitErrorInjectionDependenciesProvider.DisconnectModels();

            DbApplicationGlobalizationOperation = null;
            GlobalInjectionOperation = null;
            PatternInjectionOperation = null;
            BitErrorInjectionOperation = null;
            m_patternConfigurationRxOperation = null;
            m_patternConfigurationTxOperation = null;
            RtdInjectionOperation = null;


            // Lane processors are deactivated and the operation dictionaries emptied only while
            // the lane lists exist. If model-ID deactivation ran first, the Rx list is already
            // null and the Rx block is skipped.
            if (PatternTxLanesModelPublisher != null)
            {
                foreach (var patternTxLaneModelPublisher in PatternTxLanesModelPublisher)
                {
                    patternTxLaneModelPublisher.DeactivateForProcessors();                    
                }

                TxPatternConfigurationOperation.Clear();
            }

            if (PatternRxLanesModelPublisher != null)
            {
                foreach (var patternRxLaneModelPublisher in PatternRxLanesModelPublisher)
                {
                    patternRxLaneModelPublisher.DeactivateForProcessors();                    
                }

                RxPatternConfigurationOperation.Clear();
            }

            PatternLanesErrorAlarmDisplaySelectorSettingOperation = null;


            PatternEpmsG821IsmModelProvider = null;
            PatternEpmsM2100OosmModelProvider = null;
            PatternDualPortEpmsG821IsmModelProvider = null;
            PatternDualPortEpmsM2100OosmModelProvider = null;
            
        }

        private bool IsTxPresent()
        {
            // Tx counts as present for every direction value except RxOnly, and Rx for every value
            // except TxOnly; for example, BothCoupled yields true from both checks.
            return DirectionConfiguration != DirectionConfiguration.RxOnly;
        }

        private bool IsRxPresent()
        {
            return DirectionConfiguration != DirectionConfiguration.TxOnly;
        }

        /// <summary>
        /// Dependencies with public setters and private getters can be assigned from outside but
        /// read only inside this class.
        /// </summary>
        public DirectionConfiguration DirectionConfiguration
        {
            private get; set;
        }
        
        public IPatternModelBrowser PatternModelBrowser
        {
            private get; set;
        }

        public IGlobalInjectionModelBrowser GlobalInjectionModelBrowser
        {
            private get; set;
        }

        public bool PatternFramed
        {
            private get; set;
        }

        public bool TASdtAvailable
        {
            private get; set;
        }

        public ITATestCaseHandler TestCaseHandlerBrowser
        {
            private get; set;
        }




        public IApplicationGlobalizationModelBrowser ApplicationGlobalizationModelBrowser
        {
            private get; set;
        }

        public IDbApplicationGlobalizationProcessor DbApplicationGlobalizationOperation
        {
            get; private set;
        }




        public ITFPatternBrowserTx PatternTxBrowser
        {
            private get; set;
        }

        public IModelID BitErrorInjectionID
        {
            get; private set;
        }

        public IDbBitErrorInjectionProcessor BitErrorInjectionOperation
        {
            get; private set;
        }

        public ITFPatternBrowserRx PatternRxBrowser
        {
            private get; set;
        }
        /// <summary>
        /// Read only when IsDualRx is true during framed Rx activation.
        /// </summary>
        public ITFPatternBrowserRx PatternRx2Browser
        {
            private get; set;
        }
        public bool IsDualRx
        {
            private get; set;
        }

        public IModelID GlobalInjectionID
        {
            get; private set;
        }
 
        public IDbGlobalInjectionProcessor GlobalInjectionOperation
        {
            get; private set;
        }

        public IModelID PatternInjectionID
        {
            get; private set;
        }
        public IDbPatternInjectionCtrl PatternInjectionOperation
        {
            get; private set;
        }
            

        #region IBertResultsReportModelProvider Members

        /// <summary>
        /// These explicit members return the same fields as the public members, under the names
        /// each report interface expects.
        /// </summary>
        IModelID IBertResultsReportModelProvider.TestCaseHandlerExpertModeStatisticID
        {
            get { return m_testCaseHandlerExpertModeStatisticID; }
        }

        IModelID IBertResultsReportModelProvider.PatternStatisticRxID
        {
            get { return PatternStatisticRxID; }
        }

        IModelID IBertResultsReportModelProvider.PatternConfigurationID
        {
            get { return m_patternRxConfigurationID; }
        }

        #endregion

        #region IPatternConfigurationRxModelProvider Members

        /// <summary>
        /// Writes through this interface are discarded; the value is changed only by activation,
        /// deactivation, or the generic provider setter below.
        /// </summary>
        IModelID IPatternConfigurationRxModelProvider.PatternConfigID
        {
            get { return m_patternRxConfigurationID; }
            set { }
        }

        #endregion

        #region IPatternConfigurationModelProvider<IDbPatternConfigurationRxCtrl> Members

        /// <summary>
        /// This setter writes the shared backing field, so an external assignment changes what all
        /// four Rx configuration ID getters return.
        /// </summary>
        IModelID IPatternConfigurationModelProvider<IDbPatternConfigurationRxCtrl>.PatternConfigurationID
        {
            get { return m_patternRxConfigurationID; }
            set { m_patternRxConfigurationID = value; }
        }

        IDbPatternConfigurationRxCtrl IPatternConfigurationModelProvider<IDbPatternConfigurationRxCtrl>.PatternConfigurationOperation
        {
            get { return m_patternConfigurationRxOperation; }
            set { m_patternConfigurationRxOperation = value; }
        }

        #endregion

        #region IPatternConfigurationModelProvider<IDbPatternConfigurationTxCtrl> Members

        IModelID IPatternConfigurationModelProvider<IDbPatternConfigurationTxCtrl>.PatternConfigurationID
        {
            get
            {
                return m_patternTxConfigurationID;
            }
            set
            {
                m_patternTxConfigurationID = value;
            }
        }

        IDbPatternConfigurationTxCtrl IPatternConfigurationModelProvider<IDbPatternConfigurationTxCtrl>.PatternConfigurationOperation
        {
            get
            {
                return m_patternConfigurationTxOperation;
            }
            set
            {
                m_patternConfigurationTxOperation = value;
            }
        }

        #endregion

        /// <summary>
        /// Lane publisher lists, null in framed mode, before acquire and after cleanup; the Rx list
        /// is also nulled by model-ID deactivation.
        /// </summary>
        private List<IPatternRxModelPublisher> PatternRxLanesModelPublisher
        {
            get; set;
        }
        private List<IPatternTxModelPublisher> PatternTxLanesModelPublisher
        {
            get; set;
        }
        
        public IModelID PatternStatisticRxID
        {
            get; private set;
        }

        public IModelID PatternLanesErrorAlarmDisplaySelectorSettingID
        {
            get; private set;
        }

        public IDbLanesErrorAlarmDisplaySelectorSettingsCtrl PatternLanesErrorAlarmDisplaySelectorSettingOperation
        {
            get; private set;
        }

        List<IPatternRxLaneAlarmErrorSummaryModelProvider> IPatternLanesAlarmErrorSummaryModelProvider.Lanes
        {
            // Builds a new list on every read by casting each Rx lane publisher. The cast throws
            // InvalidCastException if a publisher lacks the summary interface, and Cast throws
            // ArgumentNullException while the Rx lane list is null.
            get { return PatternRxLanesModelPublisher.Cast<IPatternRxLaneAlarmErrorSummaryModelProvider>().ToList(); }
        }

        public IModelID RtdStatisticRxID
        {
            get; private set;
        }

        public IModelID RtdInjectionID
        {
            get; private set;
        }
        public IDbRtdInjectionCtrl RtdInjectionOperation
        {
            get; private set;
        }

        public IModelID RtdUnitSettingsID
        {
            get; private set;
        }

        public IDbRtdUnitSettingsCtrl RtdUnitSettingsOperation
        {
            get; private set;
        }

        public IModelID PatternSignalAutoDetectStatisticRxID
        {
            get;
            private set;
        }

        public IModelID PatternThresholdInjectionRxID
        {
            get;
            private set;
        }

        /// <summary>
        /// Single-port EPMS providers are set only for a framed single-Rx activation, and the
        /// dual-port ones only for dual Rx; the unused pair stays null.
        /// </summary>
        public ISinglePortEpmsAppControlModelProvider PatternEpmsG821IsmModelProvider
        {
            get;
            set;
        }

        public ISinglePortEpmsAppControlModelProvider PatternEpmsM2100OosmModelProvider
        {
            get;
            set;
        }

        public IDualPortEpmsAppControlModelProvider PatternDualPortEpmsG821IsmModelProvider
        {
            get; private set;
        }

        public IDualPortEpmsAppControlModelProvider PatternDualPortEpmsM2100OosmModelProvider
        {
            get; private set;
        }

        public IModelID TxPatternLaneConfigurationID
        {
            get;
            set;
        }

        public IModelID RxPatternLaneConfigurationID
        {
            get;
            set;
        }

        public IDbPatternLaneControllerConfigurationCtrl RxPatternLaneConfigurationOperation
        {
            get;
            set;
        }

        public IDbPatternLaneControllerConfigurationCtrl TxPatternLaneConfigurationOperation
        {
            get;
            set;
        }

        public IModelID TxPatternID
        {
            get;
            set;
        }

        public IModelID RxPatternID
        {
            get;
            set;
        }


        public IModelID TestActivationID
        {
            get; private set;
        }

        /// <summary>
        /// Keyed by lane index, matching each lane publisher's position in its list; filled during
        /// activation and emptied during processor deactivation.
        /// </summary>
        public Dictionary<int, IModelID> TxPatternConfigurationID
        {
            get; private set;
        }

        public Dictionary<int, IDbPatternConfigurationTxCtrl> TxPatternConfigurationOperation
        {
            get; private set;
        } 


        public Dictionary<int, IModelID> RxPatternConfigurationID
        {
            get; private set;
        }

         public Dictionary<int, IDbPatternConfigurationRxCtrl> RxPatternConfigurationOperation
         {
             get; private set;
         }

        #region IPatternRxLiveTrafficAdaptiveContentModelProvider Members

        IModelID IPatternRxLiveTrafficAdaptiveContentModelProvider.PatternConfigurationID
        {
            get { return m_patternRxConfigurationID; }
        }

        #endregion

        #region IDualRxBertResultsReportModelProvider Members

        /// <summary>
        /// Set only when IsDualRx is true during framed Rx activation, and null otherwise.
        /// </summary>
        public IModelID PatternStatisticRx2ID
        {
            get;
            private set;
        }

        #endregion

        #region IDualRxSDTResultsReportModelProvider Members

        public IModelID PatternSdtStatisticRxID
        {
            get;
            private set;
        }

        public IModelID PatternSdtThresholdStatisticID
        {
            get;
            private set;
        }

        public IModelID PatternSdtInjectionID
        {
            get;
            private set;
        }

        #endregion

        #region IDualRxSDTResultsReportModelProvider Members

        public IModelID PatternSdtStatisticRx2ID
        {
            get;
            private set;
        }

        #endregion

        #region IDualRxSDTResultsReportModelProvider Members

        public IModelID PatternSdtThresholdStatisticRx2ID
        {
            get;
            private set;
        }

        #endregion
    }


}
