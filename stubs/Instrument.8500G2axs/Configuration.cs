// Part of the 8500G2axs instrument stand-in (see Instrument.cs): its configuration as a data model. It serializes the
// values its objects hold (the test application, the port's and streams' settings, the Tx rate, ...; an object held as
// a member is written inside its holder) as XML, which the client keeps inside a configuration file's Instruments
// node, and restores them: the objects the client holds keep their identity, take the saved values (those not saved
// go back to their defaults) and report the change to the client, as a factory reset does with the defaults. The
// test's running status is not part of its configuration. A restore is the device's own work, done on its thread after
// the call has returned: the client waits for the test to stop before it asks for one, and takes no application type
// change while its configuration load is in progress (106's FileUtility, 112's DbProtocolInstrumentScenarioActivationProcessor),
// so it mounts the loaded test application from the change reported after the load. The device keeps its configuration
// in a file from one start to the next (the client resets it at start when asked to), and puts a test application's or a
// stream's configuration back to its defaults when the client asks for that.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Xml;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        /// <summary>The members that are not the test's configuration: its run, and the port and service an object is of.</summary>
        private static readonly HashSet<string> RunMembers = new HashSet<string> { "RunningStatus", PortNumber, ServiceNumber };
        /// <summary>The interface and state behind each view handed out (an object held as a member is one).</summary>
        private static readonly ConditionalWeakTable<object, Tuple<Type, State>> ViewStates = new ConditionalWeakTable<object, Tuple<Type, State>>();

        /// <summary>The objects' values as XML (ASCII).</summary>
        public byte[] Serialize()
        {
            List<KeyValuePair<string, State>> objects;
            lock (m_lock)
                objects = m_objects.OrderBy(entry => entry.Key, StringComparer.Ordinal).ToList();
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                writer.WriteStartElement("Instrument8500G2axs");
                foreach (KeyValuePair<string, State> entry in objects.Where(entry => Saved(entry.Value).Count > 0))
                {
                    writer.WriteStartElement("Object");
                    // An object is named by its interface and its datapath's number among the interface's (the
                    // datapath itself when it is not one of them).
                    Type type;
                    int number = InterfacesByName.TryGetValue(Node(entry.Key), out type) ? DatapathsOf(type).IndexOf(entry.Key) : -1;
                    if (number >= 0)
                    {
                        writer.WriteAttributeString("interface", type.Name);
                        writer.WriteAttributeString("datapath", number.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                        writer.WriteAttributeString("path", entry.Key);
                    WriteValues(writer, entry.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return Encoding.ASCII.GetBytes(xml.ToString());
        }

        private List<string> DatapathsOf(Type type)
        {
            return ((DatapathList)GetDatapathsForType(type.GUID)).Cast<string>().ToList();
        }

        private static void WriteValues(XmlWriter writer, State state)
        {
            foreach (KeyValuePair<string, object> value in Saved(state))
            {
                Tuple<Type, State> held;
                Type type = value.Value.GetType();
                writer.WriteStartElement("Value");
                writer.WriteAttributeString("key", value.Key);
                if (ViewStates.TryGetValue(value.Value, out held))
                {
                    writer.WriteAttributeString("object", held.Item1.FullName);
                    WriteValues(writer, held.Item2);
                }
                else if (type.IsArray)
                {
                    writer.WriteAttributeString("type", type.FullName);
                    foreach (object item in (Array)value.Value)
                        writer.WriteElementString("Item", Convert.ToString(item, CultureInfo.InvariantCulture));
                }
                else
                {
                    writer.WriteAttributeString("type", type.FullName);
                    writer.WriteString(Convert.ToString(value.Value, CultureInfo.InvariantCulture));
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>The values of an object that are saved: those of its configuration not at their type's default
        /// (what the object reads when nothing is restored), and the objects it holds that have such values.</summary>
        private static List<KeyValuePair<string, object>> Saved(State state)
        {
            List<KeyValuePair<string, object>> values;
            lock (state.Values)
                values = state.Values.Where(value => value.Value != null && !RunMembers.Contains(value.Key)).ToList();
            return values.Where(value =>
            {
                Tuple<Type, State> held;
                Type type = value.Value.GetType();
                if (ViewStates.TryGetValue(value.Value, out held))
                    return Saved(held.Item2).Count > 0;
                if (type.IsArray)
                    return ((Array)value.Value).Length > 0 && (type.GetElementType().IsPrimitive || type.GetElementType() == typeof(string));
                return (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)) && !IsDefault(value.Value);
            }).ToList();
        }

        private static bool IsDefault(object value)
        {
            Type type = value.GetType();
            Array values = type.IsEnum ? Enum.GetValues(type) : null;
            return value.Equals(type == typeof(string) ? string.Empty : values != null && values.Length > 0 ? values.GetValue(0) : Activator.CreateInstance(type));
        }

        /// <summary>Takes the values of a data model Serialize gave (an empty one holds none: the defaults).</summary>
        /// <summary>A data model that is not XML is refused at once; the device applies one on its own thread once the
        /// call has returned (Apply).</summary>
        public void Restore(byte[] dataModel)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<DataModel>" + Encoding.ASCII.GetString(dataModel ?? new byte[0]) + "</DataModel>");
            DeviceThread.Add(() => Apply(document, true));
        }

        private void Apply(XmlDocument document, bool keep)
        {
            List<State> states = Clear();
            List<Action> rates = new List<Action>();
            // The port's speed is what the test run goes at (TestRun.cs), as one chosen is: the loaded one, else the default.
            TestRun.Set(typeof(IEthernetPortConfiguration), "set_Speed", new object[] { default(ESpeed) }, null);
            foreach (XmlElement element in document.SelectNodes("/DataModel/Instrument8500G2axs/Object"))
            {
                string datapath = element.GetAttribute("path");
                Type named;
                if (element.HasAttribute("interface") && InterfacesByName.TryGetValue(element.GetAttribute("interface").Substring(1), out named))
                    datapath = DatapathsOf(named)[int.Parse(element.GetAttribute("datapath"), CultureInfo.InvariantCulture)];
                State state;
                lock (m_lock)
                    if (!m_objects.TryGetValue(datapath, out state))
                    {
                        m_objects[datapath] = state = new State { Device = this };
                        Rfc2544.Place(datapath, state.Values);
                        PlaceNumbers(datapath, state.Values);
                        states.Add(state);
                        if (Node(datapath) == "SimplifiedTestConfiguration")
                            m_configurations.Add(state.Values);
                    }
                ReadValues(element, state);
                // A stream's rate is what the test run sends (TestRun.cs).
                Type type;
                object unit, rate;
                bool hasRate;
                lock (state.Values)
                    hasRate = state.Values.TryGetValue("MaximumRate.Unit", out unit) & state.Values.TryGetValue("MaximumRate.Value", out rate);
                if (hasRate && InterfacesByName.TryGetValue(Node(datapath), out type))
                    rates.Add(() => TestRun.Set(type, "SetMaximumRate", new[] { unit, rate }, state.Values));
                object speed;
                lock (state.Values)
                    state.Values.TryGetValue("Speed", out speed);
                TestRun.Set(typeof(IEthernetPortConfiguration), "set_Speed", new[] { speed }, state.Values);
                // The test application kept is mounted at the start, its streams sending for it (a loaded one the
                // client mounts after the load).
                object application = null;
                lock (state.Values)
                    if (!keep && Node(datapath) == "SimplifiedTestConfiguration" && Equals(state.Values[PortNumber], 1))
                        state.Values.TryGetValue("ApplicationType", out application);
                if (application != null)
                    TestRun.Set(typeof(ISimplifiedTestConfiguration), "set_ApplicationType", new[] { application }, state.Values);
            }
            rates.ForEach(set => set());
            Notify(states);
            if (keep)
                Keep();
        }

        private void ReadValues(XmlElement element, State state)
        {
            foreach (XmlElement value in element.SelectNodes("Value"))
            {
                string key = value.GetAttribute("key");
                if (value.HasAttribute("object"))
                {
                    Type type;
                    type = typeof(IBaseObject).Assembly.GetType(value.GetAttribute("object"));
                    if (type == null || !type.IsInterface)
                        continue;
                    object held;
                    Tuple<Type, State> heldState;
                    lock (state.Values)
                        state.Values.TryGetValue(key, out held);
                    if (held == null || !ViewStates.TryGetValue(held, out heldState))
                    {
                        heldState = Tuple.Create(type, new State());
                        held = DeviceObject.Create(type, heldState.Item2);
                        lock (state.Values)
                            state.Values[key] = held;
                    }
                    ReadValues(value, heldState.Item2);
                    continue;
                }
                string typeName = value.GetAttribute("type");
                Type valueType = typeof(IBaseObject).Assembly.GetType(typeName.TrimEnd('[', ']')) ?? Type.GetType(typeName.TrimEnd('[', ']'));
                if (valueType == null)
                    continue;
                object read;
                if (typeName.EndsWith("[]", StringComparison.Ordinal))
                {
                    XmlNodeList items = value.SelectNodes("Item");
                    Array array = Array.CreateInstance(valueType, items.Count);
                    for (int i = 0; i < items.Count; i++)
                        array.SetValue(Parse(valueType, items[i].InnerText), i);
                    read = array;
                }
                else
                    read = Parse(valueType, value.InnerText);
                lock (state.Values)
                    state.Values[key] = read;
            }
        }

        private static object Parse(Type type, string text)
        {
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Forgets the values of every object, keeping the objects (the client holds views of them, and of the
        /// objects they hold); gives those states.</summary>
        private List<State> Clear()
        {
            List<KeyValuePair<string, State>> objects;
            lock (m_lock)
                objects = m_objects.ToList();
            List<State> states = new List<State>();
            foreach (KeyValuePair<string, State> entry in objects)
            {
                Clear(entry.Value, states);
                lock (entry.Value.Values)
                    Rfc2544.Place(entry.Key, entry.Value.Values);
            }
            return states;
        }

        private static void Clear(State state, List<State> states)
        {
            states.Add(state);
            lock (state.Values)
                foreach (string key in state.Values.Keys.ToList())
                {
                    object value = state.Values[key];
                    Tuple<Type, State> held;
                    if (value != null && ViewStates.TryGetValue(value, out held))
                        Clear(held.Item2, states);
                    else if (!RunMembers.Contains(key))
                        state.Values.Remove(key);
                }
        }

        /// <summary>Puts a test application's configuration back to its defaults: a configuration's ResetConfiguration
        /// those of its test's objects (the cable test's, EtherSAM's or RFC 2544's; for the last two also the dual test
        /// set's status), a stream's RestoreDefaults those of its stream's objects (of its port and number); false for
        /// another member.</summary>
        internal bool RestoreDefaults(Type type, string member, Dictionary<string, object> values)
        {
            string test = member == "ResetConfiguration" ? new[] { "ICableTest", "ISat", "IRFC2544" }.FirstOrDefault(name => type.Name.StartsWith(name, StringComparison.Ordinal))
                : member == "RestoreDefaults" && typeof(ITrafficStreamInjection).IsAssignableFrom(type) ? "ITrafficStream" : null;
            if (test == null)
                return false;
            object port, service;
            lock (values)
            {
                values.TryGetValue(PortNumber, out port);
                values.TryGetValue(ServiceNumber, out service);
            }
            List<KeyValuePair<string, State>> objects;
            lock (m_lock)
                objects = m_objects.ToList();
            List<State> states = new List<State>();
            foreach (KeyValuePair<string, State> entry in objects)
            {
                string name = "I" + Node(entry.Key);
                object objectPort, objectService;
                lock (entry.Value.Values)
                {
                    entry.Value.Values.TryGetValue(PortNumber, out objectPort);
                    entry.Value.Values.TryGetValue(ServiceNumber, out objectService);
                }
                if (test != "ICableTest" && test != "ITrafficStream" && name == "IRscViewConfiguration")
                {
                    lock (entry.Value.Values)
                        entry.Value.Values.Remove("DTSStatus");
                    states.Add(entry.Value);
                }
                else if (test == "ITrafficStream" ? name.StartsWith(test, StringComparison.Ordinal) && Equals(objectPort, port) && Equals(objectService, service)
                    : name.StartsWith(test, StringComparison.Ordinal))
                {
                    Clear(entry.Value, states);
                    lock (entry.Value.Values)
                        Rfc2544.Place(entry.Key, entry.Value.Values);
                }
            }
            Notify(states);
            Keep();
            return true;
        }

        /// <summary>The file in which the device keeps its configuration from one start to the next
        /// (INSTRUMENT_8500G2AXS_CONFIGURATION, which start-netblazer.sh sets; without one it starts from its defaults).</summary>
        private static string KeptFile
        {
            get { return Environment.GetEnvironmentVariable("INSTRUMENT_8500G2AXS_CONFIGURATION"); }
        }
        private int m_keeping;

        /// <summary>Takes the configuration kept at the last start's end, before the client holds an object or asks for a reset.</summary>
        private void TakeKept()
        {
            string file = KeptFile;
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return;
            XmlDocument document = new XmlDocument();
            document.LoadXml("<DataModel>" + File.ReadAllText(file, Encoding.ASCII) + "</DataModel>");
            Apply(document, false);
        }

        /// <summary>Writes the configuration to the kept file, on the device's thread, once for the changes made until then.</summary>
        private void Keep()
        {
            string file = KeptFile;
            if (string.IsNullOrEmpty(file) || Interlocked.Exchange(ref m_keeping, 1) == 1)
                return;
            DeviceThread.Add(() =>
            {
                Interlocked.Exchange(ref m_keeping, 0);
                try
                {
                    // Written beside it, then put in its place at once: a start never reads half of it.
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllBytes(file + ".new", Serialize());
                    if (File.Exists(file))
                        File.Replace(file + ".new", file, null);
                    else
                        File.Move(file + ".new", file);
                }
                catch (IOException)
                {
                    // Not kept: the next start takes the last configuration written.
                }
            });
        }

        /// <summary>Tells the client's views of these objects that they changed.</summary>
        private static void Notify(IEnumerable<State> states)
        {
            foreach (State state in states)
            {
                List<DeviceObject> views;
                lock (state.Views)
                    views = state.Views.Select(view => view.Target as DeviceObject).Where(view => view != null).ToList();
                foreach (DeviceObject view in views)
                    view.Changed();
            }
        }
    }
}
