/*
 * Bridges COM connection-point events from instrument objects to .NET code. Each event provider
 * holds an object cast to IConnectionPointContainer and can look up the connection point for one
 * events interface by a GUID built from sixteen bytes. The sink helpers are the objects COM calls
 * back, and each one keeps the cookie from its registration. The logger provider is the one whose
 * event accessors are shown: on the first subscription it looks up the connection point, registers
 * a new sink helper with Advise and keeps that helper in a list so it can later Unadvise by
 * cookie; removing the last helper releases the connection point, so the next subscription repeats
 * the lookup.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System;
  using System.Threading;

  /// <summary>
  /// ClassInterfaceType.None stops the runtime from generating a class interface, so COM reaches
  /// this object only through the events interface it implements; FHidden marks the type as hidden
  /// in the type library.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IRFC2544FrameLossTestThresholdInjectionEvents_SinkHelper : IRFC2544FrameLossTestThresholdInjectionEvents {
    /// <summary>
    /// Cookie returned by IConnectionPoint.Advise when this helper is registered; it stays zero
    /// until a provider stores it.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Internal, so only code in this assembly can create helpers; each one starts unregistered
    /// with a zero cookie.
    /// </summary>
    internal IRFC2544FrameLossTestThresholdInjectionEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Holds the container for the frame loss threshold injection events; the object passed in must
  /// support connection points for that interface.
  /// </summary>
  internal sealed class IRFC2544FrameLossTestThresholdInjectionEvents_EventProvider : IRFC2544FrameLossTestThresholdInjectionEvents_Event, System.IDisposable {
    /// <summary>
    /// Assigned once by the constructor and read by Init.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Replaced with an empty list each time Init runs.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Stays null until Init stores the result of the lookup.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Builds the events interface GUID, asks the container for the matching connection point,
    /// stores it, and starts a fresh helper list.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      // The Guid(byte[]) constructor requires exactly 16 bytes and throws ArgumentException for
      // any other length.
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                221, 
                93, 
                1, 
                183, 
                118, 
                238, 
                196, 
                66, 
                135, 
                74, 
                192, 
                191, 
                17, 
                20, 
                13, 
                102});
      // A failing HRESULT surfaces as an exception here, so the two fields below keep their
      // earlier values.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// The cast throws InvalidCastException when container lacks IConnectionPointContainer; a null
    /// container passes the cast and is stored as null.
    /// </summary>
    public IRFC2544FrameLossTestThresholdInjectionEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Invokes the nonpublic Finalize declared on object through reflection on this instance, then
    /// tells the GC not to run this object's finalizer later.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Same COM exposure as the other helpers: no generated class interface, and hidden in the type
  /// library.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IRFC2544BackToBackTestThresholdInjectionEvents_SinkHelper : IRFC2544BackToBackTestThresholdInjectionEvents {
    /// <summary>
    /// Keeps the Advise cookie for the back-to-back threshold injection events; zero means not
    /// registered.
    /// </summary>
    public int m_dwCookie;

    internal IRFC2544BackToBackTestThresholdInjectionEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for the back-to-back threshold injection events; its container comes from the
  /// constructor argument.
  /// </summary>
  internal sealed class IRFC2544BackToBackTestThresholdInjectionEvents_EventProvider : IRFC2544BackToBackTestThresholdInjectionEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Same lookup sequence as the other providers, but with the GUID for the back-to-back
    /// threshold injection events interface.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                80, 
                158, 
                12, 
                50, 
                227, 
                200, 
                133, 
                67, 
                138, 
                248, 
                138, 
                206, 
                219, 
                231, 
                203, 
                248});
      // If the container has no connection point for this GUID, the call throws and nothing is
      // stored.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Stores the container after a cast that rejects objects without connection-point support.
    /// </summary>
    public IRFC2544BackToBackTestThresholdInjectionEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Runs object's Finalize through reflection, then suppresses later finalization of this
    /// provider.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Provider for the TCP throughput configuration events; like its siblings, it holds the
  /// container, the connection point and a helper list.
  /// </summary>
  internal sealed class ITcpThroughputConfigurationEvents_EventProvider : ITcpThroughputConfigurationEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Fetches the TCP throughput configuration events connection point and resets the helper list.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                227, 
                163, 
                235, 
                82, 
                193, 
                160, 
                129, 
                79, 
                167, 
                190, 
                146, 
                92, 
                128, 
                8, 
                52, 
                30});
      // The GUID is passed by ref because the interop signature declares it that way; the method
      // leaves the value unchanged.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Casts the constructor argument to the connection-point container interface and keeps it.
    /// </summary>
    public ITcpThroughputConfigurationEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Reflection call to object.Finalize, followed by GC.SuppressFinalize on this instance.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// COM-visible sink for the IPv4 receive statistic events; it carries no state besides its
  /// cookie.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IIpv4StatisticRxEvents_SinkHelper : IIpv4StatisticRxEvents {
    /// <summary>
    /// Advise cookie for this sink; Unadvise needs it to undo the registration.
    /// </summary>
    public int m_dwCookie;

    internal IIpv4StatisticRxEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for the IPv4 receive statistic events.
  /// </summary>
  internal sealed class IIpv4StatisticRxEvents_EventProvider : IIpv4StatisticRxEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the IPv4 receive statistic events connection point by its GUID and stores it
    /// together with an empty helper list.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                147, 
                247, 
                88, 
                254, 
                214, 
                31, 
                56, 
                74, 
                135, 
                130, 
                112, 
                13, 
                186, 
                134, 
                247, 
                11});
      // The out value is copied to the field only after the call returns successfully.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Keeps the container; an object that is not a connection-point container fails the cast here.
    /// </summary>
    public IIpv4StatisticRxEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Invokes the base Finalize by reflection and then opts this object out of finalization.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for the back-to-back statistic events, exposed to COM only through that interface.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IRFC2544BackToBackTestStatisticEvents_SinkHelper : IRFC2544BackToBackTestStatisticEvents {
    /// <summary>
    /// Cookie from registration; zero until a provider assigns it.
    /// </summary>
    public int m_dwCookie;

    internal IRFC2544BackToBackTestStatisticEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for the back-to-back statistic events.
  /// </summary>
  internal sealed class IRFC2544BackToBackTestStatisticEvents_EventProvider : IRFC2544BackToBackTestStatisticEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Resolves the back-to-back statistic events connection point and resets the list of
    /// registered helpers.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                64, 
                50, 
                233, 
                180, 
                18, 
                102, 
                207, 
                67, 
                135, 
                132, 
                0, 
                147, 
                249, 
                54, 
                132, 
                54});
      // Throws when the container does not support this events interface.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Stores the cast container for later lookups.
    /// </summary>
    public IRFC2544BackToBackTestStatisticEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Reflective Finalize call, then GC.SuppressFinalize.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for the IPv4 traffic stream injection events.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class ITrafficStreamIpv4InjectionEvents_SinkHelper : ITrafficStreamIpv4InjectionEvents {
    /// <summary>
    /// Registration cookie for this sink.
    /// </summary>
    public int m_dwCookie;

    internal ITrafficStreamIpv4InjectionEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for the IPv4 traffic stream injection events.
  /// </summary>
  internal sealed class ITrafficStreamIpv4InjectionEvents_EventProvider : ITrafficStreamIpv4InjectionEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Finds the IPv4 traffic stream injection events connection point and creates an empty helper
    /// list.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                57, 
                237, 
                117, 
                215, 
                38, 
                71, 
                214, 
                76, 
                145, 
                208, 
                27, 
                74, 
                131, 
                201, 
                251, 
                213});
      // An exception here leaves m_ConnectionPoint as it was.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Casts and keeps the container.
    /// </summary>
    public ITrafficStreamIpv4InjectionEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Calls object.Finalize via reflection and suppresses finalization afterwards.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for the fault monitoring statistic events.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IFaultMonitoringStatisticEvents_SinkHelper : IFaultMonitoringStatisticEvents {
    /// <summary>
    /// Cookie assigned after Advise; zero before that.
    /// </summary>
    public int m_dwCookie;

    internal IFaultMonitoringStatisticEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for the fault monitoring statistic events.
  /// </summary>
  internal sealed class IFaultMonitoringStatisticEvents_EventProvider : IFaultMonitoringStatisticEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the fault monitoring statistic events connection point and starts a new helper
    /// list.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                20, 
                152, 
                207, 
                211, 
                215, 
                229, 
                52, 
                72, 
                139, 
                169, 
                2, 
                104, 
                120, 
                59, 
                4, 
                166});
      // Fails with an exception when the container has no such connection point.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Stores the container once it has passed the cast.
    /// </summary>
    public IFaultMonitoringStatisticEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Invokes the inherited Finalize through reflection, then suppresses finalization.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// COM calls this sink's five methods when logger events fire; the sink passes each call on to
  /// the matching delegate field.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class ITestLoggerEvents_SinkHelper : ITestLoggerEvents {
    /// <summary>
    /// In the provider's add accessors, each helper gets exactly one of these five delegates set,
    /// so one helper serves one subscription to one event.
    /// </summary>
    public ITestLoggerEvents_LogRecordAddedEventHandler m_LogRecordAddedDelegate;
    public ITestLoggerEvents_LogRecordUpdatedEventHandler m_LogRecordUpdatedDelegate;
    public ITestLoggerEvents_LogClearedEventHandler m_LogClearedDelegate;
    public ITestLoggerEvents_LogCreatedEventHandler m_LogCreatedDelegate;
    public ITestLoggerEvents_LogRecordDiscardedEventHandler m_LogRecordDiscardedDelegate;
    /// <summary>
    /// Cookie from Advise; the provider passes it to Unadvise when this helper's subscription is
    /// removed.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Called by COM for every registered helper; only the helper made for a LogRecordAdded
    /// subscription has this delegate, and for the others the null check turns the call into a
    /// no-op.
    /// </summary>
    public void LogRecordAdded() {
      if ((this.m_LogRecordAddedDelegate != null)) {
        // The handler runs on whatever thread COM uses to deliver the callback, and an exception
        // it throws propagates back into that call.
        this.m_LogRecordAddedDelegate();
      }
    }

    /// <summary>
    /// Forwards the updated callback only when this helper was created for LogRecordUpdated.
    /// </summary>
    public void LogRecordUpdated() {
      if ((this.m_LogRecordUpdatedDelegate != null)) {
        this.m_LogRecordUpdatedDelegate();
      }
    }

    /// <summary>
    /// Does nothing unless this helper carries a LogCleared delegate.
    /// </summary>
    public void LogCleared() {
      if ((this.m_LogClearedDelegate != null)) {
        this.m_LogClearedDelegate();
      }
    }

    /// <summary>
    /// Invokes the LogCreated handler when one is set.
    /// </summary>
    public void LogCreated() {
      if ((this.m_LogCreatedDelegate != null)) {
        this.m_LogCreatedDelegate();
      }
    }

    /// <summary>
    /// Invokes the LogRecordDiscarded handler when one is set; helpers made for other events ignore
    /// this call.
    /// </summary>
    public void LogRecordDiscarded() {
      if ((this.m_LogRecordDiscardedDelegate != null)) {
        this.m_LogRecordDiscardedDelegate();
      }
    }

    /// <summary>
    /// Starts with every delegate null, so the provider's single assignment after Advise decides
    /// which callback this helper answers.
    /// </summary>
    internal ITestLoggerEvents_SinkHelper() {
      this.m_dwCookie = 0;
      this.m_LogRecordAddedDelegate = null;
      this.m_LogRecordUpdatedDelegate = null;
      this.m_LogClearedDelegate = null;
      this.m_LogCreatedDelegate = null;
      this.m_LogRecordDiscardedDelegate = null;
    }
  }

  /// <summary>
  /// Turns .NET event subscriptions into COM Advise and Unadvise calls on the logger events
  /// connection point, with one sink helper and one cookie per added handler.
  /// </summary>
  internal sealed class ITestLoggerEvents_EventProvider : ITestLoggerEvents_Event, System.IDisposable {
    /// <summary>
    /// Container from the constructor; Init reads it for each new lookup of the connection point.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Registered helpers in the order they were added; it is null before the first add and again
    /// after the last removal.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Acts as the initialized flag: the add accessors call Init only while this is null.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the logger events connection point and starts an empty helper list; it runs on the
    /// first add, or on the first add after the last remove has released everything.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                79, 
                176, 
                14, 
                15, 
                174, 
                183, 
                35, 
                77, 
                129, 
                105, 
                168, 
                203, 
                20, 
                242, 
                76, 
                104});
      // If this throws, m_ConnectionPoint stays null, so the next add tries the lookup again.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Each add creates its own COM registration: adding the same handler twice gives two helpers
    /// with two cookies, and each remove undoes one of them.
    /// </summary>
    public event ITestLoggerEvents_LogRecordAddedEventHandler LogRecordAdded {
      add {
        // Locks on the provider instance, so adds and removes for all five events run one at a
        // time and share one consistent list and connection point.
        System.Threading.Monitor.Enter(this);
        try {
          // Lazy setup: the connection point and helper list are created together, so the Add
          // further down always finds a list.
          if ((this.m_ConnectionPoint == null)) {
            this.Init();
          }
          // A new helper for every subscription; helpers are never reused between handlers.
          ITestLoggerEvents_SinkHelper sinkHelper = new ITestLoggerEvents_SinkHelper();
          int cookie = 0;
          // If Advise throws, the helper is never added to the list and the finally block still
          // releases the lock.
          this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
          sinkHelper.m_dwCookie = cookie;
          // The delegate is set after Advise returns, so a callback that arrives in between finds
          // it null and is skipped.
          sinkHelper.m_LogRecordAddedDelegate = value;
          m_aEventSinkHelpers.Add(sinkHelper);
        } finally {
          // Exit is in finally, so an exception from Init or Advise cannot leave the provider
          // locked.
          System.Threading.Monitor.Exit(this);
        }
      }
      // Removes at most one registration: the first helper whose LogRecordAdded delegate equals
      // value.
      remove {
        System.Threading.Monitor.Enter(this);
        try {
          // A null list means nothing is registered (no add yet, or all removed), so removing then
          // does nothing.
          if ((null != this.m_aEventSinkHelpers)) {
            // The count is taken before any RemoveAt; the loop leaves with break right after a
            // removal, so the stale count is never used again.
            int iCount = m_aEventSinkHelpers.Count;
            int iIndex = 0;
            // Guards the do-while body, which would otherwise run once even on an empty list.
            if ((iIndex < iCount)) {
              do {
                ITestLoggerEvents_SinkHelper sinkHelper = ((ITestLoggerEvents_SinkHelper)(m_aEventSinkHelpers[iIndex]));
                // Matching uses Delegate.Equals (same target and method), and only this event's
                // field is compared, so an equal handler on another event is not touched.
                if (((null != sinkHelper.m_LogRecordAddedDelegate) 
                            && sinkHelper.m_LogRecordAddedDelegate.Equals(value))) {
                  // The helper leaves the list before Unadvise; if Unadvise throws, the helper
                  // stays out of the list and the finally block still unlocks.
                  m_aEventSinkHelpers.RemoveAt(iIndex);
                  // The stored cookie tells the connection point which registration to end.
                  this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                  // iCount is the size before removal, so 1 means this was the last helper; with
                  // two handlers registered, the first remove sees 2 and keeps the connection
                  // point, and the second sees 1 and releases it.
                  if ((iCount <= 1)) {
                    // Drops the runtime callable wrapper's reference to the COM connection point
                    // as soon as no subscription needs it.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // Resetting both fields returns the provider to its unused state, so the next
                    // add calls Init again.
                    this.m_aEventSinkHelpers = null;
                  }
                  // Stops after one match, which is why one remove undoes only one of several
                  // identical adds.
                  break;
                }
                // Moves past helpers made for other events or for other handlers.
                iIndex = (iIndex + 1);
              }
              while ((iIndex < iCount));
            }
          }
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// Same add and remove scheme as LogRecordAdded, but keyed on the LogRecordUpdated delegate
    /// field.
    /// </summary>
    public event ITestLoggerEvents_LogRecordUpdatedEventHandler LogRecordUpdated {
      add {
        System.Threading.Monitor.Enter(this);
        try {
          // Any event's first add initializes the shared connection point; adding LogRecordAdded
          // and then LogRecordUpdated gives one lookup and two helpers.
          if ((this.m_ConnectionPoint == null)) {
            this.Init();
          }
          ITestLoggerEvents_SinkHelper sinkHelper = new ITestLoggerEvents_SinkHelper();
          int cookie = 0;
          this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
          sinkHelper.m_dwCookie = cookie;
          // This helper now answers only LogRecordUpdated callbacks.
          sinkHelper.m_LogRecordUpdatedDelegate = value;
          m_aEventSinkHelpers.Add(sinkHelper);
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
      remove {
        System.Threading.Monitor.Enter(this);
        try {
          if ((null != this.m_aEventSinkHelpers)) {
            int iCount = m_aEventSinkHelpers.Count;
            int iIndex = 0;
            if ((iIndex < iCount)) {
              do {
                ITestLoggerEvents_SinkHelper sinkHelper = ((ITestLoggerEvents_SinkHelper)(m_aEventSinkHelpers[iIndex]));
                // Helpers made for other events have a null field here and are skipped.
                if (((null != sinkHelper.m_LogRecordUpdatedDelegate) 
                            && sinkHelper.m_LogRecordUpdatedDelegate.Equals(value))) {
                  m_aEventSinkHelpers.RemoveAt(iIndex);
                  this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                  // Releases the connection point only when the list held this single helper,
                  // whatever event the other helpers served.
                  if ((iCount <= 1)) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                  }
                  break;
                }
                iIndex = (iIndex + 1);
              }
              while ((iIndex < iCount));
            }
          }
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// LogCleared subscriptions share the lock, list and connection point with the other four
    /// events.
    /// </summary>
    public event ITestLoggerEvents_LogClearedEventHandler LogCleared {
      add {
        System.Threading.Monitor.Enter(this);
        try {
          if ((this.m_ConnectionPoint == null)) {
            this.Init();
          }
          ITestLoggerEvents_SinkHelper sinkHelper = new ITestLoggerEvents_SinkHelper();
          int cookie = 0;
          this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
          sinkHelper.m_dwCookie = cookie;
          // Binds the new helper to LogCleared only.
          sinkHelper.m_LogClearedDelegate = value;
          m_aEventSinkHelpers.Add(sinkHelper);
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
      remove {
        System.Threading.Monitor.Enter(this);
        try {
          if ((null != this.m_aEventSinkHelpers)) {
            int iCount = m_aEventSinkHelpers.Count;
            int iIndex = 0;
            if ((iIndex < iCount)) {
              do {
                ITestLoggerEvents_SinkHelper sinkHelper = ((ITestLoggerEvents_SinkHelper)(m_aEventSinkHelpers[iIndex]));
                // Compares only LogCleared delegates; with a LogCreated helper at index 0 and a
                // LogCleared helper at index 1, removing the LogCleared handler skips index 0 and
                // removes index 1 with iCount 2, so the connection point stays.
                if (((null != sinkHelper.m_LogClearedDelegate) 
                            && sinkHelper.m_LogClearedDelegate.Equals(value))) {
                  m_aEventSinkHelpers.RemoveAt(iIndex);
                  this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                  // That example keeps the connection point because the LogCreated helper is still
                  // registered.
                  if ((iCount <= 1)) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                  }
                  break;
                }
                iIndex = (iIndex + 1);
              }
              while ((iIndex < iCount));
            }
          }
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// LogCreated follows the same per-handler registration as the other logger events.
    /// </summary>
    public event ITestLoggerEvents_LogCreatedEventHandler LogCreated {
      add {
        System.Threading.Monitor.Enter(this);
        try {
          if ((this.m_ConnectionPoint == null)) {
            this.Init();
          }
          ITestLoggerEvents_SinkHelper sinkHelper = new ITestLoggerEvents_SinkHelper();
          int cookie = 0;
          this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
          sinkHelper.m_dwCookie = cookie;
          // Assigned after Advise, like the other events, so early callbacks are dropped by the
          // sink's null check.
          sinkHelper.m_LogCreatedDelegate = value;
          m_aEventSinkHelpers.Add(sinkHelper);
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
      remove {
        System.Threading.Monitor.Enter(this);
        try {
          if ((null != this.m_aEventSinkHelpers)) {
            int iCount = m_aEventSinkHelpers.Count;
            int iIndex = 0;
            if ((iIndex < iCount)) {
              do {
                ITestLoggerEvents_SinkHelper sinkHelper = ((ITestLoggerEvents_SinkHelper)(m_aEventSinkHelpers[iIndex]));
                // Only LogCreated delegates are compared here.
                if (((null != sinkHelper.m_LogCreatedDelegate) 
                            && sinkHelper.m_LogCreatedDelegate.Equals(value))) {
                  m_aEventSinkHelpers.RemoveAt(iIndex);
                  this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                  // Releasing here affects every event, but only happens when no other helper is
                  // left.
                  if ((iCount <= 1)) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                  }
                  break;
                }
                iIndex = (iIndex + 1);
              }
              while ((iIndex < iCount));
            }
          }
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// LogRecordDiscarded uses the same scheme; a handler added here is matched only against this
    /// event's field when removed.
    /// </summary>
    public event ITestLoggerEvents_LogRecordDiscardedEventHandler LogRecordDiscarded {
      add {
        System.Threading.Monitor.Enter(this);
        try {
          if ((this.m_ConnectionPoint == null)) {
            this.Init();
          }
          ITestLoggerEvents_SinkHelper sinkHelper = new ITestLoggerEvents_SinkHelper();
          int cookie = 0;
          this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
          sinkHelper.m_dwCookie = cookie;
          // Binds the helper to LogRecordDiscarded.
          sinkHelper.m_LogRecordDiscardedDelegate = value;
          m_aEventSinkHelpers.Add(sinkHelper);
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
      remove {
        System.Threading.Monitor.Enter(this);
        try {
          if ((null != this.m_aEventSinkHelpers)) {
            int iCount = m_aEventSinkHelpers.Count;
            int iIndex = 0;
            if ((iIndex < iCount)) {
              do {
                ITestLoggerEvents_SinkHelper sinkHelper = ((ITestLoggerEvents_SinkHelper)(m_aEventSinkHelpers[iIndex]));
                // Finds the first helper whose LogRecordDiscarded delegate equals value.
                if (((null != sinkHelper.m_LogRecordDiscardedDelegate) 
                            && sinkHelper.m_LogRecordDiscardedDelegate.Equals(value))) {
                  m_aEventSinkHelpers.RemoveAt(iIndex);
                  this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                  // With one helper left, removal also drops the connection point and the list.
                  if ((iCount <= 1)) {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                  }
                  break;
                }
                iIndex = (iIndex + 1);
              }
              while ((iIndex < iCount));
            }
          }
        } finally {
          System.Threading.Monitor.Exit(this);
        }
      }
    }

    /// <summary>
    /// Only stores the container; no COM lookup happens until the first event subscription.
    /// </summary>
    public ITestLoggerEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Invokes the base Finalize through reflection and suppresses finalization; the fields and any
    /// helpers still registered are left unchanged.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for the PCS threshold statistic events.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IPcsThresholdStatisticEvents_SinkHelper : IPcsThresholdStatisticEvents {
    /// <summary>
    /// Holds the Advise cookie; zero when unregistered.
    /// </summary>
    public int m_dwCookie;

    internal IPcsThresholdStatisticEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for the PCS threshold statistic events.
  /// </summary>
  internal sealed class IPcsThresholdStatisticEvents_EventProvider : IPcsThresholdStatisticEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Resolves the PCS threshold statistic events connection point and creates an empty helper
    /// list.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                130, 
                3, 
                46, 
                184, 
                163, 
                251, 
                62, 
                69, 
                148, 
                46, 
                166, 
                51, 
                205, 
                233, 
                184, 
                239});
      // A failed lookup throws before the fields are assigned.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Stores the container after the cast check.
    /// </summary>
    public IPcsThresholdStatisticEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Reflective call to object.Finalize, then suppression of finalization.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for the jitter receive statistic events of a traffic stream.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class ITrafficStreamJitterStatisticRxEvents_SinkHelper : ITrafficStreamJitterStatisticRxEvents {
    /// <summary>
    /// Registration cookie for the jitter statistic sink.
    /// </summary>
    public int m_dwCookie;

    internal ITrafficStreamJitterStatisticRxEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }

  /// <summary>
  /// Provider for the jitter receive statistic events.
  /// </summary>
  internal sealed class ITrafficStreamJitterStatisticRxEvents_EventProvider : ITrafficStreamJitterStatisticRxEvents_Event, System.IDisposable {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up the jitter receive statistic events connection point and resets the helper list.
    /// </summary>
    private void Init() {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
      System.Guid eventsInterfaceId = new System.Guid(new byte[] {
                193, 
                247, 
                112, 
                59, 
                192, 
                159, 
                93, 
                64, 
                163, 
                70, 
                141, 
                114, 
                177, 
                137, 
                129, 
                30});
      // Throws if the container does not expose this events interface.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out connectionPoint);
      this.m_ConnectionPoint = connectionPoint;
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }

    /// <summary>
    /// Keeps the cast container for the lookup.
    /// </summary>
    public ITrafficStreamJitterStatisticRxEvents_EventProvider(object container) {
      this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
    }

    /// <summary>
    /// Calls Finalize through reflection and then GC.SuppressFinalize.
    /// </summary>
    public void Dispose() {
      typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
      System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Sink for the back-to-back configuration events, exposed to COM only through that interface.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IRFC2544BackToBackTestConfigurationEvents_SinkHelper : IRFC2544BackToBackTestConfigurationEvents {
    /// <summary>
    /// Cookie from Advise, used later for Unadvise.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Creates the sink unregistered, with a zero cookie.
    /// </summary>
    internal IRFC2544BackToBackTestConfigurationEvents_SinkHelper() {
      this.m_dwCookie = 0;
    }
  }
}
