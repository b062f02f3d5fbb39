/*
 * Base model processor that, when the application connects models, stores the model provider and
 * lets the derived class register the base objects to watch. It then marks models connected,
 * starts each registered notifier and calls the derived connect hook. Disconnect runs in reverse:
 * the derived hook first, then the connected flag is cleared, every notifier is stopped, the
 * registrations are dropped and the provider is reset. Each registered handler is wrapped so that
 * notifications arriving while models are disconnected are ignored, and every notifier is given
 * the stored invokable.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public abstract class DbBaseObjectModelObjectProcessor<TModelProvider> : DbModelObjectProcessor<TModelProvider> where TModelProvider : IModelProvider
    {
        #region Private fields

        /// <summary>
        /// Keyed by base object, so a base object can be registered only once per connection; the
        /// dictionary is cleared on disconnect, so OnRegisterBaseObjectForNotification must
        /// register again on each connect.
        /// </summary>
        private readonly Dictionary<IBaseObject, BaseObjectNotifier> m_listOfBaseObjectNofification = new Dictionary<IBaseObject, BaseObjectNotifier>();

        #endregion

        #region Constructor

        protected DbBaseObjectModelObjectProcessor(IModelDistributionManagerFactory modelDistributionManager, IInvokable invokable)
            : base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(invokable, "invokable");
            Invokable = invokable;
        }

        #endregion

        #region Protected properties

        protected IInvokable Invokable { get; private set; }

        /// <summary>
        /// Model provider.
        /// </summary>
        protected TModelProvider ModelProvider { get; private set; }

        /// <summary>
        /// Tell if the model is connected.
        /// </summary>
        protected bool IsModelsConnected { get; set; }

        #endregion

        #region IModelObjectProcessor overridden methods

        protected sealed override void OnApplicationConnectModels(TModelProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            ModelProvider = modelProvider;

            // Registration happens before IsModelsConnected is set and before the notifiers start,
            // so derived code may already use ModelProvider here while no handler can yet run
            // through the forwarder.
            OnRegisterBaseObjectForNotification();

            // Set before the notifiers start, so the first notifications they deliver pass the
            // forwarder's connected check.
            IsModelsConnected = true;

            foreach (var baseObjectNotifier in m_listOfBaseObjectNofification)
            {
                baseObjectNotifier.Value.OnConnectModels();
            }

            OnAppConnectModels(ModelProvider);
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // The derived hook runs while models are still marked connected and the provider is
            // still set.
            OnAppDisconnectModels();

            IsModelsConnected = false;

            foreach (var baseObjectNotifier in m_listOfBaseObjectNofification)
            {
                baseObjectNotifier.Value.OnDisconnectModels();
            }
            m_listOfBaseObjectNofification.Clear();

            ModelProvider = default(TModelProvider);
        }


        [CoverageExclude]
        protected virtual void OnAppConnectModels(TModelProvider modelProvider)
        {

        }

        [CoverageExclude]
        protected virtual void OnAppDisconnectModels()
        {

        }
        [CoverageExclude]
        protected virtual void OnRegisterBaseObjectForNotification()
        {

        }

        #endregion

        #region Protected methods
        /// <summary>
        /// This method will register to the specified <paramref name="baseObject"/>.
        /// Registered base objects will be notified whenever received through <paramref name="handler"/>.
        /// </summary>
        /// <param name="baseObject">Base object listened.</param>
        /// <param name="handler">Handler to perform when model received.</param>
        /// <exception cref="InvalidOperationException">Thrown if specified <paramref name="baseObject"/> is already registered.</exception>
        protected void RegisterBaseObjectForNotification(IBaseObject baseObject, ModelReceivedHandler handler)
        {
            Guard.ThrowIfParamNull(baseObject, "baseObject");
            Guard.ThrowIfParamNull(handler, "handler");

            if (m_listOfBaseObjectNofification.ContainsKey(baseObject))
            {
                throw new InvalidOperationException("BaseObject already added.");
            }

            var handlerForwarder = new ModelReceivedHandler(cloneObject =>
            {
                // A notification queued before disconnect can arrive after IsModelsConnected was
                // cleared; it is dropped here rather than reaching the derived handler.
                if (!IsModelsConnected)
                {
                    return; // From the moment we have been notified until the monitoring is mostly done, a disconnect could occur.
                }

                Guard.ThrowIfParamNull(handler, "handler"); // This will never be null !!!

                handler(cloneObject);
            });

            var baseObjectNotifier = new BaseObjectNotifier((IBaseObjectNotification)baseObject, handlerForwarder, Invokable);

            m_listOfBaseObjectNofification.Add(baseObject, baseObjectNotifier);
        }

        #endregion
    }
}
