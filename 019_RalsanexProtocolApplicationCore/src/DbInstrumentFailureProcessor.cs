/*
 * Receives instrument failure notifications through a remotable proxy that wraps this object. The
 * proxy is registered with the notifier when models connect and unregistered when they disconnect.
 * Each listener callback arriving through the interface is only queued with BeginInvoke on the
 * injected invoker, so the real handling runs wherever that invoker dispatches, not on the calling
 * thread. Registration confirmation starts lifetime sponsoring of the proxy and unregistration
 * confirmation stops it. A failure notification shows an error box only for high temperature, then
 * closes the main form for any reason.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DbInstrumentFailureProcessor : DbModelObjectProcessor<IInstrumentFailureModelProvider>, IDbInstrumentFailureProcessor, IInstrumentFailureListener
    {
        private IInstrumentFailureNotifier m_instrumentFailureNotifier;
        private readonly IInvokable m_invoker;
        private readonly IRemotableObjectSponsor m_remotableObjectSponsor;
        private readonly IInstrumentFailureListener m_instrumentFailureListenerMbr;
        private readonly IMainFormService m_mainFormService;

        public DbInstrumentFailureProcessor(IModelDistributionManagerFactory modelDistributionManager, IInvokable invoker, IRemotableObjectFactory remotableObjectFactory, IRemotableObjectSponsor remotableObjectSponsor, IMainFormService mainFormService)
            : base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(invoker, "invoker");
            Guard.ThrowIfParamNull(remotableObjectFactory, "remotableObjectFactory");
            Guard.ThrowIfParamNull(remotableObjectSponsor, "remotableObjectSponsor");
            Guard.ThrowIfParamNull(mainFormService, "mainFormService");

            m_invoker = invoker;
            m_remotableObjectSponsor = remotableObjectSponsor;
            m_mainFormService = mainFormService;
            // The proxy, not this instance, is what gets registered and sponsored, so the same
            // reference is reused in Unregister and in both sponsoring calls.
            m_instrumentFailureListenerMbr = remotableObjectFactory.CreateRemotableObjectForTarget<IInstrumentFailureListener>(this);
        }

        #region Diactivatable Model Implementation

        protected override void OnApplicationConnectModels(IInstrumentFailureModelProvider modelProvider)
        {
            m_instrumentFailureNotifier = modelProvider.InstrumentFailureNotifier;
            // Sponsoring does not start here but only when the notifier calls
            // RegistrationConfirmation back.
            m_instrumentFailureNotifier.Register(m_instrumentFailureListenerMbr);
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Relies on OnApplicationConnectModels having set the notifier; it is cleared
            // afterwards, so a second disconnect without a connect would dereference null.
            m_instrumentFailureNotifier.Unregister(m_instrumentFailureListenerMbr);
            m_instrumentFailureNotifier = null;
        }

        #endregion 


        #region IInstrumentFailureListener Implementation

        void IInstrumentFailureListener.RegistrationConfirmation()
        {
            // Inside the class the simple name binds to the private method below, not to this
            // explicit interface implementation, so the lambda does not recurse.
            System.Action action = () => RegistrationConfirmation();

            m_invoker.BeginInvoke(action);
        }

        void IInstrumentFailureListener.UnregistrationConfirmation()
        {
            System.Action action = () => UnregistrationConfirmation();

            m_invoker.BeginInvoke(action);
        }

        void IInstrumentFailureListener.Notify(InstrumentFailureReason failureReason)
        {
            System.Action action = () => Notify(failureReason);

            // failureReason is captured by the lambda and read when the invoker runs it, after
            // this call has returned.
            m_invoker.BeginInvoke(action);
        }

        #endregion

        #region Private methods

        private void RegistrationConfirmation()
        {
            m_remotableObjectSponsor.StartSponsoring(m_instrumentFailureListenerMbr as MarshalByRefObject);
        }

        private void UnregistrationConfirmation()
        {
            m_remotableObjectSponsor.StopSponsoring(m_instrumentFailureListenerMbr as MarshalByRefObject);
        }

        private void Notify(InstrumentFailureReason failureReason)
        {
            // Only HighTemperature gets a message; every other reason skips straight to closing
            // the form.
            if (failureReason.Equals(InstrumentFailureReason.HighTemperature))
            {
                MessageBox.ShowWithKeypadNavigation(Properties.LanguageResources.HighTemperatureMessage, Properties.LanguageResources.HighTemperatureTitle,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs after the modal box is dismissed, so the user sees the message before the form
            // closes.
            m_mainFormService.GetMainForm().Close();
        }

        #endregion 
    }
}
