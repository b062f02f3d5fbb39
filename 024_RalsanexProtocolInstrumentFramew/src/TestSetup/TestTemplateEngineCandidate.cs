/*
 * Engine for an editable candidate copy of a template, with no hardware side effects. Every hook
 * that would reach the instrument, hardware, error injection or start/stop notifications does
 * nothing. Activating, editing or deactivating a candidate therefore changes only in-memory
 * objects. The three candidate operations throw NotSupportedException, so a candidate cannot
 * create, apply or cancel another candidate; those operations belong to the live engine.
 * EnableHardwareConfiguration stays at its default of false.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    internal sealed class TestTemplateEngineCandidate : TestTemplateEngine {

        public TestTemplateEngineCandidate(IWorkContext workContext, IDbObjectID testContext)
            : base(workContext, testContext) {
        }

        protected override void DoSpecializedFrameworkStartOfInit(ITestTemplateFwk testTemplate) {
            // Clears the instrument before the base initialization creates the feature objects, so
            // the candidate's objects are built without an instrument.
            testTemplate.Instrument = null;
        }

        protected override void DoSpecializedFrameworkEndOfInit(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }

        protected override ICtrlTestTemplateSetup DoGetCandidateTest() {
            Guard.Throw(new System.NotSupportedException("Not allowed to get a candidate test from a candidate test"));
            return null;//dummy
        }

        protected override void DoApplyCandidateTest(ITestTemplateFwk testTemplateToApply) {
            Guard.Throw(new System.NotSupportedException("Not allowed to apply candidate test by the candidate test"));
        }

        protected override void DoRemoveTestFromHardware(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }

        protected override void DoAddTestToHardware(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }

        /// <summary>
        /// Because this is empty, Activate and NotifyTSElement on a candidate leave the hardware
        /// untouched.
        /// </summary>
        protected override void DoApplyTestToHardware(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }

        protected override void DoAddTAObjectsToIndexer(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }

        protected override void DoPartialCoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx) {
            /*nothing to do*/
        }

        protected override void DoPartialDecoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx) {
            /*nothing to do*/
        }

        protected override void DoCancelCandidateTest(ITestTemplateFwk testTemplateToCancel) {
            Guard.Throw(new System.NotSupportedException("Not allowed to cancel candidate test by the candidate test"));
        }

        protected override void DoEnableCentralizedErrorInjection(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }

        protected override void DoRegisterForStartStopNotification(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }

        protected override void DoUnregisterForStartStopNotification(ITestTemplateFwk testTemplate) {
            /*nothing to do*/
        }
    }//class
}
