/*
 * Creates and removes confirmation tokens at run time. Register builds a new ConfirmationToken
 * under a numbered object ID, attaches its binary and text formatters, adds it to the database
 * object indexer, and wraps its controller in an intercepting proxy. The caller gets back a
 * browser holding the ID and the proxy. The unproxied controller is kept by object name so that
 * Unregister can deactivate it, drop it and remove the object from the indexer.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    internal sealed class ConfirmationTokenProvider : IConfirmationTokenProvider
    {
        private const string ConfirmationTokenIdString = "ConfirmationToken";
        private readonly IWorkContext m_workContext;
        /// <summary>
        /// Incremented before use, so the first token is numbered 1. It is never decreased, so
        /// names freed by Unregister are not reused.
        /// </summary>
        private int m_confirmationTokenCounter;
        /// <summary>
        /// Keyed by object name. It holds the real controller, not the proxy, so the deactivation
        /// in Unregister does not pass through the interceptors.
        /// </summary>
        private Dictionary<string, IActivationAware> m_controllers;

        internal ConfirmationTokenProvider(IWorkContext workContext)
        {
            m_workContext = workContext;
            m_controllers = new Dictionary<string, IActivationAware>();
        }

        #region IConfirmationTokenProvider Members

        public IConfirmationTokenBrowser Register()
        {
            m_confirmationTokenCounter++;
            // Example: the third call to Register produces the object name ConfirmationToken3.
            var confirmationTokenObjectID = new DbObjectID("Test1", "", ConfirmationTokenIdString + m_confirmationTokenCounter);
            var binFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();
            var binFormatter = new ConfirmationTokenBinaryFormatter(binFormatterFactory, confirmationTokenObjectID);
            var textFormatter = new ConfirmationTokenTextFormatter(textFormatterFactory);
            var dbObject = new ConfirmationToken();
            var attributedDbObj = new AttributedDbObject(dbObject, new DbObjectAttributes(confirmationTokenObjectID,
                                                                                           new DbObjectFormatterPair(
                                                                                               binFormatter, textFormatter)));
            // The object is indexed before its controller exists, so it can already be found when
            // the controller starts sending updates.
            m_workContext.Services.GetService<IInternalDbObjectIndexer>().AddObject(attributedDbObj);


            // The controller is activated immediately; Unregister is the only place in this class
            // that sets it back to false.
            var confirmationTokenController = new CtrlConfirmationToken(dbObject, m_workContext, confirmationTokenObjectID) { IsActivated = true };

            IProxyFactory proxyFactory = m_workContext.Services.GetService<IProxyFactory>();
            // Calls made through the returned browser pass the Validator, Monitor and NotifBundle
            // interceptors before they reach the controller.
            ICtrlConfirmationToken ControllerProxy =
                proxyFactory.CreateInterfaceProxyWithTarget<ICtrlConfirmationToken>(
                    confirmationTokenController,
                    new[] { InterceptorType.Validator, InterceptorType.Monitor, InterceptorType.NotifBundle },
                    ProxyGenerationHookType.CompleteCoverage,
                    new Type[]{});
            // Dictionary.Add throws if the name is already present; because the counter only
            // increases, names stay distinct within one provider.
            m_controllers.Add(confirmationTokenObjectID.ObjectName, confirmationTokenController);
            IConfirmationTokenBrowser confirmationTokenProxy = new ConfirmationTokenBrowser(confirmationTokenObjectID, ControllerProxy);
            return confirmationTokenProxy;
           
        }

        /// <summary>
        /// Expects a browser issued by this provider. An unknown name makes the dictionary lookup
        /// throw KeyNotFoundException before anything is changed. The steps run in order:
        /// deactivate, forget, then remove from the indexer.
        /// </summary>
        public void Unregister(IConfirmationTokenBrowser confirmationTokenbrowser)
        {            
            (m_controllers[confirmationTokenbrowser.ObjectId.ObjectName]).IsActivated = false;
            m_controllers.Remove(confirmationTokenbrowser.ObjectId.ObjectName);
            var indexer = m_workContext.Services.GetService<IInternalDbObjectIndexer>();
            indexer.RemoveObjects(new [] { confirmationTokenbrowser.ObjectId });
        }

        #endregion
    }
}
