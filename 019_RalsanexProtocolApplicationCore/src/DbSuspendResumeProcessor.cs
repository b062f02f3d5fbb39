/*
 * Reflects instrument suspend/resume notifications in the UI. On model connect it registers a
 * remotable listener proxy, built around this instance, with the model's suspend/resume notifier.
 * Each listener callback is queued through the invoker with BeginInvoke rather than run inline,
 * and is then handled by a private method of the same name. Registration and unregistration
 * confirmations start and stop sponsoring of that proxy. A resume test shows a marquee wait
 * dialog, which the end-of-resume callback closes; a failed resume then shows an error and closes
 * the main form.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DbSuspendResumeProcessor :
        DbModelObjectProcessor<ISuspendResumeModelProvider>,
        IDbSuspendResumeProcessor
    {
        #region Member Variables
        /// <summary>
        /// Set on model connect and cleared on disconnect, so it is null outside a connected
        /// period.
        /// </summary>
        ISuspendResumeNotifier m_suspendResumeNotifier;
        private readonly IInvokable m_invoker;
        private readonly IRemotableObjectSponsor m_remotableObjectSponsor;
        /// <summary>
        /// Proxy created from the factory with this instance as its target. It is the object
        /// registered with the notifier instead of this, and the same reference is later passed to
        /// the sponsor.
        /// </summary>
        private readonly ISuspendResumeListener m_suspendResumeListenerMbr;
        /// <summary>
        /// Shared by BeginResumeTest, which creates and shows the dialog, and EndResumeTest, which
        /// closes, disposes and clears it.
        /// </summary>
        private WaitProgressMessageBoxForm m_waitForm;
        private readonly IMainFormService m_mainFormService;
        #endregion

        #region Construction
        public DbSuspendResumeProcessor(
            IModelDistributionManagerFactory modelDistributionManager,
            IInvokable invoker,
            IRemotableObjectFactory remotableObjectFactory,
            IRemotableObjectSponsor remotableObjectSponsor,
            IMainFormService mainFormService) :
            base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(invoker, "invoker");
            Guard.ThrowIfParamNull(remotableObjectFactory, "remotableObjectFactory");
            Guard.ThrowIfParamNull(remotableObjectSponsor, "remotableObjectSponsor");
            Guard.ThrowIfParamNull(mainFormService, "mainFormService");

            m_invoker = invoker;
            m_mainFormService = mainFormService;
            m_remotableObjectSponsor = remotableObjectSponsor;
            // The factory is given this instance as the target, so the proxy stands for the
            // explicit ISuspendResumeListener members below.
            m_suspendResumeListenerMbr = remotableObjectFactory.CreateRemotableObjectForTarget<ISuspendResumeListener>(
                this);
        }
        #endregion
        
        #region DbModelObjectProcessor<ISuspendResumeModelProvider> overrides
        protected override void OnApplicationConnectModels(ISuspendResumeModelProvider modelProvider)
        {
            m_suspendResumeNotifier = modelProvider.SuspendResumeNotifier;
            // Registering does not start sponsoring; that happens only when the notifier calls
            // back with RegistrationConfirmation.
            m_suspendResumeNotifier.Register(m_suspendResumeListenerMbr);
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Needs a prior connect, because the notifier field is null until
            // OnApplicationConnectModels has set it.
            m_suspendResumeNotifier.Unregister(m_suspendResumeListenerMbr);
            m_suspendResumeNotifier = null;
        }
        #endregion


        #region Events
        void ISuspendResumeListener.RegistrationConfirmation(State instrumentState)
        {
            System.Action handler = () => RegistrationConfirmation(instrumentState);
            // The lambda captures the instrument state so the queued handler receives it; the
            // callback itself returns without waiting for the handler.
            m_invoker.BeginInvoke(handler);
        }

        void ISuspendResumeListener.UnregistrationConfirmation()
        {
            System.Action handler = UnregistrationConfirmation;
            m_invoker.BeginInvoke(handler);
        }

        /// <summary>
        /// Suspend-test notifications are accepted but produce no action, so only resume tests show
        /// the wait dialog.
        /// </summary>
        void ISuspendResumeListener.BeginSuspendTest()
        {
        }

        void ISuspendResumeListener.EndSuspendTest() { }

        void ISuspendResumeListener.BeginResumeTest()
        {
            System.Action handler = BeginResumeTest;
            m_invoker.BeginInvoke(handler);
        }

        void ISuspendResumeListener.EndResumeTest(State instrumentState, ResumeState resumeState)
        {
            System.Action handler = () => EndResumeTest(instrumentState, resumeState);
            m_invoker.BeginInvoke(handler);
        }

        private void RegistrationConfirmation(State instrumentState)
        {
            // Sponsoring the proxy begins only once the notifier has confirmed the registration,
            // and it stops on the matching unregistration confirmation.
            m_remotableObjectSponsor.StartSponsoring(m_suspendResumeListenerMbr as MarshalByRefObject);
        }

        private void UnregistrationConfirmation()
        {
            m_remotableObjectSponsor.StopSponsoring(m_suspendResumeListenerMbr as MarshalByRefObject);
        }

        private void BeginResumeTest()
        {
            m_waitForm = new WaitProgressMessageBoxForm(LanguageResources.ResumeOperation, 0, 100, 0)
            {
                Style = System.Windows.Forms.ProgressBarStyle.Marquee
            };
            // ShowDialog is modal, so this handler does not return until the form is closed, which
            // EndResumeTest does.
            m_waitForm.ShowDialog();
        }

        private void EndResumeTest(State instrumentState, ResumeState resumeState)
        {
            // Expects BeginResumeTest to have run first. Clearing the field afterwards keeps a
            // disposed form from being reused.
            m_waitForm.Close();
            m_waitForm.Dispose();
            m_waitForm = null;

            // Only ResumeFailure leads to further action; any other resume state just dismisses
            // the wait dialog.
            if (resumeState == ResumeState.ResumeFailure)
            {
                MessageBox.ShowWithKeypadNavigation(LanguageResources.ResumeErrorMessage, string.Empty, LanguageResources.ResumeErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_mainFormService.GetMainForm().Close();
            }
        }
        #endregion
    }
}
