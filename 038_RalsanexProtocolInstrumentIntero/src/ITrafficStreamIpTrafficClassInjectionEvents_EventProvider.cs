/*
 * Holds a COM connection point container for this injection events interface. Init finds the
 * connection point for the interface id and starts an empty sink helper list. The constructor
 * stores the container only, and Dispose runs Finalize once.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.ITrafficStreamIpTrafficClassInjectionEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class ITrafficStreamIpTrafficClassInjectionEvents_EventProvider : ITrafficStreamIpTrafficClassInjectionEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Null until Init assigns it a new, empty list.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Each call replaces both the connection point and the list with new values.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0x9, 0xFB, 0x6E, 0x3A, 0x89, 0x26, 0x7E, 0x4A, 0x8C, 0x2B, 0x3C, 0x66, 0x90, 0x5D, 0x49, 0x4F }/* {3A6EFB09-2689-4A7E-8C2B-3C66905D494F} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// The cast throws InvalidCastException if the container lacks IConnectionPointContainer.
    /// Nothing is looked up yet.
    /// </summary>
    public ITrafficStreamIpTrafficClassInjectionEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Calls Finalize directly, then SuppressFinalize so the collector skips it later.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
