/*
 * Publishes test-feature models for an application core unit. It acquires a test portal, plus a
 * suspend-resume notifier for the UI presentation family. From the portal's test case handler it
 * exposes model IDs and the test activation control. The overrides work in pairs: acquire and
 * release set and clear the resources, and each activate step has a deactivate step that nulls
 * what it set.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class TestFeaturePresentationModelPublisher : ApplicationCoreFeaturePresentationModelPublisher, ITestFeaturePresentationModelPublisher
    {
        #region ITestFeaturePresentationModelPublisher Members

        public ITestActivationCtrl TestActivation { get; private set; }
        public IModelID TestActivationID { get; private set; }

        public ISuspendResumeNotifier SuspendResumeNotifier { get; private set; }

        public IModelID TestChronometerID { get; private set; }


        #endregion

        public TestFeaturePresentationModelPublisher(
            OrganizationID organizationID,
            ApplicationCoreUnitPresentationFamily presentationFamily,
            IApplicationCoreDirectorResources resources)
            : base(organizationID, presentationFamily, resources)
        {
            // Stored so the acquire and release overrides can reach the same resources object that
            // is also passed to the base.
            Resources = resources;
        }

        #region Private members

        private IApplicationCoreDirectorResources Resources { get; set; }

        private ICtrlTestPortal TestPortal { get; set; }

        #region ApplicationCoreFeaturePresentationModelPublisher Members

        protected override void OnAppCoreFeatureAcquireAndBrowseInstrumentResources()
        {
            TestPortal = Resources.AcquireTestPortal();
            // The notifier is acquired only for the UI family; release applies the same test, so
            // each acquire has a matching release.
            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI)
                SuspendResumeNotifier = Resources.AcquireSuspendResumeNotifier();
        }

        protected override void OnAppCoreFeatureCleanupAndReleaseInstrumentResources()
        {
            Resources.ReleaseTestPortal();
            TestPortal = null;

            if (PresentationFamily == ApplicationCoreUnitPresentationFamily.UI) 
            {
                Resources.ReleaseSuspendResumeNotifier();
                SuspendResumeNotifier = null;
            }
        }

        protected override void OnAppCoreFeatureActivateForModelIDs()
        {
            // Both IDs come from TestPortal, so this step depends on the acquire step having
            // already set it.
            TestActivationID = InstrumentModelPublicationFactory.CreateModelID(TestPortal.TestCaseHandler.TestActivationID);
            TestChronometerID = InstrumentModelPublicationFactory.CreateModelID(TestPortal.TestCaseHandler.TestChronometerID);
        }

        protected override void OnAppCoreFeatureActivateForProcessors()
        {
            TestActivation = TestPortal.TestCaseHandler.TestActivationCtrl;
        }

        protected override void OnAppCoreFeatureDeactivateForModelIDs()
        {
            // Nulls the IDs so they no longer refer to the portal's models after deactivation.
            TestActivationID = null;
            TestChronometerID = null;
        }

        protected override void OnAppCoreFeatureDeactivateForProcessors()
        {
            TestActivation = null;
        }


        #endregion





        #region ITestFeaturePresentationModelPublisher, IAlarmIndicatorModelProvider  Members

        /// <summary>
        /// Plain settable flag; nothing in this class reads or writes it.
        /// </summary>
        public bool IsFullPageAlarmIndicatorLoaded { get; set; }

        #endregion
        #endregion
    }

}
