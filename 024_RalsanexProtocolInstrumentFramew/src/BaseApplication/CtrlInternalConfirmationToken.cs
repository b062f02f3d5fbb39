/*
 * Sends an update for one database object and blocks the caller until a delivered shipment reports
 * that object as included. DoAddObjectsToShipment must run first: it opens a delivery account with
 * this instance as receiver and adds the token object to the shipment. SendToken and the OnReceive
 * callback share one AutoResetEvent, so the thread calling SendToken sleeps until the shipment
 * callback signals it. Dispose removes the token from the shipment through the account opened
 * earlier, then releases the event.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	public class CtrlInternalConfirmationToken : ActivatableCtrlBase, ICtrlInternalConfirmationToken, IObjectShipmentReceiver, IDisposable
	{
		readonly IWorkContext m_workContext;
		readonly IDbObjectID m_internalConfirmationTokenObjectId;
		readonly IObjectNotifier m_objectNotifier;

		IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;
		ObjectShipmentAccountID m_shipmentManagerAccount;
		/// <summary>
		/// Starts unsignalled; OnReceive sets it and SendToken waits on it, and as an auto-reset
		/// event it releases one waiting thread per signal.
		/// </summary>
		readonly AutoResetEvent m_autoResetEvent;

		public CtrlInternalConfirmationToken(IWorkContext workContext, IDbObjectID internalConfirmationTokenObjectId)
		{
			Guard.ThrowIfParamNull(workContext, "CtrlConfirmationToken");
			Guard.ThrowIfParamNull(internalConfirmationTokenObjectId, "internalConfirmationTokenObjectId");

			m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();
			m_internalConfirmationTokenObjectId = internalConfirmationTokenObjectId;
			m_workContext = workContext;
			m_autoResetEvent = new AutoResetEvent(false);
		}

		public void DoAddObjectsToShipment(IObjectShipmentManagerForInstrument objectShipmentManagerForInstrument)
		{
			m_objectShipmentManagerForInstrument = objectShipmentManagerForInstrument;

			// Passing this as receiver is what routes later shipments to OnReceive; the account is
			// kept because removal in Dispose needs it.
			m_shipmentManagerAccount = m_objectShipmentManagerForInstrument.OpenAccount(
				ObjectShipmentConfiguration.InstantDelivery, 
				this);

			m_objectShipmentManagerForInstrument.AddObjectsToShipment(
				m_shipmentManagerAccount,
				new List<IDbObjectID>{m_internalConfirmationTokenObjectId});
		}

		public void SendToken()
		{
			// Clears any signal left by an earlier shipment, which would otherwise let WaitOne
			// return at once without waiting for this update.
			m_autoResetEvent.Reset();
			m_objectNotifier.SendUpdate(m_internalConfirmationTokenObjectId);
			// Waits with no timeout, so the caller blocks until OnReceive sees the token included.
			m_autoResetEvent.WaitOne();
		}

		#region Implement IObjectShipmentReceiver

		public void OnReceive(IObjectShipment shipment)
		{
			foreach(var entry in shipment)
			{
				// Only an Included status for this token's ID releases the waiter; other entries
				// and other statuses are ignored.
				if (entry.Value == ParcelStatus.Included && entry.Key.Equals(m_internalConfirmationTokenObjectId))
				{
					m_autoResetEvent.Set();
				}
			}
		}

		#endregion

		#region Implement IDisposable

		public void Dispose()
		{
			// Relies on the manager and account stored by DoAddObjectsToShipment.
			m_objectShipmentManagerForInstrument.RemoveObjectsFromShipment(
				m_shipmentManagerAccount, 
				new List<IDbObjectID>{m_internalConfirmationTokenObjectId});
			m_autoResetEvent.Dispose();

		}

		#endregion
	}
}
