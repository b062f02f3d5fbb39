// Stand-in for the 8100G3 instrument's database (part of the device stand-in, see Instrument.cs). It holds the
// database objects the client writes and hands them back as written (with or without states as asked); an object
// read before it is written starts as a new object of the type the client's database registers under its id, its tables keyed by an enumeration (such
// as thresholds and their units) holding an entry for each name. The objects of the framework's test case handler
// that the instrument itself runs are kept as the framework's own types, written and read with its own formatters:
// the test injection (start, stop, resets), the test timer (duration, delayed start and stop) and
// the chronometer, whose running time counts the seconds of the test, and the logger, which records the test's
// start and stop (its delta holds the records not sent yet). A changed object is sent to the client when it is
// registered for notification. The DSn/PDH persistent settings' user loop codes start as the shortest code the client
// takes ("000") and are set by the client's user loop code command (101).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Instrument8100G3
{
    public class Database : IComSerializedDbObjectProvider, IComDbCommander
    {
        private const string TestCaseHandler = "TA_TestCaseHandler";
        private const char NameSeparator = '\u00A7';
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
        private IComSerializedDbObjectReceiver m_receiver;
        private string m_testInjectId, m_timerId, m_chronometerId, m_loggerDeltaId;
        private long m_timerStart;

        public Database()
        {
            m_testInject = (DbTestInject)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "Injection").Object;
            m_timer = (DbTestTimerInjection)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "TestTimerInjection").Object;
            m_chronometer = (DbTestChronometer)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "Statistic").Object;
            m_logger = (DbTestLoggerCpp)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "Logger").Object;
            m_loggerDelta = (DbTestLoggerDeltaCpp)TestCaseHandlerObject(TestCaseHandler + NameSeparator + "LoggerDelta").Object;
            m_testInject.RunningStatus.Value = false;
            m_timer.TimerState.Value = DelayedTestActivationTimerState.Neutral;
            m_timer.Duration.Value = TestTimerInjectionPredefinedDuration.UserDefined;
            // The timer's settings can be changed (Configuration is the state of data the client may
            // change); the test operations follow the running state.
            m_timer.StartTimeStatus.State = m_timer.StopTimeStatus.State = m_timer.DurationStatus.State = DataState.Configuration;
            m_timer.StartTimeInUTCSeconds.State = m_timer.StopTimeInUTCSeconds.State = DataState.Configuration;
            m_timer.UserDefinedDurationInSeconds.State = m_timer.Duration.State = DataState.Configuration;
            m_testInject.ResetHistoryOperation.State = m_testInject.ResetStatisticsOperation.State = DataState.Configuration;
            UpdateOperations();
            m_seconds = new Timer(OnSecond, null, 1000, 1000);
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
            lock (m_lock)
            {
                Typed typed = TestCaseHandlerObject(objectID);
                if (typed != null)
                {
                    using (var reader = new DbSerializationBinaryReader(new MemoryStream(serializedObject)))
                        typed.Formatter.Deserialize(typed.Object, reader, Configuration(serializationConfiguration.IsStatesIncluded), null);
                }
                else
                {
                    m_held[objectID] = new KeyValuePair<byte[], bool>((byte[])serializedObject.Clone(), serializationConfiguration.IsStatesIncluded);
                }
            }
            Notify(objectID);
        }

        public void SetLoadingFromFileState(bool loadingFromFileState)
        {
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
            if (TestCaseHandlerObject(commandName) == null)
            {
                if (command == SetUserLoopcode && OnUserLoopcodeCommand(commandName, data))
                    Notify(commandName);
                return;
            }
            lock (m_lock)
            {
                Typed typed = TestCaseHandlerObject(commandName);
                if (typed == null)
                    return;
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
            Notify(m_loggerDeltaId);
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
                    if (m_timer.TimerState.Value == DelayedTestActivationTimerState.Neutral)
                    {
                        if (m_timer.StartTimeStatus.Value)
                            m_timer.TimerState.Value = DelayedTestActivationTimerState.StartTimerStarted;
                        else
                            StartTimedTest();
                    }
                    else
                    {
                        m_timer.TimerState.Value = DelayedTestActivationTimerState.Neutral;
                        StopTest();
                    }
                    break;
            }
        }

        private void StartTimedTest()
        {
            StartTest();
            m_timerStart = Now;
            m_timer.TimerState.Value = m_timer.DurationStatus.Value ? DelayedTestActivationTimerState.DurationTimerStarted :
                m_timer.StopTimeStatus.Value ? DelayedTestActivationTimerState.StopTimerStarted : DelayedTestActivationTimerState.Neutral;
        }

        private void StartTest()
        {
            if (m_testInject.RunningStatus.Value)
                return;
            m_testInject.RunningStatus.Value = true;
            UpdateOperations();
            ResetChronometer();
            Log(LoggerEventType.G3TestStarted);
        }

        private void StopTest()
        {
            if (m_testInject.RunningStatus.Value)
                Log(LoggerEventType.G3TestStopped);
            m_testInject.RunningStatus.Value = false;
            UpdateOperations();
            if (m_timer.TimerState.Value != DelayedTestActivationTimerState.StartTimerStarted)
                m_timer.TimerState.Value = DelayedTestActivationTimerState.Neutral;
        }

        /// <summary>A test that runs can be stopped, one that does not can be started.</summary>
        private void UpdateOperations()
        {
            bool running = m_testInject.RunningStatus.Value;
            m_testInject.StartTestOperation.State = running ? DataState.NotAvailable : DataState.Configuration;
            m_testInject.StopTestOperation.State = running ? DataState.Configuration : DataState.NotAvailable;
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
            m_chronometer.RunningTimer.Value = 0;
        }

        private static long Now
        {
            get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }
        }

        /// <summary>
        /// Each second: the running test's time goes on, and the timer starts or stops the test
        /// when its start time, stop time or duration is reached.
        /// </summary>
        private void OnSecond(object state)
        {
            bool runningChanged;
            lock (m_lock)
            {
                bool running = m_testInject.RunningStatus.Value;
                long now = Now;
                if (m_timer.TimerState.Value == DelayedTestActivationTimerState.StartTimerStarted && now >= m_timer.StartTimeInUTCSeconds.Value)
                    StartTimedTest();
                else if (m_timer.TimerState.Value == DelayedTestActivationTimerState.DurationTimerStarted && now - m_timerStart >= m_timer.UserDefinedDurationInSeconds.Value)
                    StopTest();
                else if (m_timer.TimerState.Value == DelayedTestActivationTimerState.StopTimerStarted && now >= m_timer.StopTimeInUTCSeconds.Value)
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
            }
            Notify(m_chronometerId);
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
            var settings = created as DbDsnPdhPersistentSettings;
            if (settings != null)
                foreach (LoopCodeContainer code in settings.Loopcodes.Value.Values)
                {
                    SetCode(code.LoopUpCodeValue, 0, 3);
                    SetCode(code.LoopDownCodeValue, 0, 3);
                }
            byte[] bytes = Write(new Typed { Object = created, Formatter = formatter }, true);
            lock (m_lock)
                if (!m_held.ContainsKey(objectID))
                    m_held[objectID] = new KeyValuePair<byte[], bool>(bytes, true);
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
            foreach (var property in value.GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                if (property.GetIndexParameters().Length == 0 && property.CanRead && !property.PropertyType.IsValueType && property.PropertyType != typeof(string)
                    && property.DeclaringType.Namespace != null && property.DeclaringType.Namespace.StartsWith("Ralsanex", StringComparison.Ordinal))
                    Filled(property.GetValue(value, null));
            return value;
        }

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
