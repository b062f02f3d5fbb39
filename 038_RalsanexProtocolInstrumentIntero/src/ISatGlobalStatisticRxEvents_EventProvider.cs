/*
 * Wraps a COM connection point container for this receive-statistic events interface. Init finds
 * the connection point for the interface id and creates an empty sink helper list. The constructor
 * only stores the cast container, and Dispose runs Finalize once.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.ISatGlobalStatisticRxEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class ISatGlobalStatisticRxEvents_EventProvider : ISatGlobalStatisticRxEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Null until Init runs, then an empty list.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the connection point through the container and keeps it, then starts a new list.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0xDD, 0x44, 0x38, 0xC0, 0x55, 0x3A, 0xA0, 0x46, 0xA8, 0x8, 0x45, 0x61, 0xFE, 0xEC, 0x20, 0xDA }/* {C03844DD-3A55-46A0-A808-4561FEEC20DA} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Throws InvalidCastException if the object is not an IConnectionPointContainer.
    /// </summary>
    public ISatGlobalStatisticRxEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Calls Finalize, then SuppressFinalize so finalization does not happen twice.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
