using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Applications implementation of the controller
    /// that is sent out to all clients while the test executes.
    /// </summary>
    internal class CentralizedErrorInjectionCtrl : ActivatableCtrlBase, ICentralizedErrorInjectionCtrlFwk, IObjectShipmentReceiver
    {
        private readonly IAttributedDbObject m_dbObject;
        /// <summary>
        /// Ids that registered while the service was enabled; a new selection is accepted only if
        /// its id is here or is the invalid id.
        /// </summary>
        private readonly HashSet<IDbObjectID> m_monitoredInjectionList; //List at the application level
        /// <summary>
        /// Last value received per target through the shipment account; entries are never removed,
        /// even after the target unregisters.
        /// </summary>
        private readonly IDictionary<IDbObjectID, IDbBaseInjection> m_monitoredInjectionValueList;
        private readonly IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;
        private readonly ObjectShipmentAccountID m_shipmentManagerAccount;
        private readonly IObjectNotifier m_objectNotifier;
        private readonly IObjectProvider m_objectProvider;
        private bool m_isEnabled;

        /// <summary>
        /// Contructor of CentralizedErrorInjectionCtrl
        /// Initialises internals to a default value
        /// </summary>
        public CentralizedErrorInjectionCtrl(IAttributedDbObject dbObject, IWorkContext workContext)
        {
            m_dbObject = dbObject;
            m_monitoredInjectionList = new HashSet<IDbObjectID>();
            m_monitoredInjectionValueList = new Dictionary<IDbObjectID, IDbBaseInjection>();
            m_objectShipmentManagerForInstrument = workContext.Services.GetService<IObjectShipmentManagerForInstrument>();
            m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();
            m_objectProvider = workContext.Services.GetService<IObjectProvider>();
            ((CentralizedErrorInjection)m_dbObject.Object).CurrentInjection.Value = (DbObjectID)DbObjectID.InvalidObjectId;
            // Instant delivery lets OnReceive follow target updates as soon as they are shipped.
            m_shipmentManagerAccount = m_objectShipmentManagerForInstrument.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, this); //Receive all changes
        }

        /// <summary>
        /// The id of the injection currently in use. Caters for both in use by automation
        /// and those set manually.
        /// Any automation still running on the former injection is stopped when it is replaced.
        /// </summary>
        IDbObjectID ICentralizedErrorInjectionCtrl.CurrentInjection
        {
            set
            {
                // The invalid id is always accepted and means "no selection".
                if (!value.Equals(DbObjectID.InvalidObjectId) && !m_monitoredInjectionList.Contains(value))
                {
                    Guard.Throw(new NonFatalArgumentException("No injection in current test matches the passed ObjectID"));
                }

                bool forceDatabaseUpdate = false;
                IDbObjectID formerErrorInjection = ((CentralizedErrorInjection) m_dbObject.Object).CurrentInjection.Value;
                // Automation is stopped only on a former target that is still registered and whose
                // value has already been received.
                if (!formerErrorInjection.Equals(DbObjectID.InvalidObjectId) &&
                    m_monitoredInjectionValueList.ContainsKey(formerErrorInjection) &&
                    m_monitoredInjectionList.Contains(formerErrorInjection)) //the right condition is dependant on the hypothesis that we override the former automation
                {
                    if (m_monitoredInjectionValueList[formerErrorInjection].AlarmBurstStatus.Value || 
                        m_monitoredInjectionValueList[formerErrorInjection].AlarmGenerationStatus.Value || 
                        m_monitoredInjectionValueList[formerErrorInjection].AutomatedErrorGenerationStatus.Value ||
                        m_monitoredInjectionValueList[formerErrorInjection].AutomatedErrorContinuousModeStatus.Value ||
                        m_monitoredInjectionValueList[formerErrorInjection].ErrorBurstStatus.Value)
                    {
                        //Stop all the automation on the object
                        ((DbBaseInjection)m_monitoredInjectionValueList[formerErrorInjection]).AlarmBurstStatus.Value = false;
                        ((DbBaseInjection)m_monitoredInjectionValueList[formerErrorInjection]).AlarmGenerationStatus.Value = false;
                        ((DbBaseInjection)m_monitoredInjectionValueList[formerErrorInjection]).AutomatedErrorGenerationStatus.Value = false;
                        ((DbBaseInjection)m_monitoredInjectionValueList[formerErrorInjection]).AutomatedErrorContinuousModeStatus.Value = false;
                        ((DbBaseInjection)m_monitoredInjectionValueList[formerErrorInjection]).ErrorBurstStatus.Value = false;
                        // Pushes the cleared flags back to the target. The update is then forced
                        // even if the same id is set again, so clients see the change.
                        m_objectProvider.UpdateCopy(formerErrorInjection, m_monitoredInjectionValueList[formerErrorInjection],
                                                    DbSerializationConfiguration.WithoutStates);
                        forceDatabaseUpdate = true;

                    }
                }
                // Clients are notified only when the id changes or automation was stopped.
                if (((CentralizedErrorInjection)m_dbObject.Object).CurrentInjection.Value != (DbObjectID)value || forceDatabaseUpdate) //Only update and notify when strictly necessary
                {
                    ((CentralizedErrorInjection) m_dbObject.Object).CurrentInjection.Value = (DbObjectID)value;
                    m_objectNotifier.SendUpdate(m_dbObject.Attributes.ID);
                }
            }
        }

        /// <summary>
        /// Method called by one of the targets in order to register its id with the controller
        /// </summary>
        /// <param name="id">The targets id</param>
        void ICentralizedErrorInjectionCtrlFwk.RegisterErrorInjectionId(IDbObjectID id)
        {
            // While disabled, registrations are ignored completely and the target is never
            // monitored.
            if (m_isEnabled)
            {
                m_monitoredInjectionList.Add(id);
                m_objectShipmentManagerForInstrument.AddObjectsToShipment(m_shipmentManagerAccount, new List<IDbObjectID> { id });
                // A new target becomes current only when nothing is selected and it is the default
                // target.
                if (((CentralizedErrorInjection) m_dbObject.Object).CurrentInjection.Value.Equals(DbObjectID.InvalidObjectId)) //If a default injection exist, select the default
                {
                    if (id.Equals(m_defaultInjection))
                    {
                        ((ICentralizedErrorInjectionCtrl) this).CurrentInjection = id;
                    }
                }
            }
        }

        /// <summary>
        /// Method called by one of the targets in order to unregister its id with the controller
        /// </summary>
        /// <param name="id">The targets id</param>
        void ICentralizedErrorInjectionCtrlFwk.UnregisterErrorInjectionId(IDbObjectID id)
        {
            if (m_isEnabled)
            {
                // If the current target leaves, the selection falls back to the default when that
                // is still registered, and otherwise becomes invalid.
                if (((CentralizedErrorInjection) m_dbObject.Object).CurrentInjection.Value.Equals(id)) //If a selectionned injection has been removed, we effectively do not select it anymore
                {
                    IDbObjectID newInjectionId = m_defaultInjection; //If the selectionned injection is not present anymore use the default one instead
                    if (!m_monitoredInjectionList.Contains(m_defaultInjection) || m_defaultInjection.Equals(id))
                    {
                        newInjectionId = DbObjectID.InvalidObjectId;  //When the default injection is not registered the selection becomes invalid
                    }
                    ((ICentralizedErrorInjectionCtrl) this).CurrentInjection = newInjectionId; //We remove the currently selected injection
                }
                // The shipment is removed after the selection change, because stopping automation
                // inside the setter only happens while the id is still in the list.
                m_monitoredInjectionList.Remove(id);
                m_objectShipmentManagerForInstrument.RemoveObjectsFromShipment(m_shipmentManagerAccount, new List<IDbObjectID> { id });
            }
        }

        /// <summary>
        /// Method for the injection manager to set a default id
        /// </summary>
        private IDbObjectID m_defaultInjection = DbObjectID.InvalidObjectId;
        IDbObjectID ICentralizedErrorInjectionCtrlFwk.DefaultInjection
        {
            set
            {
                m_defaultInjection = value;
                // The default replaces the current selection only when nothing is selected.
                // Setting the default to invalid always clears the selection.
                if (((CentralizedErrorInjection) m_dbObject.Object).CurrentInjection.Value.Equals(DbObjectID.InvalidObjectId) || value == DbObjectID.InvalidObjectId)
                {
                    // A default that has not registered yet is only stored.
                    // RegisterErrorInjectionId selects it later, when it arrives.
                    if (m_monitoredInjectionList.Contains(value) || value == DbObjectID.InvalidObjectId)
                    {
                        ((ICentralizedErrorInjectionCtrl) this).CurrentInjection = value; //If no current pick up the default use the default
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the service
        /// </summary>
        public bool ServiceEnable
        {
            // Does not change the shipment account; updates keep arriving but are ignored while
            // disabled.
            set { m_isEnabled = value; }
        }

        void IObjectShipmentReceiver.OnReceive(IObjectShipment shipment)
        {
            if (m_isEnabled)
            {
                foreach (KeyValuePair<IDbObjectID, ParcelStatus> obj in shipment)
                {
                    if (obj.Value == ParcelStatus.Included)
                    {
                        ReadOnlyCollection<ObjectParcel> parcels = shipment.GetParcels(obj.Key);
                        // Only the newest parcel for each object is used, and earlier parcels in
                        // the same shipment are dropped.
                        IDbBaseInjection injection = (IDbBaseInjection)parcels[parcels.Count - 1].Data;
                        if (!m_monitoredInjectionValueList.ContainsKey(obj.Key))
                        {
                            m_monitoredInjectionValueList.Add(obj.Key, injection);
                        }
                        else
                        {
                            m_monitoredInjectionValueList[obj.Key] = injection;

                        }
                        if (!((CentralizedErrorInjection)m_dbObject.Object).CurrentInjection.Value.Equals(obj.Key))
                        {
                            // A target that is not current and starts injecting takes over the
                            // selection, which stops automation on the previous one.
                            if (IsInjecting(m_monitoredInjectionValueList[obj.Key]))
                            {
                                ((ICentralizedErrorInjectionCtrl) this).CurrentInjection = obj.Key; //Injection is in progress (we need to switch)
                            }
                        }
                        else if (((IDbObject)m_monitoredInjectionValueList[obj.Key]).State == ObjectState.Unsupported ||
                            ((IDbObject)m_monitoredInjectionValueList[obj.Key]).State == ObjectState.Unavailable)
                        {
                            ((ICentralizedErrorInjectionCtrl)this).CurrentInjection = m_monitoredInjectionList.Contains(m_defaultInjection) ? m_defaultInjection : (IDbObjectID)DbObjectID.InvalidObjectId; //invalidation occured
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True if any of the five automation flags is set; these are the same flags the
        /// CurrentInjection setter clears.
        /// </summary>
        private static bool IsInjecting(IDbBaseInjection injection)
        {
            return injection.AlarmBurstStatus.Value || injection.AlarmGenerationStatus.Value ||
                   injection.AutomatedErrorGenerationStatus.Value ||
                   injection.AutomatedErrorContinuousModeStatus.Value ||
                   injection.ErrorBurstStatus.Value;
        }
    }
}
