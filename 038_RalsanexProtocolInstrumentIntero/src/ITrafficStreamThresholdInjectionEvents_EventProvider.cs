/*
 * Stores a COM connection point container for this threshold injection events interface. Init
 * finds the matching connection point and sets up an empty list for sink helpers. The constructor
 * only casts and keeps the container, and Dispose runs Finalize once.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.ITrafficStreamThresholdInjectionEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class ITrafficStreamThresholdInjectionEvents_EventProvider : ITrafficStreamThresholdInjectionEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Null until Init replaces it with a new empty list.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the connection point for the interface id and stores it, together with a fresh sink
    /// list.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0xCB, 0x75, 0x74, 0x9B, 0x3B, 0x98, 0xD9, 0x4A, 0x98, 0x47, 0xFA, 0x24, 0x53, 0x2B, 0xC6, 0xF9 }/* {9B7475CB-983B-4AD9-9847-FA24532BC6F9} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// The cast throws InvalidCastException if container does not implement
    /// IConnectionPointContainer.
    /// </summary>
    public ITrafficStreamThresholdInjectionEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Calls Finalize directly, then SuppressFinalize so it is not called a second time.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
