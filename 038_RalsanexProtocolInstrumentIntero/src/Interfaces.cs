/*
 * Pairs COM event sink helper classes with event provider classes for a set of instrument event
 * interfaces. Each provider's constructor casts the object it is given to
 * IConnectionPointContainer. Its Init method then asks that container for the connection point
 * matching one fixed interface GUID and creates an empty ArrayList for sink helpers. The
 * constructor must run before Init, because Init reads the container field. Each sink helper
 * implements one event interface, exposes no class interface to COM, and keeps an int field that
 * starts at zero.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// ClassInterfaceType.None means COM clients reach this object only through the event
    /// interfaces it implements. FHidden keeps the type out of type library browsers.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IWisInjectionEvents_SinkHelper : IWisInjectionEvents
    {
        /// <summary>
        /// Public int that starts at zero. Its type matches the int cookie that
        /// IConnectionPoint.Advise returns and Unadvise takes.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal, so only this assembly can create sink helpers; the class is sealed as well.
        /// </summary>
        internal IWisInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IWisInjectionEvents_EventProvider : IWisInjectionEvents_Event, IDisposable
    {
        /// <summary>
        /// Set only by the constructor. Init calls FindConnectionPoint on it, so Init throws
        /// NullReferenceException if a null object was passed in.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Untyped list created empty by Init; it stays null until Init runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Holds the connection point that Init finds for this provider's event interface GUID;
        /// null before Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Init depends on the constructor having stored the container. The ComTypes
        /// FindConnectionPoint signature turns a failed HRESULT into an exception, so a container
        /// without this interface's connection point makes Init throw. In that case
        /// m_ConnectionPoint and m_aEventSinkHelpers are left as they were.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            // IID of the event interface this provider connects to. It is passed by ref because
            // the COM signature takes a REFIID.
            var tmpGuid = new System.Guid(0xAD5B0B94, 0xDF5E, 0x4A34, 0x95, 0xA5, 0x5E, 0xC8, 0x6F, 0xF9, 0x37, 0xB4);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // Created only after the lookup succeeds, so a non-null list means a connection point
            // was found.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// On a COM object the cast performs a QueryInterface and throws InvalidCastException if
        /// the interface is missing. A null argument passes the cast and leaves the field null.
        /// </summary>
        public IWisInjectionEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        /// <summary>
        /// Runs the Finalize cleanup directly, then tells the GC to skip finalization, so the
        /// cleanup does not run a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Same COM visibility settings as the other sink helpers: no class interface, and hidden from
    /// type libraries.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IRFC2544ThroughputTestStatisticEvents_SinkHelper : IRFC2544ThroughputTestStatisticEvents
    {
        /// <summary>
        /// Zero until assigned. Its int type lines up with IConnectionPoint cookies.
        /// </summary>
        public int m_dwCookie;

        internal IRFC2544ThroughputTestStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IRFC2544ThroughputTestStatisticEvents_EventProvider : IRFC2544ThroughputTestStatisticEvents_Event, IDisposable
    {
        /// <summary>
        /// Container from the constructor. Init relies on it being non-null.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lookup sequence as the other providers, keyed to this provider's own GUID. If the
        /// container lacks that connection point, Init throws and the fields keep their earlier
        /// values.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x696030A3, 0x4DA0, 0x43CD, 0xBA, 0x60, 0x36, 0x03, 0x46, 0x0C, 0xED, 0x59);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // Starts empty, so the sink list is empty right after Init.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Casting here rejects objects that are not connection point containers early, before Init
        /// is called.
        /// </summary>
        public IRFC2544ThroughputTestStatisticEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        /// <summary>
        /// The finalizer body runs first; SuppressFinalize then removes the object from the
        /// finalization queue.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sealed sink for ITestConfigEthernetEvents; COM clients see only that interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITestConfigEthernetEvents_SinkHelper : ITestConfigEthernetEvents
    {
        /// <summary>
        /// Initialised to zero by the internal constructor.
        /// </summary>
        public int m_dwCookie;

        internal ITestConfigEthernetEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ITestConfigEthernetEvents_EventProvider : ITestConfigEthernetEvents_Event, IDisposable
    {
        /// <summary>
        /// Must be set before Init can run.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Resolves the connection point for the Ethernet test configuration event interface by its
        /// GUID. It also resets the sink list to a new, empty ArrayList.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x8AEF922A, 0xE853, 0x464F, 0xBD, 0xC6, 0x5D, 0x4D, 0xFA, 0x89, 0xFB, 0x22);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the caller's object as a connection point container. A wrong type fails at this
        /// cast, not later in Init.
        /// </summary>
        public ITestConfigEthernetEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        /// <summary>
        /// Same Dispose order as the other providers: cleanup first, then suppress finalization.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink helper for the RJ45 transmit configuration events; it has the same COM attributes as
    /// the others.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IElectricalRj45ConfigurationTxEvents_SinkHelper : IElectricalRj45ConfigurationTxEvents
    {
        /// <summary>
        /// Zero at construction.
        /// </summary>
        public int m_dwCookie;

        internal IElectricalRj45ConfigurationTxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IElectricalRj45ConfigurationTxEvents_EventProvider : IElectricalRj45ConfigurationTxEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for this interface's GUID; FindConnectionPoint throws if
        /// the container has none for it.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0xD37F30B0, 0x2A5B, 0x4320, 0x9A, 0xFB, 0x2E, 0x02, 0x47, 0xFF, 0xB3, 0xBE);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The caller keeps ownership of the object it passes in; the provider holds a reference to
        /// it as a container.
        /// </summary>
        public IElectricalRj45ConfigurationTxEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        /// <summary>
        /// Calling Dispose stops the finalizer from running later for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// The two attributes are listed in the reverse order from the earlier helpers; attribute order
    /// has no effect.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IOpticalConnectorConfigurationTxEvents_SinkHelper : IOpticalConnectorConfigurationTxEvents
    {
        /// <summary>
        /// Starts at zero.
        /// </summary>
        public int m_dwCookie;

        internal IOpticalConnectorConfigurationTxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IOpticalConnectorConfigurationTxEvents_EventProvider : IOpticalConnectorConfigurationTxEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The connection point lookup must succeed before the sink list is created.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x6E88BB8B, 0xAD26, 0x4584, 0x84, 0x4A, 0x06, 0x7C, 0x7E, 0x0E, 0xAF, 0xCA);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Cast to IConnectionPointContainer; a null argument is stored as null.
        /// </summary>
        public IOpticalConnectorConfigurationTxEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for the multi-stream receive statistic events.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IMultiStreamStatisticRxEvents_SinkHelper : IMultiStreamStatisticRxEvents
    {
        public int m_dwCookie;

        internal IMultiStreamStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IMultiStreamStatisticRxEvents_EventProvider : IMultiStreamStatisticRxEvents_Event, IDisposable
    {
        /// <summary>
        /// Container that Init searches for this interface's connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Init reads the container, then stores the found connection point and a new, empty sink
        /// list, in that order.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0xF8CDE7D4, 0xD574, 0x48FC, 0xAB, 0x1D, 0x00, 0x2E, 0xD5, 0x94, 0x18, 0x1D);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Constructor only stores the container; no connection point lookup happens until Init.
        /// </summary>
        public IMultiStreamStatisticRxEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        /// <summary>
        /// Finalize cleanup runs first, then finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ISatGlobalConfigurationEvents_SinkHelper : ISatGlobalConfigurationEvents
    {
        /// <summary>
        /// Zero until assigned.
        /// </summary>
        public int m_dwCookie;

        internal ISatGlobalConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ISatGlobalConfigurationEvents_EventProvider : ISatGlobalConfigurationEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Uses the global configuration event interface GUID to find its connection point.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x04A3888C, 0x3498, 0x4C1A, 0x8D, 0x3A, 0x28, 0xA3, 0x29, 0x65, 0x32, 0xDC);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The cast throws InvalidCastException for objects that are not containers.
        /// </summary>
        public ISatGlobalConfigurationEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IAlarmSummaryEvents_SinkHelper : IAlarmSummaryEvents
    {
        /// <summary>
        /// Initial value is zero.
        /// </summary>
        public int m_dwCookie;

        internal IAlarmSummaryEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IAlarmSummaryEvents_EventProvider : IAlarmSummaryEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// If the container does not support alarm summary events, FindConnectionPoint throws and
        /// no sink list is created.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x3D8B6A85, 0x8AB6, 0x4F18, 0xBC, 0xA9, 0x00, 0xA0, 0x7F, 0xD7, 0x34, 0xA4);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Keeps the container for a later Init call.
        /// </summary>
        public IAlarmSummaryEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IElectricalRj45StatisticRxEvents_SinkHelper : IElectricalRj45StatisticRxEvents
    {
        /// <summary>
        /// Set to zero by the constructor.
        /// </summary>
        public int m_dwCookie;

        internal IElectricalRj45StatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IElectricalRj45StatisticRxEvents_EventProvider : IElectricalRj45StatisticRxEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the connection point for RJ45 receive statistic events and resets the sink list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x8CEE2199, 0xC89E, 0x4195, 0x9B, 0x2C, 0xD6, 0x2A, 0xE0, 0x98, 0xB1, 0x65);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// A COM object must answer QueryInterface for IConnectionPointContainer, or this cast
        /// fails.
        /// </summary>
        public IElectricalRj45StatisticRxEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITrafficStreamPayloadInjectionEvents_SinkHelper : ITrafficStreamPayloadInjectionEvents
    {
        /// <summary>
        /// Zero after construction.
        /// </summary>
        public int m_dwCookie;

        internal ITrafficStreamPayloadInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ITrafficStreamPayloadInjectionEvents_EventProvider : ITrafficStreamPayloadInjectionEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Lookup for the payload injection event interface; the list is created only after it
        /// succeeds.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0xBC3391C0, 0xB435, 0x44FE, 0x98, 0x2D, 0xD6, 0xB7, 0x08, 0x1C, 0xA5, 0xFE);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the container without validating it beyond the cast.
        /// </summary>
        public ITrafficStreamPayloadInjectionEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IRFC2544LatencyConfigurationEvents_SinkHelper : IRFC2544LatencyConfigurationEvents
    {
        /// <summary>
        /// Starts at zero.
        /// </summary>
        public int m_dwCookie;

        internal IRFC2544LatencyConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IRFC2544LatencyConfigurationEvents_EventProvider : IRFC2544LatencyConfigurationEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Resolves the latency configuration event connection point by IID.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x906EB1DB, 0xAFF9, 0x45F8, 0xBC, 0x71, 0xE5, 0x1D, 0x35, 0x36, 0xC1, 0xAC);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Null input gives a null container, and Init would then throw.
        /// </summary>
        public IRFC2544LatencyConfigurationEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    internal sealed partial class ITrafficStreamMacInjectionEvents_EventProvider : ITrafficStreamMacInjectionEvents_Event, IDisposable
    {
        /// <summary>
        /// Container used by Init for the MAC injection event interface.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same steps as the other providers: find by GUID, store the result, then create an empty
        /// list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0xF171B590, 0x87A0, 0x4952, 0x98, 0xA5, 0x37, 0xA1, 0x14, 0x6D, 0xE9, 0x19);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Cast performs a QueryInterface on COM objects.
        /// </summary>
        public ITrafficStreamMacInjectionEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IElectricalRj45ThresholdInjectionRxEvents_SinkHelper : IElectricalRj45ThresholdInjectionRxEvents
    {
        /// <summary>
        /// Zero until assigned.
        /// </summary>
        public int m_dwCookie;

        internal IElectricalRj45ThresholdInjectionRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IElectricalRj45ThresholdInjectionRxEvents_EventProvider : IElectricalRj45ThresholdInjectionRxEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the RJ45 threshold injection receive events; this throws if the container does
        /// not expose them.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x08CEA450, 0xE5C7, 0x42C8, 0xA4, 0x35, 0xDA, 0x59, 0x40, 0xE9, 0x11, 0xBC);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Stores the container passed in by the caller.
        /// </summary>
        public IElectricalRj45ThresholdInjectionRxEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ITrafficStreamIpv6InjectionEvents_SinkHelper : ITrafficStreamIpv6InjectionEvents
    {
        /// <summary>
        /// Initialised to zero.
        /// </summary>
        public int m_dwCookie;

        internal ITrafficStreamIpv6InjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class ITrafficStreamIpv6InjectionEvents_EventProvider : ITrafficStreamIpv6InjectionEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Finds the IPv6 injection event connection point and prepares the sink list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0xE95999EB, 0xD48D, 0x47DD, 0xAA, 0x8A, 0x1B, 0x98, 0x8B, 0x22, 0xC0, 0xC4);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The cast fails early for objects that are not containers.
        /// </summary>
        public ITrafficStreamIpv6InjectionEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IElectricalRj45ThresholdStatisticRxEvents_SinkHelper : IElectricalRj45ThresholdStatisticRxEvents
    {
        /// <summary>
        /// Zero at construction.
        /// </summary>
        public int m_dwCookie;

        internal IElectricalRj45ThresholdStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class IElectricalRj45ThresholdStatisticRxEvents_EventProvider : IElectricalRj45ThresholdStatisticRxEvents_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Resolves the threshold statistic receive event connection point.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            var tmpGuid = new System.Guid(0x5D3CA0E3, 0x48CA, 0x44AD, 0x8B, 0xFA, 0x8D, 0xE5, 0xE9, 0xD5, 0x68, 0xF6);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Keeps the container until Init is called.
        /// </summary>
        public IElectricalRj45ThresholdStatisticRxEvents_EventProvider(object pUnkCP)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pUnkCP;
        }

        /// <summary>
        /// Finalize cleanup runs here, then GC finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IRFC2544LatencyTestConfigurationEvents_SinkHelper : IRFC2544LatencyTestConfigurationEvents
    {
        /// <summary>
        /// Starts at zero, like the other sink helpers.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal constructor; only this assembly creates latency test configuration sinks.
        /// </summary>
        internal IRFC2544LatencyTestConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
