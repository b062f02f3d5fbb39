#pragma warning disable 1591
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;

/// <summary>
///Input interface to configure  VC-G event statistic
/// </summary>

// CoClass: VcgStatisticRxEvents
internal sealed partial class IVcgStatisticRxEvents_EventProvider : IVcgStatisticRxEvents_Event, IDisposable
{
    // Connection point container for IVcgStatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IVcgStatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the connection point for this event interface on the stored container. The
    /// constructor does not do this lookup, so building the provider costs one cast and no
    /// connection.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // The Guid(byte[]) constructor needs exactly 16 bytes and throws ArgumentException for any
        // other length. The value must name the source interface the COM object exposes, or the
        // lookup below finds no connection point.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)25,
                                                              (byte)153,
                                                              (byte)192,
                                                              (byte)105,
                                                              (byte)162,
                                                              (byte)186,
                                                              (byte)99,
                                                              (byte)78,
                                                              (byte)134,
                                                              (byte)236,
                                                              (byte)235,
                                                              (byte)216,
                                                              (byte)17,
                                                              (byte)145,
                                                              (byte)236,
                                                              (byte)186});
        // The container is asked for the connection point of this one interface. If the call
        // fails, it throws before the fields below are set, so the provider keeps its previous
        // state.
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // A fresh list goes with each connection point it is paired with, so cookies from an
        // earlier connection are never sent to Unadvise on a new one.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    /// <summary>
    /// The cast makes a QueryInterface call on the runtime callable wrapper and throws
    /// InvalidCastException if the object is not a connection point container. No events are
    /// connected at this stage.
    /// </summary>
    public IVcgStatisticRxEvents_EventProvider(System.Object RCW)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Calls the cleanup directly, then stops the garbage collector from running the finalizer
        // a second time on the same object.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure  DS1 event statistic
/// </summary>

