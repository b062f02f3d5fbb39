/*
 * Bridges COM connection-point events into .NET by pairing a sink class with a provider class for
 * each event interface. A sink implements one source interface and is what the COM object calls
 * when it raises an event. A provider wraps the object passed to its constructor as an
 * IConnectionPointContainer, and its Init asks that container for the connection point matching a
 * fixed interface ID. The console pair shows the full cycle: adding a handler creates a sink,
 * registers it with Advise, and keeps the returned cookie. Removing the last handler unregisters
 * it, releases the connection point and resets the provider so a later add starts over.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>IPatternThresholdStatisticEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IPatternThresholdStatisticEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IPatternThresholdStatisticEvents
    {
        /// <summary>
        /// Holds the cookie that the connection point's Advise returns for this sink's
        /// registration; a provider keeps it so it can pass the same value back to Unadvise. It
        /// stays 0 until a provider assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Being internal, only code in this assembly can create the sink, so a COM client cannot
        /// construct one through this type.
        /// </summary>
        internal IPatternThresholdStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IPatternThresholdStatisticEvents_EventProvider</summary>
    internal sealed partial class IPatternThresholdStatisticEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IPatternThresholdStatisticEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Sinks currently registered on m_ConnectionPoint, kept so each one's cookie can be found
        /// again at removal. It stays null until Init runs.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set once by the constructor and only read by Init; the provider never releases it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Stays null until Init finds the connection point; Advise and Unadvise calls go through
        /// this reference.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for this provider's event interface and starts an empty
        /// sink list. Each call replaces m_aEventSinkHelpers with a new list, so it should run only
        /// while no sinks are registered, as the console add accessor ensures by calling it only
        /// when m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The Guid(byte[]) constructor needs exactly 16 bytes and reads the first three fields
            // in little-endian order, so these bytes are not in the order of the usual text form
            // of the ID.
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {146, 73, 176, 38, 214, 134, 192, 77, 173, 31, 211, 36, 169, 103, 93, 138});
            // The ID is passed by reference because the COM signature takes a pointer to it. The
            // container returns the connection point for that event interface through the out
            // parameter.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Only stores the container, so building a provider makes no connection-point call. The
        /// cast queries the object for IConnectionPointContainer and throws InvalidCastException if
        /// it does not support it.
        /// </summary>
        public IPatternThresholdStatisticEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Runs the class's Finalize logic directly, then tells the garbage collector not to call
        /// the finalizer again for this instance.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IRFC2544ThroughputConfigurationEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IRFC2544ThroughputConfigurationEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputConfigurationEvents
    {
        /// <summary>
        /// Cookie from Advise for this sink, 0 until a provider assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Sets the cookie to 0 explicitly, matching the value an int field would already have.
        /// </summary>
        internal IRFC2544ThroughputConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IRFC2544ThroughputConfigurationEvents_EventProvider</summary>
    internal sealed partial class IRFC2544ThroughputConfigurationEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputConfigurationEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Null until Init; afterwards, the registered sinks in the order they were added.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same steps as the other providers' Init; only the 16 interface-ID bytes differ, and they
        /// alone decide which event interface's connection point is found.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // These bytes differ in every provider, which keeps each provider bound to its own
            // source interface.
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {118, 156, 162, 193, 235, 46, 104, 72, 167, 110, 214, 31, 136, 122, 82, 169});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// No COM lookup happens here. The connection point is fetched later by Init, so an object
        /// that lacks the requested interface is only discovered at that point.
        /// </summary>
        public IRFC2544ThroughputConfigurationEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// SuppressFinalize comes after Finalize, so the cleanup runs here once instead of again at
        /// collection.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>ISatMultiServiceConfigurationEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class ISatMultiServiceConfigurationEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ISatMultiServiceConfigurationEvents
    {
        /// <summary>
        /// Identifies this sink's registration for a later Unadvise.
        /// </summary>
        public int m_dwCookie;

        internal ISatMultiServiceConfigurationEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>ISatMultiServiceConfigurationEvents_EventProvider</summary>
    internal sealed partial class ISatMultiServiceConfigurationEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.ISatMultiServiceConfigurationEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Holds the advised sinks so each cookie can be found when a handler is removed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Finds this event interface's connection point in the container and resets the sink list
        /// to empty.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {140, 26, 109, 20, 102, 108, 32, 74, 156, 47, 115, 222, 149, 109, 58, 102});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The argument is typed as object and converted here, so callers can pass a COM object
        /// without casting it first.
        /// </summary>
        public ISatMultiServiceConfigurationEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Finalize and then GC.SuppressFinalize, in that order.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IMacOverheadEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IMacOverheadEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IMacOverheadEvents
    {
        /// <summary>
        /// Cookie for this sink's Advise registration; 0 means not yet assigned.
        /// </summary>
        public int m_dwCookie;

        internal IMacOverheadEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IMacOverheadEvents_EventProvider</summary>
    internal sealed partial class IMacOverheadEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IMacOverheadEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Stores whatever connection point the container returns for the ID built from the bytes
        /// below, then starts a fresh sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {143, 188, 35, 142, 169, 250, 48, 76, 177, 210, 66, 248, 96, 40, 71, 90});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Keeps the container for the later Init lookup.
        /// </summary>
        public IMacOverheadEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IUdpStatisticRxEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IUdpStatisticRxEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IUdpStatisticRxEvents
    {
        /// <summary>
        /// Assigned from Advise by a provider and handed back to Unadvise.
        /// </summary>
        public int m_dwCookie;

        internal IUdpStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IUdpStatisticRxEvents_EventProvider</summary>
    internal sealed partial class IUdpStatisticRxEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IUdpStatisticRxEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same lookup as the other providers, keyed by this interface's ID bytes.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {210, 61, 190, 222, 202, 13, 107, 74, 190, 163, 35, 63, 73, 217, 86, 109});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IUdpStatisticRxEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Cleanup goes through Finalize so that disposal and finalization share one path.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IRFC2544LatencyThresholdStatisticEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IRFC2544LatencyThresholdStatisticEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdStatisticEvents
    {
        /// <summary>
        /// Cookie returned by Advise, 0 until set.
        /// </summary>
        public int m_dwCookie;

        internal IRFC2544LatencyThresholdStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IRFC2544LatencyThresholdStatisticEvents_EventProvider</summary>
    internal sealed partial class IRFC2544LatencyThresholdStatisticEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IRFC2544LatencyThresholdStatisticEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Performs the connection-point lookup for this interface and clears the sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {253, 176, 115, 76, 159, 54, 69, 64, 187, 46, 0, 60, 147, 195, 206, 180});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IRFC2544LatencyThresholdStatisticEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>ITrafficStreamMacStatisticTxEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class ITrafficStreamMacStatisticTxEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ITrafficStreamMacStatisticTxEvents
    {
        /// <summary>
        /// Registration cookie for this sink.
        /// </summary>
        public int m_dwCookie;

        internal ITrafficStreamMacStatisticTxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>ITrafficStreamMacStatisticTxEvents_EventProvider</summary>
    internal sealed partial class ITrafficStreamMacStatisticTxEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.ITrafficStreamMacStatisticTxEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Finds this provider's connection point from its ID bytes and starts a new, empty sink
        /// list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {240, 9, 148, 160, 141, 219, 79, 78, 149, 148, 122, 42, 141, 145, 37, 85});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ITrafficStreamMacStatisticTxEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IRFC2544BackToBackThresholdInjectionEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IRFC2544BackToBackThresholdInjectionEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackThresholdInjectionEvents
    {
        /// <summary>
        /// Cookie from Advise; 0 before registration.
        /// </summary>
        public int m_dwCookie;

        internal IRFC2544BackToBackThresholdInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IRFC2544BackToBackThresholdInjectionEvents_EventProvider</summary>
    internal sealed partial class IRFC2544BackToBackThresholdInjectionEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackThresholdInjectionEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Connection-point lookup keyed by this provider's 16 ID bytes.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {83, 51, 71, 34, 243, 82, 40, 72, 153, 248, 173, 60, 179, 147, 68, 104});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IRFC2544BackToBackThresholdInjectionEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IMacInjectionEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IMacInjectionEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IMacInjectionEvents
    {
        /// <summary>
        /// Holds the Advise cookie for this sink.
        /// </summary>
        public int m_dwCookie;

        internal IMacInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IMacInjectionEvents_EventProvider</summary>
    internal sealed partial class IMacInjectionEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IMacInjectionEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Resolves the connection point for this interface and prepares an empty list of sinks.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {183, 87, 161, 6, 59, 156, 48, 65, 156, 63, 13, 136, 221, 169, 228, 181});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IMacInjectionEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>ITrafficFilterStatisticRxEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class ITrafficFilterStatisticRxEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ITrafficFilterStatisticRxEvents
    {
        /// <summary>
        /// Cookie identifying the sink's registration.
        /// </summary>
        public int m_dwCookie;

        internal ITrafficFilterStatisticRxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>ITrafficFilterStatisticRxEvents_EventProvider</summary>
    internal sealed partial class ITrafficFilterStatisticRxEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.ITrafficFilterStatisticRxEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up this interface's connection point and resets the sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {42, 158, 209, 29, 196, 132, 154, 73, 152, 30, 216, 225, 229, 198, 95, 190});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ITrafficFilterStatisticRxEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>ITraceRouteInjectionEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class ITraceRouteInjectionEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.ITraceRouteInjectionEvents
    {
        /// <summary>
        /// Advise cookie for later Unadvise.
        /// </summary>
        public int m_dwCookie;

        internal ITraceRouteInjectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>ITraceRouteInjectionEvents_EventProvider</summary>
    internal sealed partial class ITraceRouteInjectionEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.ITraceRouteInjectionEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same Init steps as the other providers, with its own ID bytes.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {136, 198, 221, 40, 12, 169, 188, 65, 129, 186, 194, 139, 120, 18, 217, 180});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public ITraceRouteInjectionEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IPcsConfigurationTxEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IPcsConfigurationTxEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IPcsConfigurationTxEvents
    {
        /// <summary>
        /// Registration cookie, initially 0.
        /// </summary>
        public int m_dwCookie;

        internal IPcsConfigurationTxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IPcsConfigurationTxEvents_EventProvider</summary>
    internal sealed partial class IPcsConfigurationTxEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IPcsConfigurationTxEvents_Event, System.IDisposable
    {
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Finds the connection point for this event interface and starts an empty sink list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {152, 173, 13, 110, 27, 157, 76, 76, 146, 81, 139, 144, 233, 13, 60, 76});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public IPcsConfigurationTxEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IConsoleEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IConsoleEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IConsoleEvents
    {
        /// <summary>
        /// Handler this sink forwards to. The console add accessor sets it only after Advise has
        /// returned, so it is null until then.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.IConsoleEvents_ConsoleCmdEventHandler m_ConsoleCmdDelegate;
        /// <summary>
        /// Cookie from Advise. The console remove accessor passes it to Unadvise when this sink's
        /// handler is removed.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The COM source calls this through IConsoleEvents when it raises the console command
        /// event. The command string goes unchanged to the stored handler.
        /// </summary>
        public void ConsoleCmd(string strCmd)
        {
            // Between Advise and the add accessor assigning the delegate, the field is still null.
            // A call arriving in that window is dropped here instead of throwing.
            if (m_ConsoleCmdDelegate != null) m_ConsoleCmdDelegate(strCmd);
        }

        /// <summary>
        /// Clears both fields, so a new sink forwards nothing until the add accessor fills them in.
        /// </summary>
        internal IConsoleEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ConsoleCmdDelegate = null;
        }
    }

    /// <summary>IConsoleEvents_EventProvider</summary>
    internal sealed partial class IConsoleEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IConsoleEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Registered console sinks, one per added handler. It is null before the first add and
        /// again after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Called by the add accessor whenever no connection point is held, both on first use and
        /// after the last handler was removed.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Interface ID for the console event interface, given as 16 bytes in Guid(byte[])
            // order.
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {195, 150, 23, 40, 244, 19, 204, 77, 173, 55, 101, 166, 136, 229, 55, 73});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Custom accessors map each handler add or remove onto an Advise or Unadvise of one sink
        /// on the COM connection point.
        /// </summary>
        public event Ralsanex.Protocol.Instrument.Interop.IConsoleEvents_ConsoleCmdEventHandler ConsoleCmd
        {
            add
            {
                // Locks on the provider instance, so adds and removes run one at a time and the
                // list, cookies and connection point stay consistent with one another.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null connection point means either no handler was ever added or the last
                    // one was removed. In both cases Init has to find the connection point again.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // Each add gets its own sink. Adding the same handler twice gives two sinks
                    // with two cookies, so that handler runs twice per event.
                    Ralsanex.Protocol.Instrument.Interop.IConsoleEvents_SinkHelper tmpConsoleCmdSinkHelper = new Ralsanex.Protocol.Instrument.Interop.IConsoleEvents_SinkHelper();
                    int tmpdwCookie = 0;
                    // Registers the sink with the COM source and receives its cookie. If Advise
                    // throws, the sink is never listed and the finally block still releases the
                    // lock.
                    this.m_ConnectionPoint.Advise(tmpConsoleCmdSinkHelper, out tmpdwCookie);
                    tmpConsoleCmdSinkHelper.m_dwCookie = tmpdwCookie;
                    tmpConsoleCmdSinkHelper.m_ConsoleCmdDelegate = value;
                    // The sink is listed only after Advise succeeded, so every listed sink has a
                    // cookie that Unadvise accepts.
                    m_aEventSinkHelpers.Add(tmpConsoleCmdSinkHelper);
                }
                finally
                {
                    // Releasing the lock in finally keeps a failing Init or Advise from leaving
                    // the provider locked.
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                // Takes the same lock as add, so a removal cannot interleave with a registration.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // The list is null before any add or after the last handler was removed;
                    // removing a handler then does nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        // Scans in the order of adding and removes only the first matching sink.
                        // For example, with handler h added twice the list is [s1, s2]; removing h
                        // drops s1, and h keeps firing through s2.
                        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
                        {
                            Ralsanex.Protocol.Instrument.Interop.IConsoleEvents_SinkHelper tmp = ((Ralsanex.Protocol.Instrument.Interop.IConsoleEvents_SinkHelper)m_aEventSinkHelpers[i]);
                            // Delegate equality compares the target and method, so the delegate
                            // passed to remove must match the one that was added. A handler that
                            // was never added matches nothing and leaves everything unchanged.
                            if (tmp.m_ConsoleCmdDelegate != null && tmp.m_ConsoleCmdDelegate.Equals(value))
                            {
                                // The sink leaves the list before Unadvise. If Unadvise throws,
                                // the sink is already gone and the lock is still released by
                                // finally.
                                m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(tmp.m_dwCookie);
                                // When the last sink goes, the provider returns to its pre-Init
                                // state. For example, after adding h1 and h2, removing h1 leaves a
                                // count of 1 and keeps the connection point; removing h2 brings
                                // the count to 0 and releases it. The next add then runs Init
                                // again.
                                if (m_aEventSinkHelpers.Count == 0)
                                {
                                    // Decrements the runtime callable wrapper's reference count
                                    // for the connection point. The field is nulled right after so
                                    // it is not used again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops after one removal. This matters because the list may have
                                // just been set to null, and another pass through the loop would
                                // then throw.
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only stores the container. The first handler added triggers the connection-point lookup.
        /// </summary>
        public IConsoleEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Hands cleanup to Finalize and then stops the garbage collector from finalizing this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IIpv4OverheadEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IIpv4OverheadEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IIpv4OverheadEvents
    {
        /// <summary>
        /// Cookie that a provider stores after Advise.
        /// </summary>
        public int m_dwCookie;

        internal IIpv4OverheadEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    /// <summary>IIpv4OverheadEvents_EventProvider</summary>
    internal sealed partial class IIpv4OverheadEvents_EventProvider : Ralsanex.Protocol.Instrument.Interop.IIpv4OverheadEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Sinks registered on this provider's connection point, null before Init.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Finds the connection point matching the ID bytes below and starts a new, empty sink
        /// list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The 16 bytes must stay exactly as they are, since any change would ask the container
            // for a different interface.
            System.Guid tmpEventSourceIID = new System.Guid(new byte[] {126, 244, 11, 173, 234, 83, 230, 76, 137, 126, 242, 168, 14, 49, 203, 110});
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventSourceIID, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Casts the argument to the container interface, which throws InvalidCastException if the
        /// object does not support it.
        /// </summary>
        public IIpv4OverheadEvents_EventProvider(object pConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)pConnectionPointContainer;
        }

        /// <summary>
        /// Finalize first, then SuppressFinalize so the same cleanup is not repeated at collection.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>IRFC2544BackToBackThresholdStatisticEvents_SinkHelper</summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class IRFC2544BackToBackThresholdStatisticEvents_SinkHelper : Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackThresholdStatisticEvents
    {
        /// <summary>
        /// Holds this sink's Advise cookie, 0 until a provider sets it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Internal constructor, so only this assembly creates these sinks; it starts the cookie at
        /// 0.
        /// </summary>
        internal IRFC2544BackToBackThresholdStatisticEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
