/*
 * Holds the shared life cycle of a test template so that a live engine and a candidate engine run
 * the same sequence of steps. The interface methods fix the order of those steps and delegate the
 * variable parts to the protected Do hooks, which each subclass overrides. The engine's own
 * template is set through the TestTemplate property, and the parameterless InitToDefault, Activate
 * and Deactivate act on it, so it must be assigned before they are called. IsActivated on a
 * template gates the hardware-facing wrappers, and Activate and Deactivate are the only places
 * that change it.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// Each subclass decides what the hooks touch: hardware, instrument and notifications for the
    /// live engine, or nothing for a candidate.
    /// </summary>
    internal abstract class TestTemplateEngine : ITestTemplateEngine, ITSElementChangeNotificationHandler, ICtrlTestTemplateSetup {
        protected readonly IWorkContext m_workContext;
        private readonly IDbObjectID m_testContext;
        protected readonly IFrameworkClassFactory m_frameworkFactory;

        private ITestTemplateFwk m_testTemplate;

        protected TestTemplateEngine(IWorkContext workContext, IDbObjectID testContext) {
            m_workContext = workContext;
            m_testContext = testContext;

            // The factory is resolved once here; a null workContext fails construction at this
            // line with a NullReferenceException.
            m_frameworkFactory = m_workContext.Services.GetService<IFrameworkClassFactory>();
        }

        protected abstract void DoSpecializedFrameworkStartOfInit(ITestTemplateFwk testTemplate);
        protected abstract void DoSpecializedFrameworkEndOfInit(ITestTemplateFwk testTemplate);
        protected abstract void DoRemoveTestFromHardware(ITestTemplateFwk testTemplate);
        protected abstract void DoAddTestToHardware(ITestTemplateFwk testTemplate);
        protected abstract void DoApplyTestToHardware(ITestTemplateFwk testTemplate);
        protected abstract void DoAddTAObjectsToIndexer(ITestTemplateFwk testTemplate);
        protected abstract void DoPartialCoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx);
        protected abstract void DoPartialDecoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx);
        protected abstract ICtrlTestTemplateSetup DoGetCandidateTest();
        protected abstract void DoApplyCandidateTest(ITestTemplateFwk testTemplateToApply);
        protected abstract void DoCancelCandidateTest(ITestTemplateFwk testTemplateToCancel);
        protected abstract void DoEnableCentralizedErrorInjection(ITestTemplateFwk testTemplate);
        protected abstract void DoRegisterForStartStopNotification(ITestTemplateFwk testTemplate);
        protected abstract void DoUnregisterForStartStopNotification(ITestTemplateFwk testTemplate);

        /// <summary>
        /// Defaults to false; the base class never reads it, and only the live engine's
        /// DoApplyTestToHardware checks it.
        /// </summary>
        bool IEngine.EnableHardwareConfiguration
        {
            get;
            set;
        }


        /// <summary>
        /// Only this overload runs DoSpecializedFrameworkEndOfInit, so initializing a different
        /// template through the overload below skips the end-of-init hook.
        /// </summary>
        void ITestTemplateEngine.InitToDefault() {
            ((ITestTemplateEngine)this).InitToDefault(m_testTemplate);
            DoSpecializedFrameworkEndOfInit(m_testTemplate);
        }

        /// <summary>
        /// The construction service, global context and start-of-init hook come before CreateTF, so
        /// whatever the hook sets (the live engine sets Instrument) is already in place when the
        /// feature objects are built; defaults are set only after every object exists.
        /// </summary>
        void ITestTemplateEngine.InitToDefault(ITestTemplateFwk testTemplateToInitialize) {
            testTemplateToInitialize.TestConstructionService = m_frameworkFactory.CreateTestConstructionService();

            UpdateContext(testTemplateToInitialize);
            DoSpecializedFrameworkStartOfInit(testTemplateToInitialize);

            testTemplateToInitialize.CreateTF();
            testTemplateToInitialize.CreateTFInterconnect();

            testTemplateToInitialize.CreateTTHelper();
            testTemplateToInitialize.CreateTTSubElementLoadSequence();

            if (testTemplateToInitialize is ITestCanvasUser) {
                ((ITestCanvasUser)testTemplateToInitialize).PrepareTestCanvas(m_workContext);
                ((ITestCanvasUser)testTemplateToInitialize).EnableTestCanvasElements(m_workContext);
            }

            testTemplateToInitialize.SetDefaultValues();

            DoEnableCentralizedErrorInjection(testTemplateToInitialize);
        }

        ITestTemplateFwk ITestTemplateEngine.TestTemplate
        {
            get
            {
                return m_testTemplate;
            }
            set
            {
                m_testTemplate = value;
            }
        }

        void ITestTemplateEngine.Activate() {
            ((ITestTemplateEngine)this).Activate(m_testTemplate);
        }

        /// <summary>
        /// DoApplyTestToHardware runs on every call, while the indexer, notification and browser
        /// setup run only on the first call, when IsActivated is still false; a second Activate
        /// therefore only re-applies the template to hardware.
        /// </summary>
        void ITestTemplateEngine.Activate(ITestTemplateFwk testTemplateToActivate) {
            DoApplyTestToHardware(testTemplateToActivate);

            if (!testTemplateToActivate.IsActivated) {
                // Skipped when the objects were already indexed, for example by ApplyTest.
                if (!testTemplateToActivate.ObjectsIncludedInIndexer) {
                    testTemplateToActivate.AddTTObjectsToIndexer();
                }

                DoRegisterForStartStopNotification(testTemplateToActivate);

                testTemplateToActivate.CreateBrowsers();

                testTemplateToActivate.IsActivated = true;
            }
        }

        void ITestTemplateEngine.Deactivate() {
            ((ITestTemplateEngine)this).Deactivate(m_testTemplate);
        }

        /// <summary>
        /// Does nothing for a template that is not activated; otherwise it undoes Activate's setup
        /// in reverse order and disposes the feature objects before clearing the flag, so a later
        /// Activate builds them again.
        /// </summary>
        void ITestTemplateEngine.Deactivate(ITestTemplateFwk testTemplateToDeactivate) {
            if (testTemplateToDeactivate.IsActivated) {
                DoUnregisterForStartStopNotification(testTemplateToDeactivate);

                testTemplateToDeactivate.RemoveTTObjectsFromIndexer();

                if (testTemplateToDeactivate is ITestCanvasUser) {
                    ((ITestCanvasUser)testTemplateToDeactivate).CleanTestCanvas();
                }

                testTemplateToDeactivate.DisposeTF();

                testTemplateToDeactivate.IsActivated = false;
            }
        }

        /// <summary>
        /// Copies from the given template into this engine's own template, not the other way round.
        /// </summary>
        void ITestTemplateEngine.ApplyTest(ITestTemplateFwk testTemplateToApply) {
            ((ITestTemplateEngine)this).ApplyTest(testTemplateToApply, m_testTemplate);
        }

        /// <summary>
        /// Makes sure the target's objects are indexed before its ApplyTest reads the source
        /// settings.
        /// </summary>
        void ITestTemplateEngine.ApplyTest(ITestTemplateFwk testTemplateFrom, ITestTemplateFwk testTemplateTo) {
            if (testTemplateFrom == null || testTemplateTo == null) {
                Guard.Throw(new System.NullReferenceException("The test template is null"));
            }

            if (!testTemplateTo.ObjectsIncludedInIndexer) {
                testTemplateTo.AddTTObjectsToIndexer();
            }

            testTemplateTo.ApplyTest(testTemplateFrom);
        }

        /// <summary>
        /// This wrapper and the four after it do nothing while a template is not activated;
        /// coupling and decoupling need both templates activated.
        /// </summary>
        void ITestTemplateEngine.RemoveTestFromHardware(ITestTemplateFwk testTemplate) {
            if (testTemplate.IsActivated) {
                DoRemoveTestFromHardware(testTemplate);
            }
        }

        void ITestTemplateEngine.AddTestToHardware(ITestTemplateFwk testTemplate) {
            if (testTemplate.IsActivated) {
                DoAddTestToHardware(testTemplate);
            }
        }

        void IEngine.ApplyTestToHardware(ITestTemplateFwk testTemplate) {
            if (testTemplate.IsActivated) {
                DoApplyTestToHardware(testTemplate);
            }
        }

        void ITestTemplateEngine.AddTAObjectsToIndexer(ITestTemplateFwk testTemplate) {
            if (testTemplate.IsActivated) {
                DoAddTAObjectsToIndexer(testTemplate);
            }
        }

        void ITestTemplateEngine.PartialCoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx) {
            if (testTemplateTx.IsActivated && testTemplateRx.IsActivated) {
                DoPartialCoupling(testTemplateTx, testTemplateRx);
            }
        }

        void ITestTemplateEngine.PartialDecoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx) {
            if (testTemplateTx.IsActivated && testTemplateRx.IsActivated) {
                DoPartialDecoupling(testTemplateTx, testTemplateRx);
            }
        }

        IDbObjectID ITestTemplateEngine.TestContext
        {
            get
            {
                return m_testContext;
            }
        }

        #region "Candidate and apply test

        /// <summary>
        /// Reads through the engine's own template, so this throws a NullReferenceException if
        /// TestTemplate has not been assigned.
        /// </summary>
        IDbObjectID ICtrlTestTemplateSetup.ID
        {
            get
            {
                return m_testTemplate.ID;
            }
        }

        ICtrlTestTemplateSetup ICtrlTestTemplateSetup.GetCandidateTest() {
            return ((ICtrlTestTemplateSetup)this).GetCandidateTestTyped<ICtrlTestTemplateSetup>();
        }

        /// <summary>
        /// The hook's result is cast to T, so asking for a type the candidate does not implement
        /// throws an InvalidCastException.
        /// </summary>
        T ICtrlTestTemplateSetup.GetCandidateTestTyped<T>() { //to ensure that there isn't an explicit casting after
            return (T)DoGetCandidateTest();
        }

        /// <summary>
        /// Both candidate operations cast their argument to ITestTemplateFwk, so the object passed
        /// in must implement it.
        /// </summary>
        void ICtrlTestTemplateSetup.ApplyCandidateTest(ICtrlTestTemplateSetup testTemplateToApply) {
            DoApplyCandidateTest((ITestTemplateFwk)testTemplateToApply);
        }

        void ICtrlTestTemplateSetup.CancelCandidateTest(ICtrlTestTemplateSetup testTemplateToCancel) {
            DoCancelCandidateTest((ITestTemplateFwk)testTemplateToCancel);
        }

        #endregion "Candidate and apply test"

        /// <summary>
        /// Changes are propagated in memory first and pushed to hardware only when the template is
        /// activated.
        /// </summary>
        void ITSElementChangeNotificationHandler.NotifyTSElement(ITestSetupElement referenceCaller) {
            m_testTemplate.PropagateChanges(referenceCaller);
            if (m_testTemplate.IsActivated) {
                DoApplyTestToHardware(m_testTemplate);
            }
        }

        #region ITestTemplateEngine Members


        protected void AddTTObjectsToIndexer() {
            m_testTemplate.AddTTObjectsToIndexer();
        }

        #endregion

        /// <summary>
        /// Dereferences the test context passed at construction, so a null context fails during
        /// InitToDefault.
        /// </summary>
        private void UpdateContext(ITestTemplateFwk testTemplate) {
            testTemplate.UpdateGlobalContext(m_testContext.GlobalContext);
        }
    }
}
