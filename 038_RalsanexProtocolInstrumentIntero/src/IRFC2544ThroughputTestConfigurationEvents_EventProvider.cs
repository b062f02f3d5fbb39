/*
 * Keeps a COM connection point container for this events interface. Init resolves the connection
 * point through FindConnectionPoint and prepares an empty sink list. The constructor only casts
 * and stores the container, and Dispose runs Finalize once.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestConfigurationEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class IRFC2544ThroughputTestConfigurationEvents_EventProvider : IRFC2544ThroughputTestConfigurationEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// This list is null until Init creates it empty.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Both fields are assigned on each call, so calling it again replaces the connection point and
    /// the list.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0x2C, 0x29, 0xC9, 0x2C, 0x44, 0x35, 0x63, 0x43, 0xA6, 0xD2, 0x57, 0xD6, 0x55, 0xBE, 0x21, 0xC }/* {2CC9292C-3544-4363-A6D2-57D655BE210C} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Only the container is stored here, and the cast throws if it lacks
    /// IConnectionPointContainer.
    /// </summary>
    public IRFC2544ThroughputTestConfigurationEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Runs Finalize directly, then SuppressFinalize so it is not run a second time.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
