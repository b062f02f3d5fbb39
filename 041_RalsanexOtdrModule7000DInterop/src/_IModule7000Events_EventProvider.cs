/*
 * Exposes the COM object's outgoing callbacks as ordinary .NET events by registering sink objects
 * on one of its connection points. The constructor keeps the source object as an
 * IConnectionPointContainer. When m_ConnectionPoint is null, the next add accessor of any event
 * calls Init, which looks up the connection point and creates the sink list. Each add creates an
 * _IModule7000Events_SinkHelper, advises it, records its cookie, fills the one delegate slot for
 * that event and appends it to the shared list. Each remove unadvises the first matching helper;
 * removing the last helper releases the connection point and nulls both fields, so a later add
 * starts again through Init. Every accessor holds a Monitor lock on this instance.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    using System.Runtime.InteropServices;

    internal sealed partial class _IModule7000Events_EventProvider : _IModule7000Events_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and never nulled here, so Init can query it again after a
        /// full teardown has released the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per successful add, for all events together, in subscription order. It
        /// is null before the first add and again after the last helper is removed, and every
        /// remove accessor tests for that null before scanning.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The single connection point that every sink is advised on. Add accessors treat null as
        /// the cue to run Init, and the remove path releases the COM reference and resets this to
        /// null when the final sink is unadvised.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from add accessors, while their lock is held and m_ConnectionPoint is null.
        /// It finds the connection point by interface ID and then starts a fresh, empty sink list,
        /// replacing whatever reference the field held.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // These 16 bytes are used unchanged as the interface ID for the connection point
            // lookup below; they are not interpreted anywhere else in this class.
            System.Guid iid = new System.Guid(
                new System.Byte[]
                {
                    0xd0, 0xf6, 0xbd, 0x1d, 0x1f, 0xb8, 0xc9, 0x4f, 0x92, 0x8c, 0x6d, 0x78, 0xfd, 0xcb, 0xfb, 0x62
                });
            // FindConnectionPoint on the ComTypes interface reports a failing HRESULT as an
            // exception, which propagates out of the add accessor before either field is assigned,
            // so the next add simply retries Init.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // The list is created only after the lookup has returned, so a failed lookup leaves
            // the list field exactly as it was.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// All event accessors below follow this one pattern and differ only in which delegate slot
        /// of the helper they fill and compare. Subscribing to several events still shares one
        /// connection point and one list.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_ErrorEventHandler Error
        {
            add
            {
                // Locking on this instance serializes the accessors of every event, so Init,
                // Advise and list changes never interleave. Enter sits before the try, so the
                // finally releases the lock only when it is actually held, including when Init or
                // Advise throws.
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    // Null before the first subscription and again after a full teardown, so this
                    // test also covers re-subscribing after every handler has been removed.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // Each add creates its own helper and makes its own Advise call, even when the
                    // same delegate is added twice; adding one handler twice therefore yields two
                    // helpers and two COM registrations.
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    // Advise returns a cookie that identifies this single registration. If the
                    // call throws, the helper is never added to the list, so no later remove can
                    // find it.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The delegate is stored only after Advise succeeds; remove later finds the
                    // helper by comparing this slot with Equals.
                    sinkHelper.m_ErrorDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            // Removes at most one subscription per call: the first helper, in list order, whose
            // Error slot equals the given handler.
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    // Null means nothing has been added since construction or since the last
                    // teardown, so the call returns without doing anything.
                    if (m_aEventSinkHelpers != null)
                    {
                        // count is read once, before any removal, and includes the helper about to
                        // be removed. The loop breaks immediately after RemoveAt, so it never
                        // walks the shifted indices.
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // Helpers whose Error slot is null are skipped. Delegate.Equals(null)
                            // is false, so a null handler never matches, and a handler that is not
                            // found leaves every field unchanged.
                            if ((sinkHelper.m_ErrorDelegate != null) && sinkHelper.m_ErrorDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie saved by the add accessor tells the connection point
                                // which registration to cancel.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // A pre-removal count of 1 means the list is now empty. With two
                                // subscriptions, the first removal sees count 2 and keeps the
                                // connection point; the second sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    // ReleaseComObject drops the wrapper's reference to the
                                    // connection point. Nulling both fields returns the provider
                                    // to its starting state, so the next add runs Init again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// Handlers added here share the list with the helpers of every other event; only the
        /// InitDone slot tells them apart when removing.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_InitDoneEventHandler InitDone
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    // Whichever event is subscribed first triggers Init, and later adds to any
                    // event reuse the same connection point.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The handler is kept only in the InitDone slot, so removing it through
                    // another event's remove accessor cannot find it.
                    sinkHelper.m_InitDoneDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        // Example: Error handler e is added, then InitDone handler h, so the list
                        // is [e's helper, h's helper]. Removing h from InitDone does not match
                        // index 0, matches index 1, and, with count 2, keeps the connection point.
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            if ((sinkHelper.m_InitDoneDelegate != null) && sinkHelper.m_InitDoneDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // The size check covers the whole list, so the release happens
                                // only when no helper of any event remains, not when this event
                                // alone has none.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// Callback event for FirstConnectorCheckFailed, wired through the same shared connection
        /// point and helper list as the events above.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_FirstConnectorCheckFailedEventHandler
            FirstConnectorCheckFailed
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    // After a teardown this runs again and queries the retained container for a
                    // new connection point.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    // A failing Advise surfaces as an exception at the subscriber's += site, and
                    // the lock is still released by the finally.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // Only this slot is assigned, so this helper can be found only by the
                    // FirstConnectorCheckFailed remove accessor.
                    sinkHelper.m_FirstConnectorCheckFailedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // When one delegate has been added twice, each remove takes out only
                            // the earlier helper, so it must be removed as many times as it was
                            // added before it stops being called.
                            if ((sinkHelper.m_FirstConnectorCheckFailedDelegate != null) &&
                                sinkHelper.m_FirstConnectorCheckFailedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Each helper carries its own cookie because cookies identify
                                // single registrations, so unadvising one helper leaves the others
                                // registered.
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// Event for the FirstConnectorCheckPass callback; its accessors differ from the others
        /// only in the helper slot they use.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_FirstConnectorCheckPassEventHandler
            FirstConnectorCheckPass
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Init also creates the sink list, so after a teardown the list and the
                        // connection point come back together.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    // The cookie is written before the delegate, and both are set before the
                    // helper joins the list, so every helper in the list holds a cookie returned
                    // by a successful Advise.
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_FirstConnectorCheckPassDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // Delegate equality compares the target and method (and, for multicast
                            // delegates, the invocation list), so a separately created delegate
                            // for the same method on the same object also matches.
                            if ((sinkHelper.m_FirstConnectorCheckPassDelegate != null) &&
                                sinkHelper.m_FirstConnectorCheckPassDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Releasing here is valid even though every event shares the
                                // connection point, because reaching this branch means no helper
                                // of any event is left.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// The AcquisitionStarted callback uses the same add and remove scheme, keyed on its own
        /// helper slot.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AcquisitionStartedEventHandler
            AcquisitionStarted
        {
            add
            {
                // Because the lock is the provider itself, outside code that locks this same
                // instance also blocks these accessors.
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    // Each successful Advise adds one registration on the COM side, matched by
                    // exactly one new entry in the list.
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    sinkHelper.m_AcquisitionStartedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        // The loop bound uses the count taken before removal; this works because
                        // the loop breaks right after the match.
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            if ((sinkHelper.m_AcquisitionStartedDelegate != null) &&
                                sinkHelper.m_AcquisitionStartedDelegate.Equals(value))
                            {
                                // Taking the helper out of the list means later removes of the
                                // same handler find the next matching helper, if there is one.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // After this release, only another add, through Init, can make
                                    // the provider deliver callbacks again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// Subscribers to AcquisitionIsReady are registered and removed exactly as for Error,
        /// through the shared connection point.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AcquisitionIsReadyEventHandler
            AcquisitionIsReady
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // m_ConnectionPoint being null is the sole trigger; an existing connection
                        // point is never looked up again while it is held.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The delegate lives in the AcquisitionIsReady slot of this fresh helper, one
                    // helper per add.
                    sinkHelper.m_AcquisitionIsReadyDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // Removing a handler that was never added, or was already removed,
                            // finds no match, so the list and the connection point stay untouched.
                            if ((sinkHelper.m_AcquisitionIsReadyDelegate != null) &&
                                sinkHelper.m_AcquisitionIsReadyDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Both fields go null together, which puts the remove
                                    // accessors back on their early-return path.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// AcquisitionCompleted handlers are held in their own slot of the shared helpers and
        /// follow the common lifecycle.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AcquisitionCompletedEventHandler
            AcquisitionCompleted
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Init runs while the lock is held, so two threads adding at once cannot
                        // both perform the lookup.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // Storing the handler in this one slot keeps the helper tied to a single event
                    // and a single delegate.
                    sinkHelper.m_AcquisitionCompletedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // Only helpers created by this event's add accessor can have this slot
                            // set, so helpers of other events never match here.
                            if ((sinkHelper.m_AcquisitionCompletedDelegate != null) &&
                                sinkHelper.m_AcquisitionCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // After this, m_ConnectionPoint is null: a remove for any
                                    // event returns early at the list check, and an add starts
                                    // again from Init.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// The LaserCoolingStarted event follows the shared subscription pattern, using its own
        /// slot in the helper.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_LaserCoolingStartedEventHandler
            LaserCoolingStarted
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Init runs here only if no connection point is currently held, whether
                        // from construction or from a teardown.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The handler is attached only after Advise has returned a cookie; a failing
                    // Advise leaves no trace in the list.
                    sinkHelper.m_LaserCoolingStartedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // A match is required on this specific slot; the same delegate
                            // subscribed to another event lives in a different helper and is not
                            // touched.
                            if ((sinkHelper.m_LaserCoolingStartedDelegate != null) &&
                                sinkHelper.m_LaserCoolingStartedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // The connection point reference is released once, when the
                                    // pre-removal count shows this was the only helper.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// LaserCoolingCompleted subscriptions use the same connection point and list as every
        /// other event in this class.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_LaserCoolingCompletedEventHandler
            LaserCoolingCompleted
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // A lookup that throws inside Init leaves m_ConnectionPoint null, so this
                        // branch is taken again on the next add.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // One helper and one registration per add, even for a handler already
                    // subscribed to this event.
                    sinkHelper.m_LaserCoolingCompletedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // The first equal handler in list order is the one removed, so with
                            // duplicates the earliest subscription goes first.
                            if ((sinkHelper.m_LaserCoolingCompletedDelegate != null) &&
                                sinkHelper.m_LaserCoolingCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Without this release, the wrapper would keep holding the
                                    // connection point after all sinks were unadvised.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// Event for the AutoSettingsWorkingAt callback, registered through the shared connection
        /// point like the others.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AutoSettingsWorkingAtEventHandler
            AutoSettingsWorkingAt
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // The same lazy setup applies: no COM lookup happens until some event
                        // first gets a handler.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The helper keeps this handler in its AutoSettingsWorkingAt slot for the
                    // matching done by remove.
                    sinkHelper.m_AutoSettingsWorkingAtDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // A null slot short-circuits the test before Equals is called on it.
                            if ((sinkHelper.m_AutoSettingsWorkingAtDelegate != null) &&
                                sinkHelper.m_AutoSettingsWorkingAtDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // The release and the nulling happen under the lock, so no add
                                    // can observe a released but non-null connection point.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// AutoSettingsCompleted handlers are subscribed and unsubscribed by the same steps as all
        /// the other events.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AutoSettingsCompletedEventHandler
            AutoSettingsCompleted
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Every event's add accessor performs this same null test, so whichever
                        // runs first after a teardown rebuilds the state for all events.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // Only this event's slot is set on the new helper.
                    sinkHelper.m_AutoSettingsCompletedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // Only helpers whose AutoSettingsCompleted slot holds an equal
                            // delegate are candidates for removal.
                            if ((sinkHelper.m_AutoSettingsCompletedDelegate != null) &&
                                sinkHelper.m_AutoSettingsCompletedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Reached only when the list held this one helper, so no
                                    // remaining sink needs the connection point.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// The AutoSettingsAborted callback is wired with the common helper-per-handler scheme.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AutoSettingsAbortedEventHandler
            AutoSettingsAborted
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Init runs under the lock already held here; it takes no lock of its own.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // After this assignment the helper is complete and is added to the shared
                    // list.
                    sinkHelper.m_AutoSettingsAbortedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // The comparison is the same as for the other events but reads the
                            // AutoSettingsAborted slot.
                            if ((sinkHelper.m_AutoSettingsAbortedDelegate != null) &&
                                sinkHelper.m_AutoSettingsAbortedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Once released, this reference is not used again; the next
                                    // add obtains a new one through Init.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// Handlers for LiveFiberDetected share the provider's single connection point and helper
        /// list.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_LiveFiberDetectedEventHandler LiveFiberDetected
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Creates the connection point and list on demand, for this or any other
                        // event.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // A second add of the same handler produces a second helper with its own
                    // cookie.
                    sinkHelper.m_LiveFiberDetectedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // The scan stops at the first equal LiveFiberDetected slot, leaving
                            // any later duplicates registered.
                            if ((sinkHelper.m_LiveFiberDetectedDelegate != null) &&
                                sinkHelper.m_LiveFiberDetectedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Reached only when this removal empties the whole list across
                                    // every event.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// AutoSettingsStarted subscriptions follow the shared lifecycle of Init, Advise, Unadvise
        /// and release.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_AutoSettingsStartedEventHandler
            AutoSettingsStarted
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // The connection point is obtained lazily, on the first add after
                        // construction or after a teardown.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The slot assignment links this helper to the AutoSettingsStarted event
                    // alone.
                    sinkHelper.m_AutoSettingsStartedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // As for every event, only a non-null, equal delegate in this event's
                            // own slot counts as a match.
                            if ((sinkHelper.m_AutoSettingsStartedDelegate != null) &&
                                sinkHelper.m_AutoSettingsStartedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // The COM reference is dropped only when no subscriptions are
                                    // left at all.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// FirstConnectorCheckStarted is the last event and uses the same add and remove scheme as
        /// the rest.
        /// </summary>
        public event Ralsanex.Otdr.Module7000D.Interop._IModule7000Events_FirstConnectorCheckStartedEventHandler
            FirstConnectorCheckStarted
        {
            add
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        // Init is shared by every event's add accessor, so its state serves this
                        // event too.
                        Init();
                    }
                    _IModule7000Events_SinkHelper sinkHelper = new _IModule7000Events_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(sinkHelper, out cookie);
                    sinkHelper.m_dwCookie = cookie;
                    // The handler is stored in the FirstConnectorCheckStarted slot of a helper
                    // used only for this subscription.
                    sinkHelper.m_FirstConnectorCheckStartedDelegate = value;
                    m_aEventSinkHelpers.Add(sinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter((object) this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int count = m_aEventSinkHelpers.Count;
                        for (int index = 0; index < count; index++)
                        {
                            _IModule7000Events_SinkHelper sinkHelper =
                                (_IModule7000Events_SinkHelper) m_aEventSinkHelpers[index];
                            // Helpers of other events and helpers holding other delegates are
                            // skipped until an equal one is found.
                            if ((sinkHelper.m_FirstConnectorCheckStartedDelegate != null) &&
                                sinkHelper.m_FirstConnectorCheckStartedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Releasing and nulling here leaves the provider ready to
                                    // rebuild its state on the next add.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit((object) this);
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the source does not implement
        /// IConnectionPointContainer. No connection point is looked up yet; that waits for the
        /// first add.
        /// </summary>
        public _IModule7000Events_EventProvider(System.Object source)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) source;
        }

        /// <summary>
        /// Calls Finalize directly, then GC.SuppressFinalize tells the runtime not to call this
        /// object's finalizer afterward, so the garbage collector does not repeat that work.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
