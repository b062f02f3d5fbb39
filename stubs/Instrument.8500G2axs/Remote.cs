// Part of the 8500G2axs instrument stand-in (see Instrument.cs): the remote units its subnet scan finds and the remote
// loopback. The demo modules on this machine share a subnet of their own: each one, once initialized, answers on a TCP
// port of the address that INSTRUMENT_8500G2AXS_SUBNET names ("address:first-last", by default 127.0.0.1:47850-47857,
// this machine's loopback), the first port of the range no other module holds. While the client's scanning status is
// on, the module asks each other port of the range every two seconds for its unit: the address of its port (its network
// configuration's IP address), its identifier (the network identifier its client set) and its status (Looped_Up while
// another unit has looped it up, Busy while its test runs, else Idle); a unit found before that no longer answers reads
// as not responding. Loop up asks the unit found at the address to loop back (one at a time; a dual test set's Connect
// does the same with the unit as its far end, whose configuration it then reports as synchronized): both then report the
// connection (a smart loopback), the looped-up unit as being under remote control (it mounts Smart Loopback), until loop down. The module keeps
// the unicast destinations (the addresses to loop up) the client sets and refuses one that is not an address; their
// limits are addresses, as the other IP address members' are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Ralsanex.Protocol.Instrument.Interop;

namespace Instrument8500G2axs
{
    public partial class Objects
    {
        private const string SubnetVariable = "INSTRUMENT_8500G2AXS_SUBNET";
        /// <summary>The statistics and configurations whose answers follow the remote units.</summary>
        private static readonly string[] RemoteNodes = { "RscViewStatistic", "RscViewConfiguration", "RemoteLoopbackConfig" };
        private readonly object m_remoteLock = new object();
        private TcpListener m_listener;
        private Thread m_scanner;
        /// <summary>The units found, by the port they answer on.</summary>
        private readonly Dictionary<int, Unit> m_units = new Dictionary<int, Unit>();
        /// <summary>The port of the unit this module looped up, and the port of the unit that looped this module up.</summary>
        private int? m_loopedUp;
        private string m_loopedUpBy;
        /// <summary>The dual test set (EtherSAM's or RFC 2544's) the unit this module looped up is the far end of, none for a loopback.</summary>
        private ERemoteConnectionType? m_dualTestSet;
        /// <summary>The addresses the client set as the unicast destinations (IPv4 and IPv6).</summary>
        private readonly List<string> m_unicastDestinations = new List<string>();

        /// <summary>Joins the subnet: answers on the first free port of its range.</summary>
        public void JoinSubnet()
        {
            if (m_listener != null)
                return;
            IPAddress address;
            int first, last;
            Subnet(out address, out first, out last);
            for (int port = first; port <= last && m_listener == null; port++)
            {
                try
                {
                    TcpListener listener = new TcpListener(address, port);
                    listener.Start();
                    m_listener = listener;
                }
                catch (SocketException)
                {
                    // Another module holds this port.
                }
            }
            if (m_listener != null)
                new Thread(Answer) { IsBackground = true, Name = "Instrument 8500G2axs subnet" }.Start();
        }

        private static void Subnet(out IPAddress address, out int first, out int last)
        {
            string setting = Environment.GetEnvironmentVariable(SubnetVariable);
            if (string.IsNullOrEmpty(setting))
                setting = "127.0.0.1:47850-47857";
            int colon = setting.LastIndexOf(':');
            string[] ports = setting.Substring(colon + 1).Split('-');
            address = IPAddress.Parse(setting.Substring(0, colon));
            first = int.Parse(ports[0]);
            last = int.Parse(ports[ports.Length - 1]);
        }

        /// <summary>Answers the other units: who it is, and their loop up and loop down.</summary>
        private void Answer()
        {
            while (true)
            {
                try
                {
                    Answer(m_listener.AcceptTcpClient());
                }
                catch (IOException)
                {
                    // The unit asking went away before the answer.
                }
            }
        }

        /// <summary>Answers one unit's request.</summary>
        private void Answer(TcpClient asking)
        {
            using (TcpClient client = asking)
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
            {
                string[] request = (reader.ReadLine() ?? string.Empty).Split('\t');
                bool changed = false;
                lock (m_remoteLock)
                {
                    if (request[0] == "LOOPUP" && m_loopedUpBy == null && m_loopedUp == null)
                    {
                        m_loopedUpBy = request[1];
                        changed = true;
                    }
                    else if (request[0] == "LOOPDOWN" && m_loopedUpBy == request[1])
                    {
                        m_loopedUpBy = null;
                        changed = true;
                    }
                }
                string loopedUpBy;
                lock (m_remoteLock)
                    loopedUpBy = m_loopedUpBy ?? string.Empty;
                writer.WriteLine(string.Join("\t", Value("NetworkConfiguration", "IpAddress", "0.0.0.0"), Value("RscViewConfiguration", "NetworkIdentifier", string.Empty), Status(), loopedUpBy));
                // Looped up, it mounts Smart Loopback before it reports the connection.
                if (changed && loopedUpBy.Length > 0)
                    MountSmartLoopback();
                if (changed)
                    NotifyRemote();
            }
        }

