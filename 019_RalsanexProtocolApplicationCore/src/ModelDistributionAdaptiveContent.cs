using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The base class from which all user interfaces should use in order for container to support models manager mechanism
    /// </summary>
    /// <typeparam name="TContent">The content where to contain the data models</typeparam>
    /// <typeparam name="TModelProvider">The type of the model provider where models are peaked from</typeparam>
    public abstract class ModelDistributionAdaptiveContent<TContent, TModelProvider> : AdaptiveContent<TContent, TModelProvider>, IModelDistributionNotificationListener
        where TContent : class, IAdaptiveContent
        where TModelProvider : class, IModelProvider
    {
        /// <summary>
        /// Id from UserInputBlocker for the current connect. OnAllModelsDeliveredOnce hands it to
        /// Unblock, and it is reset to 0 once BlockAndWait returns.
        /// </summary>
        private int m_userBlockerID;

        /// <summary>
        /// Stays false until every registered model has arrived once. Until then, per-model changes
        /// do not raise ContentChanged.
        /// </summary>
        private bool m_notifyContentChangeEnabled;

        private IModelDistributionManager m_modelDistributionManager;
        /// <summary>
        /// A new manager is created from this factory on every connect, so a reconnect never reuses
        /// the one dropped on disconnect.
        /// </summary>
        private readonly IModelDistributionManagerFactory m_modelDistributionManagerFactory;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="userInputBlocker">An User input Blocker</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager</param>
        protected ModelDistributionAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManagerFactory)
        {
            Guard.ThrowIfParamNull(modelDistributionManagerFactory, "modelDistributionManagerFactory");
            Guard.ThrowIfParamNull(userInputBlocker, "userInputBlocker");
            ModelsNotification = new Dictionary<IModelID, ModelNotification>();
            m_modelDistributionManagerFactory = modelDistributionManagerFactory;
            UserInputBlocker = userInputBlocker;
        }

        private IUserInputBlocker UserInputBlocker { get; set; }

        private Dictionary<IModelID, ModelNotification> ModelsNotification { get; set; }

        /// <summary>
        /// Called when model distribution is connecting models
        /// </summary>
        /// <param name="modelProvider">Gets the data model associated to this UI Part</param>
        protected sealed override void OnConnectModels(TModelProvider modelProvider)
        {
            // Order matters. Notifications are enabled before models are registered so that no
            // first-delivery event is missed. DoConnectModels runs between Begin and End because
            // AddModelForNotification needs the manager already set.
            m_userBlockerID = UserInputBlocker.GetNewId();
            m_modelDistributionManager = m_modelDistributionManagerFactory.CreateModelDistributionManager();
            m_modelDistributionManager.EnableDeliveryNotifications(this);
            m_modelDistributionManager.BeginConnectModels(GetType());
            DoConnectModels(modelProvider);
            m_modelDistributionManager.EndConnectModels();
            // User input stays blocked under this id until OnAllModelsDeliveredOnce unblocks it.
            UserInputBlocker.BlockAndWait(m_userBlockerID);
            m_userBlockerID = 0;
        }

        /// <summary>
        /// Gets a domain specific implementation of the model distribution activation method.
        /// </summary>
        /// <param name="modelProvider"></param>
        [CoverageExcludeAttribute]
        protected abstract void DoConnectModels(TModelProvider modelProvider);

        /// <summary>
        /// Called when model distribution is disconnecting models
        /// </summary>
        protected sealed override void OnDisconnectModels()
        {
            // Must follow OnConnectModels, because the manager is null before then. Once it is
            // cleared here, adding or removing models throws until the next connect.
            m_modelDistributionManager.DisconnectModels();
            ModelsNotification.Clear();
            m_modelDistributionManager = null;
        }

        /// <summary>
        /// Called when model distribution is starting a shipment delivery
        /// </summary>
        void IModelDistributionNotificationListener.OnBeginShipmentDelivery()
        {
        }

        /// <summary>
        /// Called when model distribution is ending a shipment delivery
        /// </summary>
        void IModelDistributionNotificationListener.OnEndShipmentDelivery()
        {
            OnEndShipmentDelivery();
        }

        /// <summary>
        /// Called when model distribution has delivered all the models registered for notification
        /// </summary>
        void IModelDistributionNotificationListener.OnAllModelsDeliveredOnce()
        {
            // The flag is set before the hook, so model changes made during the hook also raise
            // ContentChanged. A single raise then covers everything suppressed during the first
            // delivery. Input is released only after that.
            m_notifyContentChangeEnabled = true;
            OnAllModelsDeliveredOnce();
            RaiseContentChanged();
            UserInputBlocker.Unblock(m_userBlockerID);
        }

        /// <summary>
        /// Called when model distribution has started to send models but not all of them have been received
        /// </summary>
        void IModelDistributionNotificationListener.OnSomeModelsPendingFirstDelivery()
        {
            // Suppresses ContentChanged again until all models have been delivered once more.
            m_notifyContentChangeEnabled = false;
        }

        /// <summary>
        /// Applies the modifications of the configured model distribution (Applicable only when allow model distribution assembly is TRUE,
        /// otherwise the method has no effect)
        /// </summary>
        protected void ApplyModificationModelDistribution()
        {
            ModelDistributionOrder.ApplyOrderModifications();
        }


        /// <summary>
        /// Indicates that the model with the specified id must not be notify anymore (Applicable only when allow model distribution assembly is TRUE,
        /// otherwise the method has no effect)
        /// </summary>
        /// <param name="modelID">the id of the model</param>
        protected void RemoveModelFromNotification(IModelID modelID)
        {
            // Removing an id that is not in the dictionary is a no-op. Through
            // ModelDistributionOrder, it still throws when not connected.
            ModelsNotification.Remove(modelID);
            ModelDistributionOrder.Remove(modelID);
        }

        /// <summary>
        /// Adds the specified model ID to the receiver content in order to be receive notifications of this model (Applicable only when allow model distribution assembly is TRUE,
        /// otherwise the method has no effect)
        /// </summary>
        /// <param name="description">The delivery description of model to deliver</param>
        /// <param name="handler">The handler of the received model</param>
        protected void AddModelForNotification(IDeliveryDescription description, AdaptiveContentModelReceivedHandler handler)
        {
            // A duplicate ModelID makes Dictionary.Add throw. The lambda uses description.ModelID
            // and ignores the id passed in by the distribution.
            Guard.ThrowIfTrue(description.ModelID == null, new ApplicationException("Model ID is null. Did you forget to assign the model ID in the scenario model publisher 'PublishAdaptiveContentModels' method."));
            ModelsNotification.Add(description.ModelID, new ModelNotification(handler));
            ModelDistributionOrder.Add(Distribution.Of(description.ModelID).To((modelID, model) => OnModelChanged(description.ModelID, model)).At(description.Rate).When(description.Conditions));
        }

        /// <summary>
        /// The manager is the distribution order. Access throws while disconnected.
        /// </summary>
        private IModelDistributionOrder ModelDistributionOrder
        {
            get
            {
                Guard.ThrowIfTrue(m_modelDistributionManager == null, new ApplicationException("Model distribution must first be enabled!"));
                return m_modelDistributionManager;
            }
        }

        private void OnModelChanged(IModelID modelID, IDbObject model)
        {
            // The handler returns true only when it changed the content's state.
            var contentChanged = ModelsNotification[modelID].Notify(model);
            if (contentChanged && m_notifyContentChangeEnabled)
            {
                RaiseContentChanged();
            }
        }

        /// <summary>
        /// Called when model distribution is ending a shipment delivery
        /// </summary>
        protected virtual void OnEndShipmentDelivery()
        {
        }

        /// <summary>
        /// Called when model distribution is ending a complete delivery of all the models registered for notification
        /// </summary>
        protected virtual void OnAllModelsDeliveredOnce()
        {
        }

        private sealed class ModelNotification
        {
            private readonly AdaptiveContentModelReceivedHandler Handler;

            public ModelNotification(AdaptiveContentModelReceivedHandler handler)
            {
                Handler = handler;
            }

            public bool Notify(IDbObject model)
            {
                return Handler.Invoke(model);
            }
        }
    }
}
