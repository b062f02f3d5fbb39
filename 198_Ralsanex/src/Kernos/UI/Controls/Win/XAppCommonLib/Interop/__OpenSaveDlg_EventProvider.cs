/*
 * Connects .NET handlers to a COM connection point for five dialog events: FilterChanged,
 * FileNameTextClick, FolderChanged, FileSelected and FileSelectionChanged. The constructor only
 * stores the sender as a connection point container. The first add_ call runs Init, which looks up
 * the connection point for one fixed interface ID and creates the helper list. Each add_ call
 * advises a new sink helper that carries one delegate, and each remove_ call unadvises the first
 * helper holding an equal delegate for that event. When the last helper is removed, the connection
 * point is released and both fields return to null, so the next add_ runs Init again.
 */
namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;
    using System.Threading;

    [StructLayout(LayoutKind.Sequential), ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class __OpenSaveDlg_EventProvider : __OpenSaveDlg_Event, IDisposable
    {
        // Fields
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds the sink helpers for all five events in one list, each with its own Advise cookie
        /// and one delegate field set. It is null before the first add_ and again after the last
        /// removal, and remove_ methods read null as "nothing subscribed".
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until Init runs and again after the last helper is removed. The add_ methods test
        /// this field, not the list, to decide whether Init is needed.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;

        // Methods
        private void Init()
        {
            UCOMIConnectionPoint ppCP = null;
            // Fixed interface ID of the outgoing event interface requested from the container.
            Guid riid = new Guid(new byte[] { 
                0xc0, 0x11, 0x7d, 0xf4, 220, 0xae, 0x68, 0x47, 0xbf, 0x52, 0x27, 0x76, 0x60, 0x87, 0x7e, 0xf5
             });
            // Needs the container stored by the constructor. If the connection point is not found,
            // the call throws and the exception leaves add_ through its finally, so no helper is
            // stored.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
            this.m_ConnectionPoint = ppCP;
            // Starts a new list on every Init, so helpers from an earlier connection are never
            // mixed with the new one.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_FilterChanged(__OpenSaveDlg_FilterChangedEventHandler RHS)
        {
            // Every add_ and remove_ locks this same instance, so changes to the list and the
            // connection point cannot interleave between these methods.
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    // Connects lazily, when the first handler arrives or when one arrives after
                    // all earlier handlers were removed.
                    this.Init();
                }
                __OpenSaveDlg_SinkHelper sinkHelper = new __OpenSaveDlg_SinkHelper();
                int pdwCookie = 0;
                // Each subscription opens its own connection, and the returned cookie later
                // identifies it for Unadvise. If Advise throws, the helper is never added to the
                // list.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Only this delegate field is set on the helper, so remove_ methods for the other
                // four events skip it through their null checks.
                sinkHelper.m_FilterChangedDelegate = RHS;
                // Adding the same delegate twice creates two helpers and two connections, so it
                // must be removed twice.
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_FilterChanged(__OpenSaveDlg_FilterChangedEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                // Null when nothing was added or everything was removed, so the call does nothing.
                // A delegate that is not found likewise changes nothing.
                if (this.m_aEventSinkHelpers == null)
                {
                    return;
                }
                // The count is taken before removal. The loop breaks right after RemoveAt, so the
                // stale count never indexes past the end.
                int count = this.m_aEventSinkHelpers.Count;
                for (int i = 0; i < count; i++)
                {
                    __OpenSaveDlg_SinkHelper helper = (__OpenSaveDlg_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Delegate Equals compares the target and the method, so a new delegate built
                    // from the same instance method matches the stored one.
                    if ((helper.m_FilterChangedDelegate != null) && helper.m_FilterChangedDelegate.Equals(RHS))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        // Uses the cookie saved by add_ to close only this helper's connection.
                        // The helper has already left the list when this runs.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        // count is the size before RemoveAt, so a value of 1 means the list is now
                        // empty. With two helpers, the first removal sees 2 and keeps the
                        // connection point, and the second sees 1 and releases it.
                        if (count <= 1)
                        {
                            // Releases the wrapper's reference to the connection point. Nulling
                            // both fields afterwards makes the next add_ call Init again.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        // Stops at the first match, so each call undoes one add_.
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void add_FileNameTextClick(__OpenSaveDlg_FileNameTextClickEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __OpenSaveDlg_SinkHelper sinkHelper = new __OpenSaveDlg_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Sets only the FileNameTextClick field, and the cookie is stored first so this
                // helper can be unadvised later.
                sinkHelper.m_FileNameTextClickDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_FileNameTextClick(__OpenSaveDlg_FileNameTextClickEventHandler RHS)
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
                    __OpenSaveDlg_SinkHelper helper = (__OpenSaveDlg_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Matches only helpers created by add_FileNameTextClick, because helpers for
                    // the other events keep this field null.
                    if ((helper.m_FileNameTextClickDelegate != null) && helper.m_FileNameTextClickDelegate.Equals(RHS))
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

        public void add_FolderChanged(__OpenSaveDlg_FolderChangedEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __OpenSaveDlg_SinkHelper sinkHelper = new __OpenSaveDlg_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Sets the FolderChanged delegate. The helper then joins the shared list beside
                // helpers for the other events.
                sinkHelper.m_FolderChangedDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_FolderChanged(__OpenSaveDlg_FolderChangedEventHandler RHS)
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
                    __OpenSaveDlg_SinkHelper helper = (__OpenSaveDlg_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Helpers from other event types have a null FolderChanged field and are
                    // passed over.
                    if ((helper.m_FolderChangedDelegate != null) && helper.m_FolderChangedDelegate.Equals(RHS))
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

        public void add_FileSelected(__OpenSaveDlg_FileSelectedEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __OpenSaveDlg_SinkHelper sinkHelper = new __OpenSaveDlg_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Sets the FileSelected delegate after Advise has returned its cookie.
                sinkHelper.m_FileSelectedDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_FileSelected(__OpenSaveDlg_FileSelectedEventHandler RHS)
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
                    __OpenSaveDlg_SinkHelper helper = (__OpenSaveDlg_SinkHelper)this.m_aEventSinkHelpers[i];
                    // Only the first equal FileSelected delegate is unadvised. Later duplicates
                    // stay connected.
                    if ((helper.m_FileSelectedDelegate != null) && helper.m_FileSelectedDelegate.Equals(RHS))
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

        public void add_FileSelectionChanged(__OpenSaveDlg_FileSelectionChangedEventHandler RHS)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __OpenSaveDlg_SinkHelper sinkHelper = new __OpenSaveDlg_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                // Sets the FileSelectionChanged delegate on the freshly advised helper.
                sinkHelper.m_FileSelectionChangedDelegate = RHS;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_FileSelectionChanged(__OpenSaveDlg_FileSelectionChangedEventHandler RHS)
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
                    __OpenSaveDlg_SinkHelper helper = (__OpenSaveDlg_SinkHelper)this.m_aEventSinkHelpers[i];
                    // The same release rule applies here: if this is the last helper of any event
                    // type, the shared connection point is dropped.
                    if ((helper.m_FileSelectionChangedDelegate != null) && helper.m_FileSelectionChangedDelegate.Equals(RHS))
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

        /// <summary>
        /// Sender must implement the connection point container interface, or the cast throws
        /// InvalidCastException. No connection point lookup happens until the first add_.
        /// </summary>
        public __OpenSaveDlg_EventProvider(object Sender)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer)Sender;
        }

        public void Dispose()
        {
            // Calls Finalize directly, then GC.SuppressFinalize so the collector does not run it a
            // second time.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
