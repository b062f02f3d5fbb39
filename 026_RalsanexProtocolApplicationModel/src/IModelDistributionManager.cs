using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Used to control model distribution.
    /// IMPORTANT: May be destroyed (removed from the container, hence casting an exception when requested) 
    /// if the DebugLockAndDisplayState is manually set to true unless CSM is its own SM.
    /// </summary>
    public interface IModelDistributionController
    {
        /// <summary>
        /// Registers the listener that receives shipment delivery notifications.
        /// </summary>
        void EnableDeliveryNotifications(IModelDistributionNotificationListener notificationListener);

        /// <summary>
        /// Needs to be called before the ConnectModels of the controllers processors, in order to give the models
        /// a chance to tell where they have to receive their delivery.
        /// </summary>
        /// <param name="modelRecipientType">The type of Model Recipient (ex: model processor task, deliveried model interested by the delivery of other models...)</param>
        void BeginConnectModels(Type modelRecipientType);

        /// <summary>
        /// Needs to be called after the ConnectModels of the controllers processors, in order to give the models
        /// a chance to launch their initial first delivery request.
        /// </summary>
        void EndConnectModels();

        /// <summary>
        /// Needs to be called once we close the controllers connection so that a deliver request can no longer occur on a disconnected processors.
        /// </summary>
        void DisconnectModels();
    }

    /// <summary>
    /// Used to manage the model orders.
    /// </summary>
    public interface IModelDistributionManager : IModelDistributionController, IModelDistributionOrder, IModelShipmentReceiver, IDisposable
    {
    }

    /// <summary>
    /// Model distribution manager factory.
    /// </summary>
    public interface IModelDistributionManagerFactory : ITypedFactory
    {
        IModelDistributionManager CreateModelDistributionManager();
    }

    /// <summary>
    /// Shipment notifications: begin and end come in pairs around each delivery, and the others
    /// report the state of first deliveries.
    /// </summary>
    public interface IModelDistributionNotificationListener
    {
        void OnBeginShipmentDelivery();
        void OnEndShipmentDelivery();

        /// <summary>
        /// Tells the receiver that all models of the shipment has been delivered once and once only.
        /// It means that all models has been shipped at least once.
        /// </summary>
        void OnAllModelsDeliveredOnce();

        /// <summary>
        /// Tells the receiver that some models of the shipment are pending their first delivery.
        /// Here we don't care to notify each model delivery pair so that some models could have been
        /// delivered 1, 2 or more times already.
        /// </summary>
        void OnSomeModelsPendingFirstDelivery();
    }

    /// <summary>
    /// Changes to the order of models take effect only when ApplyOrderModifications is called.
    /// </summary>
    public interface IModelDistributionOrder
    {
        /// <summary>
        /// Adds to the current order of models to distribute.
        /// </summary>
        void Add(IDistributionDescription distributionDescription);

        /// <summary>
        /// Removes from the current order of models to distribute.
        /// </summary>
        /// <remarks>If the added model previously
        /// was to be delivered, then this will first cause a delivery
        /// of the model before it is removed out of the distribution</remarks>
        void Remove(IModelID modelID);

        /// <summary>
        /// This will apply all the modifications done to the order of models.
        /// </summary>
        /// <remarks>If the model being modified
        /// was to be delivered, then this will first cause a delivery
        /// of the associated model before it applies changes to the order</remarks>
        void ApplyOrderModifications();

        /// <summary>
        /// Returns the models that have been previously added for distribution.
        /// </summary>
        IList<IModelID> CurrentlyOrderedModels { get; }
    }
}
