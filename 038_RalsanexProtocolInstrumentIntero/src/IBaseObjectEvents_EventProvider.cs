/*
 * Connects a COM connection point to the .NET NotifyUpdate event. Each added handler gets its own
 * sink helper, which is advised on the connection point, and the returned cookie is kept so that
 * sink can be unadvised later. The connection point is looked up on the first add and released
 * when the last handler is removed. Both accessors lock on this instance, so the list and the
 * connection point change together.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

// This class supports the Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents_Event interface and
// uses callbacks to handle events.
internal sealed partial class IBaseObjectEvents_EventProvider : IBaseObjectEvents_Event, IDisposable
{
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Holds one sink helper per added handler, in add order. It is null before the first add and
    /// again after the last remove.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the connection point for the events interface id and starts an empty sink list. The
    /// add accessor calls this whenever m_ConnectionPoint is null, so the lookup runs again after a
    /// full teardown.
    /// </summary>
    private void Init()
    {
        System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
        System.Guid eventsInterfaceId = new System.Guid(new byte[] { 0xD0, 0x65, 0xD9, 0xAE, 0xF4, 0x0C, 0x7B, 0x4F, 0x90, 0xAD, 0x37, 0xC3, 0xE2, 0x00, 0x04, 0xA2 }/* {AED965D0-0CF4-4F7B-90AD-37C3E20004A2} */);
        m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
        m_ConnectionPoint = connectionPoint;
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    public event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate
    {
        // 
        // Adds an event handler for the notifyUpdate event. 
        // 
        add
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                IBaseObjectEvents_SinkHelper eventSinkHelper = new IBaseObjectEvents_SinkHelper();
                System.Int32 cookie = 0;
                // Advise returns the cookie that Unadvise needs later. The delegate is set only
                // after this call, so a callback arriving in between finds it null and the sink
                // ignores it.
                m_ConnectionPoint.Advise((Object)eventSinkHelper, out cookie);
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_NotifyUpdateDelegate = value;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // 
        // Removes an event handler from the notifyUpdate event. 
        // 
        remove
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // This field is null if no handler was ever added or the last one was removed. In
                // that case removing does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    System.Int32 celt = m_aEventSinkHelpers.Count;
                    System.Int32 i = 0;
                    if (i < celt)
                    {
                        do
                        {
                            IBaseObjectEvents_SinkHelper eventSinkHelper = (IBaseObjectEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only the first sink whose delegate equals value is removed, so a
                            // handler added twice needs two removes.
                            if ((eventSinkHelper.m_NotifyUpdateDelegate != null) && (eventSinkHelper.m_NotifyUpdateDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // celt was counted before RemoveAt, so 1 means the list is now
                                // empty. For example, with two handlers the first remove keeps the
                                // connection and the second releases it and clears both fields.
                                if (celt <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                return;
                            }
                            i++;
                        }
                        while (i < celt);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    public IBaseObjectEvents_EventProvider(System.Object container)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Calls Finalize directly, then SuppressFinalize so the garbage collector does not run it
    /// again.
    /// </summary>
    public void Dispose()
    {
        this.Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
