/*
 * Connects .NET handlers for the Before and After events to a COM connection point on the sender.
 * The first add_ runs Init, which finds the connection point for one fixed interface ID. Each add_
 * then advises a new sink helper carrying one delegate and keeps it with its cookie in a shared
 * list. Each remove_ unadvises the first matching helper and releases the connection point when no
 * helpers remain. All add_ and remove_ bodies lock the instance.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;
    using System.Threading;

    [StructLayout(LayoutKind.Sequential), ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class __cSubclass_EventProvider : __cSubclass_Event, IDisposable
    {
        // Fields
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds helpers for both events, each with one delegate set. It is null before the first
        /// add_ and after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// add_ tests this field for null to decide whether to call Init.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        // Methods
        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            Guid riid = new Guid(new byte[] { 
                0x22, 0xaf, 0xb7, 0x61, 0xba, 0xab, 0x88, 0x4d, 0xae, 0x39, 0xd4, 0x95, 0x47, 0xd0, 0x74, 0x10
             });
            // A failed lookup throws out of add_, and its finally still releases the lock.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Before(__cSubclass_BeforeEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                // Reconnects lazily after the last handler was removed.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __cSubclass_SinkHelper sinkHelper = new __cSubclass_SinkHelper();
                int pdwCookie = 0;
                // Each handler gets its own connection and cookie. If Advise throws, nothing is
                // added to the list.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Only the Before field is set, so remove_After skips this helper.
                sinkHelper.m_BeforeDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_Before(__cSubclass_BeforeEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                // Removal does nothing when no handlers are connected or when the delegate is not
                // found.
                if (this.m_aEventSinkHelpers == null)
                {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    __cSubclass_SinkHelper helper = (__cSubclass_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Matches on target and method through delegate Equals, and only the first
                    // match is removed.
                    if ((helper.m_BeforeDelegate != null) && helper.m_BeforeDelegate.Equals(RHS))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // count is the size before RemoveAt, so 1 means the list has just become
                        // empty and the connection point is released.
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_After(__cSubclass_AfterEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __cSubclass_SinkHelper sinkHelper = new __cSubclass_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Only the After field is set on this helper.
                sinkHelper.m_AfterDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_After(__cSubclass_AfterEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers == null)
                {
                    return;
                }
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    __cSubclass_SinkHelper helper = (__cSubclass_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Before helpers keep this field null and never match here.
                    if ((helper.m_AfterDelegate != null) && helper.m_AfterDelegate.Equals(RHS))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (count <= 1)
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public __cSubclass_EventProvider(object Sender)
        {
            // Sender must implement the container interface, or the cast throws
            // InvalidCastException.
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)Sender;
        }

        public void Dispose()
        {
            // Suppresses finalization after the direct Finalize call, so the collector does not
            // repeat it.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
