using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;


namespace Ralsanex.Protocol.Application.ModelServices
{
	/// <summary>
	/// Routes model requests from client accounts to shared warehouses. External calls must come
	/// from the constructing thread; all account and warehouse state is touched only on the worker
	/// engine, so the dictionaries need no locking.
	/// </summary>
	internal sealed class ModelDistributor : IModelDistributor, IDisposable, IObjectWarehouseUpdateReceiver
	{
		private sealed class OpenAccountArgs : EventArgs
		{
			public OpenAccountArgs(IModelOrderAccount account) { Account = account ; }
			public IModelOrderAccount Account { get; private set ; }
		}

		private sealed class CloseAccountArgs : EventArgs
		{
			public CloseAccountArgs(ModelOrderAccountID accountID) { AccountID = accountID ; }
			public ModelOrderAccountID AccountID { get; private set ; }
		}

		private sealed class AddToAccountArgs : EventArgs
		{
			public AddToAccountArgs(ModelOrderAccountID accountID, IList<IDeliveryDescription> modelsToAdd)
			{
				AccountID = accountID ;
				Models    = new List<IDeliveryDescription>(modelsToAdd) ;
			}

			public ModelOrderAccountID        AccountID { get; private set ; }
			public IList<IDeliveryDescription> Models    { get; private set ; }
		}

		private sealed class RemoveFromAccountArgs : EventArgs
		{
			public RemoveFromAccountArgs(ModelOrderAccountID accountID, IList<IModelID> modelsToRemove)
			{
				AccountID = accountID ;
				Models    = new List<IModelID>(modelsToRemove) ;
			}

			public ModelOrderAccountID AccountID { get; private set ; }
			public IList<IModelID>     Models    { get; private set ; }
		}

		private sealed class ModelDeliveryArgs : EventArgs
		{
			public ModelDeliveryArgs(IModelShipment shipment, IModelShipmentReceiver receiver)
			{
				Shipment = shipment ;
				Receiver = receiver ;
			}

			public IModelShipment          Shipment { get; private set ; }
			public IModelShipmentReceiver Receiver { get; private set ; }
		}

		public ModelDistributor(IObjectWarehouseManager warehouseManager, IActionExecutionEngine workerExecEngine, IActionExecutionEngine modelDeliveryExecEngine, IActionExecutionEngine warehouseCloseExecEngine)
		{
			Guard.ThrowIfParamNull((object) warehouseManager, "warehouseManager") ;
			Guard.ThrowIfParamNull((object) workerExecEngine, "workerExecEngine") ;
			Guard.ThrowIfParamNull((object) modelDeliveryExecEngine, "modelDeliveryExecEngine") ;
			Guard.ThrowIfParamNull((object) warehouseCloseExecEngine, "warehouseCloseExecEngine") ;

			m_warehouseManager = warehouseManager ;
			// This is the thread ID which we expect all external calls to come from...
			// It will be verified for all calls coming from the outside world.
			m_authorizedThreadID = Thread.CurrentThread.ManagedThreadId ;

			// Create a counter lock that will be used to stall distributor all accounts have been
			// closed and that a call to dispose have been issued. This lock will be released
			// each time an account is closed...
			m_allAccountClosedLock = new CountdownLock() ;

			m_workerExecEngine = workerExecEngine ;
			m_workerExecEngine.Initialize(true) ;
			m_modelDeliveryExecEngine = modelDeliveryExecEngine ;
			m_modelDeliveryExecEngine.Initialize(true) ;
			m_warehouseCloseExecEngine = warehouseCloseExecEngine ;
			m_warehouseCloseExecEngine.Initialize(true) ;

			// Enqueue the worker detection as a bootstrap so we can backtrack later
			// and recognise an unauthorized call from another thread...
			m_workerExecEngine.Enqueue(new CallbackAction<EventArgs>(RememberWorkerThreadID, EventArgs.Empty)) ;
		}

		public void Dispose()
		{
			ValidateThreadIsAuthorized() ;

			// We will wait for all account to be closed before being allowed to shut down our object.
			m_allAccountClosedLock.Wait() ;
			// Wait blocks until every Lock from OpenAccount has been matched by an Unlock in
			// DoCloseAccount. Disposing with an account still open blocks here.
			m_allAccountClosedLock.Close() ;

			// Shut down the private execution engine
			m_workerExecEngine.Stop(true) ;
			// All three engines are stopped before any is shut down, so no engine is torn down
			// while another may still queue work onto it.
			m_warehouseCloseExecEngine.Stop(true) ;
			m_modelDeliveryExecEngine.Stop(true) ;
			m_workerExecEngine.Shutdown() ;
			m_warehouseCloseExecEngine.Shutdown() ;
			m_modelDeliveryExecEngine.Shutdown() ;
		}

