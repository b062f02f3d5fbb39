/*
 * Stores a COM connection point container for this events interface. Init finds the connection
 * point for the interface id and opens an empty sink helper list, and Dispose runs Finalize once.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.IPingInjectionEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class IPingInjectionEvents_EventProvider : IPingInjectionEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Starts as null and is set to a new empty list each time Init runs.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the connection point through the stored container and keeps it together with a new
    /// sink list.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0x26, 0xB9, 0x97, 0xAE, 0x88, 0x40, 0x33, 0x40, 0x9C, 0x3F, 0x54, 0xF1, 0x9, 0x46, 0x30, 0x86 }/* {AE97B926-4088-4033-9C3F-54F109463086} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// A container that is not an IConnectionPointContainer makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public IPingInjectionEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Calls Finalize itself, then SuppressFinalize so the collector does not repeat it.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
