/*
 * Keeps a COM connection point container for this summary-statistic events interface. Init
 * resolves the connection point for the interface id and prepares an empty sink list. The
 * constructor only casts the container, and Dispose runs Finalize once.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.ITrafficStreamSummaryStatisticEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class ITrafficStreamSummaryStatisticEvents_EventProvider : ITrafficStreamSummaryStatisticEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Stays null until Init creates it empty.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// The local variable receives FindConnectionPoint's output and is then stored in the field.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0xDD, 0xF8, 0x1D, 0xB0, 0x9E, 0xED, 0xEF, 0x40, 0x8F, 0x97, 0xAB, 0x16, 0x9C, 0xA0, 0x86, 0x77 }/* {B01DF8DD-ED9E-40EF-8F97-AB169CA08677} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// A container that is not an IConnectionPointContainer fails with InvalidCastException.
    /// </summary>
    public ITrafficStreamSummaryStatisticEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Runs Finalize, then SuppressFinalize so the garbage collector does not run it again.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