		public ModelOrderAccountID OpenAccount(IModelShipmentReceiver shipmentReceiver, Type modelRecipientType)
		{
			ValidateThreadIsAuthorized() ;

			IModelOrderAccount account ;
			// The ID is taken on the caller's thread and returned before the account is
			// registered. Later calls using it stay valid only because the worker engine runs
			// queued actions in order.
			account = new ModelOrderAccount(m_accountIdentifier++, shipmentReceiver, modelRecipientType) ;
			// Counted before the open is queued, so a Dispose that arrives before
			// CompleteOpenAccount runs still waits for this account to be closed.
			m_allAccountClosedLock.Lock() ;
			m_workerExecEngine.Enqueue(new CallbackAction<OpenAccountArgs>(CompleteOpenAccount, new OpenAccountArgs(account))) ;
			return account.ID ;
		}

		public void CloseAccount(ModelOrderAccountID accountID)
		{
			// No thread check here, unlike the other public calls, so this can be queued from any
			// thread. An unknown ID throws later on the worker thread, not in the caller.
			m_workerExecEngine.Enqueue(new CallbackAction<CloseAccountArgs>(DoCloseAccount, new CloseAccountArgs(accountID))) ;
		}

		public void AddModelsToOrder(ModelOrderAccountID accountID, IList<IDeliveryDescription> modelsToAdd)
		{
			ValidateThreadIsAuthorized() ;

			m_workerExecEngine.Enqueue(new CallbackAction<AddToAccountArgs>(DoAddModels, new AddToAccountArgs(accountID, modelsToAdd))) ;
		}

		public void RemoveModelsFromOrder(ModelOrderAccountID accountID, IList<IModelID> modelsToRemove)
		{
			ValidateThreadIsAuthorized() ;

			m_workerExecEngine.Enqueue(new CallbackAction<RemoveFromAccountArgs>(DoRemoveModels, new RemoveFromAccountArgs(accountID, modelsToRemove))) ;
		}

		public void OnReceive(IWarehouseConfiguration warehouseConfiguration, IObjectShipment objectShipment)
		{
			// This method is only to be called from a callback initiated by the warehouse.
			// If this is not the case, it will be treated as bug...
			Guard.ThrowIfFalse
				(
				 m_warehouseDeliveryAuthorizedThreadID == Thread.CurrentThread.ManagedThreadId,
				 new ApplicationException("The Warehouse should call this receiver only from within the supplied ActionExecutionEngine !!!")
				) ;

			// Forward the delivery to those that have requested the objects
			foreach (KeyValuePair<ModelOrderAccountID, IModelOrderAccount> kvp in m_clientAccounts)
			{
				// A fresh shipment per account; only accounts that get at least one parcel are
				// notified.
				IModelShipment modelShipment = new ModelShipment() ;

				// Determine if this account has any requirements for the model...
				foreach (KeyValuePair<IDbObjectID, ParcelStatus> objectKvp in objectShipment)
				{
					// Ignore any parcels that are not really being delivered
					if (objectKvp.Value != ParcelStatus.Included)
						continue ;

					// Convert the DbObjetID to a ModelID then...
					IModelID modelID = new ModelID(warehouseConfiguration.ShipmentManagerID, objectKvp.Key) ;

					// Is This model being shipped to this account
					if (kvp.Value.ContainsModel(modelID) == false)
						continue ;

					// Will this client accept DB objects meeting the current warehouse description?
					IDeliveryDescription deliveryDescription = kvp.Value.GetDeliveryDescription(modelID) ;

					// Ignore this if the contents of the warehouse do not satisfy the detailed warehouse configuration requirements
					if (WarehouseConfiguration.AreMatching(warehouseConfiguration, deliveryDescription) == false)
						continue ;

					// Ignore this if the delivery description contains conditions, since these can only
					// be taken care of by the model requester itself...
					if (deliveryDescription.Conditions != null)
						continue ;

					// We have all the attributes - so add them to the model shipment...
					modelShipment.AddParcel(modelID, objectShipment.GetParcels(objectKvp.Key)) ;
				}

				if (modelShipment.IsEmpty == false)
				{
					m_modelDeliveryExecEngine.Enqueue(new CallbackAction<ModelDeliveryArgs>(DoModelDelivery, new ModelDeliveryArgs(modelShipment, kvp.Value.ShipmentReceiver))) ;
				}
			} // Next client account

			// Transfer ownership of the warehouse...
			// We back check with the warehouse manager to see if it is OK to really release this warehouse.
			// It might want to withold the warehouse for a re-use...
			foreach (KeyValuePair<IDbObjectID, ParcelStatus> objectKvp in objectShipment)
			{
				// Detect a request to remove an object from the warehouse...
				if (objectKvp.Value == ParcelStatus.Removed)
				{
					// m_warehouses is changed here while the outer loop walks objectShipment, not
					// m_warehouses, so the enumeration is not invalidated.
					RemoveClosableWarehouse(warehouseConfiguration) ;
					break ;
				}
			}
		}
		private void RememberWorkerThreadID(EventArgs eventArgs)
		{
			// The first time we get here, we are informed of the managed thread ID which will be calling us.
			// Since all our request arrive from the same thread, then this also tells us from which thread
			// we expect calls from the warehouse, since they are threaded through our supplied worker engine...
			// This value will then be validated against us being called from the warehouse delivery mechanism.
			m_warehouseDeliveryAuthorizedThreadID = Thread.CurrentThread.ManagedThreadId ;
		}

