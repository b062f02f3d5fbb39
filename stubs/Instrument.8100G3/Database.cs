// Stand-in for the 8100G3 instrument's database (part of the device stand-in, see Instrument.cs). It holds the
// database objects the client writes and hands them back as written (with or without states as asked); an object
// read before it is written starts as a new object of the type the client's database registers under its id, its tables keyed by an enumeration (such
// as thresholds and their units) holding an entry for each name. The objects of the framework's test case handler
// that the instrument itself runs are kept as the framework's own types, written and read with its own formatters:
// the test injection (start, stop, which ends the alarms generated, resets), the test timer (duration, delayed start and stop) and
// the chronometer, whose start time (read-only) is the test's start and whose running time counts the seconds of the test, and the logger, which records the test's
// start (its log cleared) and stop (its delta holds the records not sent yet). A changed object is sent to the client when it is
// registered for notification. The loop codes (the DSn/PDH persistent settings' user codes, the DS1 loop code
// injections' codes) start as the shortest code the client takes ("000"); the user codes are set by the client's user loop code command (101). A setting that a command of the object's
// formatter sets (Create<Setting>Command(value)) is offered (editable, every name of its list and a value among them, a number's whole range)
// and takes the value whose command gives the bytes the client sends; values written without states keep the states held.
// So do an entry of a table keyed by an enumeration (Create...Command(key, value): trace messages by format, overhead
// bytes by id) and a group of enumeration settings one command sets (linear and ring APS). An object that no command
// sets holds what the instrument measures: it is read-only, at values nothing has changed (no signal, no count), and
// that of a receiving test application follows what the transmitting ones send, as through a looped port (Loopback).
// In a test whose directions are coupled, a setting that a transmit object shares with its receive object goes to both.
// A connector (electrical or optical) sends at the test's line rate, shifted by its injection's offset (set in a unit by
// CreateSetFrequencyOffsetCommand(unit, offset), one beyond its range refused) while its offset is on; its statistics show that frequency, and the
// pointer injections' sequences are unavailable meanwhile.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Instrument8100G3
{
    public partial class Database : IComSerializedDbObjectProvider, IComDbCommander
    {
        private const string TestCaseHandler = "TA_TestCaseHandler";
        private const char NameSeparator = '\u00A7';
        private const char IndexSeparator = '\u00B6';
        private const uint SetUserLoopcode = 101;

        private sealed class Typed
        {
            public IDbObject Object;
            public IDbBinaryFormatter Formatter;
        }

        private static readonly IPrimitiveBinaryFormatterFactory Primitives = new PrimitiveBinaryFormatterFactory();
        private static readonly Dictionary<string, Func<IDbObjectID, Typed>> TestCaseHandlerObjects = new Dictionary<string, Func<IDbObjectID, Typed>>
        {
            { "Injection", id => new Typed { Object = new DbTestInject(), Formatter = new DbTestInjectBinaryFormatter(Primitives, id) } },
            { "TestTimerInjection", id => new Typed { Object = new DbTestTimerInjection(), Formatter = new DbTestTimerInjectionBinaryFormatter(Primitives, id) } },
            { "Statistic", id => new Typed { Object = new DbTestChronometer(), Formatter = new DbTestChronometerBinaryFormatter(Primitives, id) } },
            { "Configuration", id => new Typed { Object = new DbTestConfig(), Formatter = new DbTestConfigBinaryFormatter(Primitives, id) } },
            { "GlobalAlarmErrorStatistic", id => new Typed { Object = new DbGlobalAlarmErrorStatisticCpp(), Formatter = new DbGlobalAlarmErrorStatisticCppBinaryFormatter(Primitives, id) } },
            { "Logger", id => new Typed { Object = new DbTestLoggerCpp(), Formatter = new DbTestLoggerCppBinaryFormatter(Primitives, id) } },
            { "LoggerDelta", id => new Typed { Object = new DbTestLoggerDeltaCpp(), Formatter = new DbTestLoggerDeltaCppBinaryFormatter(Primitives, id) } },
            { "ExpertModeInjection", id => new Typed { Object = new DbExpertModeInjection(), Formatter = new DbExpertModeInjectionBinaryFormatter(Primitives, id) } },
            { "ExpertModeStatistic", id => new Typed { Object = new DbExpertModeStatistic(), Formatter = new DbExpertModeStatisticBinaryFormatter(Primitives, id) } },
            { "PowerUpAndRestoreStatistics", id => new Typed { Object = new DbPowerUpAndRestoreStatisticsCpp(), Formatter = new DbPowerUpAndRestoreStatisticsCppBinaryFormatter(Primitives, id) } },
            { "PowerUpRestoreConfiguration", id => new Typed { Object = new DbPowerUpRestoreConfiguration(), Formatter = new DbPowerUpRestoreConfigurationBinaryFormatter(Primitives, id) } },
        };

        private readonly object m_lock = new object();
        private readonly Dictionary<string, Typed> m_typed = new Dictionary<string, Typed>();
        private readonly Dictionary<string, KeyValuePair<byte[], bool>> m_held = new Dictionary<string, KeyValuePair<byte[], bool>>();
        private readonly HashSet<string> m_notified = new HashSet<string>();
        private readonly DbTestInject m_testInject;
        private readonly DbTestTimerInjection m_timer;
        private readonly DbTestChronometer m_chronometer;
        private readonly DbTestLoggerCpp m_logger;
        private readonly DbTestLoggerDeltaCpp m_loggerDelta;
        private readonly Timer m_seconds;
        private readonly TestSetup m_testSetup;
        private IComSerializedDbObjectReceiver m_receiver;
        private string m_testInjectId, m_timerId, m_chronometerId, m_loggerDeltaId;
        private long m_timerStart;

        public Database(TestSetup testSetup)
        {
            m_testSetup = testSetup;
            m_testSetup.Applied += OnTestApplied;
            m_testInject = (DbTestInject)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "Injection").Object;
            m_timer = (DbTestTimerInjection)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "TestTimerInjection").Object;
            m_chronometer = (DbTestChronometer)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "Statistic").Object;
            m_logger = (DbTestLoggerCpp)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "Logger").Object;
            m_loggerDelta = (DbTestLoggerDeltaCpp)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "LoggerDelta").Object;
            Offer(((DbTestConfig)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "Configuration").Object).ClockMode);
            m_testInject.RunningStatus.Value = false;
            m_timer.TimerState.Value = DelayedTestActivationTimerState.Stopped;
            m_timer.Duration.Value = TestTimerInjectionPredefinedDuration.UserDefined;
            // The timer's settings can be changed (Configuration is the state of data the client may
            // change); the test operations follow the running state.
            m_timer.StartTimeStatus.State = m_timer.StopTimeStatus.State = m_timer.DurationStatus.State = DataState.Editable;
            m_timer.StartTimeInUTCSeconds.State = m_timer.StopTimeInUTCSeconds.State = DataState.Editable;
            m_timer.UserDefinedDurationInSeconds.State = m_timer.Duration.State = DataState.Editable;
            m_testInject.ResetHistoryOperation.State = m_testInject.ResetStatisticsOperation.State = DataState.Editable;
            UpdateOperations();
            m_seconds = new Timer(OneAtATime(OnSecond), null, 1000, 1000);
        }

        /// <summary>
        /// A timer's callback that runs its tick unless the last tick still runs: a second stays one tick, however
        /// long a tick takes (a slow tick's seconds are skipped, not piled up on the thread pool).
        /// </summary>
        private static TimerCallback OneAtATime(TimerCallback tick)
        {
            int ticking = 0;
            return state =>
            {
                if (Interlocked.Exchange(ref ticking, 1) != 0)
                    return;
                try { tick(state); }
                finally { Interlocked.Exchange(ref ticking, 0); }
            };
        }

        /// <summary>The seconds the current (or last) test has run.</summary>
        public long RunningSeconds
        {
            get { lock (m_lock) return m_chronometer.RunningTimer.Value; }
        }

        public bool Running
        {
            get { lock (m_lock) return m_testInject.RunningStatus.Value; }
        }

        #region IComSerializedDbObjectProvider

        public void SubscribeToObjectChanges(IComSerializedDbObjectReceiver receiver)
        {
            m_receiver = receiver;
        }

        /// <summary>
        /// The receiver starts from the object's current value, sent from the instrument's own
        /// thread as its later changes are.
        /// </summary>
        public void AddObjectForNotification(string objectID)
        {
            HoldDefault(objectID);
            lock (m_lock)
            {
                m_notified.Add(objectID);
                if (TestCaseHandlerObject(objectID) == null && !m_held.ContainsKey(objectID))
                    return;
            }
            ThreadPool.QueueUserWorkItem(state => Notify(objectID));
        }

        public void RemoveObjectFromNotification(string objectID)
        {
            lock (m_lock) m_notified.Remove(objectID);
        }

        public byte[] SerializeObject(string objectID, ComSerializationConfiguration serializationConfiguration)
        {
            return SerializeObjects(new[] { objectID }, serializationConfiguration);
        }

        /// <summary>
        /// The objects one after the other in one buffer, with or without states as asked. An object that
        /// the client's database does not know either is refused, as the instrument does for an unknown id.
        /// </summary>
        public byte[] SerializeObjects(string[] objectIDs, ComSerializationConfiguration serializationConfiguration)
        {
            bool states = serializationConfiguration.IsStatesIncluded;
            var rewritten = new Dictionary<string, byte[]>();
            foreach (string objectID in objectIDs)
            {
                HoldDefault(objectID);
                byte[] bytes = Rewritten(objectID, states);
                if (bytes != null)
                    rewritten[objectID] = bytes;
            }
            using (var stream = new MemoryStream())
            {
                lock (m_lock)
                {
                    foreach (string objectID in objectIDs)
                    {
                        Typed typed = TestCaseHandlerObject(objectID);
                        KeyValuePair<byte[], bool> held;
                        byte[] bytes;
                        if (typed != null)
                        {
                            bytes = Write(typed, states);
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        else if (rewritten.TryGetValue(objectID, out bytes))
                        {
                            stream.Write(bytes, 0, bytes.Length);
                        }
                        else if (m_held.TryGetValue(objectID, out held))
                        {
                            stream.Write(held.Key, 0, held.Key.Length);
                        }
                        else
                        {
                            throw new COMException("Unknown database object " + objectID, unchecked((int)0x80070057));
                        }
                    }
                }
                return stream.ToArray();
            }
        }

        public void DeSerializeObject(string objectID, byte[] serializedObject, ComSerializationConfiguration serializationConfiguration)
        {
            byte[] values = serializationConfiguration.IsStatesIncluded ? null : WithValues(objectID, serializedObject);
            lock (m_lock)
            {
                Typed typed = TestCaseHandlerObject(objectID);
                if (typed != null)
                {
                    using (var reader = new DbSerializationBinaryReader(new MemoryStream(serializedObject)))
                        typed.Formatter.Deserialize(typed.Object, reader, Configuration(serializationConfiguration.IsStatesIncluded), null);
                }
                else if (values != null)
                {
                    m_held[objectID] = new KeyValuePair<byte[], bool>(values, true);
                }
                else
                {
                    m_held[objectID] = new KeyValuePair<byte[], bool>((byte[])serializedObject.Clone(), serializationConfiguration.IsStatesIncluded);
                }
            }
            Notify(objectID);
            if (TestCaseHandlerObject(objectID) == null)
            {
                Track(objectID);
                Loop(objectID);
            }
        }

        /// <summary>
        /// While a test is loaded from a file, the receive objects follow what is sent once, when it is all written (the
        /// indexes of the objects written meanwhile), not after each object.
        /// </summary>
        public void SetLoadingFromFileState(bool loadingFromFileState)
        {
            HashSet<string> loaded;
            lock (m_lock)
            {
                loaded = m_loaded;
                m_loaded = loadingFromFileState ? new HashSet<string>() : null;
            }
            if (loaded != null && loaded.Count > 0)
                Loop(null, loaded);
        }

        public void SendConfirmationTokenToTarget()
        {
        }

        #endregion

        #region IComDbCommander

        /// <summary>
        /// A command opens with its id (four bytes) and carries its parameters after it. Commands
        /// to the objects the instrument does not run are taken and have no effect here.
        /// </summary>
        public void SendCommand(string commandName, byte[] data, ComSerializationConfiguration serializationConfiguration)
        {
            uint command = BitConverter.ToUInt32(data, 0);
            // The FDL's PRMs (see Fdl.cs).
            if (OnFdlSendCommand(commandName, data))
                return;
            if (TestCaseHandlerObject(commandName) == null)
            {
                if ((command == SetUserLoopcode && OnUserLoopcodeCommand(commandName, data)) || OnS1Command(commandName, data) || OnSettingCommand(commandName, data)
                    || OnTableEntryCommand(commandName, data) || OnSettingGroupCommand(commandName, data) || OnSendManualErrorCommand(commandName, data)
                    || OnSendPointerCommand(commandName, data) || OnFeacSendCommand(commandName, data) || OnFrequencyOffsetCommand(commandName, data))
                {
                    Notify(commandName);
                    Loop(commandName);
                    ShowSentFrequency(commandName);
                    FollowLoopbackActive(commandName);
                    Couple(commandName, data);
                    SyncChannels(commandName);
                }
                else
                    OnOhGroupResetCommand(commandName, data);
                return;
            }
            bool running;
            lock (m_lock)
            {
                Typed typed = TestCaseHandlerObject(commandName);
                if (typed == null)
                    return;
                running = m_testInject.RunningStatus.Value;
                if (typed.Object == m_testInject)
                    OnTestInjectCommand(command, data);
                else if (typed.Object == m_timer)
                    OnTimerCommand(command, data);
                else if (typed.Object is DbTestConfig && command <= 1)
                {
                    if (command == 0)
                        ((DbTestConfig)typed.Object).ClockMode.Value = (TestClockMode)data[4];
                    else
                        ((DbTestConfig)typed.Object).PortSelection.Value = (TestPortSelection)data[4];
                }
                else if (typed.Object is DbPowerUpRestoreConfiguration && command == 200)
                    ((DbPowerUpRestoreConfiguration)typed.Object).IsPowerUpInProgress.Value = BitConverter.ToBoolean(data, 4);
                else if (typed.Object is DbExpertModeInjection && command == 200)
                    ((DbExpertModeInjection)typed.Object).AnalyzerStatus.Value = BitConverter.ToBoolean(data, 4);
            }
            Notify(commandName);
            // A test the timer starts or stops is started or stopped as by the test's own command.
            if (running != Running && commandName != m_testInjectId)
                Notify(m_testInjectId);
            if (running && !Running)
                EndAlarms();
            Notify(m_loggerDeltaId);
            if (m_countsReset)
                Loop(null);
        }

        #endregion

        private void OnTestInjectCommand(uint command, byte[] data)
        {
            switch (command)
            {
                case 100:
                    m_testInject.ToolSelection.Value = (DatacomTestToolSelection)data[4];
                    break;
                case 102:
                    ResetChronometer();
                    break;
                case 103:
                    StartTest();
                    break;
                case 104:
                    StopTest();
                    break;
            }
        }

        private void OnTimerCommand(uint command, byte[] data)
        {
            switch (command)
            {
                case 100: m_timer.StartTimeStatus.Value = BitConverter.ToBoolean(data, 4); break;
                case 101: m_timer.StopTimeStatus.Value = BitConverter.ToBoolean(data, 4); break;
                case 102: m_timer.DurationStatus.Value = BitConverter.ToBoolean(data, 4); break;
                case 103: m_timer.StartTimeInUTCSeconds.Value = BitConverter.ToInt64(data, 4); break;
                case 104: m_timer.StopTimeInUTCSeconds.Value = BitConverter.ToInt64(data, 4); break;
                case 105: m_timer.UserDefinedDurationInSeconds.Value = BitConverter.ToUInt32(data, 4); break;
                case 106: m_timer.Duration.Value = (TestTimerInjectionPredefinedDuration)data[4]; break;
                case 107:
                    // On: wait for the start time, or start now and run for the duration or until
                    // the stop time. Off: the countdown ends, and a running test stops.
                    if (m_timer.TimerState.Value == DelayedTestActivationTimerState.Stopped)
                    {
                        if (m_timer.StartTimeStatus.Value)
                            m_timer.TimerState.Value = DelayedTestActivationTimerState.WaitingToStart;
                        else
                            StartTimedTest();
                    }
                    else
                    {
                        m_timer.TimerState.Value = DelayedTestActivationTimerState.Stopped;
                        StopTest();
                    }
                    break;
            }
        }

        private void StartTimedTest()
        {
            StartTest();
            m_timerStart = Now;
            m_timer.TimerState.Value = m_timer.DurationStatus.Value ? DelayedTestActivationTimerState.Started :
                m_timer.StopTimeStatus.Value ? DelayedTestActivationTimerState.WaitingToStop : DelayedTestActivationTimerState.Stopped;
        }

        private void StartTest()
        {
            if (m_testInject.RunningStatus.Value)
                return;
            m_testInject.RunningStatus.Value = true;
            UpdateOperations();
            ResetChronometer();
            // A test's log starts with it: the earlier tests' records are cleared (the client clears its own at the reset).
            Log(LoggerEventType.LoggerReset);
            m_logger.CorrelatedRecords.Value.Clear();
            Log(LoggerEventType.TestStarted);
        }

        private void StopTest()
        {
            if (m_testInject.RunningStatus.Value)
                Log(LoggerEventType.TestStopped);
            m_testInject.RunningStatus.Value = false;
            UpdateOperations();
            if (m_timer.TimerState.Value != DelayedTestActivationTimerState.WaitingToStart)
                m_timer.TimerState.Value = DelayedTestActivationTimerState.Stopped;
        }

        /// <summary>An alarm generated ends with its test: each transmit object that generates one stops.</summary>
        private void EndAlarms()
        {
            List<KeyValuePair<string, IDbObjectBinaryFormatter>> sent;
            lock (m_lock)
                sent = m_sent.ToList();
            foreach (KeyValuePair<string, IDbObjectBinaryFormatter> source in sent)
            {
                var injection = Read(source.Key, source.Value) as DbBaseInjection;
                if (injection == null || !injection.AlarmGenerationStatus.Value)
                    continue;
                injection.AlarmGenerationStatus.Value = false;
                lock (m_lock)
                    m_held[source.Key] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = injection, Formatter = source.Value }, m_held[source.Key].Value), m_held[source.Key].Value);
                Notify(source.Key);
                Loop(source.Key);
            }
        }

        /// <summary>A test that runs can be stopped, one that does not can be started.</summary>
        private void UpdateOperations()
        {
            bool running = m_testInject.RunningStatus.Value;
            m_testInject.StartTestOperation.State = running ? DataState.Unavailable : DataState.Editable;
            m_testInject.StopTestOperation.State = running ? DataState.Editable : DataState.Unavailable;
        }

        /// <summary>The event, numbered from 1 in the order logged, at this second.</summary>
        private void Log(LoggerEventType type)
        {
            var record = new LogEventContainerCpp { Identifier = (uint)m_logger.CorrelatedRecords.Value.Count + 1, Time = (int)Now, Type = type, G3Type = type };
            m_logger.CorrelatedRecords.Value.Add(record);
            m_loggerDelta.DeltaLogRecords.Value.Add(record);
        }

        private void ResetChronometer()
        {
            m_chronometer.StartTime.Value = Now;
            m_chronometer.StartTime.State = DataState.Readonly;
            m_chronometer.RunningTimer.Value = 0;
            m_sentErrors.Clear();
            m_alarmSeconds.Clear();
            m_disruptions.Clear();
            m_disrupted = false;
            m_feacSent.Clear();
            foreach (Pointer pointer in m_pointers.Values)
                pointer.Offset = 0;
            m_countsReset = true;
        }

        private static long Now
        {
            get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }
        }

        /// <summary>
        /// Each second: the running test's time goes on, and the timer starts or stops the test
        /// when its start time, stop time or duration is reached; errors sent the second before are past, the rate of errors
        /// sent by hand falls as the line carries more bits, the alarms and the errors generated at a rate count one more
        /// second, and so does the error performance.
        /// </summary>
        private void OnSecond(object state)
        {
            bool runningChanged;
            lock (m_lock)
            {
                bool running = m_testInject.RunningStatus.Value;
                long now = Now;
                if (m_timer.TimerState.Value == DelayedTestActivationTimerState.WaitingToStart && now >= m_timer.StartTimeInUTCSeconds.Value)
                    StartTimedTest();
                else if (m_timer.TimerState.Value == DelayedTestActivationTimerState.Started && now - m_timerStart >= m_timer.UserDefinedDurationInSeconds.Value)
                    StopTest();
                else if (m_timer.TimerState.Value == DelayedTestActivationTimerState.WaitingToStop && now >= m_timer.StopTimeInUTCSeconds.Value)
                    StopTest();
                if (m_testInject.RunningStatus.Value)
                    m_chronometer.RunningTimer.Value = now - m_chronometer.StartTime.Value;
                runningChanged = running != m_testInject.RunningStatus.Value;
            }
            if (runningChanged)
            {
                Notify(m_testInjectId);
                Notify(m_timerId);
                Notify(m_loggerDeltaId);
                if (!Running)
                    EndAlarms();
            }
            Notify(m_chronometerId);
            bool sentLastSecond;
            lock (m_lock)
                sentLastSecond = m_sentErrors.Values.SelectMany(sent => sent.Values).Any(errors => errors.Last == Now - 1);
            if (Running)
            {
                bool alarmed = false;
                List<SdtTriggerType> triggers = SdtTriggers();
                foreach (KeyValuePair<string, object> source in Sources())
                {
                    var injection = source.Value as DbBaseInjection;
                    if (injection != null && injection.AlarmGenerationStatus.Value)
                        CountSecond(source.Key + NameSeparator + Value(Data(injection, "AlarmType")));
                    if (injection != null && injection.AutomatedErrorGenerationStatus.Value)
                        CountSecond(source.Key + NameSeparator + "Errors" + NameSeparator + Value(Data(injection, "AutomatedErrorType")));
                    alarmed |= injection != null && triggers.Any(trigger => Disrupts(source.Key, injection, trigger));
                }
                lock (m_lock)
                {
                    foreach (string mismatch in m_mismatches.ToList())
                        CountSecond(mismatch);
                    if (alarmed && m_disrupted)
                        m_disruptions[m_disruptions.Count - 1]++;
                    else if (alarmed)
                        m_disruptions.Add(1);
                    m_disrupted = alarmed;
                }
            }
            if (sentLastSecond || Running || m_countsReset)
                Loop(null);
        }

        /// <summary>
        /// The object of the test case handler that the given id names, made the first time it is
        /// named; null for any other object.
        /// </summary>
        private Typed TestCaseHandlerObject(string objectID)
        {
            Typed typed;
            if (objectID == null)
                return null;
            string key = Key(objectID);
            if (key == null)
                return null;
            if (!m_typed.TryGetValue(key, out typed))
            {
                string name = key.Substring(key.LastIndexOf(NameSeparator) + 1);
                Func<IDbObjectID, Typed> create;
                if (!TestCaseHandlerObjects.TryGetValue(name, out create))
                    return null;
                m_typed[key] = typed = create(new DbObjectID(string.Empty, string.Empty, objectID));
                Filled(typed.Object);
                // The instrument's clock is not lost: its loss of clock is measured, clear.
                var global = typed.Object as DbGlobalAlarmErrorStatisticCpp;
                if (global != null)
                    foreach (DbData<AlarmContainer> alarm in new[] { global.LossOfClock, global.LossOfClockLiveStatus })
                    {
                        alarm.Value.Current = alarm.Value.History = AlarmState.Absent;
                        alarm.State = DataState.Readonly;
                    }
            }
            if (typed.Object == m_testInject) m_testInjectId = objectID;
            if (typed.Object == m_timer) m_timerId = objectID;
            if (typed.Object == m_chronometer) m_chronometerId = objectID;
            if (typed.Object == m_loggerDelta) m_loggerDeltaId = objectID;
            return typed;
        }

        /// <summary>
        /// An object not written yet starts from its default: a new object of the type that the client's
        /// database (the receiver subscribed) registers under the id, written with its formatter, with states.
        /// </summary>
        private void HoldDefault(string objectID)
        {
            lock (m_lock)
                if (TestCaseHandlerObject(objectID) != null || m_held.ContainsKey(objectID))
                    return;
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            if (formatter == null)
                return;
            var created = (IDbObject)Filled(formatter.CreateDbObject());
            foreach (Setting setting in Settings(formatter, created, objectID))
                Offer(setting.Data.GetValue(created, null));
            foreach (TableEntries table in Tables(formatter, created, objectID))
                foreach (object entry in table.Table.Values)
                    Offer(entry);
            foreach (SettingGroup group in Groups(formatter, created, objectID))
                foreach (PropertyInfo setting in group.Data.Concat(group.Named.Keys))
                    Offer(setting.GetValue(created, null));
            Coded(created);
            if (!HasCommands(formatter, created, objectID))
                Measured(created);
            OfferFrequency(created);
            OfferSequenceTimes(created);
            OfferSequence(created);
            OfferFdl(created);
            OfferLoopbackTypes(created);
            // The object's state follows its elements' states; the client's presenters (APS, the injection layers,
            // the setups) take an object only in a settled state (Readonly or Editable).
            if (created is DbObject)
                ((DbObject)created).State = Composite(created);
            // Every loop code table (the persistent settings' user codes, the loop code injections' codes) starts so.
            foreach (System.Collections.IDictionary table in created.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0).Select(p => Value(p.GetValue(created, null))).OfType<System.Collections.IDictionary>())
                foreach (LoopCodeContainer code in table.Values.OfType<LoopCodeContainer>())
                {
                    SetCode(code.LoopUpCodeValue, 0, 3);
                    SetCode(code.LoopDownCodeValue, 0, 3);
                }
            if (IsReceived(objectID, formatter, created))
                Looped(objectID, created, Sources());
            byte[] bytes = Write(new Typed { Object = created, Formatter = formatter }, true);
            lock (m_lock)
            {
                if (m_held.ContainsKey(objectID))
                    return;
                m_held[objectID] = new KeyValuePair<byte[], bool>(bytes, true);
            }
            if (Track(objectID))
                Loop(objectID);
        }

        /// <summary>
        /// The DSn/PDH persistent settings' command 101 stores one user loop code: after the command id come the code's
        /// id (a byte), its name (string formatter), then the loop-up code and its size in bits and the loop-down code
        /// and its size (ushorts). False when the object is no such settings or holds no such code.
        /// </summary>
        private bool OnUserLoopcodeCommand(string objectID, byte[] data)
        {
            HoldDefault(objectID);
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            KeyValuePair<byte[], bool> held;
            lock (m_lock)
                if (formatter == null || !m_held.TryGetValue(objectID, out held))
                    return false;
            var typed = new Typed { Object = (IDbObject)Filled(formatter.CreateDbObject()), Formatter = formatter };
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(held.Key)))
                formatter.Deserialize(typed.Object, reader, Configuration(held.Value), null);
            var settings = typed.Object as DbDsnPdhPersistentSettings;
            LoopCodeContainer code;
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(data, 4, data.Length - 4)))
            {
                if (settings == null || !settings.Loopcodes.Value.TryGetValue((LoopcodeIdPersistent)reader.ReadByte(), out code))
                    return false;
                code.UserDefinedLoopcodeName = Primitives.CreateStringBinaryFormatter().Read(reader);
                SetCode(code.LoopUpCodeValue, reader.ReadUInt16(), reader.ReadUInt16());
                SetCode(code.LoopDownCodeValue, reader.ReadUInt16(), reader.ReadUInt16());
            }
            byte[] bytes = Write(typed, held.Value);
            lock (m_lock)
                m_held[objectID] = new KeyValuePair<byte[], bool>(bytes, held.Value);
            return true;
        }

        /// <summary>A loop code of the given bits, written in binary over that many digits (leading zeros kept).</summary>
        private static void SetCode(LoopCodeValue code, ushort value, ushort size)
        {
            code.Value = value;
            code.Size = size;
            code.BinaryString = Convert.ToString(value, 2).PadLeft(size, '0');
        }

        /// <summary>The formatter of the type that the client's database registers under the id; null if none.</summary>
        private IDbObjectBinaryFormatter Formatter(string objectID)
        {
            var indexer = m_receiver as IDbObjectIndexer;
            var provider = m_receiver as IObjectProvider;
            IDbObjectID id = indexer == null ? null : indexer.GetDbObjectIDFromTestRelativeName(objectID);
            return id == null || provider == null ? null : provider.GetDbObjectManager(id).ObjectAttributes.DbObjectFormatters.BinaryFormatter;
        }

        /// <summary>
        /// A held object that the client wrote without states, asked with them (or the reverse), read and
        /// written again as asked (its states then those of a new object); null when it is held as asked.
        /// </summary>
        private byte[] Rewritten(string objectID, bool states)
        {
            KeyValuePair<byte[], bool> held;
            lock (m_lock)
                if (!m_held.TryGetValue(objectID, out held) || held.Value == states)
                    return null;
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            if (formatter == null)
                return null;
            var typed = new Typed { Object = (IDbObject)Filled(formatter.CreateDbObject()), Formatter = formatter };
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(held.Key)))
                formatter.Deserialize(typed.Object, reader, Configuration(held.Value), null);
            return Write(typed, states);
        }

        /// <summary>
        /// The object as the instrument holds it: each of its tables keyed by an enumeration (thresholds by
        /// kind, units by unit) has an entry for every name of the enumeration, a new item of its type.
        /// </summary>
        private static object Filled(object value)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value;
            var table = value as System.Collections.IDictionary;
            Type[] types = table == null ? null : DictionaryTypes(value.GetType());
            if (types != null && types[0].IsEnum && table.Count == 0)
                foreach (object key in Enum.GetValues(types[0]))
                    table[key] = New(types[1]);
            if (table != null)
            {
                foreach (object item in table.Values)
                    Filled(item);
                return value;
            }
            foreach (var property in Properties(value.GetType()))
                if (property.CanRead && !property.PropertyType.IsValueType && property.PropertyType != typeof(string)
                    && property.DeclaringType.Namespace != null && property.DeclaringType.Namespace.StartsWith("Ralsanex", StringComparison.Ordinal))
                    Filled(property.GetValue(value, null));
            return value;
        }

        #region Settings

        /// <summary>
        /// An object's state from its elements' states, as 027's ObjectState sets out: Pending when an element is pending,
        /// else Editable when one is editable, else Readonly when one is readonly; with none of these, Unavailable when one
        /// is unavailable, else Unsupported. The two enumerations' values match.
        /// </summary>
        private static ObjectState Composite(object dbObject)
        {
            var states = new List<DataState>();
            foreach (PropertyInfo property in dbObject.GetType().GetProperties())
            {
                var element = property.GetIndexParameters().Length == 0 ? property.GetValue(dbObject, null) as DbDataState : null;
                if (element != null)
                    states.Add(element.State);
            }
            foreach (DataState state in new[] { DataState.Pending, DataState.Editable, DataState.Readonly, DataState.Unavailable })
                if (states.Contains(state))
                    return (ObjectState)state;
            return ObjectState.Unsupported;
        }

        /// <summary>One setting of an object: its data, and the command (of the object's formatter) that sets its value.</summary>
        private sealed class Setting
        {
            public object Commands;
            public MethodInfo Command;
            public PropertyInfo Data;
            public PropertyInfo Value;
        }

        /// <summary>
        /// A setting is offered: it can be changed by the client; one chosen from the names of an enumeration that
        /// lists none yet lists each of them, and a number whose range is empty yet ranges over its type.
        /// </summary>
        private static void Offer(object data)
        {
            var state = data as DbDataState;
            if (state == null)
                return;
            if (state.State == DataState.Unsupported)
                state.State = DataState.Editable;
            Type type = GenericBase(data.GetType(), typeof(DbDataValidList<>));
            if (type != null && type.GetGenericArguments()[0].IsEnum)
            {
                var list = (System.Collections.IList)type.GetProperty("AvailableList").GetValue(data, null);
                if (list.Count == 0)
                    foreach (object name in Enum.GetValues(type.GetGenericArguments()[0]))
                        list.Add(name);
                // The instrument holds one of the names it lists (an enumeration without a name for 0, as the DS1 loop
                // code id, starts at its first name).
                PropertyInfo value = type.GetProperty("Value");
                if (list.Count > 0 && !list.Contains(value.GetValue(data, null)))
                    value.SetValue(data, list[0], null);
            }
            type = GenericBase(data.GetType(), typeof(DbDataValidRange<>));
            Type number = type == null ? null : type.GetGenericArguments()[0];
            if (number != null && number.IsPrimitive && number.GetField("MaxValue") != null
                && Equals(type.GetProperty("Min").GetValue(data, null), type.GetProperty("Max").GetValue(data, null)))
                type.GetProperty("Max").SetValue(data, number.GetField("MaxValue").GetValue(null), null);
        }

        /// <summary>
        /// The object's line codings are offered as the port offers them at the applied test's rate (TestSetup.LineCodings,
        /// else every coding); a line coding held off that list moves to its first. False when none changes.
        /// </summary>
        private bool Coded(object dbObject)
        {
            bool changed = false;
            foreach (PropertyInfo property in dbObject.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                object data = property.GetValue(dbObject, null);
                Type type = data == null ? null : GenericBase(data.GetType(), typeof(DbDataValidList<>));
                Type coding = type == null ? null : type.GetGenericArguments()[0];
                if (coding == null || coding.Name != "ElectricalLineCoding")
                    continue;
                var list = (System.Collections.IList)type.GetProperty("AvailableList").GetValue(data, null);
                object[] offered = (m_testSetup.LineCodings ?? Enum.GetNames(coding)).Select(name => Enum.Parse(coding, name)).ToArray();
                PropertyInfo value = type.GetProperty("Value");
                if (list.Cast<object>().SequenceEqual(offered) && list.Contains(value.GetValue(data, null)))
                    continue;
                list.Clear();
                foreach (object name in offered)
                    list.Add(name);
                if (!list.Contains(value.GetValue(data, null)))
                    value.SetValue(data, list[0], null);
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// A test is applied: the held objects' line codings and the frequency sent follow its rate; those that change are
        /// notified.
        /// </summary>
        private void OnTestApplied()
        {
            List<string> ids;
            lock (m_lock)
                ids = m_held.Keys.ToList();
            foreach (string id in ids)
            {
                IDbObjectBinaryFormatter formatter = Formatter(id);
                object dbObject = Read(id, formatter);
                KeyValuePair<byte[], bool> held;
                lock (m_lock)
                    held = m_held[id];
                if (dbObject == null || !Coded(dbObject))
                    continue;
                byte[] bytes = Write(new Typed { Object = (IDbObject)dbObject, Formatter = formatter }, held.Value);
                lock (m_lock)
                    m_held[id] = new KeyValuePair<byte[], bool>(bytes, held.Value);
                ThreadPool.QueueUserWorkItem(state => Notify(id));
            }
            foreach (string id in ids)
                ShowSentFrequency(id);
        }

        private static Type GenericBase(Type type, Type definition)
        {
            while (type != null && !(type.IsGenericType && type.GetGenericTypeDefinition() == definition))
                type = type.BaseType;
            return type;
        }

        /// <summary>
        /// The settings of the object: each data whose value a command of its formatter (or of the formatter of a
        /// type it derives from) sets, as Create&lt;Setting&gt;Command(value) makes it: the command id, then the value.
        /// </summary>
        private static IEnumerable<Setting> Settings(IDbObjectBinaryFormatter formatter, object dbObject, string objectID)
        {
            foreach (object commands in CommandFormatters(formatter, dbObject.GetType(), new DbObjectID(string.Empty, string.Empty, objectID)))
                foreach (MethodInfo method in commands.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length != 1 || method.ReturnType != typeof(ISerializedCommand) || !method.Name.StartsWith("Create", StringComparison.Ordinal)
                        || !method.Name.EndsWith("Command", StringComparison.Ordinal))
                        continue;
                    PropertyInfo data = dbObject.GetType().GetProperty(method.Name.Substring(6, method.Name.Length - 13));
                    PropertyInfo value = data == null ? null : data.PropertyType.GetProperty("Value");
                    if (value != null && value.PropertyType == parameters[0].ParameterType && value.CanWrite)
                        yield return new Setting { Commands = commands, Command = method, Data = data, Value = value };
                }
        }

        /// <summary>
        /// A command that sets one setting of the object: the setting takes the value whose command gives these
        /// bytes; false when no command of the object's settings does.
        /// </summary>
        private bool OnSettingCommand(string objectID, byte[] data, Func<Setting, bool> only = null)
        {
            HoldDefault(objectID);
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            KeyValuePair<byte[], bool> held;
            lock (m_lock)
                if (formatter == null || !m_held.TryGetValue(objectID, out held))
                    return false;
            var typed = new Typed { Object = (IDbObject)Filled(formatter.CreateDbObject()), Formatter = formatter };
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(held.Key)))
                formatter.Deserialize(typed.Object, reader, Configuration(held.Value), null);
            foreach (Setting setting in Settings(formatter, typed.Object, objectID).Where(setting => only == null || only(setting)))
                foreach (object candidate in Candidates(setting.Value.PropertyType, data))
                {
                    if (!((ISerializedCommand)setting.Command.Invoke(setting.Commands, new[] { candidate })).Data.SequenceEqual(data))
                        continue;
                    setting.Value.SetValue(setting.Data.GetValue(typed.Object, null), candidate, null);
                    OfferSequenceTimes(typed.Object);
                    byte[] bytes = Write(typed, held.Value);
                    lock (m_lock)
                        m_held[objectID] = new KeyValuePair<byte[], bool>(bytes, held.Value);
                    return true;
                }
            return false;
        }

        /// <summary>
        /// The S1 bits or sync status message of the multiplex section overhead are set: its S1 byte sends the bits (its
        /// high four) and the message (its low four); false when the command sets neither.
        /// </summary>
        private bool OnS1Command(string objectID, byte[] data)
        {
            if (!OnSettingCommand(objectID, data, setting => setting.Data.Name == "S1Bits" || setting.Data.Name == "SyncStatusMessage"))
                return false;
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            object injection = Read(objectID, formatter);
            var bytes = Data(injection, "OverheadByteValues") as System.Collections.IDictionary;
            object key = bytes == null ? null : bytes.Keys.Cast<object>().FirstOrDefault(k => k.ToString() == "S1Z1");
            object bits = Value(Data(injection, "S1Bits"));
            object message = Value(Data(injection, "SyncStatusMessage"));
            if (key == null || !(bits is byte) || message == null)
                return true;
            object s1 = bytes[key];
            s1.GetType().GetProperty("Value").SetValue(s1, (byte)((byte)bits << 4 | Convert.ToInt32(message) & 0xF), null);
            lock (m_lock)
                m_held[objectID] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = (IDbObject)injection, Formatter = formatter }, m_held[objectID].Value), m_held[objectID].Value);
            return true;
        }

        /// <summary>
        /// The held object (with its states) with the values the client writes without states, as the instrument
        /// keeps the states it gives its settings; null when the object is not held with states.
        /// </summary>
        private byte[] WithValues(string objectID, byte[] serializedObject)
        {
            HoldDefault(objectID);
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            KeyValuePair<byte[], bool> held;
            lock (m_lock)
                if (formatter == null || !m_held.TryGetValue(objectID, out held) || !held.Value)
                    return null;
            var typed = new Typed { Object = (IDbObject)Filled(formatter.CreateDbObject()), Formatter = formatter };
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(held.Key)))
                formatter.Deserialize(typed.Object, reader, Configuration(true), null);
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(serializedObject)))
                formatter.Deserialize(typed.Object, reader, Configuration(false), null);
            // A table's entries are read anew (without states): they are offered again, as held.
            foreach (TableEntries table in Tables(formatter, typed.Object, objectID))
                foreach (object entry in table.Table.Values)
                    Offer(entry);
            return Write(typed, true);
        }

        /// <summary>
        /// The object's formatter, then the formatters (found by name beside it, or beside the framework's own, as the
        /// base injection's) of the types the object derives from.
        /// </summary>
        private static IEnumerable<object> CommandFormatters(IDbObjectBinaryFormatter formatter, Type type, IDbObjectID id)
        {
            yield return formatter;
            for (type = type.BaseType; type != null && type != typeof(object); type = type.BaseType)
            {
                Type formatterType = formatter.GetType().Assembly.GetType(formatter.GetType().Namespace + "." + type.Name + "BinaryFormatter")
                    ?? typeof(DbBaseInjectionBinaryFormatter).Assembly.GetType(typeof(DbBaseInjectionBinaryFormatter).Namespace + "." + type.Name + "BinaryFormatter");
                if (formatterType != null && formatterType.GetConstructor(new[] { typeof(IPrimitiveBinaryFormatterFactory), typeof(IDbObjectID) }) != null)
                    yield return Activator.CreateInstance(formatterType, Primitives, id);
            }
        }

        /// <summary>The values a command's parameter of the type may hold; a number is read from the bytes after the command id.</summary>
        private static IEnumerable<object> Candidates(Type type, byte[] data)
        {
            if (type.IsEnum)
                return Enum.GetValues(type).Cast<object>();
            if (type == typeof(bool))
                return new object[] { false, true };
            int size = type.IsPrimitive ? Marshal.SizeOf(type) : 0;
            if (size == 0 || data.Length != 4 + size)
                return new object[0];
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: return new object[] { data[4] };
                case TypeCode.UInt16: return new object[] { BitConverter.ToUInt16(data, 4) };
                case TypeCode.Int16: return new object[] { BitConverter.ToInt16(data, 4) };
                case TypeCode.UInt32: return new object[] { BitConverter.ToUInt32(data, 4) };
                case TypeCode.Int32: return new object[] { BitConverter.ToInt32(data, 4) };
                case TypeCode.UInt64: return new object[] { BitConverter.ToUInt64(data, 4) };
                case TypeCode.Int64: return new object[] { BitConverter.ToInt64(data, 4) };
                case TypeCode.Double: return new object[] { BitConverter.ToDouble(data, 4) };
                default: return new object[0];
            }
        }

        #endregion

        #region Table entries

        /// <summary>
        /// One table of an object keyed by an enumeration whose entries a command of its formatter sets one at a time,
        /// as Create...Command(key, value) makes it (the SONET/SDH injections' sent and expected trace messages, by
        /// trace format): the command id, the key (a byte), then the value as its own formatter writes it.
        /// </summary>
        private sealed class TableEntries
        {
            public object Commands;
            public MethodInfo Command;
            public System.Collections.IDictionary Table;
            public Type KeyType;
            public Type ValueType;
        }

        /// <summary>The object's tables that a command of two parameters (the key, the value) sets an entry of.</summary>
        private static IEnumerable<TableEntries> Tables(IDbObjectBinaryFormatter formatter, object dbObject, string objectID)
        {
            foreach (object commands in CommandFormatters(formatter, dbObject.GetType(), new DbObjectID(string.Empty, string.Empty, objectID)))
                foreach (MethodInfo method in commands.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length != 2 || !parameters[0].ParameterType.IsEnum || method.ReturnType != typeof(ISerializedCommand)
                        || !method.Name.StartsWith("Create", StringComparison.Ordinal) || !method.Name.EndsWith("Command", StringComparison.Ordinal))
                        continue;
                    Type entryType = typeof(DbData<>).MakeGenericType(parameters[1].ParameterType);
                    foreach (PropertyInfo property in dbObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    {
                        Type[] types = property.GetIndexParameters().Length == 0 ? DictionaryTypes(property.PropertyType) : null;
                        if (types != null && types[0] == parameters[0].ParameterType && entryType.IsAssignableFrom(types[1]))
                            yield return new TableEntries
                            {
                                Commands = commands, Command = method, Table = (System.Collections.IDictionary)property.GetValue(dbObject, null),
                                KeyType = types[0], ValueType = parameters[1].ParameterType
                            };
                    }
                }
        }

        /// <summary>
        /// A command that sets one entry of a table of the object: the entry takes the value whose command gives these
        /// bytes; false when no command of the object's tables does.
        /// </summary>
        private bool OnTableEntryCommand(string objectID, byte[] data)
        {
            HoldDefault(objectID);
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            KeyValuePair<byte[], bool> held;
            lock (m_lock)
                if (formatter == null || !m_held.TryGetValue(objectID, out held) || data.Length < 5)
                    return false;
            var typed = new Typed { Object = (IDbObject)Filled(formatter.CreateDbObject()), Formatter = formatter };
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(held.Key)))
                formatter.Deserialize(typed.Object, reader, Configuration(held.Value), null);
            foreach (TableEntries table in Tables(formatter, typed.Object, objectID))
            {
                foreach (object value in Values(table.ValueType, data, 5))
                foreach (object key in Enum.GetValues(table.KeyType))
                {
                    if (!table.Table.Contains(key) || !((ISerializedCommand)table.Command.Invoke(table.Commands, new[] { key, value })).Data.SequenceEqual(data))
                        continue;
                    object entry = table.Table[key];
                    entry.GetType().GetProperty("Value").SetValue(entry, value, null);
                    Offer(entry);
                    byte[] bytes = Write(typed, held.Value);
                    lock (m_lock)
                        m_held[objectID] = new KeyValuePair<byte[], bool>(bytes, held.Value);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The values of the type a command may carry from the offset on: the names of an enumeration, false and true,
        /// the byte there, or the value the formatter of its type (found by name beside it) reads there.
        /// </summary>
        private static IEnumerable<object> Values(Type type, byte[] data, int offset)
        {
            if (type.IsEnum)
                return Enum.GetValues(type).Cast<object>();
            if (type == typeof(bool))
                return new object[] { false, true };
            if (type == typeof(byte))
                return data.Length > offset ? new object[] { data[offset] } : new object[0];
            object value = ReadValue(type, data, offset);
            return value == null ? new object[0] : new[] { value };
        }

        /// <summary>The value written from the offset on by the formatter of its type (found by name beside it); null if none.</summary>
        private static object ReadValue(Type type, byte[] data, int offset)
        {
            Type formatterType = type.Assembly.GetType(type.FullName + "BinaryFormatter");
            if (formatterType == null || formatterType.GetConstructor(new[] { typeof(IPrimitiveBinaryFormatterFactory) }) == null)
                return null;
            var valueFormatter = (IDbBinaryFormatter)Activator.CreateInstance(formatterType, Primitives);
            try
            {
                using (var reader = new DbSerializationBinaryReader(new MemoryStream(data, offset, data.Length - offset)))
                {
                    object value = valueFormatter.CreateObject(reader);
                    valueFormatter.Deserialize(value, reader, DbSerializationConfiguration.WithoutStates, null);
                    return value;
                }
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        /// <summary>
        /// An overhead group's reset to the defaults (its formatter's CreateResetAllOhByteValuesToDefaultCommand, which
        /// carries no value): each overhead byte its layer's transmit injections send takes its default value again. The
        /// layer is the one the group's name gives ("MsOhGroupInjection"), else its test application's ("TA_HopOhGroup":
        /// the high-order path's, whose applications are named "Hp"). False when the command is another.
        /// </summary>
        private bool OnOhGroupResetCommand(string objectID, byte[] data)
        {
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            MethodInfo reset = formatter == null ? null : formatter.GetType().GetMethod("CreateResetAllOhByteValuesToDefaultCommand", Type.EmptyTypes);
            if (reset == null || !((ISerializedCommand)reset.Invoke(formatter, null)).Data.SequenceEqual(data))
                return false;
            Func<string, string> application = id => id.Substring(0, Math.Max(id.LastIndexOf(NameSeparator), 0));
            string name = objectID.Substring(objectID.LastIndexOf(NameSeparator) + 1), group = application(objectID);
            string layer = name.Substring(0, Math.Max(name.IndexOf("OhGroupInjection", StringComparison.Ordinal), 0));
            if (layer.Length == 0)
                layer = group.Substring(group.LastIndexOf(NameSeparator) + 1).Replace("TA_", string.Empty).Replace("OhGroup", string.Empty);
            List<string> ids;
            lock (m_lock)
                ids = m_held.Keys.Where(id => Sent.IsMatch(id) && application(id).Replace("Hp", "Hop").Replace("Lp", "Lop").Contains(layer)).ToList();
            foreach (string id in ids)
            {
                IDbObjectBinaryFormatter injectionFormatter = Formatter(id);
                object injection = Read(id, injectionFormatter);
                var bytes = injection == null ? null : Data(injection, "OverheadByteValues") as System.Collections.IDictionary;
                var defaults = injection == null ? null : Data(injection, "OverheadByteDefaultValues") as System.Collections.IDictionary;
                if (bytes == null || defaults == null)
                    continue;
                foreach (object key in bytes.Keys.Cast<object>().Where(defaults.Contains))
                    ValueProperty(bytes[key].GetType()).SetValue(bytes[key], defaults[key], null);
                var atDefaults = Data(injection, "AllOverheadBytesAtTheirDefaultValue") as DbData<bool>;
                if (atDefaults != null)
                    atDefaults.Value = true;
                lock (m_lock)
                    m_held[id] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = (IDbObject)injection, Formatter = injectionFormatter }, m_held[id].Value), m_held[id].Value);
                Notify(id);
                Loop(id);
            }
            return true;
        }

        #endregion

        #region Setting groups

        /// <summary>
        /// Settings of an object that one command of its formatter sets together, as Create...Command(a, b, ...)
        /// makes it from enumerations, one byte each (the SONET/SDH line overhead's linear and ring APS): each
        /// parameter is the value of the object's one setting of its type. A further setting whose value the command
        /// names (SetLinearAps, SetRingAps: the APS switching mode, Linear or Ring) takes that value with them.
        /// </summary>
        private sealed class SettingGroup
        {
            public object Commands;
            public MethodInfo Command;
            public PropertyInfo[] Data;
            public Dictionary<PropertyInfo, object> Named;
        }

        private static IEnumerable<SettingGroup> Groups(IDbObjectBinaryFormatter formatter, object dbObject, string objectID)
        {
            foreach (object commands in CommandFormatters(formatter, dbObject.GetType(), new DbObjectID(string.Empty, string.Empty, objectID)))
                foreach (MethodInfo method in commands.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length < 2 || method.ReturnType != typeof(ISerializedCommand) || !method.Name.StartsWith("Create", StringComparison.Ordinal)
                        || !method.Name.EndsWith("Command", StringComparison.Ordinal) || !parameters.All(p => p.ParameterType.IsEnum))
                        continue;
                    PropertyInfo[] data = parameters.Select(p => dbObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(d => d.GetIndexParameters().Length == 0 && d.PropertyType.GetProperty("Value") != null
                                    && d.PropertyType.GetProperty("Value").PropertyType == p.ParameterType)
                        .ToArray()).Where(found => found.Length == 1).Select(found => found[0]).ToArray();
                    if (data.Length != parameters.Length)
                        continue;
                    string[] words = Regex.Matches(method.Name, "[A-Z][a-z0-9]*").Cast<Match>().Select(m => m.Value).ToArray();
                    var named = new Dictionary<PropertyInfo, object>();
                    foreach (PropertyInfo setting in dbObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Except(data))
                    {
                        Type type = setting.GetIndexParameters().Length == 0 && setting.PropertyType.GetProperty("Value") != null
                            ? setting.PropertyType.GetProperty("Value").PropertyType : null;
                        string[] names = type != null && type.IsEnum ? Enum.GetNames(type).Intersect(words).ToArray() : new string[0];
                        if (names.Length == 1)
                            named[setting] = Enum.Parse(type, names[0]);
                    }
                    yield return new SettingGroup { Commands = commands, Command = method, Data = data, Named = named };
                }
        }

        /// <summary>
        /// A command that sets a group of settings of the object: each takes its byte of the command, when the command
        /// made of those values gives these bytes; false when no group command of the object does.
        /// </summary>
        private bool OnSettingGroupCommand(string objectID, byte[] data)
        {
            HoldDefault(objectID);
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            KeyValuePair<byte[], bool> held;
            lock (m_lock)
                if (formatter == null || !m_held.TryGetValue(objectID, out held))
                    return false;
            var typed = new Typed { Object = (IDbObject)Filled(formatter.CreateDbObject()), Formatter = formatter };
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(held.Key)))
                formatter.Deserialize(typed.Object, reader, Configuration(held.Value), null);
            foreach (SettingGroup group in Groups(formatter, typed.Object, objectID))
            {
                if (data.Length != 4 + group.Data.Length)
                    continue;
                object[] values = group.Command.GetParameters().Select((p, i) => Enum.ToObject(p.ParameterType, data[4 + i])).ToArray();
                if (!((ISerializedCommand)group.Command.Invoke(group.Commands, values)).Data.SequenceEqual(data))
                    continue;
                for (int i = 0; i < values.Length; i++)
                {
                    object setting = group.Data[i].GetValue(typed.Object, null);
                    setting.GetType().GetProperty("Value").SetValue(setting, values[i], null);
                }
                foreach (KeyValuePair<PropertyInfo, object> named in group.Named)
                {
                    object setting = named.Key.GetValue(typed.Object, null);
                    setting.GetType().GetProperty("Value").SetValue(setting, named.Value, null);
                }
                byte[] bytes = Write(typed, held.Value);
                lock (m_lock)
                    m_held[objectID] = new KeyValuePair<byte[], bool>(bytes, held.Value);
                return true;
            }
            return false;
        }

        #endregion

        #region Measured objects

        /// <summary>Whether a command of the object's formatters (or of the types it derives from) sets anything of it.</summary>
        private static bool HasCommands(IDbObjectBinaryFormatter formatter, object dbObject, string objectID)
        {
            return CommandFormatters(formatter, dbObject.GetType(), new DbObjectID(string.Empty, string.Empty, objectID))
                .Any(commands => commands.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .Any(m => m.ReturnType == typeof(ISerializedCommand) && m.Name.StartsWith("Create", StringComparison.Ordinal)));
        }

        /// <summary>
        /// An object that no command sets holds what the instrument measures (statistics, counts, received values):
        /// each of its numbers and flags, in its tables and inner objects too, is read-only, with the value nothing has
        /// changed (no error, alarm or second counted, as the demo test's signal brings none); what it decodes from
        /// the signal (names of a list, texts) stays unsupported, as nothing is received.
        /// </summary>
        private static void Measured(object value)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return;
            var data = value as DbDataState;
            Type measure = data == null ? null : GenericBase(data.GetType(), typeof(DbData<>));
            if (measure != null && measure.GetGenericArguments()[0].IsPrimitive && data.State == DataState.Unsupported)
                data.State = DataState.Readonly;
            var table = value as System.Collections.IDictionary;
            if (table != null)
            {
                foreach (object item in table.Values)
                    Measured(item);
                return;
            }
            foreach (var property in Properties(value.GetType()))
                if (property.CanRead && !property.PropertyType.IsValueType && property.PropertyType != typeof(string)
                    && property.DeclaringType.Namespace != null && property.DeclaringType.Namespace.StartsWith("Ralsanex", StringComparison.Ordinal))
                    Measured(property.GetValue(value, null));
        }

        #endregion

        #region Loopback

        /// <summary>
        /// The port is looped, as a test set's ports are by a fiber in a self-test: what an object of a receiving test
        /// application measures (an object no command sets) follows what the transmitting test applications send. Each
        /// of its data takes the value of the data of the same name of a transmit object (trace format, path signal
        /// label, APS bytes; the overhead bytes of a table by id); a received trace is the message sent in the sent
        /// format; the errors of the type the transmit object injects count those sent by hand while the test runs (and
        /// their seconds; errors generated at a rate show that rate and count their seconds), the alarm it generates is
        /// present (and counts its seconds; its history is that of the test); TIM and PLM follow the expectations (see
        /// Mismatched) and the service disruption the defect its setup names (see LoopedSdt); the DS3 FEAC codewords sent are
        /// received; the pointer increments, decrements and new pointers sent by hand are counted as errors sent by hand, and the pointer
        /// value and offset received are those sent. The transmit object is the one of the same index whose test application is named most like the
        /// receiving one.
        /// </summary>
        private const string SentTraces = "TraceMessages";
        private static readonly Regex Received = new Regex("Rx(_[0-9]+)?" + NameSeparator);
        private static readonly Regex Sent = new Regex("Tx(_[0-9]+)?" + NameSeparator);
        private readonly Dictionary<string, Dictionary<object, SentErrors>> m_sentErrors = new Dictionary<string, Dictionary<object, SentErrors>>();

        /// <summary>
        /// The seconds of the running test in which a transmit object generated an alarm, or errors at a rate, by its id
        /// and the alarm's (or "Errors" and the errors') type.
        /// </summary>
        private readonly Dictionary<string, uint> m_alarmSeconds = new Dictionary<string, uint>();

        private void CountSecond(string key)
        {
            uint seconds;
            lock (m_lock)
            {
                m_alarmSeconds.TryGetValue(key, out seconds);
                m_alarmSeconds[key] = seconds + 1;
            }
        }

        /// <summary>The errors of one type a transmit object has sent by hand: how many, in which seconds, the last one.</summary>
        private sealed class SentErrors
        {
            public ulong Count;
            public readonly HashSet<long> Seconds = new HashSet<long>();
            public long Last;
        }

        private readonly Dictionary<string, IDbObjectBinaryFormatter> m_received = new Dictionary<string, IDbObjectBinaryFormatter>();
        private readonly Dictionary<string, IDbObjectBinaryFormatter> m_sent = new Dictionary<string, IDbObjectBinaryFormatter>();
        private bool m_countsReset;
        private readonly Dictionary<string, object> m_sources = new Dictionary<string, object>();
        private HashSet<string> m_loaded;

        private static bool IsReceived(string objectID, IDbObjectBinaryFormatter formatter, object dbObject)
        {
            return Received.IsMatch(objectID) && !HasCommands(formatter, dbObject, objectID);
        }

        /// <summary>
        /// A held object of a transmitting test application, or a receive object, is known with its formatter from
        /// then on; true for a transmit object newly known (the receive objects then follow it).
        /// </summary>
        private bool Track(string objectID)
        {
            lock (m_lock)
                if (m_sent.ContainsKey(objectID) || m_received.ContainsKey(objectID))
                    return false;
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            object held = formatter == null ? null : Read(objectID, formatter);
            lock (m_lock)
            {
                if (held != null && Sent.IsMatch(objectID))
                {
                    m_sent[objectID] = formatter;
                    return true;
                }
                if (held != null && IsReceived(objectID, formatter, held))
                    m_received[objectID] = formatter;
            }
            return false;
        }

        /// <summary>The transmit objects held, as they are now (each read again after its change, see Loop).</summary>
        private Dictionary<string, object> Sources()
        {
            lock (m_lock)
                return new Dictionary<string, object>(m_sources);
        }

        /// <summary>The held object, read with its formatter; null if it is not held or its type is not known.</summary>
        private object Read(string objectID, IDbObjectBinaryFormatter formatter)
        {
            KeyValuePair<byte[], bool> held;
            lock (m_lock)
                if (formatter == null || !m_held.TryGetValue(objectID, out held))
                    return null;
            object dbObject = Filled(formatter.CreateDbObject());
            using (var reader = new DbSerializationBinaryReader(new MemoryStream(held.Key)))
                formatter.Deserialize(dbObject, reader, Configuration(held.Value), null);
            return dbObject;
        }

        /// <summary>
        /// The held receive objects derived again from what is sent now, after a change of the object (those of its
        /// index), or of all (null: the test's counts), or of the indexes loaded from a file; those that change are notified.
        /// </summary>
        private void Loop(string changedID, HashSet<string> loaded = null)
        {
            IDbObjectBinaryFormatter changed = null;
            lock (m_lock)
                if (changedID != null && !m_sent.TryGetValue(changedID, out changed) && !Received.IsMatch(changedID))
                    return;
            object source = changed == null ? null : Read(changedID, changed);
            List<KeyValuePair<string, IDbObjectBinaryFormatter>> ids;
            lock (m_lock)
            {
                if (source != null)
                    m_sources[changedID] = source;
                if (changedID == null && loaded == null)
                    m_countsReset = false;
                ids = m_received.ToList();
            }
            Dictionary<string, object> sources = Sources();
            var indexes = loaded ?? new HashSet<string>(changedID == null ? sources.Keys.Select(Index) : new[] { Index(changedID) });
            lock (m_lock)
                if (m_loaded != null && changedID != null)
                {
                    m_loaded.UnionWith(indexes);
                    return;
                }
            foreach (KeyValuePair<string, IDbObjectBinaryFormatter> id in ids.Where(id => indexes.Contains(Index(id.Key))))
            {
                IDbObjectBinaryFormatter formatter = id.Value;
                object received = Read(id.Key, formatter);
                KeyValuePair<byte[], bool> held;
                lock (m_lock)
                    held = m_held[id.Key];
                if (received == null || !Looped(id.Key, received, sources))
                    continue;
                byte[] bytes = Write(new Typed { Object = (IDbObject)received, Formatter = formatter }, held.Value);
                if (bytes.SequenceEqual(held.Key))
                    continue;
                lock (m_lock)
                    m_held[id.Key] = new KeyValuePair<byte[], bool>(bytes, held.Value);
                Notify(id.Key);
            }
        }

        /// <summary>The receive object takes what the transmit objects send; false if none sends anything it measures.</summary>
        private bool Looped(string objectID, object received, Dictionary<string, object> sources)
        {
            if (received is DbDs1FdlStatisticRx)
                return LoopedFdl(objectID, (DbDs1FdlStatisticRx)received, sources);
            if (received is DbDs3FeacStatisticRx)
                return LoopedFeac(objectID, (DbDs3FeacStatisticRx)received, sources);
            if (received is DbEpmsStatisticRx)
                return LoopedEpms(objectID, (DbEpmsStatisticRx)received, sources);
            if (received is DbSdtStatisticRx)
                return LoopedSdt((DbSdtStatisticRx)received);
            if (received is DbFractionalT1E1Statistic)
                return LoopedFractional(objectID, (DbFractionalT1E1Statistic)received, sources);
            bool looped = false;
            List<KeyValuePair<string, object>> candidates = sources.Where(s => Index(s.Key) == Index(objectID))
                .OrderByDescending(s => Likeness(s.Key, objectID)).ToList();
            foreach (PropertyInfo property in Properties(received.GetType()))
            {
                if (candidates.Count == 0)
                    continue;
                object data = property.GetValue(received, null);
                foreach (KeyValuePair<string, object> source in candidates)
                    if (Follow(source.Key, source.Value, property.Name, data))
                    {
                        looped = true;
                        break;
                    }
            }
            if (received is DbElecConnStatisticRx || received is DbOpConnStatisticRx)
                looped |= LoopedFrequency(objectID, received, sources);
            looped |= Mismatched(objectID, received, "Tim");
            looped |= Mismatched(objectID, received, "Plm");
            return looped;
        }

        /// <summary>The receive objects' alarms present for a trace or a label other than the one expected, by their ids and the alarms' names.</summary>
        private readonly HashSet<string> m_mismatches = new HashSet<string>();

        /// <summary>
        /// TIM (trace identifier mismatch) or PLM (payload label mismatch): the received trace of the expected format, or
        /// the received signal label, differs from the one its receive side expects (the Injection of the Statistic) while
        /// it monitors it. The alarm is then present (and counts its seconds) beside those generated.
        /// </summary>
        private bool Mismatched(string objectID, object received, string alarmName)
        {
            var alarms = Data(received, "Alarms") as System.Collections.IDictionary;
            object key = alarms == null ? null : alarms.Keys.Cast<object>().FirstOrDefault(k => k.ToString() == alarmName);
            string name = objectID.Substring(objectID.LastIndexOf(NameSeparator) + 1);
            string expectedID = objectID.Substring(0, objectID.Length - name.Length) + name.Replace("Statistic", "Injection");
            object expected = key == null || expectedID == objectID ? null : Read(expectedID, Formatter(expectedID));
            if (expected == null)
                return false;
            bool mismatch;
            if (alarmName == "Tim")
            {
                var traces = Data(expected, "ExpectedTraceMessages") as System.Collections.IDictionary;
                object format = Value(Data(expected, "ExpectedTraceFormat"));
                var trace = Value(Data(received, "Trace") ?? Data(received, "TraceMessage")) as StringContainerT50;
                mismatch = Equals(Value(Data(expected, "TimMonitoringStatus") ?? Data(expected, "EnableTim")), true) && traces != null && format != null
                    && traces.Contains(format) && trace != null && ((StringContainerT50)Value(traces[format])).StringEncoded != trace.StringEncoded;
            }
            else
            {
                object label = Value(Data(received, "PathSignalLabel"));
                mismatch = Equals(Value(Data(expected, "PlmMonitoringStatus")), true) && label != null && !label.Equals(Value(Data(expected, "ExpectedPathSignalLabel")));
            }
            var alarm = (DbData<AlarmContainer>)alarms[key];
            uint seconds;
            lock (m_lock)
            {
                if (mismatch)
                    m_mismatches.Add(objectID + NameSeparator + alarmName);
                else
                    m_mismatches.Remove(objectID + NameSeparator + alarmName);
                if (!m_alarmSeconds.TryGetValue(objectID + NameSeparator + alarmName, out seconds))
                    seconds = 0;
            }
            if (alarm.Value == null || !mismatch && seconds == 0)
                return false;
            if (mismatch)
                alarm.Value.Current = AlarmState.Present;
            alarm.Value.Second += seconds;
            alarm.Value.History = AlarmState.Present;
            alarm.State = DataState.Readonly;
            return true;
        }

        /// <summary>The seconds of each service disruption of the running test, in order, and whether one lasts.</summary>
        private readonly List<uint> m_disruptions = new List<uint>();
        private bool m_disrupted;

        /// <summary>The defects that the service disruption setups held (their Trigger) measure.</summary>
        private List<SdtTriggerType> SdtTriggers()
        {
            List<string> ids;
            lock (m_lock)
                ids = m_held.Keys.Where(id => id.EndsWith(NameSeparator + "SdtConfiguration", StringComparison.Ordinal)).ToList();
            return ids.Select(id => Read(id, Formatter(id)) as DbSdtConfigurationRx).Where(setup => setup != null)
                .Select(setup => setup.Trigger.Value).Where(trigger => trigger != SdtTriggerType.None).ToList();
        }

        /// <summary>
        /// Whether the transmit object sends the defect: a trigger is named by its layer (its high bits) and its alarm
        /// (kind 1) or error (kind 2) of that layer; the object's test application names the layer (Hp and Lp for Hop
        /// and Lop), and it generates that alarm, or those errors at a rate.
        /// </summary>
        private static bool Disrupts(string sourceID, DbBaseInjection injection, SdtTriggerType trigger)
        {
            string layer = ((SdtLayerType)((int)trigger >> 16)).ToString();
            int kind = (int)trigger >> 12 & 0xF;
            object sent = kind == 1 && injection.AlarmGenerationStatus.Value ? Value(Data(injection, "AlarmType"))
                : kind == 2 && injection.AutomatedErrorGenerationStatus.Value ? Value(Data(injection, "AutomatedErrorType")) : null;
            string application = sourceID.Substring(0, sourceID.LastIndexOf(NameSeparator) + 1).Replace("Hp", "Hop").Replace("Lp", "Lop");
            return sent != null && application.Contains(layer) && layer + sent == trigger.ToString();
        }

        /// <summary>
        /// Service disruption: the seconds in which the transmit objects send the defect that the setup names (see
        /// Disrupts), each run of them one disruption (its time in microseconds); the disruption alarm is present while one lasts.
        /// </summary>
        private bool LoopedSdt(DbSdtStatisticRx sdt)
        {
            const ulong Microseconds = 1000000;
            List<uint> disruptions;
            bool disrupted;
            lock (m_lock)
            {
                disruptions = m_disruptions.ToList();
                disrupted = m_disrupted;
            }
            ulong total = (ulong)disruptions.Sum(d => (long)d) * Microseconds;
            Take(sdt.TotalDisruptionCount, (ulong)disruptions.Count, DataState.Readonly);
            Take(sdt.TotalDisruptionTime, total, DataState.Readonly);
            Take(sdt.AverageDisruptionTime, disruptions.Count == 0 ? 0 : total / (ulong)disruptions.Count, DataState.Readonly);
            Take(sdt.ShortestDisruptionTime, disruptions.Count == 0 ? 0 : disruptions.Min() * Microseconds, DataState.Readonly);
            Take(sdt.LongestDisruptionTime, disruptions.Count == 0 ? 0 : disruptions.Max() * Microseconds, DataState.Readonly);
            Take(sdt.LastDisruptionTime, disruptions.Count == 0 ? 0 : disruptions.Last() * Microseconds, DataState.Readonly);
            foreach (DbData<AlarmContainer> alarm in sdt.Alarms.Values.Where(a => a.Value != null))
            {
                alarm.Value.Current = disrupted ? AlarmState.Present : AlarmState.Absent;
                alarm.Value.History = disruptions.Count > 0 ? AlarmState.Present : AlarmState.Absent;
                alarm.Value.Second = (uint)disruptions.Sum(d => (long)d);
                alarm.State = DataState.Readonly;
            }
            return true;
        }

        /// <summary>
        /// The error performance (G.821, G.826, M.2100) of the receive side, counted over the seconds the test has run
        /// from what the injection of its index whose test application is named most like it has sent (the one that has
        /// sent errors or alarms first): the errors sent by hand (EC, and BBE, each in one block of a 125 µs frame), the
        /// seconds with errors sent by hand, errors generated at a rate or an alarm (ES), the alarm seconds (SES), the
        /// seconds free of them (EFS) and the ratios to the available seconds (all: no unavailable time is counted).
        /// The alarms of its own test application (TIM, PLM) count as those sent, and so do, in the section's, those of
        /// the connectors (LOS). A remote indication sent (see FarEnd) counts on the far end (its errors and seconds),
        /// and on it alone. False when no injection of its index is held.
        /// </summary>
        private bool LoopedEpms(string objectID, DbEpmsStatisticRx epms, Dictionary<string, object> sources)
        {
            const double BlocksPerSecond = 8000;
            bool far = objectID.EndsWith(IndexSeparator + "far", StringComparison.Ordinal);
            if (!far && !objectID.EndsWith(IndexSeparator + "near", StringComparison.Ordinal))
                return false;
            string index = Index(objectID);
            string sourceID;
            ulong errors;
            uint errored, severe, running;
            lock (m_lock)
            {
                sourceID = sources.Where(s => Index(s.Key) == index && s.Value is DbBaseInjection)
                    .OrderByDescending(s => Likeness(s.Key, objectID))
                    .ThenByDescending(s => m_sentErrors.ContainsKey(s.Key) || m_alarmSeconds.Keys.Any(key => key.StartsWith(s.Key + NameSeparator, StringComparison.Ordinal)))
                    .Select(s => s.Key).FirstOrDefault();
                if (sourceID == null)
                    return false;
                Dictionary<object, SentErrors> all;
                m_sentErrors.TryGetValue(sourceID, out all);
                List<SentErrors> sent = all == null ? new List<SentErrors>() : all.Where(e => FarEnd(e.Key.ToString()) == far).Select(e => e.Value).ToList();
                errors = sent.Aggregate(0UL, (sum, e) => sum + e.Count);
                running = (uint)Math.Max(0, m_chronometer.RunningTimer.Value);
                string application = objectID.Substring(0, objectID.LastIndexOf(NameSeparator) + 1);
                List<KeyValuePair<string, uint>> seconds = m_alarmSeconds.Where(s => (s.Key.StartsWith(sourceID + NameSeparator, StringComparison.Ordinal)
                    || s.Key.StartsWith(application, StringComparison.Ordinal) || application.Contains("RsRx") && OnTheLine(s.Key))
                    && FarEnd(s.Key.Substring(s.Key.LastIndexOf(NameSeparator) + 1)) == far).ToList();
                severe = Math.Min(running, (uint)seconds.Where(s => !s.Key.Contains(NameSeparator + "Errors" + NameSeparator)).Sum(s => s.Value));
                errored = Math.Min(running, (uint)(seconds.Sum(s => s.Value) + sent.SelectMany(e => e.Seconds).Distinct().Count()));
            }
            epms.Ec.Value = epms.Bbe.Value = errors;
            epms.Es.Value = errored;
            epms.Ses.Value = severe;
            epms.As.Value = running;
            epms.Uas.Value = 0;
            epms.Efs.Value = running - errored;
            epms.Esr.Value = running == 0 ? 0 : (double)errored / running;
            epms.Sesr.Value = running == 0 ? 0 : (double)severe / running;
            epms.Bber.Value = running == severe ? 0 : errors / ((running - severe) * BlocksPerSecond);
            return true;
        }

        /// <summary>
        /// A remote indication reports what the far end receives: its defect (RDI, the E1/DSn RAI) or its errors (REI,
        /// the E1 E-bit, the DS3 FEBE).
        /// </summary>
        private static bool FarEnd(string type)
        {
            return type.Contains("Rdi") || type.Contains("Rei") || type.Contains("Rai") || type.Contains("EBit") || type.Contains("Febe");
        }

        /// <summary>An alarm a connector (optical or electrical) generates, a defect of the line itself (its LOS).</summary>
        private static bool OnTheLine(string key)
        {
            return (key.Contains("TA_OpticalTx") || key.Contains("TA_ElectricalTx")) && !key.Contains(NameSeparator + "Errors" + NameSeparator);
        }

        /// <summary>The received data follows the data the source sends under its name; false if the source sends none such.</summary>
        private bool Follow(string sourceID, object source, string name, object data)
        {
            var table = data as System.Collections.IDictionary;
            Type[] types = table == null ? null : DictionaryTypes(data.GetType());
            if (types != null && name == "Errors" && (Pairs(ValueType(Data(source, "ManualErrorType")), types[0])
                || Data(source, "AmountOfPtrIncrement") != null && types[0].IsEnum && AsReceived("Increment", types[0]) != null))
            {
                Dictionary<object, SentErrors> counts;
                var injection = source as DbBaseInjection;
                object automated = injection != null && injection.AutomatedErrorGenerationStatus.Value ? AsReceived(Value(Data(source, "AutomatedErrorType")), types[0]) : null;
                lock (m_lock)
                {
                    m_sentErrors.TryGetValue(sourceID, out counts);
                    foreach (object key in table.Keys)
                    {
                        var errors = (DbData<ErrorContainer>)table[key];
                        if (errors.Value == null)
                            continue;
                        SentErrors byHand;
                        if (counts == null || !counts.TryGetValue(counts.Keys.FirstOrDefault(sent => key.Equals(AsReceived(sent, types[0]))) ?? key, out byHand))
                            byHand = new SentErrors { Last = -1 };
                        uint seconds;
                        m_alarmSeconds.TryGetValue(sourceID + NameSeparator + "Errors" + NameSeparator + key, out seconds);
                        errors.Value.Count = byHand.Count;
                        errors.Value.Second = (uint)byHand.Seconds.Count + seconds;
                        // Errors sent by hand count against the bits the line has carried in the seconds the test has run.
                        errors.Value.Rate = key.Equals(automated) ? injection.AutomatedErrorRate.Value : m_testSetup.LineRate > 0
                            ? byHand.Count / (m_testSetup.LineRate * Math.Max(1, m_chronometer.RunningTimer.Value)) : 0;
                        errors.Value.Current = byHand.Last == Now || key.Equals(automated) ? AlarmState.Present : AlarmState.Absent;
                        errors.Value.History = errors.Value.Second > 0 || errors.Value.Current == AlarmState.Present ? AlarmState.Present : AlarmState.Absent;
                        errors.State = DataState.Readonly;
                    }
                }
                return true;
            }
            if (types != null && name == "Alarms" && Pairs(ValueType(Data(source, "AlarmType")), types[0]))
            {
                object generated = ((DbData<bool>)Data(source, "AlarmGenerationStatus")).Value ? AsReceived(Value(Data(source, "AlarmType")), types[0]) : null;
                foreach (object key in table.Keys)
                {
                    var alarm = (DbData<AlarmContainer>)table[key];
                    if (alarm.Value == null)
                        continue;
                    alarm.Value.Current = key.Equals(generated) ? AlarmState.Present : AlarmState.Absent;
                    uint seconds;
                    lock (m_lock)
                        alarm.Value.Second = m_alarmSeconds.TryGetValue(sourceID + NameSeparator + key, out seconds) ? seconds : 0;
                    // The history holds the alarms of this test (its seconds are cleared when it starts).
                    alarm.Value.History = alarm.Value.Second > 0 || alarm.Value.Current == AlarmState.Present ? AlarmState.Present : AlarmState.Absent;
                    alarm.State = DataState.Readonly;
                }
                return true;
            }
            if ((name == "PtrValue" || name == "CumulativePtrOffset") && Data(source, "NewPtrValue") != null)
            {
                Pointer pointer;
                lock (m_lock)
                    if (!m_pointers.TryGetValue(sourceID, out pointer))
                        pointer = new Pointer();
                return Take(data, name == "PtrValue" ? (object)pointer.Value : pointer.Offset, DataState.Readonly);
            }
            object sent = Data(source, name);
            var sentTable = sent as System.Collections.IDictionary;
            if (types != null && sentTable != null && DictionaryTypes(sent.GetType())[0] == types[0])
            {
                bool follows = false;
                foreach (object key in table.Keys)
                    if (sentTable.Contains(key) && ValueType(table[key]) != null && ValueType(table[key]) == ValueType(sentTable[key]))
                        follows |= Take(table[key], Value(sentTable[key]), ((DbDataState)sentTable[key]).State);
                return follows;
            }
            if (sent == null && data is DbData<StringContainerT50> && Data(source, SentTraces) is System.Collections.IDictionary)
            {
                object format = Value(Data(source, "TraceFormat"));
                var traces = (System.Collections.IDictionary)Data(source, SentTraces);
                return format != null && traces.Contains(format) && Take(data, Value(traces[format]), DataState.Readonly);
            }
            return sent != null && table == null && ValueType(data) != null && ValueType(data) == ValueType(sent) && Take(data, Value(sent), DataState.Readonly);
        }

        /// <summary>
        /// The receive table's key type pairs with the type the transmit object sends: the same type, or the receive
        /// enumeration of a transmit one (…Tx and …Rx, as the electrical connector's alarms and errors).
        /// </summary>
        private static bool Pairs(Type sent, Type received)
        {
            return sent != null && (sent == received || sent.IsEnum && received.IsEnum && sent.Namespace == received.Namespace
                && sent.Name.EndsWith("Tx", StringComparison.Ordinal) && received.Name == sent.Name.Substring(0, sent.Name.Length - 2) + "Rx");
        }

        /// <summary>The sent value as the receive table's key: the name of the same name; null if it has none.</summary>
        private static object AsReceived(object sent, Type received)
        {
            return sent == null || sent.GetType() == received ? sent : Enum.IsDefined(received, sent.ToString()) ? Enum.Parse(received, sent.ToString()) : null;
        }

        /// <summary>
        /// The received data takes the value, read-only as the instrument measures it; an entry of a table (an overhead
        /// byte) in the state of the entry sent, as the overhead pages show the bytes that are available.
        /// </summary>
        private static bool Take(object data, object value, DataState state)
        {
            ValueProperty(data.GetType()).SetValue(data, value, null);
            ((DbDataState)data).State = state;
            return true;
        }

        private static object Data(object dbObject, string name)
        {
            PropertyInfo property;
            return PropertiesByName.GetOrAdd(dbObject.GetType(), t => Properties(t).GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First()))
                .TryGetValue(name, out property) ? property.GetValue(dbObject, null) : null;
        }

        private static PropertyInfo ValueProperty(Type type)
        {
            return type == null ? null : ValueProperties.GetOrAdd(type, t => { Type data = GenericBase(t, typeof(DbData<>)); return data == null ? null : data.GetProperty("Value"); });
        }

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, PropertyInfo> ValueProperties = new System.Collections.Concurrent.ConcurrentDictionary<Type, PropertyInfo>();
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, PropertyInfo[]> PropertiesByType = new System.Collections.Concurrent.ConcurrentDictionary<Type, PropertyInfo[]>();
        private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>> PropertiesByName = new System.Collections.Concurrent.ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>>();

        /// <summary>The type's public instance properties that take no index, reflected once a type (the objects are read and written often).</summary>
        private static PropertyInfo[] Properties(Type type)
        {
            return PropertiesByType.GetOrAdd(type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToArray());
        }

        private static Type ValueType(object data)
        {
            PropertyInfo value = data == null ? null : ValueProperty(data.GetType());
            return value == null ? null : value.PropertyType;
        }

        private static object Value(object data)
        {
            PropertyInfo value = data == null ? null : ValueProperty(data.GetType());
            return value == null ? null : value.GetValue(data, null);
        }

        /// <summary>
        /// The index an object of a test application carries after its name (a timeslot), empty if none; an error
        /// performance statistic carries its standard and its end after it ("EpmsStatistic¶G821¶near").
        /// </summary>
        private static string Index(string objectID)
        {
            string name = objectID.Substring(objectID.LastIndexOf(NameSeparator) + 1);
            string[] parts = name.Split(IndexSeparator);
            int count = name.EndsWith(IndexSeparator + "near", StringComparison.Ordinal) || name.EndsWith(IndexSeparator + "far", StringComparison.Ordinal) ? parts.Length - 2 : parts.Length;
            return count < 2 ? string.Empty : IndexSeparator + parts[count - 1];
        }

        /// <summary>
        /// How alike the names of the two objects' test applications are: the length of their common start, the receive
        /// half of a decoupled test (in its test context "Rx.") taken in its transmit half's ("Tx."), to which it is looped.
        /// </summary>
        private static int Likeness(string sent, string received)
        {
            if (received.StartsWith("Rx.", StringComparison.Ordinal))
                received = "Tx." + received.Substring(3);
            int length = 0;
            while (length < sent.Length && length < received.Length && sent[length] == received[length])
                length++;
            return length;
        }

        /// <summary>
        /// The base injection's command that sends the errors by hand (AmountOfManualErrors of its ManualErrorType): they
        /// are counted while the test runs. False when the object is no injection or the command another.
        /// </summary>
        private bool OnSendManualErrorCommand(string objectID, byte[] data)
        {
            var injection = Read(objectID, Formatter(objectID)) as DbBaseInjection;
            object type = injection == null ? null : Value(Data(injection, "ManualErrorType"));
            if (type == null || !new DbBaseInjectionBinaryFormatter(Primitives, new DbObjectID(string.Empty, string.Empty, objectID))
                    .CreateSendManualErrorCommand().Data.SequenceEqual(data))
                return false;
            lock (m_lock)
            {
                if (!m_testInject.RunningStatus.Value)
                    return true;
                Dictionary<object, SentErrors> sent;
                if (!m_sentErrors.TryGetValue(objectID, out sent))
                    m_sentErrors[objectID] = sent = new Dictionary<object, SentErrors>();
                SentErrors errors;
                if (!sent.TryGetValue(type, out errors))
                    sent[type] = errors = new SentErrors();
                errors.Count += Math.Max((byte)1, injection.AmountOfManualErrors.Value);
                errors.Last = Now;
                errors.Seconds.Add(errors.Last);
            }
            return true;
        }

        /// <summary>
        /// The pointer injection's commands that send pointer increments or decrements by hand (its AmountOfPtrIncrement or
        /// AmountOfPtrDecrement of them, built by its formatter), or a new pointer (its NewPtrValue, with or without the new
        /// data flag as its NewDataFlagStatus is set): counted as errors sent by hand while the test runs, under the name
        /// of the pointer event, which the looped receive statistic's counts take (Follow). The pointer sent moves by the
        /// increments and decrements and takes the new value; the offset counts the increments less the decrements. False
        /// for any other object or command.
        /// </summary>
        private bool OnSendPointerCommand(string objectID, byte[] data)
        {
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            object injection = formatter == null ? null : Read(objectID, formatter);
            foreach (string pointer in new[] { "Increment", "Decrement", "NewPointerValue" })
            {
                bool newValue = pointer == "NewPointerValue";
                MethodInfo create = formatter == null ? null : formatter.GetType().GetMethod("CreateSend" + (newValue ? pointer : "Pointer" + pointer) + "Command", Type.EmptyTypes);
                object amount = injection == null ? null : Value(Data(injection, newValue ? "NewPtrValue" : "AmountOfPtr" + pointer));
                if (create == null || amount == null || !((ISerializedCommand)create.Invoke(formatter, null)).Data.SequenceEqual(data))
                    continue;
                int steps = newValue ? 0 : (pointer == "Increment" ? 1 : -1) * Math.Max(1, Convert.ToInt32(amount));
                Pointer sentPointer;
                lock (m_lock)
                {
                    if (!m_pointers.TryGetValue(objectID, out sentPointer))
                        m_pointers[objectID] = sentPointer = new Pointer();
                    sentPointer.Value = newValue ? Convert.ToUInt16(amount) : (ushort)(sentPointer.Value + steps);
                }
                ShowSentPointer(objectID, sentPointer.Value);
                lock (m_lock)
                {
                    if (!m_testInject.RunningStatus.Value)
                        return true;
                    sentPointer.Offset += steps;
                    string name = newValue ? (true.Equals(Value(Data(injection, "NewDataFlagStatus"))) ? "NewPtrNdf" : "NewPtrNoNdf") : pointer;
                    Dictionary<object, SentErrors> sent;
                    if (!m_sentErrors.TryGetValue(objectID, out sent))
                        m_sentErrors[objectID] = sent = new Dictionary<object, SentErrors>();
                    SentErrors errors;
                    if (!sent.TryGetValue(name, out errors))
                        sent[name] = errors = new SentErrors();
                    errors.Count += newValue ? 1UL : (ulong)Math.Abs(steps);
                    errors.Last = Now;
                    errors.Seconds.Add(errors.Last);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A pointer injection offers the times of the sequence it holds: T1 to T3 those of single and double pointers of
        /// opposite polarity and of regular pointers plus a double or a missing one, T4 to T6 (T6Period) the others'.
        /// </summary>
        private static void OfferSequenceTimes(object injection)
        {
            object sequence = Value(Data(injection, "PointerSequence"));
            if (sequence == null || Data(injection, "T6Period") == null)
                return;
            bool first = new[] { "SinglePointerOppositePolarity", "RegularPointerPlusDouble", "RegularPointerPlusMissing", "DoublePointerOppositePolarity" }.Contains(sequence.ToString());
            foreach (string time in new[] { "T1", "T2", "T3", "T4", "T5", "T6Period" })
                ((DbDataState)Data(injection, time)).State = sequence.ToString() != "None" && (string.CompareOrdinal(time, "T4") < 0) == first ? DataState.Editable : DataState.Unavailable;
        }

        /// <summary>
        /// A pointer injection's sequence does not run while the port sends off its line rate: its generation status is
        /// unavailable while a connector injection of the test (one the client follows) has its frequency offset on.
        /// </summary>
        private void OfferSequence(object injection)
        {
            var status = Data(injection, "PtrSequenceGenerationStatus") as DbDataState;
            if (status == null)
                return;
            lock (m_lock)
                status.State = m_sources.Any(s => Offset(s.Value) != null && m_notified.Contains(s.Key) && ((DbData<bool>)Data(s.Value, "FrequencyOffsetStatus")).Value)
                    ? DataState.Unavailable : DataState.Editable;
        }

        /// <summary>After a change of a connector injection: the held pointer injections' sequences follow; those that change are notified.</summary>
        private void OfferSequences()
        {
            List<KeyValuePair<string, IDbObjectBinaryFormatter>> sent;
            lock (m_lock)
                sent = m_sent.ToList();
            foreach (KeyValuePair<string, IDbObjectBinaryFormatter> pointer in sent)
            {
                object held = Read(pointer.Key, pointer.Value);
                if (held == null || Data(held, "PtrSequenceGenerationStatus") == null)
                    continue;
                OfferSequence(held);
                lock (m_lock)
                {
                    byte[] bytes = Write(new Typed { Object = (IDbObject)held, Formatter = pointer.Value }, m_held[pointer.Key].Value);
                    if (bytes.SequenceEqual(m_held[pointer.Key].Key))
                        continue;
                    m_held[pointer.Key] = new KeyValuePair<byte[], bool>(bytes, m_held[pointer.Key].Value);
                }
                Notify(pointer.Key);
            }
        }

        /// <summary>
        /// The transmit statistics of the pointer injection's test application and index (which no command sets) show the
        /// pointer it sends; the receive objects follow them.
        /// </summary>
        private void ShowSentPointer(string objectID, ushort value)
        {
            string application = objectID.Substring(0, objectID.LastIndexOf(NameSeparator) + 1);
            List<KeyValuePair<string, IDbObjectBinaryFormatter>> statistics;
            lock (m_lock)
                statistics = m_sent.Where(sent => sent.Key != objectID && sent.Key.StartsWith(application, StringComparison.Ordinal) && Index(sent.Key) == Index(objectID)).ToList();
            foreach (KeyValuePair<string, IDbObjectBinaryFormatter> statistic in statistics)
            {
                object held = Read(statistic.Key, statistic.Value);
                if (held == null || !(Value(Data(held, "PtrValue")) is ushort) || HasCommands(statistic.Value, held, statistic.Key))
                    continue;
                Take(Data(held, "PtrValue"), value, DataState.Readonly);
                lock (m_lock)
                    m_held[statistic.Key] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = (IDbObject)held, Formatter = statistic.Value }, m_held[statistic.Key].Value), m_held[statistic.Key].Value);
                Notify(statistic.Key);
                Loop(statistic.Key);
            }
        }

        /// <summary>The pointer a pointer injection sends (its value, and its offset in the running test), by its id.</summary>
        private readonly Dictionary<string, Pointer> m_pointers = new Dictionary<string, Pointer>();

        private sealed class Pointer
        {
            public ushort Value;
            public int Offset;
        }

        /// <summary>
        /// In a test whose directions are coupled (TestSetup.Coupled), a setting of a type that a transmit object shares with
        /// the receive object of its test application (the pattern's coupled configuration, which the Signal tab sets on the
        /// transmit side) is one setup of both directions: the receive object takes it too.
        /// </summary>
        private void Couple(string objectID, byte[] data)
        {
            Match sent = Sent.Match(objectID);
            if (!m_testSetup.Coupled || !sent.Success)
                return;
            string receiveID = objectID.Substring(0, sent.Index) + "R" + objectID.Substring(sent.Index + 1);
            IDbObjectBinaryFormatter formatter = Formatter(objectID), receiveFormatter = Formatter(receiveID);
            object transmit = Read(objectID, formatter), receive = receiveFormatter == null ? null : receiveFormatter.CreateDbObject();
            if (transmit == null || receive == null || transmit.GetType() == receive.GetType())
                return;
            Setting shared = Settings(formatter, transmit, objectID).FirstOrDefault(setting => setting.Data.DeclaringType.IsInstanceOfType(receive)
                && Candidates(setting.Value.PropertyType, data).Any(candidate => ((ISerializedCommand)setting.Command.Invoke(setting.Commands, new[] { candidate })).Data.SequenceEqual(data)));
            if (shared != null && OnSettingCommand(receiveID, data, setting => setting.Data.DeclaringType == shared.Data.DeclaringType))
                Notify(receiveID);
        }

        /// <summary>The DS3 FEAC codewords a transmit object has sent by hand, in the order sent, by the name of what they send.</summary>
        private readonly Dictionary<string, Dictionary<string, List<object>>> m_feacSent = new Dictionary<string, Dictionary<string, List<object>>>();

        /// <summary>
        /// The DS3 FEAC channel received: the alarm codeword sent continuously, else the last ones sent by hand (current
        /// and previous), the loopback commands sent (current and previous), and the link's activity they show.
        /// False when no FEAC transmit object is held.
        /// </summary>
        private bool LoopedFeac(string objectID, DbDs3FeacStatisticRx received, Dictionary<string, object> sources)
        {
            KeyValuePair<string, object> source = sources.Where(s => s.Value is DbDs3FeacInjection && Index(s.Key) == Index(objectID))
                .OrderByDescending(s => Likeness(s.Key, objectID)).FirstOrDefault();
            var sent = source.Value as DbDs3FeacInjection;
            if (sent == null)
                return false;
            List<object> alarms = FeacSent(source.Key, "Alarm"), controls = FeacSent(source.Key, "ControlLoopbackCmd"), channels = FeacSent(source.Key, "ChannelLoopbackCmd");
            if (sent.ContinuousAlarmGenerationStatus.Value)
                alarms.Add(sent.ContinuousAlarmType.Value);
            Receive(received.Alarm, received.PreviousAlarm, alarms);
            Receive(received.CurrentControlLoopbackCmd, received.PreviousControlLoopbackCmd, controls);
            Receive(received.CurrentChannelLoopbackCmd, received.PreviousChannelLoopbackCmd, channels);
            Take(received.AlarmActivityStatus, alarms.Count > 0, DataState.Readonly);
            Take(received.UnassignedActivityStatus, alarms.Count > 0 && alarms.Last().ToString().StartsWith("Unassigned", StringComparison.Ordinal), DataState.Readonly);
            Take(received.ControlActivityStatus, controls.Count + channels.Count > 0, DataState.Readonly);
            Take(received.NoActivityStatus, alarms.Count + controls.Count + channels.Count == 0, DataState.Readonly);
            return true;
        }

        /// <summary>The last codeword received is the current one, the one before it the previous one.</summary>
        private static void Receive(object current, object previous, List<object> sent)
        {
            if (sent.Count > 0)
                Take(current, sent[sent.Count - 1], DataState.Readonly);
            if (sent.Count > 1)
                Take(previous, sent[sent.Count - 2], DataState.Readonly);
        }

        private List<object> FeacSent(string objectID, string name)
        {
            Dictionary<string, List<object>> sent;
            List<object> codewords;
            lock (m_lock)
                return m_feacSent.TryGetValue(objectID, out sent) && sent.TryGetValue(name, out codewords) ? codewords.ToList() : new List<object>();
        }

        /// <summary>
        /// The DS3 FEAC injection's commands that send by hand: the manual alarm codeword, or the loopback control and
        /// channel commands. False when the object is no FEAC injection or the command another.
        /// </summary>
        private bool OnFeacSendCommand(string objectID, byte[] data)
        {
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            var injection = Read(objectID, formatter) as DbDs3FeacInjection;
            if (injection == null)
                return false;
            Func<string, bool> sends = command => ((ISerializedCommand)formatter.GetType().GetMethod(command).Invoke(formatter, null)).Data.SequenceEqual(data);
            var codewords = new Dictionary<string, object>();
            if (sends("CreateSendManualAlarmCommand"))
                codewords["Alarm"] = injection.ManualAlarmType.Value;
            else if (sends("CreateSendLoopbackCmdCommand"))
            {
                codewords["ControlLoopbackCmd"] = injection.ControlLoopbackCmd.Value;
                codewords["ChannelLoopbackCmd"] = injection.ChannelLoopbackCmd.Value;
            }
            else
                return false;
            lock (m_lock)
            {
                Dictionary<string, List<object>> sent;
                if (!m_feacSent.TryGetValue(objectID, out sent))
                    m_feacSent[objectID] = sent = new Dictionary<string, List<object>>();
                foreach (KeyValuePair<string, object> codeword in codewords.Where(c => Enum.IsDefined(c.Value.GetType(), c.Value)))
                {
                    if (!sent.ContainsKey(codeword.Key))
                        sent[codeword.Key] = new List<object>();
                    sent[codeword.Key].Add(codeword.Value);
                }
            }
            return true;
        }

        #endregion

        #region Frequency

        /// <summary>The offset a connector injection offers, either way from the line rate (ppm).</summary>
        private const double OffsetRange = 50;

        /// <summary>The frequency offset of an electrical or optical connector injection; null for another object.</summary>
        private static DbDataValidRange<FrequencyOffsetContainer> Offset(object injection)
        {
            return injection is DbElecConnInjection || injection is DbOpConnInjection ? (DbDataValidRange<FrequencyOffsetContainer>)Data(injection, "FrequencyOffset") : null;
        }

        /// <summary>
        /// A connector's objects as the instrument starts them: the injection's frequency offset is editable over its
        /// range, the transmit statistics show the port's line rate.
        /// </summary>
        private void OfferFrequency(object created)
        {
            if (Offset(created) != null)
            {
                Offset(created).State = DataState.Editable;
                Ranged(Offset(created));
            }
            if (created is DbElecConnStatisticTx || created is DbOpConnStatisticTx)
            {
                Take(Data(created, "NominalFrequency"), (ulong)m_testSetup.LineRate, DataState.Readonly);
                Take(Data(created, "Frequency"), (ulong)m_testSetup.LineRate, DataState.Readonly);
            }
        }

        /// <summary>The injection's offset range, and its offset in the other units, at the port's line rate.</summary>
        private void Ranged(DbDataValidRange<FrequencyOffsetContainer> frequencyOffset)
        {
            FrequencyOffsetContainer offset = frequencyOffset.Value;
            SetOffset(frequencyOffset.Min, FrequencyOffsetUnit.Ppm, -OffsetRange);
            SetOffset(frequencyOffset.Max, FrequencyOffsetUnit.Ppm, OffsetRange);
            SetOffset(offset, offset.CurrentUnit, offset.Units[offset.CurrentUnit].Value);
            // An offset held over a change of rate: held to the range the new rate offers, in its own unit.
            double ppm = Math.Abs(offset.Units[FrequencyOffsetUnit.Ppm].Value);
            if (ppm > OffsetRange)
                SetOffset(offset, offset.CurrentUnit, offset.Units[offset.CurrentUnit].Value * OffsetRange / ppm);
        }

        /// <summary>The offset in the unit given, and in the others at the port's line rate.</summary>
        private void SetOffset(FrequencyOffsetContainer container, FrequencyOffsetUnit unit, double offset)
        {
            double rate = m_testSetup.LineRate;
            double bps = unit == FrequencyOffsetUnit.Bps ? offset : unit == FrequencyOffsetUnit.MHz ? offset * 1e6 : offset * rate / 1e6;
            container.CurrentUnit = unit;
            container.Units[FrequencyOffsetUnit.Bps] = new UnitContainerValue { Value = bps, IsValueSet = true };
            container.Units[FrequencyOffsetUnit.Ppm] = new UnitContainerValue { Value = rate > 0 ? bps * 1e6 / rate : 0, IsValueSet = true };
            container.Units[FrequencyOffsetUnit.MHz] = new UnitContainerValue { Value = bps / 1e6, IsValueSet = true };
        }

        /// <summary>
        /// A connector injection's command that sets its frequency offset in a unit
        /// (CreateSetFrequencyOffsetCommand(unit, offset): the unit's byte, then the offset). False for any other object or command.
        /// </summary>
        private bool OnFrequencyOffsetCommand(string objectID, byte[] data)
        {
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            MethodInfo create = formatter == null ? null : formatter.GetType().GetMethod("CreateSetFrequencyOffsetCommand");
            object injection = create == null || data.Length != 13 ? null : Read(objectID, formatter);
            if (Offset(injection) == null || !Enum.IsDefined(typeof(FrequencyOffsetUnit), (int)data[4]))
                return false;
            var unit = (FrequencyOffsetUnit)data[4];
            double offset = BitConverter.ToDouble(data, 5);
            if (!((ISerializedCommand)create.Invoke(formatter, new object[] { unit, offset })).Data.SequenceEqual(data))
                return false;
            SetOffset(Offset(injection).Value, unit, offset);
            // Refused (ERR_OUT_OF_RANGE): an offset beyond the range the port offers, by more than a float's precision
            // (the keypad and its steps send the range's bound as a float: 0.007776 MHz arrives as 0.0077760000713).
            if (Math.Abs(Offset(injection).Value.Units[FrequencyOffsetUnit.Ppm].Value) > OffsetRange * (1 + 1e-7))
                throw new COMException("FrequencyOffset: value out of range", unchecked((int)0xC0040404));
            lock (m_lock)
                m_held[objectID] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = (IDbObject)injection, Formatter = formatter }, m_held[objectID].Value), m_held[objectID].Value);
            return true;
        }

        /// <summary>The frequency the port sends: its line rate, shifted by the injection's offset while its offset is on.</summary>
        private double SentFrequency(object injection)
        {
            return m_testSetup.LineRate + (Offset(injection) != null && ((DbData<bool>)Data(injection, "FrequencyOffsetStatus")).Value ? Offset(injection).Value.Units[FrequencyOffsetUnit.Bps].Value : 0);
        }

        /// <summary>
        /// After a change of a connector injection (or of the test's rate, which its range follows): the
        /// transmit statistics of its test application and index show the frequency sent, and the receive ones follow.
        /// </summary>
        private void ShowSentFrequency(string objectID)
        {
            IDbObjectBinaryFormatter formatter = Formatter(objectID);
            object injection = Read(objectID, formatter);
            if (Offset(injection) == null)
                return;
            Ranged(Offset(injection));
            byte[] ranged = Write(new Typed { Object = (IDbObject)injection, Formatter = formatter }, m_held[objectID].Value);
            bool rangeChanged;
            lock (m_lock)
            {
                rangeChanged = !ranged.SequenceEqual(m_held[objectID].Key);
                m_held[objectID] = new KeyValuePair<byte[], bool>(ranged, m_held[objectID].Value);
            }
            if (rangeChanged)
            {
                Notify(objectID);
                Loop(objectID);
            }
            OfferSequences();
            string application = objectID.Substring(0, objectID.LastIndexOf(NameSeparator) + 1);
            List<KeyValuePair<string, IDbObjectBinaryFormatter>> statistics;
            lock (m_lock)
                statistics = m_sent.Where(sent => sent.Key.StartsWith(application, StringComparison.Ordinal) && Index(sent.Key) == Index(objectID)).ToList();
            foreach (KeyValuePair<string, IDbObjectBinaryFormatter> statistic in statistics)
            {
                object held = Read(statistic.Key, statistic.Value);
                if (!(held is DbElecConnStatisticTx || held is DbOpConnStatisticTx))
                    continue;
                Take(Data(held, "NominalFrequency"), (ulong)m_testSetup.LineRate, DataState.Readonly);
                Take(Data(held, "Frequency"), (ulong)Math.Round(SentFrequency(injection)), DataState.Readonly);
                lock (m_lock)
                    m_held[statistic.Key] = new KeyValuePair<byte[], bool>(Write(new Typed { Object = (IDbObject)held, Formatter = statistic.Value }, m_held[statistic.Key].Value), m_held[statistic.Key].Value);
                Notify(statistic.Key);
            }
        }

        /// <summary>
        /// A connector's receive statistics: the frequency the injection of its connector and index (the one named most
        /// like it) sends, and its offset from the line rate.
        /// </summary>
        private bool LoopedFrequency(string objectID, object received, Dictionary<string, object> sources)
        {
            object sent = sources.Where(s => Offset(s.Value) != null && (s.Value is DbOpConnInjection) == (received is DbOpConnStatisticRx) && Index(s.Key) == Index(objectID))
                .OrderByDescending(s => Likeness(s.Key, objectID)).Select(s => s.Value).FirstOrDefault();
            double frequency = SentFrequency(sent);
            Take(Data(received, "Frequency"), (ulong)Math.Round(frequency), DataState.Readonly);
            Take(Data(received, "LiveFrequency"), (ulong)Math.Round(frequency), DataState.Readonly);
            Take(Data(received, "NominalFrequency"), (ulong)m_testSetup.LineRate, DataState.Readonly);
            foreach (string offset in new[] { "FrequencyOffset", "LiveFrequencyOffset" })
            {
                var container = new FrequencyOffsetContainer();
                SetOffset(container, FrequencyOffsetUnit.Bps, frequency - m_testSetup.LineRate);
                Take(Data(received, offset), container, DataState.Readonly);
            }
            return true;
        }

        #endregion

        private static object New(Type type)
        {
            if (type.IsValueType)
                return Activator.CreateInstance(type);
            if (type == typeof(string) || type.GetConstructor(Type.EmptyTypes) == null)
                return null;
            object item = Activator.CreateInstance(type);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(DbData<>))
            {
                Type valueType = type.GetGenericArguments()[0];
                if (!valueType.IsValueType && valueType != typeof(string) && valueType.GetConstructor(Type.EmptyTypes) != null)
                    type.GetProperty("Value").SetValue(item, New(valueType), null);
            }
            return Filled(item);
        }

        private static Type[] DictionaryTypes(Type type)
        {
            for (; type != null; type = type.BaseType)
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                    return type.GetGenericArguments();
            return null;
        }

        private static string Key(string objectID)
        {
            int separator = objectID.LastIndexOf(NameSeparator);
            if (separator < 0 || objectID.IndexOf(TestCaseHandler, StringComparison.Ordinal) < 0)
                return null;
            return TestCaseHandler + objectID.Substring(separator);
        }

        private void Notify(string objectID)
        {
            IComSerializedDbObjectReceiver receiver = m_receiver;
            byte[] bytes;
            bool states = true;
            lock (m_lock)
            {
                if (receiver == null || objectID == null || !m_notified.Contains(objectID))
                    return;
                Typed typed = TestCaseHandlerObject(objectID);
                if (typed != null)
                {
                    bytes = Write(typed, true);
                    if (typed.Object == m_loggerDelta)
                        m_loggerDelta.DeltaLogRecords.Value.Clear();
                }
                else
                {
                    bytes = m_held[objectID].Key;
                    states = m_held[objectID].Value;
                }
            }
            try
            {
                receiver.OnObjectChanged(objectID, bytes, new SerializationConfiguration { IsStatesIncluded = states });
            }
            catch (Exception e)
            {
                // A client that fails (or has gone) does not stop the instrument, as a failed COM
                // call to it would not.
                System.Diagnostics.Trace.WriteLine("Instrument 8100G3 stand-in: notification of " + objectID + " failed: " + e.Message);
            }
        }

        private static byte[] Write(Typed typed, bool states)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new DbSerializationBinaryWriter(stream))
                {
                    typed.Formatter.Serialize(typed.Object, writer, Configuration(states), null);
                    writer.Flush();
                }
                return stream.ToArray();
            }
        }

        private static IDbSerializationConfiguration Configuration(bool states)
        {
            return states ? DbSerializationConfiguration.WithStates : DbSerializationConfiguration.WithoutStates;
        }
    }
}
