/*
 * Keeps a registry of shipment accounts, each owning a courier that forwards database object
 * changes to a receiver. The manager subscribes to the object provider, and OnReceive routes each
 * changed object that an account has ordered to that account's courier, either at once or on a
 * delayed shipment. Delayed shipments are driven by per-frequency clocks held on a main timer.
 * Provider registration is shared across accounts: an object is registered when the first account
 * orders it and unregistered once no account holds it. Dispose blocks until the account dictionary
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.ObjectDelivery;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.ObjectDelivery
{
	sealed class ObjectShipmentManager : MarshalByRefObject, IObjectShipmentManager, IObjectShipmentManagerForInstrument, IObjectShipmentManagerBase, IDbObjectReceiver, IDisposable
	{
		/// <summary>
		/// Guards m_accounts, m_accountIdentifier and m_postponeImmediateNotification;
		/// m_clocksLocker guards m_clocks.
		/// </summary>
		private readonly object m_accountsLocker = new object();
		private readonly object m_clocksLocker = new object();

		private readonly IObjectShipmentFactory m_objectShipmentFactory;
		private readonly IObjectProvider m_objectProvider;
		private IOperationSynchronizationHelper m_operationSynchronizerHelper;

		private readonly Dictionary<ObjectShipmentAccountID,IObjectShipmentAccount> m_accounts;
		/// <summary>
		/// One clock per frequency, shared by every delayed-delivery courier subscribed with that
		/// frequency.
		/// </summary>
		private readonly Dictionary<UInt32, IObjectShipmentClock> m_clocks;
		/// <summary>
		/// Next account number, read and incremented under m_accountsLocker, starting at 0.
		/// </summary>
		private UInt32 m_accountIdentifier;

		/// <summary>
		/// Set by ValidateClosingState once m_isClosing is true and no account remains, releasing
		/// Dispose.
		/// </summary>
		private readonly AutoResetEvent m_closingWaitHandle;
		private bool m_isClosing;
		private readonly IObjectShipmentMainTimer m_mainTimer;
		/// <summary>
		/// Nesting counter for PostponeImmediateNotification; external accounts hold back immediate
		/// shipments while it is above zero.
		/// </summary>
		private int m_postponeImmediateNotification;

	    private ObjectShipmentTransportThreaded m_objectShipmentTransportThreaded;

		public ObjectShipmentManager(IObjectShipmentFactory factory, IObjectProvider objectProvider)
		{
			Guard.ThrowIfParamNull(factory, "factory");
			Guard.ThrowIfParamNull(objectProvider, "objectProvider");

			m_objectShipmentFactory = factory;
			m_objectProvider = objectProvider;
			// From here on OnReceive may be called; Dispose undoes this subscription.
			m_objectProvider.SubscribeForObjectChanged(this);

            m_mainTimer = m_objectShipmentFactory.CreateObjectShipmentMainTimer();
			m_accounts = new Dictionary<ObjectShipmentAccountID, IObjectShipmentAccount>();
			m_clocks = new Dictionary<uint, IObjectShipmentClock>();

            m_closingWaitHandle = new AutoResetEvent(false);
			m_postponeImmediateNotification = 0;
		}

		#region IObjectShipmentManager members
		ObjectShipmentAccountID IObjectShipmentManager.OpenAccount(IObjectShipmentConfiguration shipmentConfiguration, IObjectShipmentReceiver objectShipmentReceiver)
		{
            ObjectShipmentAccountID accountId = OpenGeneralAccount(
                AccountType.External,
            	shipmentConfiguration,
				objectShipmentReceiver);

			return accountId;
		}

		void IObjectShipmentManagerBase.CloseAccount(ObjectShipmentAccountID accountID)
		{
			IObjectShipmentAccount account;

			lock (m_accountsLocker)
			{
				// An unknown ID is reported through Guard.Throw before Close or Remove run.
				account = GetAndValidateAccount(accountID);
				account.Close();
				m_accounts.Remove(accountID);
			}

            // Done after leaving the accounts lock, using the configuration of the account already
            // removed.
            if (account.Configuration.Mode == ObjectShipmentConfigurationMode.DelayedDelivery)
			{
				UnsubscribeCourrierFromClock(account.Courrier, account.Configuration.Frequency);
			}

			// Lets a pending Dispose wake up when this was the last account.
			ValidateClosingState();
		}

		void IObjectShipmentManagerBase.AddObjectsToShipment(ObjectShipmentAccountID accountID, IList<IDbObjectID> objectsIDToAdd)
		{
			// Objects no other account orders are registered so the provider starts reporting
			// them. Objects another account already tracks are sent their last copy at once.
			// Example: A orders X, then B adds X and Y; Y is registered and X gets a first update.
			var account = GetAndValidateAccount(accountID);
			var objectsToRegister = new List<IDbObjectID>();
			var objectsToSendToShipment = new List<IDbObjectID>();

			lock (m_accountsLocker)
			{
				account.AddObjects(objectsIDToAdd);

				foreach (IDbObjectID objId in objectsIDToAdd)
				{
					if (!IsObjectOrderedByAnotherAccount(account, objId))
					{
						objectsToRegister.Add(objId);
					}
					else
					{
						objectsToSendToShipment.Add(objId);
					}
				}
			}

			if (objectsToRegister.Count > 0)
			{
				m_objectProvider.RegisterObjectsForNotification(objectsToRegister);
			}

			if (objectsToSendToShipment.Count > 0)
			{
				/// In case of distributer but also monitor being alive objects may already exist.
				GenerateFirstUpdateOnAccount(accountID, objectsToSendToShipment);
			}
		}

		void IObjectShipmentManagerBase.RemoveObjectsFromShipment(ObjectShipmentAccountID accountID, IList<IDbObjectID> objectsIDToRemove)
		{
			// Works on an array snapshot of the requested IDs for the account and courier calls.
			var objectIdArr = new IDbObjectID[objectsIDToRemove.Count];
			objectsIDToRemove.CopyTo(objectIdArr,0);
	
			var account = GetAndValidateAccount(accountID);
			var objectsToUnregister = new List<IDbObjectID>();

			lock (m_accountsLocker)
			{
                // Remove from courier queue first, to avoid sending
                // remove for objects that are scheduled for adding.

				account.RemoveObjects(objectIdArr);
				account.Courrier.RemoveFromShipments(objectIdArr);
				account.Courrier.SendRemovalShipment(objectIdArr);

                // Runs after this account dropped the objects, so only objects that no account
                // holds any more are unregistered.
                foreach (IDbObjectID objId in objectIdArr)
                {
                    if (!IsObjectOrderedByAnyAccount(objId))
                    {
                        objectsToUnregister.Add(objId);
                    }
                }
			}

			if (objectsToUnregister.Count > 0)
			{
				m_objectProvider.UnregisterObjectsForNotification(objectsToUnregister);
			}
		}
		#endregion

		#region IObjectShipmentManagerForInstrument members
		ObjectShipmentAccountID IObjectShipmentManagerForInstrument.OpenAccount(IObjectShipmentConfiguration shipmentConfiguration, IObjectShipmentReceiver objectShipmentReceiver)
		{
            return OpenGeneralAccount(
                AccountType.Internal,
                shipmentConfiguration,
                objectShipmentReceiver);
		}

		/// <summary>
		/// Each true adds one level and each false removes one. Example: true, true, false leaves 1
		/// and sends nothing; another false reaches 0 and flushes every account's immediate
		/// shipment. Dropping below zero is reported through Guard.Throw.
		/// </summary>
		bool IObjectShipmentManagerForInstrument.PostponeImmediateNotification
		{
			set
			{
				lock (m_accountsLocker)
				{
					if (value)
					{
						m_postponeImmediateNotification++;
					}
					else
					{
						m_postponeImmediateNotification--;
					}

					if (m_postponeImmediateNotification < 0)
					{
						Guard.Throw(new Exception("Immediate notification where not postponed."));
					}

					if (m_postponeImmediateNotification == 0)
					{
						foreach (IObjectShipmentAccount account in m_accounts.Values)
						{
							account.Courrier.SendImmediateShipment();
						}
					}
				}
			}
		}

        /// <summary>
        /// To be set once the object containing the method that implement the synchronization interfce is available.
        /// </summary>
        public IOperationSynchronizationHelper operationSynchronizationHelper
        {
            // Each set creates and starts a new threaded transport. Internal couriers opened
            // afterwards share it, so this must be set before an internal account is opened.
            set
            {
                m_operationSynchronizerHelper = value;
                m_objectShipmentTransportThreaded = new ObjectShipmentTransportThreaded(
                    BaseApplication.OperationSynchronizationHelper.InternalAccountThreadName,
                    m_operationSynchronizerHelper);
            }
        }
		#endregion

		#region IDbObjectReceiver members
		void IDbObjectReceiver.OnReceive(IDictionary<IDbObjectID, IDbObject> objectsReceived)
		{
			// Error accounts are collected and closed after the loop, because removing from
			// m_accounts while enumerating it would make the enumeration throw.
			var accountsWithError = new List<ObjectShipmentAccountID>();

			lock (m_accountsLocker)
			{
				foreach (var keyVal in m_accounts)
				{
                    if (keyVal.Value.HasError)
                    {
                        // exclude error accounts so that then don't accumulate objects
                        accountsWithError.Add(keyVal.Key);
                        continue;
                    }

					foreach (var kvObject in objectsReceived)
					{
						if (keyVal.Value.ContainsObject(kvObject.Key))
						{
							// Each parcel is stamped with the UTC time of its receipt.
							var objectParcel = new ObjectParcel(kvObject.Value, DateTime.UtcNow);

							/// The first time we push it on the immediate shipment
							if (keyVal.Value.Configuration.Mode == ObjectShipmentConfigurationMode.InstantDelivery)
							{
								keyVal.Value.Courrier.AddToImmediateShipment(kvObject.Key, objectParcel);
							}
                            else if (!keyVal.Value.IsObjectDelivered(kvObject.Key))
                            {
								keyVal.Value.MarkObjectAsDelivered(kvObject.Key);
								keyVal.Value.Courrier.AddToImmediateShipment(kvObject.Key, objectParcel);
							}							
							else
							{
								/// The next time we push it on the delayed shipment
								keyVal.Value.Courrier.AddToDelayedShipment(kvObject.Key, objectParcel);
							}
						}
					}

					// Internal accounts are always flushed; external ones only while no
					// postponement is active.
					if (m_postponeImmediateNotification <= 0 ||
                        (keyVal.Value.AccountType != AccountType.External))
					{
						keyVal.Value.Courrier.SendImmediateShipment();
					}
				}

				// Remove any object shipment accounts that got really confused.
				foreach(ObjectShipmentAccountID id in accountsWithError)
				{
					((IObjectShipmentManagerBase)this).CloseAccount(id);
				}
			}
		}
		#endregion

        /// <summary>
        ///  Unified the external and internal version of the open account method
        /// </summary>
        private ObjectShipmentAccountID OpenGeneralAccount(AccountType accountType, IObjectShipmentConfiguration shipmentConfiguration, IObjectShipmentReceiver objectShipmentReceiver)
        {
            // The ID is reserved under the lock, but the courier is built outside it. Internal
            // couriers get the helper's API mutex and the shared threaded transport; external
            // couriers get the account number.
            IObjectShipmentCourrier courrier;
            UInt32 accountIdentifier;

            lock (m_accountsLocker)
            {
                accountIdentifier = m_accountIdentifier++;
            }

            if (accountType.Equals(AccountType.Internal))
            {
                courrier = m_objectShipmentFactory.CreateInternalObjectShipmentCourrier(
                    m_operationSynchronizerHelper.ApiMutex,
                    objectShipmentReceiver,
                    m_objectShipmentTransportThreaded);
            }
            else if (accountType.Equals(AccountType.External))
            {
                courrier = m_objectShipmentFactory.CreateExternalObjectShipmentCourrier(
                    accountIdentifier,
                    objectShipmentReceiver);
            }
            else
            {
                throw new NotSupportedException("Account type is not Supported.");
            }

            IObjectShipmentAccount account = m_objectShipmentFactory.CreateObjectShipmentAccount(
                accountIdentifier,
                shipmentConfiguration,
                courrier,
                accountType);

            lock (m_accountsLocker)
            {
                // Dictionary.Add throws if the ID is already present.
                m_accounts.Add(account.ID, account);
            }

            if (shipmentConfiguration.Mode == ObjectShipmentConfigurationMode.DelayedDelivery)
            {
                // Only delayed-delivery accounts join a clock; instant accounts rely on immediate
                // shipments alone.
                SubscribeCourrierToClock(courrier, shipmentConfiguration.Frequency);
            }

            return account.ID;
        }

		#region Private members

		private void SubscribeCourrierToClock(IObjectShipmentCourrier courrier, UInt32 frequency)
		{
			IObjectShipmentClock clock;

			lock (m_clocksLocker)
			{
				// Example: a second account at the same frequency joins the existing clock instead
				// of creating one.
				if (m_clocks.TryGetValue(frequency, out clock))
				{
					clock.SubscribeCourrier(courrier);
					return;
				}

				// The clock is created and put on the main timer inside the lock, so only one clock
				// exists per frequency.
				clock = m_objectShipmentFactory.CreateObjectShipmentClock(frequency);
				clock.SubscribeCourrier(courrier);
				m_mainTimer.SubscribeClock(clock);
				m_clocks.Add(frequency, clock);
			}
		}

		private void WaitUntilAccountsClosed()
		{
			// Checks right away because, if no account is left, no CloseAccount call would ever
			// set the handle.
			m_isClosing = true;
			ValidateClosingState();
			m_closingWaitHandle.WaitOne();
		}

		private void ValidateClosingState()
		{
			if (m_isClosing)
			{
				lock (m_accountsLocker)
				{
					if (m_accounts.Count == 0)
					{
						m_closingWaitHandle.Set();
					}
				}
			}
		}

		private void UnsubscribeCourrierFromClock(IObjectShipmentCourrier courrier, UInt32 frequency)
		{
			IObjectShipmentClock clock;

			lock (m_clocksLocker)
			{
				// The indexer throws KeyNotFoundException if no clock exists for this frequency.
				clock = m_clocks[frequency];
				clock.UnsubscribeCourrier(courrier);

				// The last courier leaving a clock removes it from both the dictionary and the
				// main timer.
				if (clock.IsEmpty)
				{
					m_clocks.Remove(frequency);
					m_mainTimer.UnsubscribeClock(clock);
				}
			}
		}

		private IObjectShipmentAccount GetAndValidateAccount(ObjectShipmentAccountID accountID)
		{
			IObjectShipmentAccount account;

			lock (m_accountsLocker)
			{
				if (!m_accounts.TryGetValue(accountID, out account))
				{
                    Guard.Throw(new ArgumentException(string.Format("Account ID:{0} has not been created for this distributor.", accountID.ID), "accountID"));
				}
			}

			return account;
		}

		/// <summary>
		/// Reads m_accounts without locking; every caller holds m_accountsLocker.
		/// </summary>
		private bool IsObjectOrderedByAnotherAccount(IObjectShipmentAccount account, IDbObjectID objectID)
		{
			foreach (IObjectShipmentAccount value in m_accounts.Values)
			{
				if ((!value.Equals(account)) && (value.ContainsObject(objectID)))
				{
					return true;
				}
			}

			return false;
		}

		private bool IsObjectOrderedByAnyAccount(IDbObjectID objectID)
		{
			foreach (IObjectShipmentAccount value in m_accounts.Values)
			{
				if (value.ContainsObject(objectID))
				{
					return true;
				}
			}
			return false;
		}

		private void GenerateFirstUpdateOnAccount(ObjectShipmentAccountID accountID, List<IDbObjectID> objectIds)
		{
			// Called outside the accounts lock, with objects already tracked for another account.
			IObjectShipmentAccount account = GetAndValidateAccount(accountID);

			// Validate object information
			foreach (IDbObjectID objId in objectIds)
			{
				// A null copy means no value is known yet; the object is skipped and will arrive
				// through OnReceive.
				IDbObject dbObj = m_objectProvider.GetLastObjectCopy(objId);

				if (dbObj != null)
				{
					ObjectParcel objParcel = new ObjectParcel(dbObj, DateTime.UtcNow);
					// Marking it delivered sends this object's next change in delayed mode to the
					// delayed shipment.
					account.MarkObjectAsDelivered(objId);
					account.Courrier.AddToImmediateShipment(objId, objParcel);
				}
			}
			// Flushes even while notifications are postponed.
			account.Courrier.SendImmediateShipment();		
		}
		#endregion

		public void Dispose()
		{
			// Disposing the transport joins its notification thread before the manager stops
			// listening.
			if (m_objectShipmentTransportThreaded != null)
			{
				m_objectShipmentTransportThreaded.Dispose();
			}
			// Unsubscribing first stops new OnReceive calls while waiting for accounts to close.
			m_objectProvider.UnsubscribeForObjectChanged(this);

			// Blocks until every account has been closed; the timer and wait handle are released
			// only afterwards.
			WaitUntilAccountsClosed();
			m_mainTimer.Dispose();
			m_closingWaitHandle.Close();
		}
	}
}
