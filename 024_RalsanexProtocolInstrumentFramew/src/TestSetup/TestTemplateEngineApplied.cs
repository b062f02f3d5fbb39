/*
 * Engine for the live test template, bound to the instrument. The services it needs are resolved
 * once at construction: the instrument's test setup, busy state reporting and busy reasons. Its
 * hooks send templates to hardware through a hardware configuration that is created on the first
 * initialization. DoGetCandidateTest builds an editable copy of the live template on a separate
 * candidate engine. DoApplyCandidateTest copies the edits back inside a busy period, pushes the
 * result to hardware and tears the candidate down.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TestSetup.Interop;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    internal sealed class TestTemplateEngineApplied : TestTemplateEngine {
        private readonly IComTestSetup m_instrumentTestSetup;
        private readonly IBusyStateController m_busyNotifier;
        private readonly IFrameworkBusyReasonFactory m_busyReasonFactory;
        /// <summary>
        /// Created on the first start-of-init and reused for every later template; hooks that use
        /// it rely on InitToDefault having already run once.
        /// </summary>
        private IHardwareConfigurationFwk m_hardwareConfiguration;

        private ITestTemplateFwk TestTemplate
        {
            get
            {
                return ((ITestTemplateEngine)this).TestTemplate;
            }
        }

        /// <summary>
        /// Hardware configuration is switched on here; candidate engines keep the default false.
        /// </summary>
        public TestTemplateEngineApplied(IWorkContext workContext, IDbObjectID testContext)
            : base(workContext, testContext) {
            m_instrumentTestSetup = m_workContext.Services.GetService<IComProtocolInstrument>().GetTestSetup();
            m_busyNotifier = m_workContext.Services.GetService<IBusyStateController>();
            m_busyReasonFactory = m_workContext.Services.GetService<IFrameworkBusyReasonFactory>();
            ((IEngine)this).EnableHardwareConfiguration = true;
        }

        /// <summary>
        /// The instrument is assigned on every call, but only the first call creates the hardware
        /// configuration, using that template's instrument.
        /// </summary>
        protected override void DoSpecializedFrameworkStartOfInit(ITestTemplateFwk testTemplate) {
            testTemplate.Instrument = m_workContext.Services.GetService<IComProtocolInstrument>();

            if (m_hardwareConfiguration == null) {
                m_hardwareConfiguration = m_frameworkFactory.CreateTestFeatureHardwareConfiguration(testTemplate.Instrument);
            }
        }

        protected override void DoSpecializedFrameworkEndOfInit(ITestTemplateFwk testTemplate) {
            testTemplate.InitializeHardwareConfig();
        }

        /// <summary>
        /// The order matters: the template is created bound to the candidate engine, set to
        /// defaults, overwritten with the live settings (ApplyTest copies from the live template
        /// into the candidate), then activated through the candidate engine, whose hardware hooks
        /// do nothing.
        /// </summary>
        protected override ICtrlTestTemplateSetup DoGetCandidateTest() {
            ITestTemplateEngine candidateTestEngine = m_frameworkFactory.CreateTestTemplateEngineCandidate(((ITestTemplateEngine)this).TestContext);
            candidateTestEngine.TestTemplate = ((ITestTemplateEngine)this).TestTemplate.CreateInstance(candidateTestEngine);
            candidateTestEngine.InitToDefault();
            candidateTestEngine.ApplyTest(((ITestTemplateEngine)this).TestTemplate);
            candidateTestEngine.Activate();

            return candidateTestEngine.TestTemplate;
        }

        /// <summary>
        /// Commits a candidate inside a busy period: its settings are copied into the live
        /// template, the live template is sent to hardware, and the candidate is torn down. EndBusy
        /// runs even when a step throws.
        /// </summary>
        protected override void DoApplyCandidateTest(ITestTemplateFwk testTemplateToApply) {
            IBusyReason busyReason = m_busyReasonFactory.GetApplyCandidateTestReason();
            m_busyNotifier.BeginBusy(busyReason);
            try {
                ((ITestTemplateEngine)this).ApplyTest(testTemplateToApply); //Apply (propagate changes) test template for final release
                // ApplyTest only changes the live template in memory; this call sends it to
                // hardware, and only does so when it has a test feature list and hardware
                // configuration is enabled.
                DoApplyTestToHardware(this.TestTemplate);

                ((ICtrlTestTemplateSetup)this).CancelCandidateTest(testTemplateToApply);//Destroy candidate test (delayed)

                // Called even when DoApplyTestToHardware skipped its own EndTestChanges call.
                m_instrumentTestSetup.EndTestChanges();
            }
            finally {
                m_busyNotifier.EndBusy(busyReason);
            }
        }

        protected override void DoRemoveTestFromHardware(ITestTemplateFwk testTemplate) {
            m_hardwareConfiguration.RemoveFromHardwareNodesNoLongerInBluePrint(testTemplate.TestConstructionService);
        }

        protected override void DoAddTestToHardware(ITestTemplateFwk testTemplate) {
            m_hardwareConfiguration.AddInHardwareNodesInBluePrint(testTemplate.TestConstructionService);
        }

        /// <summary>
        /// Nodes that are no longer in the blueprint are removed before the current ones are added;
        /// if there is no test feature list or hardware configuration is disabled, nothing is sent
        /// and EndTestChanges is not called.
        /// </summary>
        protected override void DoApplyTestToHardware(ITestTemplateFwk testTemplate) {
            if (testTemplate.HasTestFeatureList
                && ((IEngine)this).EnableHardwareConfiguration) {
                m_hardwareConfiguration.RemoveFromHardwareNodesNoLongerInBluePrint(testTemplate.TestConstructionService);
                m_hardwareConfiguration.AddInHardwareNodesInBluePrint(testTemplate.TestConstructionService);
                m_instrumentTestSetup.EndTestChanges();
            }
        }


        protected override void DoAddTAObjectsToIndexer(ITestTemplateFwk testTemplate) {
            m_hardwareConfiguration.AddTAObjectsToIndexer(testTemplate);
        }

        protected override void DoPartialCoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx) {
            m_hardwareConfiguration.PartialCoupling(testTemplateTx, testTemplateRx);
        }

        protected override void DoPartialDecoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx) {
            m_hardwareConfiguration.PartialDecoupling(testTemplateTx, testTemplateRx);
        }

        /// <summary>
        /// Deactivation goes through the engine that the candidate template reports, not through
        /// this engine, so that engine's hooks handle the teardown.
        /// </summary>
        protected override void DoCancelCandidateTest(ITestTemplateFwk testTemplateToCancel) {
            ((ITestTemplateEngine)testTemplateToCancel.Engine).Deactivate(); //delete all physical objects (TF,PF,CF)
        }

        /// <summary>
        /// The service flag is overwritten on every initialization, so the template initialized
        /// most recently decides its value.
        /// </summary>
        protected override void DoEnableCentralizedErrorInjection(ITestTemplateFwk testTemplate) {
            m_workContext.Services.GetService<ICentralizedErrorInjectionCtrlFwk>().ServiceEnable = 
                testTemplate.UsesCentralizedErrorInjection;
        }

        protected override void DoRegisterForStartStopNotification(ITestTemplateFwk testTemplate) {
            testTemplate.RegisterForStartStopNotification();
        }

        protected override void DoUnregisterForStartStopNotification(ITestTemplateFwk testTemplate) {
            testTemplate.UnregisterForStartStopNotification();
        }
    }//class
}
