/*
 * Keeps the set of models a UI consumer has ordered from an IModelDistributor and hands each
 * incoming parcel to that model's handler. Callers may first enable notifications, then call
 * BeginConnectModels, queue Add calls, and call EndConnectModels, which opens an account and sends
 * the queued order. Once started, Add and Remove queue further changes, which
 * ApplyOrderModifications pushes to the distributor. Shipments come back through OnReceive:
 * Included parcels are delivered on the invoker's thread, and Removed statuses confirm pending
 * removals. Stopping queues removal of every ordered model and closes the account once all
 * removals are confirmed, with m_lock guarding the tables OnReceive touches.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Provides basic functionality for delivering Models to the UI
    /// </summary>
    internal sealed class ModelDistributionManager : IModelDistributionManager
                                            , IModelDistributionController
                                            , IModelDistributionOrder
                                            , IModelShipmentReceiver
    {
        private readonly IModelDistributor m_modelDistributor;
        private readonly IInvokable m_invoker;
        /// <summary>
        /// Adds queued by Add, keyed by model ID and sent by the next ApplyOrderModifications.
        /// </summary>
        private readonly IDictionary<IModelID, IDistributionDescription> m_pendingModelsToAdd;
        private readonly IList<IModelID> m_pendingModelsToRemove;
        /// <summary>
        /// A handler stays until the distributor reports its model Removed, and stays beyond that
        /// if the model was ordered again meanwhile. Included parcels arriving before that report
        /// still find their handler.
        /// </summary>
        private readonly IDictionary<IModelID, ModelReceivedHandler> m_modelReceivers;
        /// <summary>
        /// Every ordered model, mapped to whether at least one of its parcels has been delivered;
        /// entries start false.
        /// </summary>
        private readonly IDictionary<IModelID, bool> m_currentListOfModelsAdded;
        /// <summary>
        /// Removals sent to the distributor but not yet confirmed by a Removed status; a stop waits
        /// until this list is empty.
        /// </summary>
        private readonly IList<IModelID> m_currentListOfModelsBeingRemoved;
        private readonly object m_lock;
        private ModelOrderAccountID m_accountId;
        /// <summary>
        /// m_modelsConnecting is set between Begin and EndConnectModels, m_distributionIsStarted
        /// from EndConnectModels until the account is closed, and m_distributionIsStopping while
        /// removal confirmations are awaited.
        /// </summary>
        private bool m_distributionIsStarted;
        private bool m_distributionIsStopping;
        private bool m_modelsConnecting;
        /// <summary>
        /// Cleared as soon as stopping begins, so deliveries already posted to the UI thread are
        /// dropped.
        /// </summary>
        private bool m_deliveryEnabled;
        /// <summary>
        /// Last state reported to the listener; the listener is only called when this changes.
        /// </summary>
        private bool m_allModelsDeliveredOnce;
        private Type m_modelRecipientType;
        private IModelDistributionNotificationListener m_notificationListener;

        public ModelDistributionManager(IModelDistributor modelDistributor, IInvokable invoker)
        {
            Guard.ThrowIfParamNull(modelDistributor, "modelDistributor");
            Guard.ThrowIfParamNull(invoker, "invoker");
            m_modelDistributor = modelDistributor;
            m_invoker = invoker;
            m_pendingModelsToAdd = new Dictionary<IModelID, IDistributionDescription>();
            m_pendingModelsToRemove = new List<IModelID>();
            m_modelReceivers = new Dictionary<IModelID, ModelReceivedHandler>();
            m_currentListOfModelsAdded = new Dictionary<IModelID, bool>();
            m_currentListOfModelsBeingRemoved = new List<IModelID>();
            m_lock = new object();
        }

        #region IDisposable Members

        /// <summary>
        /// A manager released while its models are still connected stops its distribution, so that
        /// its account is closed: the distributor waits for every account to close before it shuts
        /// down.
        /// </summary>
        public void Dispose()
        {
            // If a stop is already pending, nothing more is needed: the account closes when the
            // last Removed status arrives.
            if (m_distributionIsStarted && !m_distributionIsStopping)
            {
                StopDistribution();
            }
        }

        #endregion

        #region IModelDistributionOrder Members

        void IModelDistributionOrder.Add(IDistributionDescription distributionDescription)
        {
            // Adds may be queued while connecting, to be sent by EndConnectModels, or while
            // started.
            Guard.ThrowIfFalse(m_modelsConnecting || m_distributionIsStarted, new ApplicationException("Adding models is allowed only after BeginConnectModels, and before DisconnectModels !!"));
            Guard.ThrowIfTrue(m_distributionIsStopping, new ApplicationException("Models cannot be added while disconnecting from distribution!"));
            Guard.ThrowIfParamNull(distributionDescription, "distributionDescription");
            // Duplicates are checked only against pending adds. An ID already in the current order
            // passes here but throws from the dictionary Add in ApplyOrderModifications.
            Guard.ThrowIfTrue(m_pendingModelsToAdd.ContainsKey(distributionDescription.DeliveryDescription.ModelID), new ApplicationException("Model already in pending list !!!"));
            m_pendingModelsToAdd.Add(distributionDescription.DeliveryDescription.ModelID, distributionDescription);
        }

        void IModelDistributionOrder.Remove(IModelID modelID)
        {
            // Unlike Add, removal cannot be queued during the connecting phase.
            Guard.ThrowIfFalse(m_distributionIsStarted, new ApplicationException("Removing models is allowed only between EndConnectModels and DisconnectModels !!"));
            Guard.ThrowIfTrue(m_distributionIsStopping, new ApplicationException("Models cannot be removed while disconnecting from distribution!"));
            Guard.ThrowIfParamNull(modelID, "objectID");
            Guard.ThrowIfTrue(m_pendingModelsToRemove.Contains(modelID), new ApplicationException("Model already in pending list !!!"));
            m_pendingModelsToRemove.Add(modelID);
        }

        void IModelDistributionOrder.ApplyOrderModifications()
        {
            Guard.ThrowIfFalse(m_distributionIsStarted, new ApplicationException("Applying Order modifications is allowed only between EndConnectModels and DisconnectModels !!"));
            Guard.ThrowIfTrue(m_distributionIsStopping, new ApplicationException("Orders cannot be changed while disconnecting from distribution!"));
            ApplyOrderModifications();
        }

        IList<IModelID> IModelDistributionOrder.CurrentlyOrderedModels
        {
            // A copy is returned, so callers get a snapshot that includes models still awaiting
            // their first delivery.
            get { return new List<IModelID>(m_currentListOfModelsAdded.Keys); }
        }

        #endregion

        #region IModelDistributionController Members

        void IModelDistributionController.EnableDeliveryNotifications(IModelDistributionNotificationListener notificationListener)
        {
            // Must be called before BeginConnectModels, and only once, since the listener is never
            // cleared.
            Guard.ThrowIfTrue(m_modelsConnecting || m_distributionIsStarted, new ApplicationException("Models are already connected, or the model connection process has already been started !!"));
            Guard.ThrowIfParamNotNull(m_notificationListener, "DeliveryNotifications already enabled !!!");
            Guard.ThrowIfParamNull(notificationListener, "Must supply a Listener !!!");
            m_notificationListener = notificationListener;
        }

        void IModelDistributionController.BeginConnectModels(Type modelRecipientType)
        {
            // Must not be currently disconnecting from the Model Distributor
            // Must not be already connected
            // Must not be already in process of connecting
            m_modelRecipientType = modelRecipientType;
            Guard.ThrowIfTrue(m_distributionIsStopping, new ApplicationException("The model disconnection process is still in progress. Cannot re-connect now !!!"));
            Guard.ThrowIfTrue(m_modelsConnecting || m_distributionIsStarted, new ApplicationException("Models are already connected, or the model connection process has already been started !!"));
            m_modelsConnecting = true;
        }

        void IModelDistributionController.EndConnectModels()
        {
            // Must not be already connected
            // BeginConnectModels Must have been called
            Guard.ThrowIfTrue(m_distributionIsStarted, new ApplicationException("The model connection process has already completed !!"));
            Guard.ThrowIfFalse(m_modelsConnecting, new ApplicationException("You must call BeginConnectModels before this method !!"));
            // Adds queued during the connecting phase are sent to the distributor inside
            // StartDistribution.
            StartDistribution();
            m_modelsConnecting = false;
        }

        void IModelDistributionController.DisconnectModels()
        {
            // Must be already connected
            // Must not be currently disconnecting
            Guard.ThrowIfFalse(m_distributionIsStarted, new ApplicationException("Models must be connected before being disconnected !!"));
            Guard.ThrowIfTrue(m_distributionIsStopping, new ApplicationException("The model disconnection process has already started!"));
            StopDistribution();
        }

        #endregion

        #region IModelShipmentReceiver Members

        /// <summary>
        /// The lock is taken briefly per entry, and handlers are run later by PerformDelivery
        /// outside it. Each entry pairs a model ID with its status.
        /// </summary>
        void IModelShipmentReceiver.OnReceive(IModelShipment shipmentReceived)
        {
            var modelsToDeliver = new List<ModelToDeliver>();

            foreach (KeyValuePair<IModelID, ParcelStatus> p in shipmentReceived)
            {
                ParcelStatus s = p.Value;
                switch(s)
                {
                    case ParcelStatus.Included:
                        ModelReceivedHandler receiver;
                        lock(m_lock)
                        {
                            // The dictionary indexer throws KeyNotFoundException for a model that
                            // has no registered handler.
                            receiver = m_modelReceivers[p.Key];
                        }
                        modelsToDeliver.Add(new ModelToDeliver(p.Key, shipmentReceived.GetParcels(p.Key), receiver));
                        break;

                    case ParcelStatus.Removed:
                        lock(m_lock)
                        {
                            m_currentListOfModelsBeingRemoved.Remove(p.Key);
                            // A model that was removed and then ordered again is back in the added
                            // table, so its newly registered handler is kept.
                            if (!m_currentListOfModelsAdded.ContainsKey(p.Key))
                            {
                                m_modelReceivers.Remove(p.Key);
                            }
                            // During a stop of two models, the first Removed leaves one pending
                            // and the second leaves zero, which closes the account.
                            if (m_distributionIsStopping && m_currentListOfModelsBeingRemoved.Count == 0)
                            {
                                CloseAccountAndStop();
                            }
                        }
                        break;

                    default:
                        Guard.Throw(new ApplicationException("An unknown ParcelStatus was received !!! What should we do ?"));
                        break;
                }
            }

            if (modelsToDeliver.Count > 0)
            {
                // When called off the invoker's thread, BeginInvoke posts the delivery
                // asynchronously, and OnReceive returns without waiting for the handlers.
                if (m_invoker.InvokeRequired)
                {
                    // post to UI thread
                    DeliveryHandler del = PerformDelivery;
                    m_invoker.BeginInvoke(del, new object[] {modelsToDeliver});
                }
                else 
                {
                    PerformDelivery(modelsToDeliver);
                }
            }
        }

        #endregion

        /// <summary>
        /// Captures one model's parcels and handler at receive time, so delivery needs no lock.
        /// </summary>
        private sealed class ModelToDeliver
        {
            public ModelToDeliver(IModelID modelID, IList<ObjectParcel> parcelList, ModelReceivedHandler receiver)
            {
                ModelID = modelID;
                ParcelList = parcelList;
                Receiver = receiver;
            }

            public IModelID ModelID { get; private set; }

            public IList<ObjectParcel> ParcelList { get; private set; }

            public ModelReceivedHandler Receiver { get; private set; }
        }

        private delegate void DeliveryHandler(IList<ModelToDeliver> modelsToDeliver);

        /// <summary>
        /// Removals are processed before adds, so a model queued in both ends up ordered. When this
        /// is called from StopDistribution, m_lock is already held and the C# lock simply
        /// re-enters.
        /// </summary>
        private void ApplyOrderModifications()
        {
            IList<IDeliveryDescription> viewItemsToAdd = new List<IDeliveryDescription>();
            lock (m_lock)
            {
                foreach (IModelID p in m_pendingModelsToRemove)
                {
                    m_currentListOfModelsAdded.Remove(p);
                    m_currentListOfModelsBeingRemoved.Add(p);
                }

                foreach (var p in m_pendingModelsToAdd)
                {
                    // Dictionary.Add throws if the ID is already ordered. The false value marks
                    // the model as not yet delivered.
                    m_currentListOfModelsAdded.Add(p.Key, false);
                    // The indexer overwrites any handler left over from an earlier removal that
                    // has not yet been confirmed.
                    m_modelReceivers[p.Key] = p.Value.Receiver;
                    viewItemsToAdd.Add(p.Value.DeliveryDescription);
                }
            }
            if (m_pendingModelsToRemove.Count > 0)
            {
                m_modelDistributor.RemoveModelsFromOrder(m_accountId, m_pendingModelsToRemove);
            }

            if (viewItemsToAdd.Count > 0)
            {
                m_modelDistributor.AddModelsToOrder(m_accountId, viewItemsToAdd);
            }

            // New undelivered models turn the state false, while removing the only undelivered
            // model can turn it true.
            UpdateAllModelsDeliveredOnceState();

            m_pendingModelsToAdd.Clear();
            m_pendingModelsToRemove.Clear();
        }

        private void StartDistribution()
        {
            // The manager passes itself, and shipments for this account arrive through OnReceive;
            // the order is applied afterwards because it needs the account ID.
            m_accountId = m_modelDistributor.OpenAccount(this, m_modelRecipientType);
            m_distributionIsStarted = true;
            m_deliveryEnabled = true;
            ApplyOrderModifications();
        }

        private void StopDistribution()
        {
            // Disabled first so PerformDelivery ignores shipments posted before the stop.
            m_deliveryEnabled = false;

            // Pending adds are discarded, and every currently ordered model is queued for removal;
            // earlier unconfirmed removals are already in the being-removed list.
            m_pendingModelsToAdd.Clear();
            m_pendingModelsToRemove.Clear();
            foreach (var item in m_currentListOfModelsAdded)
            {
                m_pendingModelsToRemove.Add(item.Key);
            }

            lock(m_lock)
            {
                ApplyOrderModifications();
                // If nothing was ordered, the account closes at once. Otherwise the stopping flag,
                // set under the lock, lets OnReceive close the account when the last Removed
                // arrives.
                if (m_currentListOfModelsBeingRemoved.Count == 0)
                {
                    CloseAccountAndStop();
                }
                else
                {
                    m_distributionIsStopping = true;
                }
            }
        }

        private void CloseAccountAndStop()
        {
            // CloseAccount runs on a thread-pool thread, so this method returns without waiting,
            // even when it runs inside OnReceive under m_lock. The ID is handed over before the
            // field is nulled.
            ThreadPool.QueueUserWorkItem(CloseAccountAsynchronous, m_accountId);
            m_accountId = null;
            // Resetting both flags lets BeginConnectModels start a new connection cycle.
            m_distributionIsStarted = false;
            m_distributionIsStopping = false;
        }

        private void CloseAccountAsynchronous(object stateInfo)
        {
            try
            {
                m_modelDistributor.CloseAccount(stateInfo as ModelOrderAccountID);
            }
            catch (Exception e)
            {
                // Failures are only warned about, since an exception left unhandled on a
                // thread-pool thread would end the process.
                Guard.Warn(e);
            }
        }

        private void PerformDelivery(IList<ModelToDeliver> modelsToDeliver)
        {
            if (m_deliveryEnabled)
            {
                if (m_notificationListener != null)
                {
                    m_notificationListener.OnBeginShipmentDelivery();
                }
                foreach (ModelToDeliver m in modelsToDeliver)
                {
                    // Each parcel goes to the handler in list order. A model removed meanwhile
                    // still receives its parcels but is no longer tracked as delivered.
                    foreach (ObjectParcel p in m.ParcelList)
                    {
                        m.Receiver(m.ModelID, p.Data);
                        if (m_currentListOfModelsAdded.ContainsKey(m.ModelID))
                        {
                            m_currentListOfModelsAdded[m.ModelID] = true;
                        }
                    }
                }
                if (m_notificationListener != null)
                {
                    m_notificationListener.OnEndShipmentDelivery();
                }

                UpdateAllModelsDeliveredOnceState();
            }
        }

        /// <summary>
        /// True only when at least one model is ordered and every one has had a delivery; an empty
        /// order counts as not delivered. For example, with three models and two delivered the
        /// state is false, and the third delivery flips it to true and calls
        /// OnAllModelsDeliveredOnce.
        /// </summary>
        private void UpdateAllModelsDeliveredOnceState()
        {
            bool allModelsShipped = false;
            if (m_currentListOfModelsAdded.Count > 0)
            {
                allModelsShipped = true;
                foreach (KeyValuePair<IModelID, bool> p in m_currentListOfModelsAdded)
                {
                    if (!p.Value)
                    {
                        allModelsShipped = false;
                        break;
                    }
                }
            }

            if (m_allModelsDeliveredOnce != allModelsShipped)
            {
                m_allModelsDeliveredOnce = allModelsShipped;

                if (m_notificationListener != null)
                {
                    if (m_allModelsDeliveredOnce)
                    {
                        m_notificationListener.OnAllModelsDeliveredOnce();
                    }
                    else
                    {
                        m_notificationListener.OnSomeModelsPendingFirstDelivery();
                    }
                }
            }
        }
    }
}
