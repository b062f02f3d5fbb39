/*
 * Holds a registration with the test portal's confirmation token provider and exposes the token's
 * controller and a model ID built from its object ID. Activate and Deactivate must alternate:
 * calling either twice in a row throws ApplicationException. Both properties throw while the
 * provider is not activated.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    public class InstrumentModelOperationManagerModelProvider : IInstrumentModelOperationManagerModelProvider
    {
        #region variables

        private readonly ICtrlTestPortal m_testPortal;
        private readonly IModelPublicationFactory m_modelPublicationFactory;
        /// <summary>
        /// The browser, model ID and controller are set together in Activate and cleared in
        /// Deactivate.
        /// </summary>
        private IConfirmationTokenBrowser m_confirmationTokenBrowser;
        private IModelID m_confirmationTokenModelID;
        private ICtrlConfirmationToken m_confirmationTokenCtrl;

        #endregion variables

        #region constructors

        public InstrumentModelOperationManagerModelProvider(ICtrlTestPortal testPortal, IModelPublicationFactory modelPublicationFactory)
            : base()
        {
            Guard.ThrowIfParamNull(testPortal, "testPortal");
            Guard.ThrowIfParamNull(modelPublicationFactory, "modelPublicationFactory");
            m_testPortal = testPortal;
            m_modelPublicationFactory = modelPublicationFactory;
        }

        #endregion constructors

        #region properties

        public bool IsActivated { get; private set; }

        public ICtrlConfirmationToken CtrlConfirmationToken
        {
            get
            {
                Guard.ThrowIfParamNull(m_confirmationTokenCtrl, "m_confirmationTokenCtrl");
                return m_confirmationTokenCtrl;
            }
        }

        public IModelID ConfirmationTokenID
        {
            get
            {
                Guard.ThrowIfParamNull(m_confirmationTokenModelID, "m_confirmationTokenModelID");
                return m_confirmationTokenModelID;
            }
        }

        #endregion properties

        #region methods

        public void Activate()
        {
            Guard.ThrowIfTrue(IsActivated, new ApplicationException("Is already activated !!!"));
            m_confirmationTokenBrowser = m_testPortal.ConfirmationTokenProvider.Register();
            m_confirmationTokenModelID = m_modelPublicationFactory.CreateModelID(m_confirmationTokenBrowser.ObjectId);
            m_confirmationTokenCtrl = m_confirmationTokenBrowser.Controller;
            // The flag is set last, so if registration or ID creation throws, the provider stays
            // deactivated and Activate can be called again.
            IsActivated = true;
        }

        public void Deactivate()
        {
            Guard.ThrowIfFalse(IsActivated, new ApplicationException("Was not activated !!!"));
            // ID and controller are cleared first, so both properties throw from this point on.
            m_confirmationTokenModelID = null;
            m_confirmationTokenCtrl = null;
            try
            {
                // A NonFatalBaseException from Unregister is swallowed so deactivation still
                // completes; any other exception propagates and leaves IsActivated true.
                m_testPortal.ConfirmationTokenProvider.Unregister(m_confirmationTokenBrowser);
            }
            catch (NonFatalBaseException)
            {
            }
            m_confirmationTokenBrowser = null;
            IsActivated = false;
        }

        #endregion methods
    }
}