		private void CompleteOpenAccount(OpenAccountArgs args)
		{
			m_clientAccounts.Add(args.Account.ID, args.Account) ;
		}

		private void DoCloseAccount(CloseAccountArgs args)
		{
			IModelOrderAccount account = GetAndValidateAccount(args.AccountID) ;
			// Removed before Close so no delivery loop in OnReceive can see an account that is
			// closing.
			m_clientAccounts.Remove(args.AccountID) ;
			account.Close() ;
			// Balances the Lock taken in OpenAccount; it is reached only if the account existed,
			// because GetAndValidateAccount throws first.
			m_allAccountClosedLock.Unlock() ;
		}

		private void DoAddModels(AddToAccountArgs args)
		{
			IModelOrderAccount account = GetAndValidateAccount(args.AccountID) ;
			// The account learns the models before the warehouse is asked, so a delivery the
			// warehouse sends back through OnReceive can already match this account.
			account.AddModels(args.Models) ;

			IDictionary<IWarehouseConfiguration, IList<IDbObjectID>> objectIDsPerWarehouse = SortObjectsPerWarehouse(args.Models) ;
			// Immediately feed what is already available
			IModelShipment modelShipment = new ModelShipment() ;
			foreach (KeyValuePair<IWarehouseConfiguration, IList<IDbObjectID>> kvp in objectIDsPerWarehouse)
			{
				AddObjectsToWarehouse(kvp.Key, kvp.Value, modelShipment) ;
			}

			// Only send a delivery query if we had any warehouse available with some models...
			if (modelShipment.IsEmpty == false)
			{
				// Deliveries go through a separate engine so client handlers never run on, or
				// block, the worker thread.
				m_modelDeliveryExecEngine.Enqueue(new CallbackAction<ModelDeliveryArgs>(DoModelDelivery, new ModelDeliveryArgs(modelShipment, account.ShipmentReceiver))) ;
			}
		}

		private void DoRemoveModels(RemoveFromAccountArgs args)
		{
			IModelOrderAccount account = GetAndValidateAccount(args.AccountID) ;
			// The descriptions are looked up before account.RemoveModels at the end; the other
			// order would leave nothing to look up.
			IDictionary<IWarehouseConfiguration, IList<IDbObjectID>> objectIDsPerWarehouse = SortObjectsPerWarehouse(args.Models, account) ;
			foreach (KeyValuePair<IWarehouseConfiguration, IList<IDbObjectID>> kvp in objectIDsPerWarehouse)
			{
				RemoveObjectsFromWarehouse(kvp.Key, kvp.Value) ;
			}

			// Each requested model is confirmed as removed, whether or not the warehouse held it.
			IModelShipment modelShipment = new ModelShipment() ;
			// Send an answer to the caller to confirm that the models are being released
			foreach (IModelID modelID in args.Models)
			{
				modelShipment.MarkParcelAsRemoved(modelID) ;
			}

			// Only send a delivery query if we had any warehouse available with some models...
			// Use a ModelShipment with parcels marked as removed...
			if (modelShipment.IsEmpty == false)
			{
				m_modelDeliveryExecEngine.Enqueue(new CallbackAction<ModelDeliveryArgs>(DoModelDelivery, new ModelDeliveryArgs(modelShipment, account.ShipmentReceiver))) ;
			}

			// Runs after the removal shipment has been queued, so OnReceive, also on the worker
			// thread, cannot drop these models in between.
			account.RemoveModels(args.Models) ;
		}

