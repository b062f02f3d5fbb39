/*
 * Fills the application-specific hooks of the candidate test processor. It keeps the dependencies
 * provider handed over on connect and switches candidate model availability on when publishing and
 * off when unpublishing. While a candidate test is applied, it shows a wait dialog with the
 * structure-modification message. Publish and unpublish dereference the stored provider, so
 * OnConnectModels must have run first.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Application.Core
{
    public class ApplicationDbCandidateTestProcessor<TTemplate> : DbCandidateTestProcessor<IApplicationDbCandidateTestProcessorDependenciesProvider, TTemplate>, IApplicationDbCandidateTestProcessor
        where TTemplate : ICtrlTestTemplateSetup
    {
        /// <summary>
        /// Set by OnConnectModels and cleared by OnDisconnectModels. It is not readonly because its
        /// lifetime follows connect and disconnect, not construction.
        /// </summary>
        private IApplicationDbCandidateTestProcessorDependenciesProvider m_applicationDbCandidateTestProcessorDependenciesProvider;
        private readonly ITestApplicationSelectionWaitForm m_waitForm;

        public ApplicationDbCandidateTestProcessor(IModelDistributionManagerFactory modelDistributionManager, ITestApplicationSelectionWaitForm waitForm)
            : base(modelDistributionManager, waitForm)
        {
            // The wait form is null-checked and kept here as well, because ShowWait and CloseWait
            // use this field directly.
            Guard.ThrowIfParamNull(waitForm,"waitForm");
            m_waitForm = waitForm;
        }

        protected sealed override void OnConnectModels(IApplicationDbCandidateTestProcessorDependenciesProvider modelProvider)
        {
            m_applicationDbCandidateTestProcessorDependenciesProvider = modelProvider;
        }

        protected sealed override void OnDisconnectModels()
        {
            m_applicationDbCandidateTestProcessorDependenciesProvider = null;
        }

        protected sealed override void OnPublishCandidateModels()
        {
            // Publishing only flips the candidate availability flag on the provider's settings
            // operation; unpublishing sets the same flag back to false.
            m_applicationDbCandidateTestProcessorDependenciesProvider.ModelAvailabilitySettingsOperation.CandidateModelAvailability = true;
        }

        protected sealed override void OnUnpublishCandidateModels()
        {
            m_applicationDbCandidateTestProcessorDependenciesProvider.ModelAvailabilitySettingsOperation.CandidateModelAvailability = false;
        }

        protected sealed override void OnBeginApplyCandidateTest()
        {
            // Begin and end are paired: the dialog opened here is closed in
            // OnEndApplyCandidateTest.
            ShowWait(LanguageResources.WaitDialogModifyingStructure);
        }

        protected sealed override void OnEndApplyCandidateTest()
        {
            CloseWait();
        }
  
        private void ShowWait(string msg)
        {
            // The text is assigned before ShowDialog so the dialog opens showing the message.
            m_waitForm.Text = msg;
            m_waitForm.ShowDialog();
        }

        private void CloseWait()
        {
            m_waitForm.Close();
        }
    }
}
