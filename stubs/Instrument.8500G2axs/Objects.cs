// Part of the 8500G2axs instrument stand-in (see Instrument.cs): the instrument's objects. The device holds an object
// of each interface of its interop library (Ralsanex.Protocol.Instrument.Interop) for each of its ports (and a service
// test's and a stream's for each service and stream, EtherSam.cs), shared by its tests: its datapath names the object after its
// interface ("ITestState" ends in "TestState[@id='0']..."), under the nodes the client's filters look for, each naming
// every number but another port's (or service's). An object keeps the values the client sets (a member never set reads
// as its type's empty value: false, 0, "", the enumeration's first value, an empty list or an object of its own),
// reports each change to the client (ObjectChanged and NotifyUpdate, from the device's thread) and answers its
// members as editable (a variant member reads as a zero currency), but for the test's start and stop events, which
// follow its running status. The test's run (its timer, condition, MAC counters and stream rates) is in TestRun.cs, the
// expert mode's verdicts in Verdicts.cs, the Ping tool in PingTool.cs, the RFC 2544 subtests' frame sizes and results in Rfc2544.cs, the remote units in Remote.cs, the saved and restored configuration in Configuration.cs; its other statistics stay at zero and its state reads as mounted, not monitoring (the test statistic's TestState: monitoring while the test runs, TestRun.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        /// <summary>The nodes above the objects, which the client's filters look for (test, port, stream, ...), and the
        /// indexes an object's own node carries (port, service, flow, frame size, step, pair, ...).</summary>
        private static readonly string[] Nodes = { "Test", "Optical", "ElectricalRj45", "TrafficStream", "ServiceDisruption", "CableTest", "Ping", "TraceRoute", "Oam", "EniuADC", "IgmpGroupStatistic", "IpTvStreamStatistic", "IpTvStreamStatisticOverview", "TrafficFilterStatistic", "Statistic", "PairStatistics", "PairThresholdStatistics" };
        /// <summary>The RFC 2544 tests, which an RFC 2544 object's node names besides its flow and frame size.</summary>
        private static readonly string[] Rfc2544Tests = { "backtoback", "frameLoss", "latency", "throughput" };
        /// <summary>The node a service test's stream overhead is found under.</summary>
        private static readonly Dictionary<string, string> SatOverheads = new Dictionary<string, string>
        {
            { "ITrafficStreamMacInjection", "MacOverheadInjection" }, { "ITrafficStreamIpv4Injection", "IPv4OverheadInjection" },
            { "ITrafficStreamIpv6Injection", "IPv6OverheadInjection" }, { "ITrafficStreamUdpInjection", "UdpOverheadInjection" },
            { "ITrafficStreamThresholdInjection", "SatThresholdInjection" }, { "ITrafficStreamMacStatisticTx", "MacOverheadStatistic" },
            { "ITrafficStreamIpv6StatisticTx", "Ipv6OverheadStatistic" },
        };
        private static readonly string[] ObjectIndexes = { "id", "id2", "port", "service", "flow", "framesize", "step", "PairId" };
        /// <summary>The numbers (tests, ports, streams, services, ...) the device holds, up to the ten the client asks for
        /// (streams, services, frame sizes, traffic filters): each node names them all, so one object of each interface
        /// answers each of them (of a port, EtherSam.cs).</summary>
        private const int Numbers = 10;
        /// <summary>The frame sizes a per-frame-size statistic has a datapath of each port for (Rfc2544.cs), 0 to 32 as when
        /// the nodes named as many numbers, so that a saved configuration still names each by its number (Configuration.cs).</summary>
        private const int FrameSizeNumbers = 32;

        private static readonly ProxyGenerator Generator = new ProxyGenerator();
        private static readonly Dictionary<Guid, Type> InterfacesByGuid = new Dictionary<Guid, Type>();
        private static readonly Dictionary<string, Type> InterfacesByName = new Dictionary<string, Type>();

        private readonly object m_lock = new object();
        private readonly Dictionary<string, State> m_objects = new Dictionary<string, State>();
        /// <summary>The values of the test configurations (SimplifiedTestConfiguration) among the objects, which tell the
        /// test application mounted (EtherSam.cs).</summary>
        private readonly List<Dictionary<string, object>> m_configurations = new List<Dictionary<string, object>>();
        private readonly Dictionary<Tuple<Guid, bool>, ComDatapathKeyList> m_datapaths = new Dictionary<Tuple<Guid, bool>, ComDatapathKeyList>();

        static Objects()
        {
            foreach (Type type in typeof(IBaseObject).Assembly.GetExportedTypes())
            {
                if (!type.IsInterface || !typeof(IBaseObject).IsAssignableFrom(type))
                    continue;
                InterfacesByGuid[type.GUID] = type;
                if (type.Name.StartsWith("I", StringComparison.Ordinal))
                    InterfacesByName[type.Name.Substring(1)] = type;
            }
        }

        /// <summary>The datapaths of the object of an interface, the same until the test application mounted changes whether
        /// it sends several streams (EtherSam.cs), so made once for each.</summary>
        public ComDatapathKeyList GetDatapathsForType(Guid guid)
        {
            Tuple<Guid, bool> key = Tuple.Create(guid, SeveralStreams());
            ComDatapathKeyList datapaths;
            lock (m_datapaths)
                if (!m_datapaths.TryGetValue(key, out datapaths))
                    m_datapaths[key] = datapaths = DatapathsForType(guid);
            return datapaths;
        }

        /// <summary>The datapath of the object of an interface, none for a type the device does not know.</summary>
        private ComDatapathKeyList DatapathsForType(Guid guid)
        {
            Type type;
            List<string> datapaths = new List<string>();
            if (InterfacesByGuid.TryGetValue(guid, out type) && type.Name.StartsWith("I", StringComparison.Ordinal))
            {
                StringBuilder datapath = new StringBuilder("Instrument");
                foreach (string node in Nodes)
                    datapath.Append('/').Append(node).Append(AllIndexes(node == "PairStatistics" || node == "PairThresholdStatistics" ? new[] { "PairId" } : new[] { "id" }));
                // An RFC 2544 object is found under its name without the prefix ("ThroughputConfiguration"), a list under
                // its items' name, by its flow, frame size and test.
                // A service's statistics are found under the overview of the service test, by port and service.
                if (type.Name == "ISatSingleServiceTestStatistic")
                    datapath.Append("/OverviewOfSatSingleServiceTestStatistic").Append(AllIndexes(ObjectIndexes));
                // A service test's object is also found under its name without the prefix ("StepOfSat...").
                if (type.Name.StartsWith("ISat", StringComparison.Ordinal))
                    datapath.Append('/').Append(type.Name.Substring(4)).Append(AllIndexes(ObjectIndexes));
                // A stream's statistics are found under their kind ("ThroughputStatistic" for ITrafficStreamThroughputStatisticRx), by
                // port and service.
                if (type.Name.StartsWith("ITrafficStream", StringComparison.Ordinal) && type.Name.Contains("Statistic"))
                    datapath.Append('/').Append(type.Name.EndsWith("Rx", StringComparison.Ordinal) ? type.Name.Substring(14, type.Name.Length - 16) : type.Name.Substring(14)).Append(AllIndexes(ObjectIndexes));
                // Another receive statistic is also found under its name without "Rx" ("StreamControllerOverviewStatistic"), by port.
                if (!type.Name.StartsWith("ITrafficStream", StringComparison.Ordinal) && type.Name.EndsWith("StatisticRx", StringComparison.Ordinal))
                    datapath.Append('/').Append(type.Name.Substring(1, type.Name.Length - 3)).Append(AllIndexes(ObjectIndexes));
                // A service's stream overheads are found under their header's name ("MacOverheadInjection" for ITrafficStreamMacInjection).
                string overhead;
                if (SatOverheads.TryGetValue(type.Name, out overhead))
                    datapath.Append('/').Append(overhead).Append(AllIndexes(ObjectIndexes));
                string final = '/' + type.Name.Substring(1) + AllIndexes(ObjectIndexes);
                if (type.Name.StartsWith("IRFC2544", StringComparison.Ordinal))
                {
                    string name = type.Name.Substring(8);
                    name = name.EndsWith("List", StringComparison.Ordinal) ? name.Substring(0, name.Length - 4) : name;
                    string tests = string.Concat(Rfc2544Tests.Select(test => "[@test='" + test + "']"));
                    // A per-frame-size statistic (Rfc2544.cs) has a datapath of its own for each frame size.
                    if (Rfc2544.PerFrameSize.Contains(type.Name))
                    {
                        string[] others = ObjectIndexes.Where(index => index != "framesize").ToArray();
                        for (int number = 0; number <= FrameSizeNumbers; number++)
                            datapaths.Add(datapath + "/" + name + AllIndexes(others) + "[@framesize='" + number + "']" + tests + final);
                        return new DatapathList(Variants(type, datapaths));
                    }
                    datapath.Append('/').Append(name).Append(AllIndexes(ObjectIndexes)).Append(tests);
                }
                datapath.Append(final);
                datapaths.Add(datapath.ToString());
            }
            return new DatapathList(Variants(type, datapaths));
        }

        private static string AllIndexes(string[] names)
        {
            StringBuilder indexes = new StringBuilder();
            foreach (string name in names)
                for (int number = 0; number <= Numbers; number++)
                    indexes.AppendFormat("[@{0}='{1}']", name, number);
            return indexes.ToString();
        }

        /// <summary>The object at a datapath: its last node names its interface. Each call hands a view of its own over
        /// the object (one for each stream the client asks for), all of them holding its values.</summary>
        public object Get(string datapath)
        {
            string node = datapath.Substring(datapath.LastIndexOf('/') + 1);
            int index = node.IndexOf('[');
            if (index >= 0)
                node = node.Substring(0, index);
            Type type;
            if (!InterfacesByName.TryGetValue(node, out type))
                return null;
            State state;
            lock (m_lock)
                if (!m_objects.TryGetValue(datapath, out state))
                {
                    m_objects[datapath] = state = new State { Device = this };
                    Rfc2544.Place(datapath, state.Values);
                    PlaceNumbers(datapath, state.Values);
                    if (node == "SimplifiedTestConfiguration")
                        m_configurations.Add(state.Values);
                }
            return DeviceObject.Create(type, state);
        }

        /// <summary>Forgets every value the client set (a factory reset): the objects the client holds read their
        /// defaults and report the change (Configuration.cs); the test run goes at the port's default speed, as they read.</summary>
        public void Reset()
        {
            TestRun.Set(typeof(IEthernetPortConfiguration), "set_Speed", new object[] { default(ESpeed) }, null);
            Notify(Clear());
            Keep();
        }

        /// <summary>A list of datapaths, numbered from 1 as the instrument's lists are.</summary>
        [ComVisible(true)]
        public class DatapathList : ComDatapathKeyList
        {
            private readonly List<string> m_items;

            public DatapathList(List<string> items)
            {
                m_items = items;
            }

            public int Count
            {
                get { return m_items.Count; }
            }

            public string this[int Index]
            {
                get { return m_items[Index - 1]; }
            }

            public IEnumerator GetEnumerator()
            {
                return m_items.GetEnumerator();
            }
        }

        /// <summary>The device's thread: it reports the changes one after the other, in the order they were made.</summary>
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> DeviceThread = StartDeviceThread();

        private static System.Collections.Concurrent.BlockingCollection<Action> StartDeviceThread()
        {
            var reports = new System.Collections.Concurrent.BlockingCollection<Action>();
            new Thread(() =>
            {
                foreach (Action report in reports.GetConsumingEnumerable())
                    report();
            }) { IsBackground = true, Name = "Instrument 8500G2axs" }.Start();
            return reports;
        }

        /// <summary>An object's values, and its views, whose change handlers hear of each change.</summary>
        private sealed class State
        {
            internal readonly Dictionary<string, object> Values;
            internal readonly List<WeakReference> Views = new List<WeakReference>();
            /// <summary>The module the object is of (Remote.cs).</summary>
            internal Objects Device;

            internal State(Dictionary<string, object> values = null)
            {
                Values = values ?? new Dictionary<string, object>();
            }
        }

        /// <summary>A list of the values a member can take: each value of its enumeration, numbered from 1 as the
        /// instrument's lists are.</summary>
        private sealed class ValueList : IInterceptor
        {
            private static readonly Type[] Enumerations = typeof(IBaseObject).Assembly.GetExportedTypes().Where(type => type.IsEnum).ToArray();
            private readonly Array m_values;

            internal ValueList(Array values)
            {
                m_values = values;
            }

            /// <summary>The values of the list of integers (or of variants) a method gives, when the list or the method names an enumeration
            /// (ComRemoteCapabilityList or GetAvailableRemoteCapability: ERemoteCapabilityType; GetStreamIdentifierList:
            /// ETrafficStreamIdentifier, the one enumeration ending in that name; GetAvailableWiringStandardList:
            /// EWiringStandardsTypes, the one beginning with its plural); none for another list.</summary>
            internal static Array Offered(MethodInfo method)
            {
                Type listType = method.ReturnType;
                PropertyInfo item = listType.IsInterface ? new[] { listType }.Concat(listType.GetInterfaces()).Select(type => type.GetProperty("Item")).FirstOrDefault(property => property != null) : null;
                string name = listType.Name.Substring(listType.Name.StartsWith("Com", StringComparison.Ordinal) ? 3 : 1);
                // A list of variants holds values too, but for a list of the library's objects (AlarmSummaryLayerList: IAlarmSummaryLayer).
                if (item == null || (item.PropertyType != typeof(int) && (item.PropertyType != typeof(object) || listType.Assembly.GetType(listType.Namespace + ".I" + name.Replace("List", "")) != null)))
                    return null;
                Type enumeration = Enumeration(listType, name)
                    ?? Enumeration(listType, method.Name.Substring(method.Name.StartsWith("GetAvailable", StringComparison.Ordinal) ? 12 : 3));
                if (enumeration == null)
                    return null;
                // The module has no MPLS (its option, SK-MPLS, is not among the demo's): a value over MPLS is not offered.
                return Enum.GetValues(enumeration).Cast<object>().Where(value => !value.ToString().Contains("Mpls")).Select(value => Convert.ToInt32(value)).ToArray();
            }

            private static Type Enumeration(Type listType, string name)
            {
                if (name.EndsWith("List", StringComparison.Ordinal))
                    name = name.Substring(0, name.Length - 4);
                if (name.Length == 0)
                    return null;
                // A list of a "type" may name its enumeration without it (RFC2544LayerTypeList: ERFC2544Layer).
                Type enumeration = listType.Assembly.GetType(listType.Namespace + ".E" + name) ?? listType.Assembly.GetType(listType.Namespace + ".E" + name + "Type")
                    ?? (name.EndsWith("Type", StringComparison.Ordinal) ? listType.Assembly.GetType(listType.Namespace + ".E" + name.Substring(0, name.Length - 4)) : null);
                if (enumeration != null && enumeration.IsEnum)
                    return enumeration;
                Type[] endings = Enumerations.Where(type => type.Name.EndsWith(name, StringComparison.Ordinal)).ToArray();
                if (endings.Length == 0)
                    endings = Enumerations.Where(type => type.Name.StartsWith("E" + name + "s", StringComparison.Ordinal)).ToArray();
                return endings.Length == 1 ? endings[0] : null;
            }

            public void Intercept(IInvocation invocation)
            {
                switch (invocation.Method.Name)
                {
                    case "get_Count":
                        invocation.ReturnValue = m_values.Length;
                        return;
                    case "get_Item":
                        invocation.ReturnValue = m_values.GetValue((int)invocation.Arguments[0] - 1);
                        return;
                    case "GetEnumerator":
                        invocation.ReturnValue = m_values.GetEnumerator();
                        return;
                }
                if (invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = invocation.Method.ReturnType.IsValueType ? Activator.CreateInstance(invocation.Method.ReturnType) : null;
            }
        }

        /// <summary>The behaviour of one view of an object: its change handlers and its answers.</summary>
        /// <summary>Each view has a hash code of its own, as each of the device's COM objects has: 065's InterfaceFactory keys
        /// its wrappers by the object's hash code, where Mono's (taken from the address) repeat once an object has moved.</summary>
        private static readonly ProxyGenerationOptions ViewOptions = new ProxyGenerationOptions { BaseTypeForInterfaceProxy = typeof(View) };

        public class View
        {
            private static int s_count;
            private readonly int m_number = Interlocked.Increment(ref s_count);

            public override int GetHashCode()
            {
                return m_number;
            }
        }

        private sealed class DeviceObject : IInterceptor
        {
            private readonly Type m_type;
            private readonly State m_state;
            private readonly Dictionary<string, object> m_values;
            private readonly Dictionary<string, Delegate> m_handlers = new Dictionary<string, Delegate>();
            private object m_proxy;

            private DeviceObject(Type type, State state)
            {
                m_type = type;
                m_state = state;
                m_values = state.Values;
            }

            internal static object Create(Type type, State state)
            {
                DeviceObject behaviour = new DeviceObject(type, state);
                List<Type> others = new List<Type> { typeof(ComBaseObject), typeof(ComBaseObject2), typeof(IBaseObjectEvents_Event), typeof(IBaseObjectEvents2_Event) };
                foreach (string name in new[] { "Com" + type.Name.Substring(1), type.Name + "Events_Event" })
                {
                    Type other = type.Assembly.GetType(type.Namespace + "." + name);
                    if (other != null && other.IsInterface)
                        others.Add(other);
                }
                others.RemoveAll(other => other == type || other.IsAssignableFrom(type));
                behaviour.m_proxy = Generator.CreateInterfaceProxyWithoutTarget(type, others.ToArray(), ViewOptions, behaviour);
                ViewStates.Add(behaviour.m_proxy, Tuple.Create(type, state));
                lock (state.Views)
                {
                    state.Views.RemoveAll(view => !view.IsAlive);
                    state.Views.Add(new WeakReference(behaviour));
                }
                return behaviour.m_proxy;
            }

            public void Intercept(IInvocation invocation)
            {
                MethodInfo method = invocation.Method;
                string name = method.Name;
                // A member's name, with the indexes of an indexed property (a set's last argument is its value, an
                // event's its handler).
                string key = name.Substring(name.IndexOf('_') + 1) + string.Concat(invocation.Arguments.Take(method.IsSpecialName && !name.StartsWith("get_", StringComparison.Ordinal) ? invocation.Arguments.Length - 1 : invocation.Arguments.Length).Select(a => "[" + a + "]"));
                if (method.IsSpecialName && name.StartsWith("add_", StringComparison.Ordinal))
                {
                    lock (m_handlers)
                    {
                        Delegate handler;
                        m_handlers.TryGetValue(key, out handler);
                        m_handlers[key] = Delegate.Combine(handler, (Delegate)invocation.Arguments[0]);
                    }
                    return;
                }
                if (method.IsSpecialName && name.StartsWith("remove_", StringComparison.Ordinal))
                {
                    lock (m_handlers)
                    {
                        Delegate handler;
                        if (m_handlers.TryGetValue(key, out handler))
                            m_handlers[key] = Delegate.Remove(handler, (Delegate)invocation.Arguments[0]);
                    }
                    return;
                }
                // The remote units (Remote.cs).
                object remote;
                if (m_state.Device != null && m_state.Device.Remote(m_type, name, invocation.Arguments, out remote))
                {
                    invocation.ReturnValue = remote;
                    return;
                }
                // The EtherSAM test's ramp steps and a service's rates (EtherSam.cs).
                if (EtherSam.Edit(m_type, name, invocation.Arguments, m_values))
                {
                    Notify(new[] { m_state });
                    if (m_state.Device != null)
                        m_state.Device.Keep();
                    return;
                }
                // A test application's or stream's defaults (Configuration.cs).
                if (m_state.Device != null && m_state.Device.RestoreDefaults(m_type, name, m_values))
                    return;
                // A SetX method sets what its GetX gives (with the same leading arguments, e.g. a threshold's name).
                if (!method.IsSpecialName && name.StartsWith("Set", StringComparison.Ordinal) && method.ReturnType == typeof(void) && invocation.Arguments.Length > 0)
                    key = "Get" + key.Substring(3, key.LastIndexOf('[') - 3);
                if ((method.IsSpecialName && name.StartsWith("set_", StringComparison.Ordinal)) || key.StartsWith("Get", StringComparison.Ordinal) && name.StartsWith("Set", StringComparison.Ordinal))
                {
                    TestRun.Set(m_type, name, invocation.Arguments, m_values);
                    lock (m_values)
                        m_values[key] = invocation.Arguments[invocation.Arguments.Length - 1];
                    List<DeviceObject> views;
                    lock (m_state.Views)
                        views = m_state.Views.Select(view => view.Target as DeviceObject).Where(view => view != null).ToList();
                    foreach (DeviceObject view in views)
                        view.Changed();
                    if (m_state.Device != null)
                        m_state.Device.Keep();
                    return;
                }
                // What the test run counts (TestRun.cs).
                object measured;
                if (TestRun.Measure(m_type, name, invocation.Arguments, m_values, out measured))
                {
                    invocation.ReturnValue = measured;
                    return;
                }
                // The expert mode's verdicts (Verdicts.cs).
                if (Verdicts.Evaluate(m_type, name, invocation.Arguments, m_values, out measured))
                {
                    invocation.ReturnValue = measured;
                    return;
                }
                // The RFC 2544 throughput subtest's results (Rfc2544.cs).
                if (Rfc2544.Evaluate(m_type, name, invocation.Arguments, m_values, out measured))
                {
                    invocation.ReturnValue = measured;
                    return;
                }
                // The EtherSAM test's results (EtherSam.cs).
                if (EtherSam.Evaluate(m_type, name, invocation.Arguments, m_values, out measured))
                {
                    invocation.ReturnValue = measured;
                    return;
                }
                switch (name)
                {
                    case "GetObjectState":
                        invocation.ReturnValue = EObjectState.ObjectStateEditable;
                        return;
                    case "GetMemberState":
                        invocation.ReturnValue = MemberState((string)invocation.Arguments[0]);
                        return;
                    case "GetMemberMinValue":
                    case "GetMemberMaxValue":
                        // A repeated byte (a stream's payload) is one byte, in whatever type holds it.
                        invocation.ReturnValue = (string)invocation.Arguments[0] == "RepeatedByte" && name == "GetMemberMaxValue" ? (object)(int)byte.MaxValue
                            : Limit(MemberType((string)invocation.Arguments[0]), name == "GetMemberMaxValue");
                        return;
                    case "GetClone":
                        lock (m_values)
                            invocation.ReturnValue = Create(m_type, new State(new Dictionary<string, object>(m_values)) { Device = m_state.Device });
                        return;
                    case "get_TestStateValue":
                        // The test is mounted and does not monitor traffic (it is not simulated).
                        invocation.ReturnValue = ETestState.TestStateMonitoringStopped;
                        return;
                    case "GetEnumerator":
                        invocation.ReturnValue = new object[0].GetEnumerator();
                        return;
                }
                // A list of the values a member can take offers each value of its enumeration.
                Array offered = name.StartsWith("Get", StringComparison.Ordinal) ? ValueList.Offered(method) : null;
                if (offered != null)
                {
                    invocation.ReturnValue = Generator.CreateInterfaceProxyWithoutTarget(method.ReturnType, new ValueList(offered));
                    return;
                }
                if (method.ReturnType == typeof(void))
                    return;
                lock (m_values)
                {
                    object value;
                    // An IP address (TestRun.IpAddress) never set is the unspecified address, a length threshold's
                    // unit (the cable test's LengthThreshold) the meter, a stream's data link layer Ethernet II.
                    if (!m_values.TryGetValue(key, out value))
                        m_values[key] = value = method.ReturnType == typeof(string) && TestRun.IpAddress(m_type, key) ? "0.0.0.0"
                            : method.ReturnType == typeof(ETrafficStreamDataLinkLayer) ? ETrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII
                            : key.StartsWith("GetThresholdUnit[Length", StringComparison.Ordinal) ? EThresholdUnit.ThresholdUnitMeter : EmptyValue(method.ReturnType);
                    invocation.ReturnValue = value;
                }
            }

            /// <summary>Tells the client's handlers, from the device's thread, that the object changed.</summary>
            internal void Changed()
            {
                Delegate notifyUpdate, objectChanged;
                lock (m_handlers)
                {
                    m_handlers.TryGetValue("NotifyUpdate", out notifyUpdate);
                    m_handlers.TryGetValue("ObjectChanged", out objectChanged);
                }
                if (notifyUpdate == null && objectChanged == null)
                    return;
                DeviceThread.Add(() =>
                {
                    IBaseObjectEvents2_ObjectChangedEventHandler changed = objectChanged as IBaseObjectEvents2_ObjectChangedEventHandler;
                    if (changed != null)
                        changed((IBaseObject)m_proxy);
                    IBaseObjectEvents_NotifyUpdateEventHandler update = notifyUpdate as IBaseObjectEvents_NotifyUpdateEventHandler;
                    if (update != null)
                        update(string.Empty);
                });
            }

            /// <summary>Raises an event of the object that takes no argument (the Ping statistic's Cleared, PingTool.cs),
            /// from the device's thread.</summary>
            internal void Raise(string name)
            {
                Delegate handler;
                lock (m_handlers)
                    m_handlers.TryGetValue(name, out handler);
                if (handler != null)
                    DeviceThread.Add(() => handler.DynamicInvoke());
            }

            /// <summary>A member can be set, but for the test's start and stop events: while the test runs (RunningStatus)
            /// its stop event can be sent and its start event not, and the other way round while it is stopped.</summary>
            private EObjectState MemberState(string member)
            {
                if (member != "StartEvent" && member != "StopEvent")
                    return EObjectState.ObjectStateEditable;
                object running;
                lock (m_values)
                    m_values.TryGetValue("RunningStatus", out running);
                return (running is bool && (bool)running) == (member == "StopEvent") ? EObjectState.ObjectStateEditable : EObjectState.ObjectStateReadOnly;
            }

            /// <summary>The type of a member of the object (its property of that name, or what its Get method of that
            /// name gives, or the property it is a version of), int when it has none.</summary>
            private Type MemberType(string member)
            {
                foreach (Type type in new[] { m_type }.Concat(m_type.GetInterfaces()))
                {
                    PropertyInfo property = type.GetProperty(member ?? string.Empty);
                    if (property != null)
                        return property.PropertyType;
                    MethodInfo getter = type.GetMethod("Get" + member, Type.EmptyTypes);
                    if (getter != null)
                        return getter.ReturnType;
                }
                // A threshold's members are read through GetThresholdValue.
                if (new[] { m_type }.Concat(m_type.GetInterfaces()).Any(type => type.GetMethod("GetThresholdValue") != null))
                    return typeof(double);
                // A member of another version of a property ("DestinationIpv6" of "DestinationIp") is of its type.
                PropertyInfo version = new[] { m_type }.Concat(m_type.GetInterfaces()).SelectMany(type => type.GetProperties())
                    .Where(property => member != null && member.StartsWith(property.Name, StringComparison.Ordinal)).OrderByDescending(property => property.Name.Length).FirstOrDefault();
                return version != null ? version.PropertyType : typeof(int);
            }

            /// <summary>A member's lower or upper limit, in its own type: its type's empty value and, for a number, the
            /// largest that the client's nine-digit fields show.</summary>
            private static object Limit(Type type, bool upper)
            {
                if (type.IsEnum)
                {
                    Array values = Enum.GetValues(type);
                    return values.Length > 0 ? values.GetValue(upper ? values.Length - 1 : 0) : Activator.CreateInstance(type);
                }
                if (type == typeof(bool))
                    return upper;
                if (!upper || type == typeof(string) || !type.IsPrimitive)
                    return EmptyValue(type);
                // A real number (a duration in seconds) is shown in thousandths, which an int holds.
                return Convert.ChangeType(type == typeof(byte) || type == typeof(sbyte) ? 100 : type == typeof(short) || type == typeof(ushort) ? 30000 : type == typeof(double) || type == typeof(float) ? 999999 : 99999999, type);
            }

            private static object EmptyValue(Type type)
            {
                if (type == typeof(string))
                    return string.Empty;
                if (type.IsEnum)
                {
                    Array values = Enum.GetValues(type);
                    return values.Length > 0 ? values.GetValue(0) : Activator.CreateInstance(type);
                }
                if (type.IsValueType)
                    return Activator.CreateInstance(type);
                if (type.IsArray)
                    return Array.CreateInstance(type.GetElementType(), 0);
                if (type.IsInterface && type.Assembly == typeof(IBaseObject).Assembly)
                    return Create(type, new State());
                // A variant member holds a currency (counts and times).
                if (type == typeof(object))
                    return 0m;
                return null;
            }
        }
    }
}
