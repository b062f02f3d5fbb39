/*
 * Keeps a registry of shipment managers by ID and, for each manager, the object warehouses created
 * against it. All of this is guarded by one lock on the manager map. A manager must be registered
 * before a warehouse can be created, checked or released for it. ReleaseWarehouse requires the
 * warehouse to be closable, which CanReleaseWarehouse reports. Each manager entry carries a
 * CountdownLock that is passed to every warehouse the entry creates. UnregisterShipmentManager
 * waits on that lock and removes the entry only once no warehouse remains, then disposes it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Application.ModelServices
{
    internal sealed class ObjectWarehouseManager : IObjectWarehouseManager, IShipmentManagerRegistration
    {
        /// <summary>
        /// Record for one manager: the manager itself, the countdown lock it shares with its
        /// warehouses, and its warehouses keyed by configuration. The manager's methods read and
        /// change Warehouses while holding the outer map lock.
        /// </summary>
        private sealed class ShipmentManagerInfo : IDisposable
        {        
            public IObjectShipmentManager ShipmentManager { get; private set; }

            /// <summary>
            /// Each ObjectWarehouse receives this at construction, and UnregisterShipmentManager
            /// waits on it.
            /// </summary>
            public CountdownLock ShipmentManagerLock { get; private set; }

            public IDictionary<IWarehouseConfiguration, IObjectWarehouseControl> Warehouses { get; private set; }

            public ShipmentManagerInfo(IObjectShipmentManager shipmentManager)
            {
                ShipmentManager = shipmentManager;
                ShipmentManagerLock = new CountdownLock();
                Warehouses = new Dictionary<IWarehouseConfiguration, IObjectWarehouseControl>();
            }

            /// <summary>
            /// Closes the countdown lock. UnregisterShipmentManager calls this only after the entry
            /// is removed and the final wait returns.
            /// </summary>
            public void Dispose()
            {
                ShipmentManagerLock.Close();
            }

            /// <summary>
            /// StreamWriter is opened with append set to true, so each call adds a UTC timestamp,
            /// the lock and warehouse counts, and each warehouse's own dump to the end of the file.
            /// </summary>
            public void DumpState(string dumpFilepath)
            {
                using (StreamWriter someWriter = new StreamWriter(dumpFilepath, true))
                {
                    someWriter.WriteLine(DateTime.UtcNow.ToString());
                    // One is subtracted from the value Lock returns, and Unlock follows at once,
                    // which pairs the hold this line takes.
                    someWriter.WriteLine(string.Format("ShipmentManager Lock Count: {0}, Warehouse Count: {1}", (ShipmentManagerLock.Lock() - 1).ToString(), Warehouses.Count));
                    ShipmentManagerLock.Unlock();

                    foreach (KeyValuePair<IWarehouseConfiguration, IObjectWarehouseControl> entry in Warehouses)
                    {
                        // Entries are added only by CreateWarehouse, which stores ObjectWarehouse
                        // instances, so the cast holds.
                        ObjectWarehouse objectWarehouse = (ObjectWarehouse)entry.Value;
                        objectWarehouse.DumpState(someWriter);
                    }

                    someWriter.WriteLine();
                }
            }
        }

        private readonly FrameworkTypes.IClientApplicationInfo m_applicationInfo;
        /// <summary>
        /// Maps each registered manager ID to its record. Every method locks on this dictionary
        /// before reading or changing it.
        /// </summary>
        private readonly IDictionary<ShipmentManagerID, ShipmentManagerInfo> m_shipmentManagers = new Dictionary<ShipmentManagerID, ShipmentManagerInfo>();

        public ObjectWarehouseManager(FrameworkTypes.IClientApplicationInfo applicationInfo)
        {
            m_applicationInfo = applicationInfo;
        }

        public void RegisterShipmentManager(ShipmentManagerID shipmentManagerID, IObjectShipmentManager shipmentManager)
        {
            lock (m_shipmentManagers)
            {
                // The ID is the dictionary key, so registering the same ID twice throws.
                Guard.ThrowIfTrue(m_shipmentManagers.ContainsKey(shipmentManagerID), new ApplicationException("Already contains this ShipmentManager !!!"));
                m_shipmentManagers.Add(shipmentManagerID, new ShipmentManagerInfo(shipmentManager));
            }
        }

        public void UnregisterShipmentManager(ShipmentManagerID shipmentManagerID)
        {
            ShipmentManagerInfo shipmentManagerInfo;
            lock (m_shipmentManagers)
            {
                // Unregistering an ID that is not registered throws.
                Guard.ThrowIfFalse(m_shipmentManagers.ContainsKey(shipmentManagerID), new ApplicationException("This ShipmentManager is not registered !!!"));
                shipmentManagerInfo = m_shipmentManagers[shipmentManagerID];
            }

            // The wait runs outside the map lock so that other threads can still call
            // ReleaseWarehouse and bring the count down. Waiting while holding the lock would
            // block those calls. The entry is removed under the map lock only once no warehouse
            // is left, so CreateWarehouse can still find the manager until that point.
            bool removed = false;
            // If CreateWarehouse adds a warehouse after Wait returns but before the map lock is
            // taken, Count is non-zero and the loop waits again.
            while (!removed)
            {
                shipmentManagerInfo.ShipmentManagerLock.Wait();
                lock (m_shipmentManagers)
                {
                    if (shipmentManagerInfo.Warehouses.Count == 0)
                    {
                        m_shipmentManagers.Remove(shipmentManagerID);
                        removed = true;
                    }
                }
            }

            // No new warehouse can be created now; wait for any close still holding the lock.
            shipmentManagerInfo.ShipmentManagerLock.Wait();

            // Release the ShipmentManageLock. This object won't be needed anymore.
            shipmentManagerInfo.Dispose();

            // The number of Warehouses should be 0 after the wait.
            Guard.ThrowIfFalse(shipmentManagerInfo.Warehouses.Count == 0, new ApplicationException("Still have warehouses after the wait!!."));
        }

        /// <summary>
        /// Looks up the manager named in the configuration, builds the warehouse with that manager
        /// and its lock, opens it and records it, all under the map lock.
        /// </summary>
        public IObjectWarehouse CreateWarehouse(IWarehouseConfiguration warehouseConfiguration, IObjectWarehouseUpdateReceiver objectWarehouseUpdateReceiver, IActionExecutionEngineQueue updateReceiverQueue)
        {
            lock (m_shipmentManagers)
            {
                ShipmentManagerInfo shipmentManagerInfo;

                // Once the entry has been removed, later calls that name this manager ID throw
                // here.
                if (!m_shipmentManagers.TryGetValue(warehouseConfiguration.ShipmentManagerID, out shipmentManagerInfo))
                {
                    Guard.Throw(new ApplicationException("The ShipmentManager specified in the WarehouseConfiguration is not currently registered !!!"));
                }

                // The configuration is the key, so a manager can hold at most one warehouse for
                // each configuration.
                Guard.ThrowIfTrue(shipmentManagerInfo.Warehouses.ContainsKey(warehouseConfiguration), new ApplicationException("The specified Warehouse already exists !!!"));

                // Create the object warehouse.
                ObjectWarehouse warehouse = new ObjectWarehouse(warehouseConfiguration,
                                                                shipmentManagerInfo.ShipmentManager,
                                                                shipmentManagerInfo.ShipmentManagerLock,
                                                                objectWarehouseUpdateReceiver,
                                                                updateReceiverQueue);

                // Open the object warehouse.
                warehouse.Open();

                // Stock it!
                shipmentManagerInfo.Warehouses.Add(warehouseConfiguration, warehouse);

                // The warehouse is returned already open and recorded. It is released through
                // ReleaseWarehouse with the same configuration.
                return warehouse;
            }
        }

        /// <summary>
        /// Removal and Close both happen under the map lock. If Close throws, the warehouse has
        /// already been taken out of the record.
        /// </summary>
        public void ReleaseWarehouse(IWarehouseConfiguration warehouseConfiguration, IActionExecutionEngineQueue asyncCloseExecutionEngine)
        {
            lock (m_shipmentManagers)
            {
                ShipmentManagerInfo shipmentManagerInfo;

                if (!m_shipmentManagers.TryGetValue(warehouseConfiguration.ShipmentManagerID, out shipmentManagerInfo))
                {
                    Guard.Throw(new ApplicationException("The ShipmentManager specified in the WarehouseConfiguration is not currently registered !!!"));
                }

                // The Warehouse must exist in the system.
                Guard.ThrowIfFalse(shipmentManagerInfo.Warehouses.ContainsKey(warehouseConfiguration), new ApplicationException("The specified Warehouse does not exist !!!"));

                // Get the object warehouse.
                IObjectWarehouseControl warehouse = shipmentManagerInfo.Warehouses[warehouseConfiguration];

                // The warehouse must be closable.
                Guard.ThrowIfFalse(warehouse.IsClosable, new ApplicationException("The Warehouse is not closable !!! A call to CanReleaseWarehouse must be made before calling this method !!!"));

                // Remove the warehouse from the system.
                shipmentManagerInfo.Warehouses.Remove(warehouseConfiguration);

                // Close the object warehouse.
                warehouse.Close(asyncCloseExecutionEngine);
            }
        }

        /// <summary>
        /// Performs the same lookups and throws the same exceptions as ReleaseWarehouse. It returns
        /// IsClosable and changes nothing.
        /// </summary>
        public bool CanReleaseWarehouse(IWarehouseConfiguration warehouseConfiguration)
        {
            lock (m_shipmentManagers)
            {
                ShipmentManagerInfo shipmentManagerInfo;

                if (!m_shipmentManagers.TryGetValue(warehouseConfiguration.ShipmentManagerID, out shipmentManagerInfo))
                {
                    Guard.Throw(new ApplicationException("The ShipmentManager specified in the WarehouseConfiguration is not currently registered !!!"));
                }

                // The Warehouse must exist in the system.
                Guard.ThrowIfFalse(shipmentManagerInfo.Warehouses.ContainsKey(warehouseConfiguration), new ApplicationException("The specified Warehouse does not exist !!!"));

                // Get the object warehouse.
                IObjectWarehouseControl warehouse = shipmentManagerInfo.Warehouses[warehouseConfiguration];

                // Return true if the Warehouse is closable.
                return warehouse.IsClosable;
            }
        }
    }
}
