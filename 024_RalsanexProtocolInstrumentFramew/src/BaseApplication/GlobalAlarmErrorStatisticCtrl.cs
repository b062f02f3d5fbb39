/*
 * Keeps a GlobalAlarmErrorStatistic in step with its database counterpart object.
 * StartSyncTestOperationToCppObjects opens an instant-delivery shipment account with this instance
 * as receiver and subscribes the counterpart's ID. StopSyncTestOperationToCppObjects ends the
 * subscription and must come after Start, because it uses the account Start stored. Each included
 * parcel for that ID passes through OnReceive. There its values and states are copied onto the
 * statistic, the condition value is turned into text and a position is resolved. The new content
 * is then announced with an update notification.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    internal class GlobalAlarmErrorStatisticCtrl : IObjectShipmentReceiver
    {
        /// <summary>
        /// ID under which the update notification for the filled statistic is sent.
        /// </summary>
        private readonly IDbObjectID m_globalAlarmErrorStatisticObjectID;
        private readonly GlobalAlarmErrorStatistic m_globalAlarmErrorStatistic;
        /// <summary>
        /// The only object ID this controller subscribes to and accepts parcels for.
        /// </summary>
        private readonly IDbObjectID m_globalAlarmErrorStatisticCppObjectID;
        private readonly IWorkContext m_workContext;

        private readonly IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;
        /// <summary>
        /// Not readonly because it is assigned when Start opens the account; Stop uses it for both
        /// removal and closing.
        /// </summary>
        private ObjectShipmentAccountID m_shipmentManagerAccount;

        private readonly IObjectNotifier m_objectNotifier;
        private readonly IDbObjectIndexer m_objectIndexer;
        private readonly IAlarmErrorEnumTranslationService m_alarmErrorEnumTranslationService;

        /// <summary>
        /// All four services are resolved once from the work context here and reused for every
        /// shipment.
        /// </summary>
        public GlobalAlarmErrorStatisticCtrl(IDbObjectID globalAlarmErrorStatisticObjectID, GlobalAlarmErrorStatistic globalAlarmErrorStatistic, IDbObjectID globalAlarmErrorStatisticCppObjectID, IWorkContext workContext)
        {
            m_globalAlarmErrorStatisticObjectID = globalAlarmErrorStatisticObjectID;
            m_globalAlarmErrorStatistic = globalAlarmErrorStatistic;

            m_globalAlarmErrorStatisticCppObjectID = globalAlarmErrorStatisticCppObjectID;
            m_workContext = workContext;

            m_objectShipmentManagerForInstrument = m_workContext.Services.GetService<IObjectShipmentManagerForInstrument>();

            m_objectNotifier = m_workContext.Services.GetService<IObjectNotifier>();
            m_objectIndexer = m_workContext.Services.GetService<IDbObjectIndexer>();
            m_alarmErrorEnumTranslationService = m_workContext.Services.GetService<IAlarmErrorEnumTranslationService>();
        }

        public void StartSyncTestOperationToCppObjects()
        {
            m_shipmentManagerAccount = m_objectShipmentManagerForInstrument.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, this);
            // The ID list has one element, so the account tracks only the counterpart object.
            m_objectShipmentManagerForInstrument.AddObjectsToShipment(m_shipmentManagerAccount, new List<IDbObjectID> { m_globalAlarmErrorStatisticCppObjectID });
        }

        public void StopSyncTestOperationToCppObjects()
        {
            // Objects are removed from the account before it is closed, the reverse of the order
            // used in Start.
            m_objectShipmentManagerForInstrument.RemoveObjectsFromShipment(m_shipmentManagerAccount, new List<IDbObjectID> { m_globalAlarmErrorStatisticCppObjectID });
            m_objectShipmentManagerForInstrument.CloseAccount(m_shipmentManagerAccount);
        }

        /// <summary>
        /// Each shipment entry pairs an object ID with a parcel status; only entries marked
        /// Included and carrying the subscribed ID are processed.
        /// </summary>
        void IObjectShipmentReceiver.OnReceive(IObjectShipment shipment)
        {
            foreach (var objectInsideShipment in shipment)
            {
                if (objectInsideShipment.Value == ParcelStatus.Included)
                {
                    var objectIndex = shipment.GetParcels(objectInsideShipment.Key);
                    if (objectInsideShipment.Key.Equals(m_globalAlarmErrorStatisticCppObjectID))
                    {
                        // Every parcel for the ID is applied in turn and each one sends its own
                        // update, so with several parcels the last one's values remain.
                        foreach (ObjectParcel parcel in objectIndex)
                        {
                            // Parcel data is cast straight to IDbGlobalAlarmErrorStatisticCpp, so
                            // any other payload for this ID throws here.
                            var dbGlobalAlarmErrorStatisticCpp = (IDbGlobalAlarmErrorStatisticCpp)parcel.Data;
                            m_globalAlarmErrorStatistic.State = dbGlobalAlarmErrorStatisticCpp.State;

                            // Each member copies both Value and State, so the statistic also
                            // reflects whether the counterpart's value is valid.
                            m_globalAlarmErrorStatistic.LossOfClock.Value = (AlarmContainer)dbGlobalAlarmErrorStatisticCpp.LossOfClock.Value;
                            m_globalAlarmErrorStatistic.LossOfClock.State = dbGlobalAlarmErrorStatisticCpp.LossOfClock.State;

                            m_globalAlarmErrorStatistic.LossOfClockLiveStatus.Value = (AlarmContainer)dbGlobalAlarmErrorStatisticCpp.LossOfClockLiveStatus.Value;
                            m_globalAlarmErrorStatistic.LossOfClockLiveStatus.State = dbGlobalAlarmErrorStatisticCpp.LossOfClockLiveStatus.State;

                            m_globalAlarmErrorStatistic.LogFull.Value = (AlarmContainer)dbGlobalAlarmErrorStatisticCpp.LogFull.Value;
                            m_globalAlarmErrorStatistic.LogFull.State = dbGlobalAlarmErrorStatisticCpp.LogFull.State;

                            m_globalAlarmErrorStatistic.HistoryPresent.Value = dbGlobalAlarmErrorStatisticCpp.HistoryPresent.Value;
                            m_globalAlarmErrorStatistic.HistoryPresent.State = dbGlobalAlarmErrorStatisticCpp.HistoryPresent.State;

                            m_globalAlarmErrorStatistic.ConditionType.Value = dbGlobalAlarmErrorStatisticCpp.ConditionType.Value;
                            m_globalAlarmErrorStatistic.ConditionType.State = dbGlobalAlarmErrorStatisticCpp.ConditionType.State;

                            m_globalAlarmErrorStatistic.ConditionEnumTypeAsString.Value = dbGlobalAlarmErrorStatisticCpp.ConditionEnumTypeAsString.Value;
                            m_globalAlarmErrorStatistic.ConditionEnumTypeAsString.State = dbGlobalAlarmErrorStatisticCpp.ConditionEnumTypeAsString.State;

                            // For the three S alarm types the type string itself is used as the
                            // value text, with no translation. For example, SEndAlarm copies
                            // ConditionEnumTypeAsString unchanged.
                            if (m_globalAlarmErrorStatistic.ConditionType.Value == GlobalAlarmErrorConditionType.SOffsetAlarm ||
                                m_globalAlarmErrorStatistic.ConditionType.Value == GlobalAlarmErrorConditionType.SEndAlarm ||
                                m_globalAlarmErrorStatistic.ConditionType.Value == GlobalAlarmErrorConditionType.SPreambleAlarm)
                            {
                                m_globalAlarmErrorStatistic.ConditionEnumValueAsString.Value = dbGlobalAlarmErrorStatisticCpp.ConditionEnumTypeAsString.Value;
                            }
                            else if (m_globalAlarmErrorStatistic.ConditionType.Value == GlobalAlarmErrorConditionType.XErrorAlarm)
                            {
                                // XErrorAlarm values are translated with the alarm lookup, keyed
                                // by the enum type name and the numeric ConditionEnumValue.
                                m_globalAlarmErrorStatistic.ConditionEnumValueAsString.Value = m_alarmErrorEnumTranslationService.GetAlarmEnumValueAsString(dbGlobalAlarmErrorStatisticCpp.ConditionEnumTypeAsString.Value, dbGlobalAlarmErrorStatisticCpp.ConditionEnumValue.Value);
                            }
                            else
                            {
                                // Every other condition type falls through to the error lookup, so
                                // a newly added alarm type would be translated as an error unless
                                // it is listed above.
                                m_globalAlarmErrorStatistic.ConditionEnumValueAsString.Value = m_alarmErrorEnumTranslationService.GetErrorEnumValueAsString(dbGlobalAlarmErrorStatisticCpp.ConditionEnumTypeAsString.Value, dbGlobalAlarmErrorStatisticCpp.ConditionEnumValue.Value);
                            }

                            // The state comes from ConditionEnumValue, not from the type string,
                            // even when the text was copied from the type string.
                            m_globalAlarmErrorStatistic.ConditionEnumValueAsString.State = dbGlobalAlarmErrorStatisticCpp.ConditionEnumValue.State;

                            // Only these two condition types carry a meaningful detected-on object
                            // name; all others get an empty position.
                            if (m_globalAlarmErrorStatistic.ConditionType.Value == GlobalAlarmErrorConditionType.XErrorAlarm ||
                                m_globalAlarmErrorStatistic.ConditionType.Value == GlobalAlarmErrorConditionType.BadInputDataAlarm)
                            {
                                // The `as` cast yields null both when no object matches the name
                                // and when the ID is not a DbObjectID, and both cases lead to the
                                // empty position below.
                                var objectId = m_objectIndexer.GetDbObjectIDFromTestRelativeName(dbGlobalAlarmErrorStatisticCpp.DetectedOnfullObjectName.Value) as DbObjectID;
                                if (objectId != null)
                                {
                                    m_globalAlarmErrorStatistic.Position.Value = m_objectIndexer.GetPositionContainer(objectId) as PositionContainer;
                                }
                                else
                                {
                                    m_globalAlarmErrorStatistic.Position.Value = new PositionContainer();
                                }
                            }
                            else
                            {
                                m_globalAlarmErrorStatistic.Position.Value = new PositionContainer();
                            }

                            // The position state follows the state of the object name it was
                            // derived from, including when an empty position was used.
                            m_globalAlarmErrorStatistic.Position.State = dbGlobalAlarmErrorStatisticCpp.DetectedOnfullObjectName.State;

                            // Sent after every member has been set, so observers of the statistic
                            // see one complete update per parcel.
                            m_objectNotifier.SendUpdate(m_globalAlarmErrorStatisticObjectID);
                        }
                    }
                }
            }
        }
    }
}