        /// <summary>Mounts Smart Loopback on the port, as a unit looped up does (the client follows the test application
        /// mounted).</summary>
        private void MountSmartLoopback()
        {
            List<State> states;
            lock (m_lock)
                states = m_objects.Where(entry => Node(entry.Key) == "SimplifiedTestConfiguration" && Equals(entry.Value.Values[PortNumber], 1)).Select(entry => entry.Value).ToList();
            foreach (State state in states)
            {
                lock (state.Values)
                {
                    state.Values["ApplicationType"] = EApplicationType.ApplicationTypeSmartLoopback;
                    state.Values["ToolSelection"] = EToolSelection.TestToolSelectionNone;
                }
                TestRun.Set(typeof(ISimplifiedTestConfiguration), "set_ApplicationType", new object[] { EApplicationType.ApplicationTypeSmartLoopback }, state.Values);
            }
            Notify(states);
        }

        /// <summary>What the unit reports of itself.</summary>
        private string Status()
        {
            lock (m_remoteLock)
                if (m_loopedUpBy != null)
                    return "Looped_Up";
            return Value("TestInjection", "RunningStatus", false) ? "Busy" : "Idle";
        }

        /// <summary>A value the client set on one of the module's objects, by the object's node.</summary>
        private T Value<T>(string node, string member, T none)
        {
            List<State> states;
            lock (m_lock)
                states = m_objects.Where(entry => Node(entry.Key) == node).Select(entry => entry.Value).ToList();
            foreach (State state in states)
            {
                object value;
                lock (state.Values)
                    if (state.Values.TryGetValue(member, out value) && value is T)
                        return (T)value;
            }
            return none;
        }

