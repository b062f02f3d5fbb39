/*
 * Connects .NET handlers for four pop-up events, AfterOpen, ClosePopUp, OpenPopUp and TextChanged,
 * to a COM connection point on the sender. Init looks up the connection point for one fixed
 * interface ID the first time a handler is added. Each add_ advises a new sink helper holding one
 * delegate and records its cookie in a list shared by all four events. Each remove_ finds the
 * first helper with an equal delegate for its event and unadvises it, and it releases the
 * connection point once the list empties. All add_ and remove_ bodies run under a lock on the
 * instance.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    using System;
    using System.Collections;
    using Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop;
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;
    using System.Threading;

    [StructLayout(LayoutKind.Sequential), ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class __XPopUp_EventProvider : __XPopUp_Event, IDisposable
    {
        // Fields
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list serves all four events. Each entry is a helper with its cookie and exactly one
        /// delegate field set. The list is null before the first add_ and after the last removal.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. add_ checks it to trigger Init, and the last removal sets it
        /// back to null.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        // Methods
        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            // Fixed interface ID of the event interface requested from the container.
            Guid riid = new Guid(new byte[] { 
                250, 0xfc, 0xa9, 0x27, 0x98, 0x37, 0xda, 0x40, 0x8e, 0x85, 0xbc, 0x66, 0x6a, 0x1c, 0x7f, 0x22
             });
            // Uses the container cast in the constructor. A failed lookup throws out of the
            // calling add_, and no helper is recorded.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // A new empty list accompanies each new connection point.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_AfterOpen(__XPopUp_AfterOpenEventHandler RHS)
        {
            // The lock is the instance itself, shared by every add_ and remove_ here.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Runs on the first subscription, and again after a removal has emptied the
                    // list and released the connection point.
                    this.Init();
                }
                __XPopUp_SinkHelper sinkHelper = new __XPopUp_SinkHelper();
                int pdwCookie = 0;
                // Opens a separate connection for this one handler. The cookie returned by the
                // source is what Unadvise needs later.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Only the AfterOpen field is filled, which lets the other remove_ methods skip
                // this helper.
                sinkHelper.m_AfterOpenDelegate = RHS;
                // Registering the same handler twice creates two entries, and each needs its own
                // remove.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_AfterOpen(__XPopUp_AfterOpenEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                // Null when nothing is connected, so removal returns without effect. A handler
                // that was never added also leaves everything unchanged.
                if (this.m_aEventSinkHelpers == null)
                {
                    return;
                }
                // This is the size before removal. Breaking right after RemoveAt keeps the loop
                // from reading past the shortened list.
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    __XPopUp_SinkHelper helper = (__XPopUp_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Delegate Equals matches on target and method, not on the delegate instance.
                    if ((helper.m_AfterOpenDelegate != null) && helper.m_AfterOpenDelegate.Equals(RHS))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        // Closes only this helper's connection, using the cookie stored when it
                        // was advised.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // A count of 1 here means the removed helper was the last one. With three
                        // helpers, only the removal that starts from a count of 1 releases the
                        // connection point.
                        if (count <= 1)
                        {
                            // Releases the wrapper's reference to the connection point. Clearing
                            // both fields makes the next add_ start again from Init.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        // Only the first match is removed, so duplicates need repeated calls.
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_ClosePopUp(__XPopUp_ClosePopUpEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __XPopUp_SinkHelper sinkHelper = new __XPopUp_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Sets the ClosePopUp delegate after the cookie, so the helper is complete before
                // it joins the list.
                sinkHelper.m_ClosePopUpDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_ClosePopUp(__XPopUp_ClosePopUpEventHandler RHS)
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
                    __XPopUp_SinkHelper helper = (__XPopUp_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Helpers for other events have a null ClosePopUp field and do not match.
                    if ((helper.m_ClosePopUpDelegate != null) && helper.m_ClosePopUpDelegate.Equals(RHS))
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

        public void add_OpenPopUp(__XPopUp_OpenPopUpEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __XPopUp_SinkHelper sinkHelper = new __XPopUp_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Sets the OpenPopUp delegate on the newly advised helper.
                sinkHelper.m_OpenPopUpDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OpenPopUp(__XPopUp_OpenPopUpEventHandler RHS)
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
                    __XPopUp_SinkHelper helper = (__XPopUp_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Matches only helpers created by add_OpenPopUp with an equal delegate.
                    if ((helper.m_OpenPopUpDelegate != null) && helper.m_OpenPopUpDelegate.Equals(RHS))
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

        public void add_TextChanged(__XPopUp_TextChangedEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __XPopUp_SinkHelper sinkHelper = new __XPopUp_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Sets the TextChanged delegate.
                sinkHelper.m_TextChangedDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_TextChanged(__XPopUp_TextChangedEventHandler RHS)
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
                    __XPopUp_SinkHelper helper = (__XPopUp_SinkHelper)this.m_aEventSinkHelpers[i];
                    if ((helper.m_TextChangedDelegate != null) && helper.m_TextChangedDelegate.Equals(RHS))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // The same rule holds: the last helper of any event type releases the
                        // shared connection point.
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

        /// <summary>
        /// The cast throws InvalidCastException if Sender lacks the container interface. Nothing is
        /// connected until an add_ call.
        /// </summary>
        public __XPopUp_EventProvider(object Sender)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)Sender;
        }

        public void Dispose()
        {
            // Runs Finalize directly, then suppresses the collector's own finalizer call.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
