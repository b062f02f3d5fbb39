/*
 * Holds a COM connection point container and, when Init runs, the connection point for this events
 * interface together with an empty list for sink helpers. Dispose runs Finalize and then stops the
 * collector from finalizing the object again.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.IElectricalRj45StatisticTxEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class IElectricalRj45StatisticTxEvents_EventProvider : IElectricalRj45StatisticTxEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// This stays null until Init stores the result of FindConnectionPoint.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Builds the interface id from 16 bytes, asks the container for its connection point and
    /// starts a new sink list.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0xA4, 0x3, 0xE2, 0x39, 0xF7, 0x19, 0x47, 0x46, 0x82, 0x0, 0x63, 0xCB, 0x92, 0xC2, 0xFF, 0xC7 }/* {39E203A4-19F7-4647-8200-63CB92C2FFC7} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Throws InvalidCastException if container is not an IConnectionPointContainer. No lookup
    /// happens here.
    /// </summary>
    public IElectricalRj45StatisticTxEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    public void Dispose()
    {
        // Finalize is called directly, and SuppressFinalize then keeps the collector from calling
        // it a second time.
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