		private void DoModelDelivery(ModelDeliveryArgs args)
		{
			// Notify the client with a delivery to delivery what it requested
			args.Receiver.OnReceive(args.Shipment) ;
		}

		/// <summary>
		/// Groups object IDs by the warehouse they map to. Two descriptions with equal
		/// configurations share one list, which depends on IWarehouseConfiguration equality.
		/// Example: three models, two in configuration A and one in B, give {A: [o1, o2], B: [o3]}.
		/// An empty list gives an empty map.
		/// </summary>
		private static IDictionary<IWarehouseConfiguration, IList<IDbObjectID>> SortObjectsPerWarehouse(IList<IDeliveryDescription> deliveryDescriptions)
		{
			IDictionary<IWarehouseConfiguration, IList<IDbObjectID>> objectIDsPerWarehouse = new Dictionary<IWarehouseConfiguration, IList<IDbObjectID>>() ;
			foreach (IDeliveryDescription deliveryDescription in deliveryDescriptions)
			{
				// Which Warehouse does this model belong to ? ?
				IWarehouseConfiguration warehouseConfiguration = WarehouseConfiguration.CreateFromDeliveryDescription(deliveryDescription) ;
				IList<IDbObjectID> objectIDs ;
				if (objectIDsPerWarehouse.TryGetValue(warehouseConfiguration, out objectIDs) == false)
				{
					objectIDs = new List<IDbObjectID>() ;
					objectIDsPerWarehouse.Add(warehouseConfiguration, objectIDs) ;
				}

				objectIDs.Add(deliveryDescription.ModelID.ObjectID) ;
			}

			return objectIDsPerWarehouse ;
		}

		/// <summary>
		/// Same grouping as above, but the descriptions come from the account. Each model must have
		/// been added to it.
		/// </summary>
		private static IDictionary<IWarehouseConfiguration, IList<IDbObjectID>> SortObjectsPerWarehouse(IList<IModelID> models, IModelOrderAccount account)
		{
			IDictionary<IWarehouseConfiguration, IList<IDbObjectID>> objectIDsPerWarehouse = new Dictionary<IWarehouseConfiguration, IList<IDbObjectID>>() ;
			foreach (IModelID modelID in models)
			{
				IDeliveryDescription deliveryDescription = account.GetDeliveryDescription(modelID) ;
				// Which Warehouse does this model belong to ? ?
				IWarehouseConfiguration warehouseConfiguration = WarehouseConfiguration.CreateFromDeliveryDescription(deliveryDescription) ;
				IList<IDbObjectID> objectIDs ;
				if (objectIDsPerWarehouse.TryGetValue(warehouseConfiguration, out objectIDs) == false)
				{
					objectIDs = new List<IDbObjectID>() ;
					objectIDsPerWarehouse.Add(warehouseConfiguration, objectIDs) ;
				}

				objectIDs.Add(deliveryDescription.ModelID.ObjectID) ;
			}

			return objectIDsPerWarehouse ;
		}

		private void AddObjectsToWarehouse(IWarehouseConfiguration warehouseConfiguration, IList<IDbObjectID> objectIDs, IModelShipment modelsAlreadyReceived)
		{
			// See if it already exists...
			IObjectWarehouse warehouse ;
			if (m_warehouses.TryGetValue(warehouseConfiguration, out warehouse) == false)
			{
				// The warehouse manager receives the callback receiver in the CTOR...
				warehouse = m_warehouseManager.CreateWarehouse(warehouseConfiguration, this, m_workerExecEngine) ;
				m_warehouses.Add(warehouseConfiguration, warehouse) ;
			}

			IObjectShipment objectShipment = new ObjectShipment() ;
			// The warehouse fills objectShipment with objects it already holds; anything else
			// arrives later through OnReceive.
			warehouse.AddObjects(objectIDs, objectShipment) ;

			// If the warehouse send us back anything that is already available - then mark it for
			// delivery to the client...
			if (objectShipment.IsEmpty == false)
			{
				// Forward the delivery to those that have requested the objects
				foreach (KeyValuePair<IDbObjectID, ParcelStatus> kvp in objectShipment)
				{
					// Convert the DbObjetID to a ModelID then...
					IModelID modelID = new ModelID(warehouseConfiguration.ShipmentManagerID, kvp.Key) ;
					// The parcels are per objects
					modelsAlreadyReceived.AddParcel(modelID, objectShipment.GetParcels(kvp.Key)) ;
				}
			}
		}

