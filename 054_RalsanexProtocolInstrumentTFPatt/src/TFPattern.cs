/*
 * Implements the pattern test feature: it places the telecom and datacom nodes on the test canvas,
 * links the telecom, datacom, lane and controller nodes to the pattern test applications they use,
 * creates the Tx and Rx browsers, and registers the alarm and error enum translations.
 * DoAddTestAppNodeDependencies decides from the direction which links start enabled. The
 * ITFPattern methods later switch the optional links for dual Rx, RTD and the main SDT
 * application. The NumLanes and CurrentPatternType setters write straight into the setup
 * controller.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class TFPattern : TestFeature, ITFPattern, ITestCanvasElement
    {
        private readonly IPatternFactory m_factory;
        private ITFPatternBrowserTx m_browserTx;
        private ITFPatternBrowserRx m_browserRx;
        private ITFPatternBrowserRx m_browserRx2;

        public TFPattern(ITestFeatureFactory factory, IWorkContext workContext, TransmissionDirection direction)
            : base(factory, workContext, direction)
        {
            // The cast throws InvalidCastException if the factory is not an IPatternFactory; every
            // node ID and browser later comes from m_factory.
            m_factory = (IPatternFactory)factory;
        }

        /// <summary>
        /// Only the telecom and datacom nodes are added here, both filed under the feature's ID as
        /// category, which is what CleanTestCanvas removes by.
        /// </summary>
        void ITestCanvasElement.PrepareTestCanvas(ITestCanvas canvas)
        {
            canvas.AddNode(m_factory.NodeId(PatternType.BertTelecom), m_factory.TestFeatureId, false, true);
            canvas.AddNode(m_factory.NodeId(PatternType.BertDatacom), m_factory.TestFeatureId, false, true);
        }

        void ITestCanvasElement.EnableTestCanvasElements(ITestCanvas canvas)
        {
        }

        /// <summary>
        /// Removes every node filed under this feature's ID, the category used in
        /// PrepareTestCanvas.
        /// </summary>
        void ITestCanvasElement.CleanTestCanvas(ITestCanvas canvas)
        {
            canvas.RemoveNodesFromCategory(m_factory.TestFeatureId);
        }

        protected override void DoAddTestAppNodeDependencies()
        {
            // Rx disables the Tx applications and Tx disables the Rx ones; any other direction
            // enables both.
            bool txEnable = (Direction != TransmissionDirection.Rx);
            bool rxEnable = (Direction != TransmissionDirection.Tx);

            AddTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TAPatternRx.MainTelecomName), rxEnable);
            AddTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TAPatternTx.MainTelecomName), txEnable);

            AddTestAppDependency(m_factory.NodeId(PatternType.BertDatacom), AppContainer.GetTestApp(TAPatternRx.MainDatacomName), rxEnable);
            AddTestAppDependency(m_factory.NodeId(PatternType.BertDatacom), AppContainer.GetTestApp(TAPatternTx.MainDatacomName), txEnable);

            // The telecom SDT, RTD and auxiliary Rx links start disabled; DualRxTestAppEnable,
            // RtdTestAppEnable and SdtMainTestAppEnable switch them later.
            AddTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TASdt.MainName), false);
            AddTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TASdt.AuxiliaryName), false);

            AddTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TARtd.Name), false);
            AddTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TAPatternRx.AuxiliaryName), false);

            // The datacom node links only to the main SDT application, which also starts disabled.
            AddTestAppDependency(m_factory.NodeId(PatternType.BertDatacom), AppContainer.GetTestApp(TASdt.MainName), false);

            // Lane links for indices 0 to 19 are added enabled for both Tx and Rx, whatever the
            // direction.
            for (int i = 0; i < 20; ++i)
            {
                AddTestAppDependency(m_factory.LaneNodeId(i), AppContainer.GetTestApp(TAPatternTx.LaneName, i), true);
                AddTestAppDependency(m_factory.LaneNodeId(i), AppContainer.GetTestApp(TAPatternRx.LaneName, i), true);
            }

            // The controller node follows the same direction rule as the telecom and datacom main
            // applications.
            AddTestAppDependency(m_factory.NodeId(PatternType.BertController), AppContainer.GetTestApp(TAPatternLaneControllerRx.Name), rxEnable);
            AddTestAppDependency(m_factory.NodeId(PatternType.BertController), AppContainer.GetTestApp(TAPatternLaneControllerTx.Name), txEnable);
        }

        /// <summary>
        /// The factory builds the browsers for this feature; the ITFPattern browser properties
        /// return null until this has run.
        /// </summary>
        protected override void DoCreateBrowsers()
        {
            m_browserTx = m_factory.CreateTestFeatureBrowserTx(this);
            m_browserRx = m_factory.CreateTestFeatureBrowserRx(this);
            m_browserRx2 = m_factory.CreateTestFeatureBrowserRx2(this);
        }

        /// <summary>
        /// Unregisters the same two enum types that DoCreateErrorsAndAlarmsTranslations registers,
        /// through the translation service from the work context.
        /// </summary>
        protected override void DoRemoveErrorsAndAlarmsTranslation()
        {
            IAlarmErrorEnumTranslationService alarmErrorEnumTranslationService = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();
            alarmErrorEnumTranslationService.UnRegisterAlarm<PatternAlarmType>();
            alarmErrorEnumTranslationService.UnRegisterError<PatternErrorType>();
        }

        protected override void DoCreateErrorsAndAlarmsTranslations()
        {
            IAlarmErrorEnumTranslationService alarmErrorEnumTranslationService = WorkContext.Services.GetService<IAlarmErrorEnumTranslationService>();
            alarmErrorEnumTranslationService.RegisterAlarm<PatternAlarmType>();
            alarmErrorEnumTranslationService.RegisterError<PatternErrorType>();
        }

        /// <summary>
        /// These four hooks do nothing for this feature.
        /// </summary>
        protected override void DoPopulatePolymorphicSerializer()
        {
        }

        protected override void DoUnpopulatePolymorphicSerializer()
        {
        }

        protected override void DoStoreCommonData(IWhiteboardService storageService)
        {
        }

        protected override void DoRetrieveCommonData(IWhiteboardService retrievalService)
        {
        }

        #region ITFPattern Members

        ITFPatternBrowserTx ITFPattern.BrowserTx
        {
            get { return m_browserTx; }
        }

        ITFPatternBrowserRx ITFPattern.BrowserRx
        {
            get { return m_browserRx; }
        }

        ITFPatternBrowserRx ITFPattern.BrowserRx2
        {
            get { return m_browserRx2; }
        }

        /// <summary>
        /// The auxiliary pattern Rx and auxiliary SDT links of the telecom node are switched
        /// together, so the second receiver has both or neither.
        /// </summary>
        void ITFPattern.DualRxTestAppEnable(bool dualRxEnable)
        {
            EnableTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TAPatternRx.AuxiliaryName), dualRxEnable);
            EnableTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TASdt.AuxiliaryName), dualRxEnable);
        }


        /// <summary>
        /// Only the telecom node has an RTD link, so only it is switched.
        /// </summary>
        void ITFPattern.RtdTestAppEnable(bool rtdEnable)
        {
            EnableTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TARtd.Name), rtdEnable);
        }

        /// <summary>
        /// Switches the telecom node's main SDT link only; the datacom node's main SDT link keeps
        /// its state.
        /// </summary>
        void ITFPattern.SdtMainTestAppEnable(bool sdtEnable)
        {
            EnableTestAppDependency(m_factory.NodeId(PatternType.BertTelecom), AppContainer.GetTestApp(TASdt.MainName), sdtEnable);
        }

        /// <summary>
        /// Both setters cast the feature's Setup to DbPatternSetupCtrl and throw
        /// InvalidCastException if it is another type; neither property can be read.
        /// </summary>
        int ITFPattern.NumLanes
        {
            set { ((DbPatternSetupCtrl)((ITestFeature)this).Setup).NumLanes = value; }
        }

        PatternType ITFPattern.CurrentPatternType
        {
            set { ((DbPatternSetupCtrl)((ITestFeature)this).Setup).CurrentPatternType = value; }
        }

        #endregion
    }
}
