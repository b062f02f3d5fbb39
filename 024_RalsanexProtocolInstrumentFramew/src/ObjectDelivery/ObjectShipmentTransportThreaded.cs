using System;
using System.Collections.Generic;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using Ralsanex.Protocol.Instrument.Framework.SwServices.Trace;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
    /// <summary>
    /// Transport that queues shipments and delivers them on a dedicated notification thread.
    /// </summary>
    sealed class ObjectShipmentTransportThreaded : IObjectShipmentTransport
    {
        /// <summary>
        /// Only an initial size; the queue grows past it.
        /// </summary>
        private const int InitialQueueCapacity = 5000;

        // Notification Queue
        private readonly Thread m_notificationthread;
        private readonly Queue<KeyValuePair<IObjectShipment, IObjectShipmentReceiver>> m_notificationQueue;
        /// <summary>
        /// Auto-reset, so several Set calls before the thread wakes give one wake-up; the thread
        /// then empties the whole queue.
        /// </summary>
        private readonly AutoResetEvent m_notificationQueueNewItemEvent;
        private readonly IOperationSynchronizationHelper m_operationSynchronizerHelper;
        private bool m_threadExitRequest;

        /// <summary>
        /// Emitted when an error is found on the notification thread.
        /// </summary>
        public event Action<Exception> ErrorFound;

        /// <summary>
        /// Initializes the notification queue and creates/starts the notification thread.
        /// </summary>
        public ObjectShipmentTransportThreaded(string transportThreadId, IOperationSynchronizationHelper operationSynchronizerHelper)
        {
            m_notificationthread = new Thread(new ThreadStart(SendShipmentThread));
            m_notificationthread.Name = transportThreadId;
            m_notificationthread.IsBackground = true;

            // Create the notification queue
            m_notificationQueue = new Queue<KeyValuePair<IObjectShipment, IObjectShipmentReceiver>>(InitialQueueCapacity);
            m_notificationQueueNewItemEvent = new AutoResetEvent(false);
            m_operationSynchronizerHelper = operationSynchronizerHelper;
            m_threadExitRequest = false;

            m_notificationthread.Start();
        }

        /// <summary>
        /// Checks the notification queue to see if empty.
        /// </summary>
        public bool IsNotificationQueueEmpty()
        {
            lock (m_notificationQueue)
            {
                return (m_notificationQueue.Count == 0);
            }
        }

        private bool IsNextShipmentQueued()
        {
            lock (m_notificationQueue)
            {
                return m_notificationQueue.Count > 0 && m_notificationQueue.Peek().Key != null;
            }
        }

        /// <summary>
        /// Queues the shipment for delivery on the notification thread.
        /// </summary>
        public void SendShipment(IObjectShipment shipment, IObjectShipmentReceiver shipmentReceiver)
        {
            lock (m_notificationQueue)
            {
                m_notificationQueue.Enqueue(new KeyValuePair<IObjectShipment, IObjectShipmentReceiver>(shipment, shipmentReceiver));
            }

            // Wake up the notification thread.
            m_notificationQueueNewItemEvent.Set();
        }

        /// <summary>
        /// This is the function that is used as the thread object.
        /// It waits for queued shipments, tries to acquire the API mutex without blocking,
        /// then delivers all the queued shipments.
        /// </summary>
        private void SendShipmentThread()
        {
            // The exit flag is checked only after a wake-up, which is why Dispose enqueues an
            // empty shipment.
            while (!m_threadExitRequest)
            {
                // Wait until somethig is put in the notification queue.
                m_notificationQueueNewItemEvent.WaitOne();

                bool m_fileTransferReady;
                bool m_mutexAcquired = false;

                do
                {
                    if (m_operationSynchronizerHelper != null)
                    {
                        // do whatever in your power to acquire the API mutex **without blocking**
                        // in order to deliver individual parts of the hardware maps.
                        m_mutexAcquired = m_operationSynchronizerHelper.ApiMutex.TryToAcquireMutex();

                        m_fileTransferReady = m_mutexAcquired || m_operationSynchronizerHelper.IsWaitingForCompletion;
                    }
                    else
                    {
                        m_fileTransferReady = true;
                    }

                    if (!m_fileTransferReady)
                    {
                        // Sleeps 1 ms between tries to avoid a busy spin.
                        Thread.Sleep(1);
                    }

                    // This loop is non-blocking because we don't want to block 
                    // the API from servicing the request.  If we just grab the mutex using
                    // the 'blocking' approach, we will never get around to delivering
                    // the hardware maps because we will always be second in line to run :)

                } while (!m_fileTransferReady);

                try
                {
                    // File transfer is ready.  The mutexAcquired will remain true for the rest of
                    // the function to insure smooth data transfer (absolute requirement to get the
                    // configuration updates back to the GUI.
                    KeyValuePair<IObjectShipment, IObjectShipmentReceiver> shipmentInfo;

                    // Send all the objects in the Notification Queue
                    try
                    {
                        // A pair with a null shipment marks the empty queue and ends the batch;
                        // the dummy item from Dispose ends it the same way.
                        for (shipmentInfo = GetShipmentInfoFromNotificationQueue();
                             shipmentInfo.Key != null;
                             shipmentInfo = GetShipmentInfoFromNotificationQueue())
                        {
                            using (TraceEntry.ScopedTrace("ObjectShipmentCourrier thread calls IObjectShipmentReceiver.OnReceive()",
                                "", TraceCategory.Notification))
                            {
                                if (shipmentInfo.Key != null && m_operationSynchronizerHelper != null)
                                {
                                    foreach (var objectParcelKV in shipmentInfo.Key)
                                    {
                                        // When the confirmation token object is in this shipment
                                        // and more are queued, this shipment goes to the back and
                                        // the next queued one is delivered first.
                                        if (objectParcelKV.Key.Equals(m_operationSynchronizerHelper.InternalConfirmationTokenBrowser.ObjectId)
                                            && IsNextShipmentQueued())
                                        {   // confirmation token object is the top one (ie: the latest modified object id from confirmation token and other objets), so deliver its remaining changes first
                                            // insert the previously dequeued shipment at the end of the queue
                                            lock (m_notificationQueue)
                                            {
                                                m_notificationQueue.Enqueue(shipmentInfo);
                                            }
                                            // refresh the shipment info with the confirmation token shipment to handle first
                                            shipmentInfo = GetShipmentInfoFromNotificationQueue();
                                            break;
                                        }
                                    }
                                }
                            }

                            // Deliver the Shipment
                            shipmentInfo.Value.OnReceive(shipmentInfo.Key);
                        }
                    }
                    catch (Exception exx)
                    {
                        // One failing receiver stops the rest of the batch; the remaining items
                        // wait for the next wake-up.
                        Action<Exception> handler = this.ErrorFound;

                        if (handler != null)
                        {
                            handler(exx);
                        }
                    }
                }
                finally
                {
                    // The mutex is released only if this thread took it, and only after the whole
                    // batch.
                    if (m_mutexAcquired)
                    {
                        // release the mutex because our file transfer ran for more than one shipment
                        m_operationSynchronizerHelper.ApiMutex.ReleaseMutex();
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the notfication infromation from the notification queue.
        /// </summary>
        private KeyValuePair<IObjectShipment, IObjectShipmentReceiver> GetShipmentInfoFromNotificationQueue()
        {
            KeyValuePair<IObjectShipment, IObjectShipmentReceiver> shipmentInfo;

            lock (m_notificationQueue)
            {
                if (m_notificationQueue.Count == 0)
                {
                    shipmentInfo = new KeyValuePair<IObjectShipment, IObjectShipmentReceiver>(null, null);
                }
                else
                {
                    shipmentInfo = m_notificationQueue.Dequeue();
                }
            }

            return shipmentInfo;
        }

        /// <summary>
        /// Close the notification thread.
        /// </summary>
        public void Dispose()
        {
            // Set before the wake-up so the loop exits after the current batch.
            m_threadExitRequest = true;

            // Unblock the thread if it is waiting to wake-up
            SendShipment(null, null);

            m_notificationthread.Join();
        }
    }
}
