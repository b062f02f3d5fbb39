/*
 * Turns log records shipped from the instrument's native delta-logger object into managed log
 * event containers and keeps two collections up to date: a delta list holding the records of the
 * latest shipment, and the full test log keyed by event identifier.
 * RegisterToLoggerDeltaCppObjects opens an instant-delivery shipment account with this object as
 * receiver, and OnReceive is then called per shipment. Each record is dispatched on its event
 * type. A new record creates a container, while an update or threshold-crossed record looks up the
 * container already stored under its Identifier and changes it in place.
 * UnregisterFromLoggerDeltaCppObjects closes the account that registration opened.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    #region USING DIRECTIVES

    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Instrument;
    using Ralsanex.Kernos.Instrument.Exceptions;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

    #endregion

    /// <summary>
    /// Receives shipments for one delta-logger object ID and feeds the shared TestLogger and
    /// TestLoggerDelta instances it was given.
    /// </summary>
    internal class ProcessorTestLogger : ActivatableCtrlBase, IObjectShipmentReceiver
    {
        #region Constructors

        public ProcessorTestLogger(IDbObjectID testLoggerObjectID, TestLogger testLogger,
                                   IDbObjectID testLoggerDeltaCppObjectID, TestLoggerDelta testLoggerDelta,
                                   IDbObjectID testLoggerDeltaObjectID,
                                   IWorkContext workContext)
        {
            m_testLoggerObjectID = testLoggerObjectID;
            m_testLogger = testLogger;
            m_testLoggerDeltaCppObjectID = testLoggerDeltaCppObjectID;
            m_testLoggerDelta = testLoggerDelta;
            m_testLoggerDeltaObjectID = testLoggerDeltaObjectID;
            m_workContext = workContext;

            // Services are resolved once here; the shipment account itself is only opened later by
            // RegisterToLoggerDeltaCppObjects.
            m_objectShipmentManagerForInstrument =
                m_workContext.Services.GetService<IObjectShipmentManagerForInstrument>();
            m_objectNotifier = m_workContext.Services.GetService<IObjectNotifier>();
            m_objectIndexer = m_workContext.Services.GetService<IDbObjectIndexer>();
        }

        #endregion

        #region Methods

        public void RegisterToLoggerDeltaCppObjects()
        {
            // InstantDelivery with this as receiver means OnReceive is called for each shipment on
            // the account; the account ID is stored because unregistration needs it.
            m_shipmentManagerAccount =
                m_objectShipmentManagerForInstrument.OpenAccount(ObjectShipmentConfiguration.InstantDelivery,
                                                                 this);
            m_objectShipmentManagerForInstrument.AddObjectsToShipment(m_shipmentManagerAccount,
                                                                          new List<IDbObjectID>
                                                                              {
                                                                                  m_testLoggerDeltaCppObjectID
                                                                              });
        }

        public void UnregisterFromLoggerDeltaCppObjects()
        {
            // Uses the account stored at registration, so this must only be called after
            // RegisterToLoggerDeltaCppObjects.
            m_objectShipmentManagerForInstrument.RemoveObjectsFromShipment(m_shipmentManagerAccount,
                                                                               new List<IDbObjectID>
                                                                                   {
                                                                                       m_testLoggerDeltaCppObjectID
                                                                                   });
            m_objectShipmentManagerForInstrument.CloseAccount(m_shipmentManagerAccount);
        }

        #region Implementations of IObjectShipmentReceiver

        void IObjectShipmentReceiver.OnReceive(IObjectShipment shipment)
        {
            // Each entry pairs an object ID with its parcel status; entries with any status other
            // than Included are skipped.
            foreach (var keyValuePair in shipment)
            {
                if (keyValuePair.Value == ParcelStatus.Included)
                {
                    var parcels = shipment.GetParcels(keyValuePair.Key);
                    // Only parcels for the registered delta-logger object are handled; other
                    // included objects are ignored.
                    if (keyValuePair.Key.Equals(m_testLoggerDeltaCppObjectID))
                    {
                        // Clearing first makes the delta list hold only the records converted from
                        // this shipment, plus anything added while processing it.
                        m_testLoggerDelta.DeltaLogRecords.Value.Clear();
                        foreach (var objectParcel in parcels)
                        {
                            // Each parcel's payload is cast to the native delta-logger interface;
                            // a payload of another type makes the cast throw.
                            var dbTestLoggerDeltaCpp = (IDbTestLoggerDeltaCpp)objectParcel.Data;
                            processLoggerDeltaCppObject(dbTestLoggerDeltaCpp);
                        }
                        // Both the delta and the full log are announced once, after all parcels
                        // of the shipment have been processed.
                        m_objectNotifier.SendUpdate(m_testLoggerDeltaObjectID);
                        m_objectNotifier.SendUpdate(m_testLoggerObjectID);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Converts every record of one native delta object in order, so an update record can find
        /// a container stored by an earlier record of the same batch.
        /// </summary>
        private void processLoggerDeltaCppObject(IDbTestLoggerDeltaCpp dbTestLoggerDeltaCpp)
        {
            foreach (var logEventContainerCpp in dbTestLoggerDeltaCpp.DeltaLogRecords.Value)
            {
                // Stays null for LoggerEventType.None, so such records reach neither collection.
                LogEventContainer localEvent = null;

                switch (logEventContainerCpp.G3Type)
                {
                    case LoggerEventType.Alarm:
                        localEvent = processAlarmEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.Counter:
                        localEvent = processCounterEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.ErrorThresholdCrossed:
                        localEvent = processErrorThresholdCrossedEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.RateErrorThresholdCrossed:
                        localEvent = processErrorRateThresholdCrossedEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.TestStarted:
                        localEvent = getTestStartedEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.TestStopped:
                        localEvent = getTestStoppedEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.SystemPowerFailure:
                        localEvent = getPowerFailureEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.Sdt:
                        localEvent = processSdtEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.SdtThresholdCrossed:
                        localEvent = processSdtThresholdCrossedEvent(logEventContainerCpp);
                        break;
                    case LoggerEventType.Comment:
                    case LoggerEventType.CommandExecution:
                    case LoggerEventType.CommandOffsetExecution:
                    case LoggerEventType.Message:
                        localEvent = getBaseLogEvent(logEventContainerCpp);
                        break;
                    // The delta update is sent before both collections are cleared; the reset
                    // event itself is then added to the now empty delta list below but never to
                    // the full log.
                    case LoggerEventType.LoggerReset:
                        localEvent = getBaseLogEvent(logEventContainerCpp);
                        m_objectNotifier.SendUpdate(m_testLoggerDeltaObjectID);
                        m_testLogger.LogEvents.Clear();
                        m_testLoggerDelta.DeltaLogRecords.Value.Clear();
                        break;
                    case LoggerEventType.None:
                        // do nothing with unknown stuff
                        break;
                    // Any event type not listed above throws through Guard, which stops the rest
                    // of the shipment from being processed.
                    default:
                        Guard.Throw(new Exception("Unsupported event type received."));
                        break;
                }

                // Every converted event, new or updated, goes into the delta list; only first-time
                // records other than LoggerReset are added to the full log under their Identifier.
                if (localEvent != null)
                {
                    m_testLoggerDelta.DeltaLogRecords.Value.Add(localEvent);
                    // Update and threshold-crossed results are the very objects already stored in
                    // the full log, so adding them again is not needed; their changes are already
                    // visible there.
                    if (localEvent.IsUpdateEvent == false && localEvent.EventType != LoggerEventType.LoggerReset)
                        m_testLogger.LogEvents.Add(localEvent.Identifier, localEvent);
                }
            }
        }

        /// <summary>
        /// Copies the fields shared by all event kinds; IsUpdateEvent comes from the record, so a
        /// first-time record stores false here.
        /// </summary>
        private void addBaseInformation(ILogEventContainerCpp eventCpp, LogEventContainer localEvent)
        {
            localEvent.EventType = eventCpp.G3Type;
            localEvent.Identifier = eventCpp.Identifier;
            localEvent.IsUpdateEvent = eventCpp.IsUpdateEvent;
            localEvent.Time = eventCpp.Time;
        }

        private LogEventContainer getBaseLogEvent(ILogEventContainerCpp eventCpp)
        {
            var logEvent = new LogEventContainer();
            addBaseInformation(eventCpp, logEvent);
            return logEvent;
        }

        /// <summary>
        /// An update record mutates the stored SDT container, setting its Duration from
        /// TotalPeriodCount; a new record creates a container with base fields and State.
        /// </summary>
        private LogSdtEventContainer processSdtEvent(ILogEventContainerCpp eventCpp)
        {
            LogSdtEventContainer logEvent;
            if (eventCpp.IsUpdateEvent)
            {
                // The cast requires that the container stored under this Identifier was created as
                // an SDT event.
                logEvent = (LogSdtEventContainer)m_testLogger.LogEvents[eventCpp.Identifier];
                logEvent.IsUpdateEvent = true;
                logEvent.Duration = eventCpp.TotalPeriodCount;
                // Threshold data is refreshed only after the event has been marked crossed by an
                // earlier SdtThresholdCrossed record, which sets ThresholdCrossed.
                if (logEvent.ThresholdCrossed)
                {
                    logEvent.ThresholdCrossed = true;
                    logEvent.ThresholdValue = eventCpp.ThresholdValue;
                    logEvent.State = eventCpp.State;
                }
            }
            else
            {
                logEvent = new LogSdtEventContainer();
                addBaseInformation(eventCpp, logEvent);
                logEvent.State = eventCpp.State;
            }
            return logEvent;
        }

        /// <summary>
        /// Power-failure records are always new containers; Count comes from the record's
        /// TotalCount and Duration is copied directly.
        /// </summary>
        private LogPowerFailureEventContainer getPowerFailureEvent(ILogEventContainerCpp eventCpp)
        {
            var logEvent = new LogPowerFailureEventContainer();

            addBaseInformation(eventCpp, logEvent);
            logEvent.Count = eventCpp.TotalCount;
            logEvent.Duration = eventCpp.Duration;

            return logEvent;
        }

        /// <summary>
        /// The switch only calls this for TestStarted, so the explicit EventType assignment gives
        /// the same value addBaseInformation already set.
        /// </summary>
        private LogEventContainer getTestStartedEvent(ILogEventContainerCpp eventCpp)
        {
            var logEvent = new LogEventContainer();

            addBaseInformation(eventCpp, logEvent);
            logEvent.EventType = LoggerEventType.TestStarted;

            return logEvent;
        }

        private LogTestStoppedEventContainer getTestStoppedEvent(ILogEventContainerCpp eventCpp)
        {
            var logEvent = new LogTestStoppedEventContainer();
            addBaseInformation(eventCpp, logEvent);
            logEvent.EventType = LoggerEventType.TestStopped;
            // The record's GlobalVerdict becomes the container's TestStatus.
            logEvent.TestStatus = eventCpp.GlobalVerdict;

            return logEvent;
        }

        /// <summary>
        /// A new alarm gets a translated identifier and the position of its object; an update only
        /// recomputes Duration and State on the stored alarm.
        /// </summary>
        private LogAlarmEventContainer processAlarmEvent(ILogEventContainerCpp eventCpp)
        {           
            LogAlarmEventContainer logEvent;

            if (eventCpp.IsUpdateEvent)
            {
                logEvent = (LogAlarmEventContainer)m_testLogger.LogEvents[eventCpp.Identifier];
                // Duration is the update's Time minus the stored first Time, for example 1000 then
                // 1045 gives 45; a negative difference makes Convert.ToUInt32 throw an
                // OverflowException.
                logEvent.Duration = Convert.ToUInt32((eventCpp.Time - logEvent.Time));
                logEvent.State = eventCpp.State;
                logEvent.IsUpdateEvent = true;
            }
            else
            {
                logEvent = new LogAlarmEventContainer();
                addBaseInformation(eventCpp, logEvent);
                logEvent.State = eventCpp.State;

                //this code is used to translate a C# alarm enum value to a string in case we know about it

                string[] eventIdentifier = eventCpp.CSharpEventIdentifier.Split('.');
                Guard.ThrowIfTrue(eventIdentifier.Length != 2, new Exception("Invalid CSharpEventIdentifier."));

                // When the pair is not in the alarm table, CSharpEventIdentifier keeps the raw
                // value, which, as for counters, is copied from the record first.
                logEvent.CSharpEventIdentifier = eventCpp.CSharpEventIdentifier;
                // Convert.ToInt32 throws a FormatException when the second part is not a number,
                // and this check runs before any translation.
                if (m_workContext.Services.GetService<IAlarmErrorEnumTranslationService>().ContainsAlarm(
                    eventIdentifier[0],
                    Convert.ToInt32(eventIdentifier[1])))
                {
                    // On a hit the number is replaced by its enum member name, keeping the enum
                    // name as prefix, so "Enum.7" becomes "Enum." followed by the name the service
                    // returns for 7.
                    logEvent.CSharpEventIdentifier = String.Format("{0}.{1}",
                                                                 eventIdentifier[0],
                                                                 m_workContext.Services.GetService<IAlarmErrorEnumTranslationService>().GetAlarmEnumValueAsString(eventIdentifier[0],
                                                                                                   Convert.ToInt32(eventIdentifier[1])));
                }
                else
                {
                    Console.Error.WriteLine("Could not fnd the Alarm Enum {0} or the Alarm Enum Value {1} in the Alarm look up table.", eventIdentifier[0], eventIdentifier[1]);
                }

                // The event's object name is resolved to a database object ID; the as-cast yields
                // null both when the name is unknown and when the ID is not a DbObjectID.
                var dbObjectID = m_objectIndexer.GetDbObjectIDFromTestRelativeName(eventCpp.EventObjectName) as DbObjectID;

                if(dbObjectID != null)
                {
                    var positionContainer = m_objectIndexer.GetPositionContainer(dbObjectID) as PositionContainer;
                    var elements = positionContainer.PositionElements;

                    foreach (var positionElement in elements)
                    {
                        // Position elements are appended one by one to the container's existing
                        // Position rather than replacing it.
                        logEvent.Position.PositionElements.Add(positionElement);
                    }

                }
                else
                {
                    Console.Error.WriteLine("Could not fnd the given object name {0} in the Object Database",eventCpp.EventObjectName);
                }
            }

            return logEvent;
        }

        /// <summary>
        /// A new counter follows the same identifier translation and position lookup as alarms but
        /// uses the error table; an update refreshes rate, state, counts and Duration on the stored
        /// counter.
        /// </summary>
        private LogCounterEventContainer processCounterEvent(ILogEventContainerCpp eventCpp)
        {
            LogCounterEventContainer logEvent;

            if (eventCpp.IsUpdateEvent)
            {
                logEvent = (LogCounterEventContainer)m_testLogger.LogEvents[eventCpp.Identifier];
                logEvent.Rate = eventCpp.Rate;
                logEvent.State = eventCpp.State;
                logEvent.TotalCount = eventCpp.TotalCount;
                logEvent.TotalPeriodCount = eventCpp.TotalPeriodCount;
                logEvent.IsUpdateEvent = true;
                // Duration is derived the same way as for alarms: the update's Time minus the
                // stored first Time.
                logEvent.Duration = Convert.ToUInt32((eventCpp.Time - logEvent.Time));
            }
            else
            {
                logEvent = new LogCounterEventContainer();
                addBaseInformation(eventCpp, logEvent);
                // The raw identifier is stored first so it remains when the error table has no
                // matching entry.
                logEvent.CSharpEventIdentifier = eventCpp.CSharpEventIdentifier;
                logEvent.State = eventCpp.State;

                //this code is used to translate a C# error enum value to a string in case we know about it
                string[] eventIdentifier = eventCpp.CSharpEventIdentifier.Split('.');
                Guard.ThrowIfTrue(eventIdentifier.Length != 2, new Exception("Invalid CSharpEventIdentifier."));

                if (m_workContext.Services.GetService<IAlarmErrorEnumTranslationService>().ContainsError(
                    eventIdentifier[0],
                    Convert.ToInt32(eventIdentifier[1])))
                {
                    logEvent.CSharpEventIdentifier = String.Format("{0}.{1}",
                                                                 eventIdentifier[0],
                                                                 m_workContext.Services.GetService<IAlarmErrorEnumTranslationService>().GetErrorEnumValueAsString(eventIdentifier[0],
                                                                                                   Convert.ToInt32(eventIdentifier[1])));
                }
                else
                {
                    Console.Error.WriteLine("Could not fnd the Error Enum {0} or the Error Enum Value {1} in the Error look up table.", eventIdentifier[0], eventIdentifier[1]);
                }

                var dbObjectID = m_objectIndexer.GetDbObjectIDFromTestRelativeName(eventCpp.EventObjectName) as DbObjectID;

                if (dbObjectID != null)
                {
                    var positionContainer = m_objectIndexer.GetPositionContainer(dbObjectID) as PositionContainer;
                    var elements = positionContainer.PositionElements;

                    foreach (var positionElement in elements)
                    {
                        logEvent.Position.PositionElements.Add(positionElement);
                    }
                }
                else
                {
                    Console.Error.WriteLine("Could not fnd the given object name {0} in the Object Database",eventCpp.EventObjectName);
                }
            }

            return logEvent;
        }

        /// <summary>
        /// Always builds a new container rather than updating a stored one; whether it enters the
        /// full log depends on the record's own IsUpdateEvent flag, assigned at the end.
        /// </summary>
        private LogRateThresholdCrossedEventContainer processErrorRateThresholdCrossedEvent(ILogEventContainerCpp eventCpp)
        {
            var logEvent = new LogRateThresholdCrossedEventContainer();

            addBaseInformation(eventCpp, logEvent);

            //this code is used to translate a C# error enum value to a string in case we know about it
            string[] eventIdentifier = eventCpp.CSharpEventIdentifier.Split('.');
            Guard.ThrowIfTrue(eventIdentifier.Length != 2, new Exception("Invalid CSharpEventIdentifier."));

            if (m_workContext.Services.GetService<IAlarmErrorEnumTranslationService>().ContainsError(
                eventIdentifier[0],
                Convert.ToInt32(eventIdentifier[1])))
            {
                // The identifier is only assigned when the error table knows the pair; on a miss
                // this container's CSharpEventIdentifier is left as constructed.
                logEvent.CSharpEventIdentifier = String.Format("{0}.{1}",
                                                             eventIdentifier[0],
                                                             m_workContext.Services.GetService<IAlarmErrorEnumTranslationService>().GetErrorEnumValueAsString(eventIdentifier[0],
                                                                                               Convert.ToInt32(eventIdentifier[1])));
            }
            else
            {
                Console.Error.WriteLine("Could not fnd the Error Enum {0} or the Error Enum Value {1} in the Error look up table.", eventIdentifier[0], eventIdentifier[1]);
            }

            logEvent.Rate = eventCpp.Rate;
            logEvent.ThresholdValue = eventCpp.ThresholdValue;
            logEvent.IsUpdateEvent = eventCpp.IsUpdateEvent;

            return logEvent;
        }

        /// <summary>
        /// Marks the counter already stored under the record's Identifier as crossed; the record
        /// must follow the counter's first record, in this or an earlier shipment.
        /// </summary>
        private LogCounterEventContainer processErrorThresholdCrossedEvent(ILogEventContainerCpp eventCpp)
        {
            var logEvent = (LogCounterEventContainer)m_testLogger.LogEvents[eventCpp.Identifier];
            logEvent.ThresholdCrossed = true;
            logEvent.ThresholdValue = eventCpp.ThresholdValue;
            logEvent.ThresholdUnit = eventCpp.ThresholdUnit;
            // Setting IsUpdateEvent keeps the returned counter out of a second insertion into the
            // full log.
            logEvent.IsUpdateEvent = true;

            return logEvent;
        }

        /// <summary>
        /// Same pattern as processErrorThresholdCrossedEvent for SDT events; setting
        /// ThresholdCrossed here is what lets later SDT updates refresh threshold data.
        /// </summary>
        private LogSdtEventContainer processSdtThresholdCrossedEvent(ILogEventContainerCpp eventCpp)
        {
            var logEvent = (LogSdtEventContainer)m_testLogger.LogEvents[eventCpp.Identifier];

            logEvent.ThresholdCrossed = true;
            logEvent.ThresholdValue = eventCpp.ThresholdValue;
            logEvent.ThresholdUnit = eventCpp.ThresholdUnit;
            logEvent.IsUpdateEvent = true;

            return logEvent;
        }


        #endregion

        #region Member Variables
        /// <summary>
        /// The ID announced through the object notifier after each shipment when the full test log
        /// has changed.
        /// </summary>
        private readonly IDbObjectID m_testLoggerObjectID;
        private readonly TestLogger m_testLogger;
        /// <summary>
        /// The native delta-logger object this processor subscribes to and whose parcels OnReceive
        /// accepts.
        /// </summary>
        private readonly IDbObjectID m_testLoggerDeltaCppObjectID;
        private readonly TestLoggerDelta m_testLoggerDelta;
        private readonly IDbObjectID m_testLoggerDeltaObjectID;
        private readonly IWorkContext m_workContext;
        private readonly IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;
        /// <summary>
        /// Not readonly because it is only assigned when registration opens the account.
        /// </summary>
        private ObjectShipmentAccountID m_shipmentManagerAccount;
        private readonly IObjectNotifier m_objectNotifier;
        private readonly IDbObjectIndexer m_objectIndexer;
        #endregion
    }
}
