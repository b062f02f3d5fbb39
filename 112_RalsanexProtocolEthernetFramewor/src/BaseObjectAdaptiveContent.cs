using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// This class by benefiting from the base <see cref="AdaptiveContent{TContent,TModelProvider}"/> implementation, hides the additional
    /// complexity to handle associate adpative content when working with base objects instead of models.
    /// </summary>
    /// <typeparam name="TContent">Content type.</typeparam>
    /// <typeparam name="TModelProvider">Model provider type.</typeparam>
    public abstract class BaseObjectAdaptiveContent<TContent, TModelProvider> : AdaptiveContent<TContent, TModelProvider>
        where TContent : class, IAdaptiveContent where TModelProvider : class, IModelProvider
    {
        #region Private fields

        /// <summary>
        /// The key is the base object, so each one can be registered at most once per connection.
        /// </summary>
        private readonly Dictionary<IBaseObject, BaseObjectNotifier> m_listOfBaseObjectNotification = new Dictionary<IBaseObject, BaseObjectNotifier>();

        /// <summary>
        /// Indicate whether the content notification should be notified in case where all base objects return false when received.
        /// </summary>
        private bool m_initialized;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="invokable">Form invokable.</param>
        protected BaseObjectAdaptiveContent(IInvokable invokable)
        {
            Guard.ThrowIfParamNull(invokable, "invokable");
            Invokable = invokable;
        }

        #endregion

        #region Private properties

        private IInvokable Invokable { get; set; }

        private bool IsConnected { get; set; }

        private bool AreModelsRegisteredForNotifications { get; set; }

        #endregion

        #region Protected methods

        /// <summary>
        /// A derived class should implement and call <see cref="RegisterBaseObjectForNotification"/> in order to define the list of BaseObjects to listen.
        /// </summary>
        [CoverageExclude]
        protected abstract void OnRegisterBaseObjectForNotification(TModelProvider modelProvider);

        #endregion

        #region Base overridden methods

        protected sealed override void OnConnectModels(TModelProvider modelProvider)
        {
            // Reset on every connect, so the first notification after a connect always raises
            // ContentChanged.
            m_initialized = false;

            Guard.ThrowIfTrue(IsConnected, new ApplicationException("Models should NOT be already connected !!!"));
            
            OnRegisterBaseObjectForNotification(modelProvider);

            // This flag, not IsConnected, gates the forwarder; it is raised before the notifiers
            // start so their first notifications get through.
            AreModelsRegisteredForNotifications = true;

            foreach (var baseObjectNotifier in m_listOfBaseObjectNotification)
            {
                baseObjectNotifier.Value.OnConnectModels();
            }

            // IsConnected is only set at the end, so an exception during registration leaves the
            // next connect allowed.
            IsConnected = true;
        }

        protected sealed override void OnDisconnectModels()
        {
            Guard.ThrowIfFalse(IsConnected, new ApplicationException("Models should BE connected !!!"));

            // IsConnected is cleared first; notifications are cut off only when
            // AreModelsRegisteredForNotifications is cleared below.
            IsConnected = false;

            foreach (var baseObjectNotifier in m_listOfBaseObjectNotification)
            {
                baseObjectNotifier.Value.OnDisconnectModels();
            }
            m_listOfBaseObjectNotification.Clear();

            AreModelsRegisteredForNotifications = false;

            m_initialized = false;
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
        protected void RegisterBaseObjectForNotification(IBaseObject baseObject, AdaptiveContentModelReceivedHandler handler)
        {
            Guard.ThrowIfParamNull(baseObject, "baseObject");
            Guard.ThrowIfParamNull(handler, "handler");

            if (m_listOfBaseObjectNotification.ContainsKey(baseObject))
            {
                throw new InvalidOperationException("BaseObject already added.");
            }

            var handlerForwarder = new ModelReceivedHandler(cloneObject =>
            {
                if (!AreModelsRegisteredForNotifications)
                {
                    return; // From the moment we have been notified until the monitoring is mostly done, a disconnect could occur.
                }

                Guard.ThrowIfParamNull(handler, "handler"); // This will never be null !!!

                var notificationResult = handler(cloneObject);

                // ContentChanged fires when a handler returns true, and also once on the first
                // notification after connect even if it returns false. For example, results false,
                // false, true raise it on the first and third calls only.
                if (notificationResult || !m_initialized)
                {
                    RaiseContentChanged();

                    m_initialized = true;
                }
            });

            var baseObjectNotifier = new BaseObjectNotifier((IBaseObjectNotification)baseObject, handlerForwarder, Invokable);

            m_listOfBaseObjectNotification.Add(baseObject, baseObjectNotifier);
        }

        #endregion
    }
}
