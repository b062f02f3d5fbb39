/*
 * Wraps a COM connection point container for this events interface. Init looks up the matching
 * connection point and creates an empty sink list. The constructor only stores the container, and
 * Dispose runs Finalize once before suppressing the collector's call.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.IEthernetPortAutonegConfigurationEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class IEthernetPortAutonegConfigurationEvents_EventProvider : IEthernetPortAutonegConfigurationEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Starts as null and is replaced with a fresh empty list on each Init.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// FindConnectionPoint fills the local variable, which is then copied into m_ConnectionPoint.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        // The Guid(byte[]) constructor requires exactly 16 bytes.
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0x98, 0x21, 0x32, 0x9E, 0x99, 0xFE, 0xCD, 0x42, 0x80, 0x42, 0x5E, 0xBE, 0x7F, 0xD1, 0x18, 0xC3 }/* {9E322198-FE99-42CD-8042-5EBE7FD118C3} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Casting the container fails with InvalidCastException if it lacks IConnectionPointContainer.
    /// </summary>
    public IEthernetPortAutonegConfigurationEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Calls Finalize, then SuppressFinalize so it runs only once.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