// CoClass: Ds1StatisticRxEvents
internal sealed partial class IDs1StatisticRxEvents_EventProvider : IDs1StatisticRxEvents_Event, IDisposable
{
    // Connection point container for IDs1StatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IDs1StatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Same lazy lookup as in the other providers; only the interface identifier differs.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes. They must match the source interface of the DS1 statistic object.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)188,
                                                              (byte)17,
                                                              (byte)247,
                                                              (byte)97,
                                                              (byte)148,
                                                              (byte)80,
                                                              (byte)45,
                                                              (byte)71,
                                                              (byte)135,
                                                              (byte)182,
                                                              (byte)63,
                                                              (byte)225,
                                                              (byte)100,
                                                              (byte)115,
                                                              (byte)90,
                                                              (byte)77});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // A new list is created each time a connection point is looked up, so old cookies are
        // never reused.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IDs1StatisticRxEvents_EventProvider(System.Object RCW)
    {
        // Throws InvalidCastException if the wrapper's object does not expose a connection point
        // container.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // The finalizer is suppressed after the explicit cleanup, so COM resources are not
        // released twice.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure  DS3 event statistic
/// </summary>

// CoClass: Ds3StatisticRxEvents
internal sealed partial class IDs3StatisticRxEvents_EventProvider : IDs3StatisticRxEvents_Event, IDisposable
{
    // Connection point container for IDs3StatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IDs3StatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// The connection point is found on demand rather than in the constructor.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes, identifying the DS3 statistic source interface that
        // FindConnectionPoint looks for.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)23,
                                                              (byte)231,
                                                              (byte)175,
                                                              (byte)20,
                                                              (byte)50,
                                                              (byte)148,
                                                              (byte)209,
                                                              (byte)76,
                                                              (byte)134,
                                                              (byte)254,
                                                              (byte)121,
                                                              (byte)101,
                                                              (byte)57,
                                                              (byte)219,
                                                              (byte)47,
                                                              (byte)57});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // The list starts empty alongside each newly found connection point.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IDs3StatisticRxEvents_EventProvider(System.Object RCW)
    {
        // The cast queries the COM object. A wrapper without a connection point container throws
        // InvalidCastException here.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Cleanup runs first. SuppressFinalize then keeps the garbage collector from repeating it.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure  DS1 events injection
/// </summary>

// CoClass: Ds1InjectionEvents
internal sealed partial class IDs1InjectionEvents_EventProvider : IDs1InjectionEvents_Event, IDisposable
{
    // Connection point container for IDs1InjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IDs1InjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the connection point for the DS1 injection events when it is needed.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes. Any other length throws before the lookup runs.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)168,
                                                              (byte)182,
                                                              (byte)118,
                                                              (byte)76,
                                                              (byte)198,
                                                              (byte)195,
                                                              (byte)159,
                                                              (byte)79,
                                                              (byte)145,
                                                              (byte)144,
                                                              (byte)38,
                                                              (byte)217,
                                                              (byte)115,
                                                              (byte)159,
                                                              (byte)4,
                                                              (byte)32});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // Fresh, empty list, paired with the connection point just found.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IDs1InjectionEvents_EventProvider(System.Object RCW)
    {
        // Only stores the container. The connection point is looked up later, in Init.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Explicit cleanup, then SuppressFinalize so the finalizer does not run it again.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Interface to configure  SONET/SDH instrument ports mapping.
/// </summary>

// CoClass: TestConfigurationEvents
internal sealed partial class ITestConfigurationEvents_EventProvider : ITestConfigurationEvents_Event, IDisposable
{
    // Connection point container for ITestConfigurationEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for ITestConfigurationEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// The lookup runs only when m_ConnectionPoint is null: on the first subscription, and again
    /// after the last subscription of any kind has released it.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes, identifying the test configuration source interface.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)143,
                                                              (byte)215,
                                                              (byte)48,
                                                              (byte)130,
                                                              (byte)132,
                                                              (byte)245,
                                                              (byte)15,
                                                              (byte)68,
                                                              (byte)169,
                                                              (byte)48,
                                                              (byte)218,
                                                              (byte)167,
                                                              (byte)76,
                                                              (byte)224,
                                                              (byte)150,
                                                              (byte)101});
        // A failure here throws inside the lock in the add method. No sink helper is created or
        // advised in that case.
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // Replaces the list that the last removal set to null, so the add methods can append to it
        // again.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    ///Event sent when a node of Configuration Model has changed.
    /// </summary>
    public void add_NodeChanged(ITestConfigurationEvents_NodeChangedEventHandler NodeChangedDelegate)
    {
        // Locks on the provider itself so that Init, Advise and the list update are not
        // interleaved with a concurrent add or remove.
        lock (this)
        {
            // A null connection point means either no subscription has been made yet or every one
            // was removed. Both cases need a new lookup.
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            // Create an event helper to wrap callback delegate
            ITestConfigurationEvents_SinkHelper pEventSinkHelper = new ITestConfigurationEvents_SinkHelper();
            // The cookie that Advise returns is the only handle Unadvise accepts, so it is kept on
            // the helper.
            int dwCookie = 0;

            // Advise will call back via our rcw to our event helper
            m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
            // Between Advise and the next two lines the helper is already connected but holds no
            // delegate yet.
            pEventSinkHelper.m_dwCookie = dwCookie;
            // Each helper carries exactly one delegate. Only the NodeChanged field is set here,
            // which lets the remove methods tell helpers for different events apart.
            pEventSinkHelper.m_NodeChangedDelegate = NodeChangedDelegate;

            // Subscribing the same delegate twice creates two helpers and two connections. Each
            // one needs its own remove call.
            m_aEventSinkHelpers.Add(pEventSinkHelper);
        }
    }

    /// <summary>
    ///Event sent when a node of Configuration Model has changed.
    /// </summary>
    public void remove_NodeChanged(ITestConfigurationEvents_NodeChangedEventHandler NodeChangedDelegate)
    {
        // Same lock as the add methods, so the list and connection point do not change during the
        // search.
        lock (this)
        {
            if (m_aEventSinkHelpers == null)
            {
                return;
            }
            // Search for the helper to Unadvise
            int nCount = m_aEventSinkHelpers.Count;
            // One list is shared by the NodeChanged, NodeRemoved and NodeAdded helpers, so the
            // loop walks helpers of all three kinds.
            for (int i = 0; i < nCount; i++)
            {
                // Every entry is a sink helper, because the add methods only ever add that type.
                ITestConfigurationEvents_SinkHelper pEventSinkHelper = (ITestConfigurationEvents_SinkHelper)m_aEventSinkHelpers[i];
                // The null check skips helpers created for the other two events. Equals matches
                // delegates with the same target and method, so a different delegate instance that
                // points to the same handler still matches. If nothing matches, the method returns
                // without any change.
                if (pEventSinkHelper.m_NodeChangedDelegate != null && pEventSinkHelper.m_NodeChangedDelegate.Equals(NodeChangedDelegate))
                {
                    // Removing at i shifts later entries down and leaves nCount stale, which is
                    // why the loop must stop right after a match.
                    m_aEventSinkHelpers.RemoveAt(i);
                    // Unadvise will call back via our rcw to our event helper
                    m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);

                    // nCount was taken before the removal, so 1 means the list is now empty.
                    // Example: two NodeChanged handlers and one NodeAdded handler give a count of
                    // 3. Removing one NodeChanged handler leaves 2, and the connection point
                    // stays.
                    if (nCount == 1)
                    {
                        // No more event helper, if all delegate have been removed, release everything
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Setting the field to null makes the next add call Init instead of using
                        // a released wrapper.
                        m_ConnectionPoint = null;
                        // The list is set to null together with the connection point. Init builds
                        // the two again as a pair.
                        m_aEventSinkHelpers = null;
                    }
                    // Stops after the first match, so only one subscription of a duplicated
                    // delegate is removed per call.
                    break;
                }
            }
        }
    }

    /// <summary>
    ///Event sent when a node of Configuration Model has been removed.
    /// </summary>
    public void add_NodeRemoved(ITestConfigurationEvents_NodeRemovedEventHandler NodeRemovedDelegate)
    {
        // Same lock as the NodeChanged methods, because all three events share one connection
        // point and one list.
        lock (this)
        {
            // Shared with the other two events. Whichever add runs first does the lookup.
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            // Create an event helper to wrap callback delegate
            ITestConfigurationEvents_SinkHelper pEventSinkHelper = new ITestConfigurationEvents_SinkHelper();
            // Kept on the helper for the matching Unadvise call.
            int dwCookie = 0;

            // Advise will call back via our rcw to our event helper
            m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
            // From here until the delegate is assigned, the connected helper has no NodeRemoved
            // delegate.
            pEventSinkHelper.m_dwCookie = dwCookie;
            // Only this field is set, so remove_NodeRemoved can find this helper and the other
            // remove methods skip it.
            pEventSinkHelper.m_NodeRemovedDelegate = NodeRemovedDelegate;

            // The list holds helpers of every event kind, and its total count decides when the
            // connection point is released.
            m_aEventSinkHelpers.Add(pEventSinkHelper);
        }
    }

    /// <summary>
    ///Event sent when a node of Configuration Model has been removed.
    /// </summary>
    public void remove_NodeRemoved(ITestConfigurationEvents_NodeRemovedEventHandler NodeRemovedDelegate)
    {
        // Serializes with every add and remove on this provider.
        lock (this)
        {
            if (m_aEventSinkHelpers == null)
            {
                return;
            }
            // Search for the helper to Unadvise
            int nCount = m_aEventSinkHelpers.Count;
            // Searches the shared list, which also holds NodeChanged and NodeAdded helpers.
            for (int i = 0; i < nCount; i++)
            {
                ITestConfigurationEvents_SinkHelper pEventSinkHelper = (ITestConfigurationEvents_SinkHelper)m_aEventSinkHelpers[i];
                // A helper whose NodeRemoved field is null belongs to another event and is
                // skipped.
                if (pEventSinkHelper.m_NodeRemovedDelegate != null && pEventSinkHelper.m_NodeRemovedDelegate.Equals(NodeRemovedDelegate))
                {
                    // Index i is no longer valid after this call, so the break below is required.
                    m_aEventSinkHelpers.RemoveAt(i);
                    // Unadvise will call back via our rcw to our event helper
                    m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);

                    // Only true when this was the last helper of any kind, not just the last
                    // NodeRemoved one.
                    if (nCount == 1)
                    {
                        // No more event helper, if all delegate have been removed, release everything
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // A released wrapper must not be reused. The null here sends the next add
                        // through Init.
                        m_ConnectionPoint = null;
                        // The list and the connection point are reset together, and Init recreates
                        // both.
                        m_aEventSinkHelpers = null;
                    }
                    // One match per call. Later duplicates stay connected.
                    break;
                }
            }
        }
    }

    /// <summary>
    ///Event sent when a node of Configuration Model has been added.
    /// </summary>
    public void add_NodeAdded(ITestConfigurationEvents_NodeAddedEventHandler NodeAddedDelegate)
    {
        // Takes the same lock as the other add and remove methods on this provider.
        lock (this)
        {
            // Looks up the connection point only if no subscription of any kind is currently
            // active.
            if (m_ConnectionPoint == null)
            {
                Init();
            }

            // Create an event helper to wrap callback delegate
            ITestConfigurationEvents_SinkHelper pEventSinkHelper = new ITestConfigurationEvents_SinkHelper();
            // The cookie identifies this single connection when it is later passed to Unadvise.
            int dwCookie = 0;

            // Advise will call back via our rcw to our event helper
            m_ConnectionPoint.Advise(pEventSinkHelper, out dwCookie);
            // The helper is connected before its delegate is set, so for a short time it has none.
            pEventSinkHelper.m_dwCookie = dwCookie;
            // Marks this helper as a NodeAdded subscription. Its other delegate fields stay null.
            pEventSinkHelper.m_NodeAddedDelegate = NodeAddedDelegate;

            // Adding the same delegate again creates a separate helper and cookie.
            m_aEventSinkHelpers.Add(pEventSinkHelper);
        }
    }

    /// <summary>
    ///Event sent when a node of Configuration Model has been added.
    /// </summary>
    public void remove_NodeAdded(ITestConfigurationEvents_NodeAddedEventHandler NodeAddedDelegate)
    {
        // Keeps the search, the Unadvise call and any release atomic with respect to other
        // subscribers.
        lock (this)
        {
            if (m_aEventSinkHelpers == null)
            {
                return;
            }
            // Search for the helper to Unadvise
            int nCount = m_aEventSinkHelpers.Count;
            // The list contains helpers for all three node events.
            for (int i = 0; i < nCount; i++)
            {
                ITestConfigurationEvents_SinkHelper pEventSinkHelper = (ITestConfigurationEvents_SinkHelper)m_aEventSinkHelpers[i];
                // Matching uses delegate equality: the same target object and the same method.
                if (pEventSinkHelper.m_NodeAddedDelegate != null && pEventSinkHelper.m_NodeAddedDelegate.Equals(NodeAddedDelegate))
                {
                    // Later entries shift down by one, so the stale nCount would overrun the list
                    // if the loop continued.
                    m_aEventSinkHelpers.RemoveAt(i);
                    // Unadvise will call back via our rcw to our event helper
                    m_ConnectionPoint.Unadvise(pEventSinkHelper.m_dwCookie);

                    // nCount counts helpers of every kind before removal, so 1 means none remain.
                    if (nCount == 1)
                    {
                        // No more event helper, if all delegate have been removed, release everything
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                        // The next add sees null and looks the connection point up again.
                        m_ConnectionPoint = null;
                        // Set to null together with the connection point so the pair stays
                        // consistent.
                        m_aEventSinkHelpers = null;
                    }
                    // Only the first matching helper is removed.
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Stores the container only. Nothing is advised until the first add call.
    /// </summary>
    public ITestConfigurationEvents_EventProvider(System.Object RCW)
    {
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Runs the cleanup explicitly, then suppresses finalization so it is not repeated.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure LOP events injection
/// </summary>

// CoClass: LopInjectionEvents
internal sealed partial class ILopInjectionEvents_EventProvider : ILopInjectionEvents_Event, IDisposable
{
    // Connection point container for ILopInjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for ILopInjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// On-demand lookup of the LOP injection connection point.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes, naming the LOP injection source interface.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)63,
                                                              (byte)12,
                                                              (byte)54,
                                                              (byte)91,
                                                              (byte)248,
                                                              (byte)60,
                                                              (byte)97,
                                                              (byte)75,
                                                              (byte)142,
                                                              (byte)3,
                                                              (byte)67,
                                                              (byte)254,
                                                              (byte)115,
                                                              (byte)124,
                                                              (byte)156,
                                                              (byte)172});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // Empty list paired with the newly found connection point.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public ILopInjectionEvents_EventProvider(System.Object RCW)
    {
        // Throws InvalidCastException if the object is not a connection point container.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // SuppressFinalize follows the explicit cleanup so the GC does not run it again.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure electrical connector events stat.
/// </summary>

// CoClass: IElectricalConnectorConfigurationRxEvents
internal sealed partial class IElectricalConnectorConfigurationRxEvents_EventProvider : IElectricalConnectorConfigurationRxEvents_Event, IDisposable
{
    // Connection point container for IElectricalConnectorConfigurationRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IElectricalConnectorConfigurationRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the receive-side electrical connector connection point when it is needed.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes. This is a different interface from the transmit-side connector
        // provider.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)187,
                                                              (byte)5,
                                                              (byte)158,
                                                              (byte)194,
                                                              (byte)122,
                                                              (byte)59,
                                                              (byte)78,
                                                              (byte)65,
                                                              (byte)159,
                                                              (byte)159,
                                                              (byte)24,
                                                              (byte)111,
                                                              (byte)59,
                                                              (byte)124,
                                                              (byte)201,
                                                              (byte)191});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // A fresh list goes with each lookup.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IElectricalConnectorConfigurationRxEvents_EventProvider(System.Object RCW)
    {
        // Stores the container without connecting anything yet.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Explicit cleanup followed by finalizer suppression.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure GFP event statistic
/// </summary>

// CoClass: GfpStatisticTxEvents
internal sealed partial class IGfpStatisticTxEvents_EventProvider : IGfpStatisticTxEvents_Event, IDisposable
{
    // Connection point container for IGfpStatisticTxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IGfpStatisticTxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// On-demand lookup for the GFP transmit statistic events.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes, identifying the GFP transmit statistic source interface.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)242,
                                                              (byte)159,
                                                              (byte)12,
                                                              (byte)44,
                                                              (byte)104,
                                                              (byte)201,
                                                              (byte)195,
                                                              (byte)75,
                                                              (byte)129,
                                                              (byte)166,
                                                              (byte)7,
                                                              (byte)89,
                                                              (byte)218,
                                                              (byte)244,
                                                              (byte)181,
                                                              (byte)219});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // Starts with no helpers for the connection point just found.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IGfpStatisticTxEvents_EventProvider(System.Object RCW)
    {
        // The cast queries the wrapper and fails with InvalidCastException if the interface is
        // absent.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Cleanup first, then SuppressFinalize so it runs only once.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure external ethernet configuration events.
/// </summary>

// CoClass: IExternalEthernetConfigurationTxEvents
internal sealed partial class IExternalEthernetConfigurationTxEvents_EventProvider : IExternalEthernetConfigurationTxEvents_Event, IDisposable
{
    // Connection point container for IExternalEthernetConfigurationTxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IExternalEthernetConfigurationTxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the external Ethernet configuration connection point when it is needed.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes. The value must match the transmit configuration source interface.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)47,
                                                              (byte)165,
                                                              (byte)54,
                                                              (byte)183,
                                                              (byte)176,
                                                              (byte)220,
                                                              (byte)239,
                                                              (byte)69,
                                                              (byte)178,
                                                              (byte)63,
                                                              (byte)41,
                                                              (byte)212,
                                                              (byte)242,
                                                              (byte)122,
                                                              (byte)202,
                                                              (byte)11});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // New, empty list tied to this connection point.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IExternalEthernetConfigurationTxEvents_EventProvider(System.Object RCW)
    {
        // Only the container is kept here.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Runs the cleanup now and prevents a second run from the finalizer.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure GFP event injection
/// </summary>

// CoClass: GfpInjectionEvents
internal sealed partial class IGfpInjectionEvents_EventProvider : IGfpInjectionEvents_Event, IDisposable
{
    // Connection point container for IGfpInjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IGfpInjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// On-demand lookup for GFP injection events.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes, identifying the GFP injection source interface.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)84,
                                                              (byte)105,
                                                              (byte)41,
                                                              (byte)184,
                                                              (byte)140,
                                                              (byte)173,
                                                              (byte)114,
                                                              (byte)71,
                                                              (byte)152,
                                                              (byte)43,
                                                              (byte)220,
                                                              (byte)41,
                                                              (byte)199,
                                                              (byte)125,
                                                              (byte)131,
                                                              (byte)159});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // Empty list paired with the connection point.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IGfpInjectionEvents_EventProvider(System.Object RCW)
    {
        // Throws InvalidCastException if the object is not a connection point container.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Explicit cleanup, then finalization suppressed.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure GFP Channel OH events injection
/// </summary>

// CoClass: GfpChannelOhInjectionEvents
internal sealed partial class IGfpChannelOhInjectionEvents_EventProvider : IGfpChannelOhInjectionEvents_Event, IDisposable
{
    // Connection point container for IGfpChannelOhInjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IGfpChannelOhInjectionEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the GFP channel OH injection connection point when it is needed.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes. They must match the channel OH injection source interface.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)59,
                                                              (byte)11,
                                                              (byte)212,
                                                              (byte)25,
                                                              (byte)159,
                                                              (byte)15,
                                                              (byte)223,
                                                              (byte)71,
                                                              (byte)136,
                                                              (byte)60,
                                                              (byte)82,
                                                              (byte)200,
                                                              (byte)163,
                                                              (byte)119,
                                                              (byte)209,
                                                              (byte)175});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // A fresh list for the newly found connection point.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IGfpChannelOhInjectionEvents_EventProvider(System.Object RCW)
    {
        // Stores the container without advising any sink.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Cleanup runs once here. SuppressFinalize keeps the GC from repeating it.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
///Input interface to configure external ethernet events statistic
/// </summary>

// CoClass: IExternalEthernetStatisticRxEvents
internal sealed partial class IExternalEthernetStatisticRxEvents_EventProvider : IExternalEthernetStatisticRxEvents_Event, IDisposable
{
    // Connection point container for IExternalEthernetStatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IExternalEthernetStatisticRxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// On-demand lookup for the external Ethernet receive statistic events.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes, identifying the external Ethernet statistic source interface.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)30,
                                                              (byte)240,
                                                              (byte)232,
                                                              (byte)227,
                                                              (byte)215,
                                                              (byte)53,
                                                              (byte)136,
                                                              (byte)65,
                                                              (byte)147,
                                                              (byte)235,
                                                              (byte)56,
                                                              (byte)25,
                                                              (byte)70,
                                                              (byte)237,
                                                              (byte)57,
                                                              (byte)214});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // Starts empty for each connection point found.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IExternalEthernetStatisticRxEvents_EventProvider(System.Object RCW)
    {
        // The cast queries the COM object for a connection point container.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Explicit cleanup, then suppression of the finalizer.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
/// <summary>
/// Input interface to configure electrical connector events stat.
/// </summary>

// CoClass: IElectricalConnectorConfigurationTxEvents
internal sealed partial class IElectricalConnectorConfigurationTxEvents_EventProvider : IElectricalConnectorConfigurationTxEvents_Event, IDisposable
{
    // Connection point container for IElectricalConnectorConfigurationTxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

    // List of event helpers. 
    private System.Collections.ArrayList m_aEventSinkHelpers;

    // Connection point for IElectricalConnectorConfigurationTxEvents events
    private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the transmit-side electrical connector connection point when it is needed.
    /// </summary>
    private void Init()
    {
        // Query for IConnectionPoint
        System.Runtime.InteropServices.UCOMIConnectionPoint pICP = null;
        // Exactly 16 bytes. This is a different interface from the receive-side connector
        // provider.
        System.Guid gEventGuid = new System.Guid(new byte[] { (byte)229,
                                                              (byte)33,
                                                              (byte)18,
                                                              (byte)117,
                                                              (byte)90,
                                                              (byte)108,
                                                              (byte)91,
                                                              (byte)64,
                                                              (byte)129,
                                                              (byte)221,
                                                              (byte)255,
                                                              (byte)215,
                                                              (byte)135,
                                                              (byte)140,
                                                              (byte)138,
                                                              (byte)226});
        m_ConnectionPointContainer.FindConnectionPoint(ref gEventGuid, out pICP);
        m_ConnectionPoint = (System.Runtime.InteropServices.UCOMIConnectionPoint)pICP;
        // Empty list paired with the newly found connection point.
        m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    public IElectricalConnectorConfigurationTxEvents_EventProvider(System.Object RCW)
    {
        // Keeps only the container until the first lookup.
        m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)RCW;
    }
    /// <summary>
    /// Implements IDisposable.Dispose by cleaning up COM correctly.
    ///  Otherwise, the app would hang on exit because of outstanding
    ///  COM references.      
    /// </summary>
    public void Dispose()
    {
        // Runs the cleanup and then keeps the finalizer from running it again.
        Finalize();
        System.GC.SuppressFinalize(this);
    }
}
}
