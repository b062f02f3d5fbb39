/*
 * Stores a COM connection point container for this statistic events interface. Init asks it for
 * the connection point of the interface id and sets up an empty sink list. Dispose runs Finalize
 * and then suppresses finalization.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.IRscViewStatisticEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class IRscViewStatisticEvents_EventProvider : IRscViewStatisticEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// This is null until Init sets it to a fresh empty list.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// The connection point comes back through an out parameter and is then stored in the field.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0x56, 0x4B, 0x81, 0x04, 0x71, 0x56, 0x5F, 0x45, 0xA1, 0xFE, 0xB7, 0x1F, 0xFE, 0xBD, 0xEB, 0xAC }/* {04814B56-5671-455F-A1FE-B71FFEBDEBAC} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Casting to IConnectionPointContainer throws InvalidCastException for any other object.
    /// </summary>
    public IRscViewStatisticEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// After calling Finalize, SuppressFinalize stops the garbage collector from calling it again.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