		private void RemoveObjectsFromWarehouse(IWarehouseConfiguration warehouseConfiguration, IList<IDbObjectID> objectIDs)
		{
			// The indexer throws KeyNotFoundException if the warehouse was already released or
			// never created.
			IObjectWarehouse warehouse = m_warehouses[warehouseConfiguration] ;
			warehouse.RemoveObjects(objectIDs) ;
		}

		private void RemoveClosableWarehouse(IWarehouseConfiguration warehouseConfiguration)
		{
			// The manager may keep the warehouse for reuse. In that case it also stays in
			// m_warehouses.
			if (m_warehouseManager.CanReleaseWarehouse(warehouseConfiguration))
			{
				m_warehouses.Remove(warehouseConfiguration) ;
				// Released on its own engine so closing a warehouse does not hold up the worker.
				m_warehouseManager.ReleaseWarehouse(warehouseConfiguration, m_warehouseCloseExecEngine) ;
			}
		}

		private IModelOrderAccount GetAndValidateAccount(ModelOrderAccountID accountID)
		{
			IModelOrderAccount account ;
			if (m_clientAccounts.TryGetValue(accountID, out account) == false)
			{
				// Guard.Throw is expected to throw, so account is never null past this point.
				Guard.Throw(new ArgumentException(String.Format("Account ID:{0} has not been created for this distributor.", accountID.ID), "accountID")) ;
			}

			return account ;
		}

		private void ValidateThreadIsAuthorized()
		{
			if (m_authorizedThreadID != Thread.CurrentThread.ManagedThreadId)
			{
				throw new InvalidOperationException(String.Format("Expecting call from thread ID:{0} but received from thread ID{1}", m_authorizedThreadID, Thread.CurrentThread.ManagedThreadId)) ;
			}
		}

		#region Debug

		public void DumpState(StreamWriter writer)
		{
			// Writes once per instance; later calls do nothing.
			if (m_hasAlreadyDumpedState == false)
			{
				writer.WriteLine(String.Format("------------ ModelDistributor Dump -------------")) ;
				writer.WriteLine(String.Format("Client Account Count: {0}, Warehouse Count {1}", m_clientAccounts.Count, m_warehouses.Count)) ;
				writer.WriteLine(String.Format("Worker Engine Idle: {0}, Warehouse Close Engine Idle: {1}, Model Delivery Engine Idle: {2}", m_workerExecEngine.IsIdle, m_warehouseCloseExecEngine.IsIdle, m_modelDeliveryExecEngine.IsIdle)) ;
				writer.WriteLine(String.Format("Worker Engine Stopped: {0}, Warehouse Close Engine Stopped: {1}, Model Delivery Engine Stopped: {2}", m_workerExecEngine.IsStopped, m_warehouseCloseExecEngine.IsStopped, m_modelDeliveryExecEngine.IsStopped)) ;
				foreach (KeyValuePair<ModelOrderAccountID, IModelOrderAccount> kvp in m_clientAccounts)
				{
					((ModelOrderAccount) kvp.Value).DumpState(writer) ;
				}

				m_hasAlreadyDumpedState = true ;
			}
		}
		#endregion

		private readonly    IObjectWarehouseManager m_warehouseManager ;
		private readonly    CountdownLock         m_allAccountClosedLock ;
		private readonly    IActionExecutionEngine m_workerExecEngine ;
		private readonly    IActionExecutionEngine m_modelDeliveryExecEngine ;
		private readonly    IActionExecutionEngine m_warehouseCloseExecEngine ;
		private readonly Dictionary<ModelOrderAccountID, IModelOrderAccount> m_clientAccounts = new Dictionary<ModelOrderAccountID, IModelOrderAccount>() ;
		private readonly Dictionary<IWarehouseConfiguration, IObjectWarehouse> m_warehouses     = new Dictionary<IWarehouseConfiguration, IObjectWarehouse>() ;
		/// <summary>
		/// Starts at 1 and grows by one per OpenAccount.
		/// </summary>
		private          uint             m_accountIdentifier = 1 ;
		private readonly int              m_authorizedThreadID ;
		private          int              m_warehouseDeliveryAuthorizedThreadID ;
		private          bool             m_hasAlreadyDumpedState ;
	}
}