        /// <summary>Asks the unit at a port; its answer (its address, identifier, status and the port of the unit that
        /// looped it up), none when it does not answer.</summary>
        private string[] Ask(int port, string request)
        {
            IPAddress address;
            int first, last;
            Subnet(out address, out first, out last);
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(address, port);
                    using (StreamReader reader = new StreamReader(client.GetStream()))
                    using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
                    {
                        writer.WriteLine(request);
                        string[] answer = (reader.ReadLine() ?? string.Empty).Split('\t');
                        return answer.Length == 4 ? answer : null;
                    }
                }
            }
            catch (SocketException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>Asks each other port of the range for its unit.</summary>
        private void Scan()
        {
            IPAddress address;
            int first, last;
            Subnet(out address, out first, out last);
            int own = m_listener == null ? -1 : ((IPEndPoint)m_listener.LocalEndpoint).Port;
            for (int port = first; port <= last; port++)
            {
                if (port == own)
                    continue;
                string[] answer = Ask(port, "DISCOVER");
                lock (m_remoteLock)
                {
                    Unit known;
                    if (answer != null)
                        m_units[port] = new Unit(answer);
                    else if (m_units.TryGetValue(port, out known))
                        m_units[port] = new Unit(known.IpAddress, EConnectivityStatus.EConnectivityStatusNotConnected, known.Identifier, known.ModuleStatus);
                }
            }
            NotifyRemote();
        }

        /// <summary>Scans every two seconds while the client's scanning status is on.</summary>
        private void Scanning()
        {
            do
            {
                Scan();
                Thread.Sleep(2000);
            }
            while (Value("RscViewConfiguration", "ScanningStatus", false));
            lock (m_remoteLock)
                m_scanner = null;
        }

        private void LoopUp(string ipAddress, ERemoteConnectionType? dualTestSet = null)
        {
            int? port = Found(ipAddress);
            if (port == null)
            {
                Scan();
                port = Found(ipAddress);
            }
            if (port == null)
                return;
            string[] answer = Ask(port.Value, "LOOPUP\t" + Own());
            lock (m_remoteLock)
            {
                if (answer != null)
                    m_units[port.Value] = new Unit(answer);
                if (answer != null && answer[3] == Own() && m_loopedUp == null && m_loopedUpBy == null)
                {
                    m_loopedUp = port;
                    m_dualTestSet = dualTestSet;
                }
            }
            // A dual test set's far end has taken the test's configuration: the client's wait ends once the test can start.
            if (dualTestSet != null && m_dualTestSet == dualTestSet)
            {
                List<KeyValuePair<string, State>> objects;
                lock (m_lock)
                    objects = m_objects.Where(entry => Node(entry.Key) == "RscViewConfiguration" || Node(entry.Key) == "TestInjection").ToList();
                foreach (KeyValuePair<string, State> entry in objects.Where(entry => Node(entry.Key) == "RscViewConfiguration"))
                    lock (entry.Value.Values)
                        entry.Value.Values["DTSSynchronizationCompleted"] = true;
                Notify(objects.Select(entry => entry.Value));
            }
            NotifyRemote();
        }

        private void LoopDown(string ipAddress)
        {
            int? port;
            lock (m_remoteLock)
                port = m_loopedUp != null && m_units[m_loopedUp.Value].IpAddress == ipAddress ? m_loopedUp : null;
            if (port == null)
                return;
            string[] answer = Ask(port.Value, "LOOPDOWN\t" + Own());
            lock (m_remoteLock)
            {
                if (answer != null)
                    m_units[port.Value] = new Unit(answer);
                m_loopedUp = null;
                m_dualTestSet = null;
            }
            NotifyRemote();
        }

        /// <summary>The port this module answers on.</summary>
        private string Own()
        {
            return m_listener == null ? string.Empty : ((IPEndPoint)m_listener.LocalEndpoint).Port.ToString();
        }

        /// <summary>The port of the unit found at an address.</summary>
        private int? Found(string ipAddress)
        {
            lock (m_remoteLock)
                return m_units.Where(entry => entry.Value.IpAddress == ipAddress && entry.Value.ConnectivityStatus == EConnectivityStatus.EConnectivityStatusConnected)
                    .Select(entry => (int?)entry.Key).FirstOrDefault();
        }

        /// <summary>What the remote units give for a member the client reads or calls, false for a member they do not
        /// answer (a scanning status the client sets is kept as any value, and starts the scan; a change of the unicast
        /// destinations is reported).</summary>
        private bool Remote(Type type, string member, object[] arguments, out object result)
        {
            result = null;
            bool changed = false;
            lock (m_remoteLock)
            {
                switch (type.Name + "." + member)
                {
                    case "IRscViewConfiguration.set_ScanningStatus":
                        if ((bool)arguments[0] && m_scanner == null)
                        {
                            m_scanner = new Thread(Scanning) { IsBackground = true, Name = "Instrument 8500G2axs scan" };
                            m_scanner.Start();
                        }
                        return false;
                    case "IRscViewConfiguration.AddToUnicastDestinations":
                        // Refused, as the other IP address members refuse it: a destination that is not an address.
                        IPAddress destination;
                        if (!(IPAddress.TryParse((string)arguments[0], out destination) && (destination.AddressFamily == AddressFamily.InterNetworkV6 || ((string)arguments[0]).Split('.').Length == 4)))
                            throw TestRun.OutOfRange(member);
                        m_unicastDestinations.Add((string)arguments[0]);
                        changed = true;
                        break;
                    case "IRscViewConfiguration.RemoveFromUnicastDestinations":
                        m_unicastDestinations.Remove((string)arguments[0]);
                        changed = true;
                        break;
                    case "IRscViewConfiguration.ClearUnicastDestinations":
                        m_unicastDestinations.Clear();
                        changed = true;
                        break;
                    case "IRscViewConfiguration.GetUnicastDestinations":
                    case "IRscViewConfiguration.GetUnicastDestinationsIpv6":
                        result = new AddressList(m_unicastDestinations.Where(address => address.Contains(':') == member.EndsWith("Ipv6", StringComparison.Ordinal)).Select(address => new Address(address)).ToList());
                        return true;
                    case "IRscViewConfiguration.GetMemberMinValue":
                    case "IRscViewConfiguration.GetMemberMaxValue":
                        // The destinations' limits are addresses, as the other IP address members' are.
                        if (!((string)arguments[0]).StartsWith("UnicastDestinations", StringComparison.Ordinal))
                            return false;
                        result = ((string)arguments[0]).EndsWith("Ipv6", StringComparison.Ordinal) ? string.Empty : member == "GetMemberMinValue" ? "0.0.0.0" : "255.255.255.255";
                        return true;
                    case "IRscViewConfiguration.get_RemoteStatus":
                        if (m_loopedUpBy == null)
                            return false;
                        result = true;
                        return true;
                    case "IRscViewStatistic.get_Remotes":
                        result = new UnitList(m_units.OrderBy(entry => entry.Key).Select(entry => entry.Value).ToList());
                        return true;
                    case "IRscViewStatistic.get_ConnectionStatus":
                        result = m_loopedUp != null || m_loopedUpBy != null;
                        return true;
                    case "IRscViewStatistic.get_RemoteConnectionType":
                        result = m_loopedUp != null || m_loopedUpBy != null ? m_dualTestSet ?? ERemoteConnectionType.ERemoteConnectionTypeSmartLoopBack : ERemoteConnectionType.ERemoteConnectionTypeNone;
                        return true;
                    case "IRemoteLoopbackConfig.get_RemoteLoopbackStatus":
                        result = m_loopedUp != null && m_dualTestSet == null;
                        return true;
                    case "ISatDTSConfig.Connect":
                    case "IRFC2544DTSConfig.Connect":
                        // The far end of a dual test set: the unit found at the address, looped up under remote control.
                        string farEnd = (string)arguments[0];
                        ERemoteConnectionType dualTestSet = type == typeof(ISatDTSConfig) ? ERemoteConnectionType.ERemoteConnectionTypeDualTestSetSat : ERemoteConnectionType.ERemoteConnectionTypeDualTestSetRFC2544;
                        ThreadPool.QueueUserWorkItem(state => LoopUp(farEnd, dualTestSet));
                        return true;
                    case "ISatDTSConfig.Disconnect":
                    case "IRFC2544DTSConfig.Disconnect":
                    case "IRemoteLoopbackConfig.LoopUp":
                    case "IRemoteLoopbackConfig.LoopDown":
                        string ipAddress = (string)arguments[0];
                        if (member == "LoopUp")
                            ThreadPool.QueueUserWorkItem(state => LoopUp(ipAddress));
                        else
                            ThreadPool.QueueUserWorkItem(state => LoopDown(ipAddress));
                        return true;
                }
            }
            if (changed)
                NotifyRemote();
            return changed;
        }

        /// <summary>A unicast destination.</summary>
        [ComVisible(true)]
        public class Address : ComIpv4Address, ComIpv6Address
        {
            private readonly string m_ipAddress;

            public Address(string ipAddress)
            {
                m_ipAddress = ipAddress;
            }

            public string IpAddress
            {
                get { return m_ipAddress; }
            }
        }

        /// <summary>The unicast destinations, numbered from 1 as the instrument's lists are.</summary>
        [ComVisible(true)]
        public class AddressList : ComIpv4AddressList, ComIpv6AddressList
        {
            private readonly List<Address> m_items;

            public AddressList(List<Address> items)
            {
                m_items = items;
            }

            public int Count
            {
                get { return m_items.Count; }
            }

            public object this[int Index]
            {
                get { return m_items[Index - 1]; }
            }

            public IEnumerator GetEnumerator()
            {
                return m_items.GetEnumerator();
            }
        }

        /// <summary>Tells the client's handlers of the remote statistics and configurations that they changed.</summary>
        private void NotifyRemote()
        {
            List<State> states;
            lock (m_lock)
                states = m_objects.Where(entry => RemoteNodes.Contains(Node(entry.Key))).Select(entry => entry.Value).ToList();
            foreach (State state in states)
            {
                List<DeviceObject> views;
                lock (state.Views)
                    views = state.Views.Select(view => view.Target as DeviceObject).Where(view => view != null).ToList();
                foreach (DeviceObject view in views)
                    view.Changed();
            }
        }

        /// <summary>A unit found on the subnet.</summary>
        [ComVisible(true)]
        public class Unit : ComRscRemoteDescriptor
        {
            internal Unit(string[] answer)
                : this(answer[0], EConnectivityStatus.EConnectivityStatusConnected, answer[1], answer[2])
            {
            }

            private readonly string m_ipAddress;
            private readonly EConnectivityStatus m_connectivityStatus;
            private readonly string m_identifier;
            private readonly string m_moduleStatus;

            public Unit(string ipAddress, EConnectivityStatus connectivityStatus, string identifier, string moduleStatus)
            {
                m_ipAddress = ipAddress;
                m_connectivityStatus = connectivityStatus;
                m_identifier = identifier;
                m_moduleStatus = moduleStatus;
            }

            public string IpAddress
            {
                get { return m_ipAddress; }
            }

            public EConnectivityStatus ConnectivityStatus
            {
                get { return m_connectivityStatus; }
            }

            public string Identifier
            {
                get { return m_identifier; }
            }

            public string ModuleStatus
            {
                get { return m_moduleStatus; }
            }
        }

        /// <summary>The units found, numbered from 1 as the instrument's lists are.</summary>
        [ComVisible(true)]
        public class UnitList : ComRscRemoteDescriptorList
        {
            private readonly List<Unit> m_items;

            public UnitList(List<Unit> items)
            {
                m_items = items;
            }

            public int Count
            {
                get { return m_items.Count; }
            }

            public object this[int Index]
            {
                get { return m_items[Index - 1]; }
            }

            public IEnumerator GetEnumerator()
            {
                return m_items.GetEnumerator();
            }
        }
    }
}
