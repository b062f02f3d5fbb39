/*
 * Connects managed event handlers to COM connection points on an instrument object, one provider
 * class per event interface. Each *_EventProvider takes the object it is given as an
 * IConnectionPointContainer. Init is called lazily from the add_ accessors: it finds the
 * connection point for the provider's interface GUID and creates the sink list. For
 * IInstrumentEvents, every add_ call creates its own IInstrumentEvents_SinkHelper, advises it, and
 * records the returned cookie and the delegate; the COM source then calls the sink, which forwards
 * to that delegate. remove_ unadvises the matching sink, and releases the connection point after
 * the last one, so that the next add_ starts again from Init.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;

  sealed partial class IOpticalConnectorInjectionEvents_EventProvider : 
      IOpticalConnectorInjectionEvents_Event, 
      IDisposable
  {
    /// <summary>
    /// Assigned only by the constructor and never replaced; Init asks it for the connection point.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Holds one sink helper per subscribed handler, in subscription order; stays null until Init
    /// runs.
    /// </summary>
    private System.Collections.ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// A null value serves as the "not yet initialized" test that the add_ accessors check before
    /// calling Init.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Looks up this provider's connection point by the event interface GUID and starts an empty
    /// sink list; any earlier list reference is replaced rather than merged.
    /// </summary>
    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      // The 16 bytes go through Guid(byte[]) and must match the source interface exactly, or the
      // container finds no connection point.
      Guid g = new Guid(new byte[] { 8, 85, 161, 80, 48, 62, 209, 67, 149, 54, 97, 168, 54, 5, 215, 147 });
      // The ComTypes signature returns void, so a failing HRESULT is raised as an exception;
      // m_ConnectionPoint and the list are then left unassigned.
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// Makes no COM call; the cast throws InvalidCastException when pUnk does not implement
    /// IConnectionPointContainer, so a bad object fails here rather than at the first subscription.
    /// </summary>
    public IOpticalConnectorInjectionEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    /// <summary>
    /// Runs the non-public instance Finalize that reflection resolves for this type, then
    /// suppresses finalization so the same cleanup does not run a second time on the finalizer
    /// thread.
    /// </summary>
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// FHidden keeps the type out of type-library browsers, and ClassInterfaceType.None means COM
  /// sees only the implemented event interface, with no generated class interface.
  /// </summary>
  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IWisOhStatisticRxEvents_SinkHelper : IWisOhStatisticRxEvents
  {
    /// <summary>
    /// Receives the cookie from IConnectionPoint.Advise; Unadvise needs exactly this value, and it
    /// is 0 until the sink has been advised.
    /// </summary>
    public int m_dwCookie;
    internal IWisOhStatisticRxEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IWisOhStatisticRxEvents_EventProvider : 
      IWisOhStatisticRxEvents_Event, 
      IDisposable
  {
    /// <summary>
    /// Serves the same role as in the other providers: the container is fixed at construction and
    /// the connection point and list are filled in by Init.
    /// </summary>
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Performs the same lazy connection point lookup as the other providers, differing only in the
    /// interface GUID.
    /// </summary>
    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      Guid g = new Guid(new byte[] { 59, 172, 35, 169, 148, 105, 36, 65, 160, 64, 48, 235, 193, 106, 255, 40 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// Only stores the container; the connection point is not looked up until Init is called.
    /// </summary>
    public IWisOhStatisticRxEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    /// <summary>
    /// Has the same reflective Finalize call followed by GC.SuppressFinalize as the other
    /// providers.
    /// </summary>
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IRFC2544FrameLossStatisticEvents_SinkHelper : IRFC2544FrameLossStatisticEvents
  {
    /// <summary>
    /// Holds the Advise cookie for this sink, 0 until it has been advised.
    /// </summary>
    public int m_dwCookie;
    internal IRFC2544FrameLossStatisticEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IRFC2544FrameLossStatisticEvents_EventProvider : 
      IRFC2544FrameLossStatisticEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      // This GUID belongs to this provider alone; reusing another provider's bytes would attach
      // the sinks to the wrong event interface.
      Guid g = new Guid(new byte[] { 191, 195, 1, 224, 174, 220, 130, 64, 189, 5, 220, 105, 80, 16, 189, 226 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// A failing cast throws InvalidCastException here; no connection point is requested.
    /// </summary>
    public IRFC2544FrameLossStatisticEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IRFC2544BackToBackStatisticEvents_SinkHelper : IRFC2544BackToBackStatisticEvents
  {
    /// <summary>
    /// Holds the cookie returned by Advise, which is needed to unadvise this sink later.
    /// </summary>
    public int m_dwCookie;
    internal IRFC2544BackToBackStatisticEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IRFC2544BackToBackStatisticEvents_EventProvider : 
      IRFC2544BackToBackStatisticEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      // The GUID selects which outgoing interface FindConnectionPoint returns for this provider.
      Guid g = new Guid(new byte[] { 176, 187, 175, 149, 102, 58, 7, 71, 145, 25, 218, 18, 6, 143, 59, 143 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    public IRFC2544BackToBackStatisticEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class ITestInjectionEvents_SinkHelper : ITestInjectionEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal ITestInjectionEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class ITestInjectionEvents_EventProvider : 
      ITestInjectionEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      Guid g = new Guid(new byte[] { 199, 74, 1, 91, 178, 67, 148, 75, 138, 4, 111, 157, 127, 60, 8, 240 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// Stores the container only; the lookup is deferred to Init.
    /// </summary>
    public ITestInjectionEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IIpOverheadEvents_SinkHelper : IIpOverheadEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal IIpOverheadEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IIpOverheadEvents_EventProvider : 
      IIpOverheadEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      // Identifies this provider's event interface to FindConnectionPoint.
      Guid g = new Guid(new byte[] { 204, 49, 219, 130, 75, 161, 172, 76, 156, 243, 216, 132, 235, 80, 220, 123 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    public IIpOverheadEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IRFC2544DTSConfigEvents_SinkHelper : IRFC2544DTSConfigEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal IRFC2544DTSConfigEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IRFC2544DTSConfigEvents_EventProvider : 
      IRFC2544DTSConfigEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      Guid g = new Guid(new byte[] { 60, 235, 1, 64, 41, 20, 11, 75, 144, 65, 108, 198, 15, 144, 197, 72 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// Casting a non-container throws InvalidCastException immediately.
    /// </summary>
    public IRFC2544DTSConfigEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IPatternThresholdInjectionEvents_SinkHelper : IPatternThresholdInjectionEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal IPatternThresholdInjectionEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IPatternThresholdInjectionEvents_EventProvider : 
      IPatternThresholdInjectionEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      // The GUID must match the source interface of the object, or the lookup fails.
      Guid g = new Guid(new byte[] { 212, 130, 227, 88, 29, 49, 63, 71, 182, 91, 164, 208, 250, 138, 228, 60 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    public IPatternThresholdInjectionEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IInstrumentEvents_SinkHelper : IInstrumentEvents
  {
    /// <summary>
    /// Set by add_EvStateChanged; a sink carries at most one of the two delegates, so the other
    /// stays null.
    /// </summary>
    public IInstrumentEvents_EvStateChangedEventHandler m_EvStateChangedDelegate;
    /// <summary>
    /// Set by add_EvStateDescriptionChanged; it stays null on sinks created for EvStateChanged.
    /// </summary>
    public IInstrumentEvents_EvStateDescriptionChangedEventHandler m_EvStateDescriptionChangedDelegate;
    /// <summary>
    /// Holds the Advise cookie; remove_ passes it to Unadvise to detach exactly this sink.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// Called by the COM source on every advised sink. Because each sink is advised separately, a
    /// sink holding only the description delegate also receives this call and ignores it through
    /// the null check.
    /// </summary>
    public void EvStateChanged(EInstrumentState eState)
    {
      if (m_EvStateChangedDelegate != null)
      {
        m_EvStateChangedDelegate(eState);
      }
      return;
    }

    /// <summary>
    /// Forwards the new description string to the stored delegate, if there is one; sinks created
    /// for EvStateChanged get the call and drop it.
    /// </summary>
    public void EvStateDescriptionChanged(string bstrNewState)
    {
      if (m_EvStateDescriptionChangedDelegate != null)
      {
        m_EvStateDescriptionChangedDelegate(bstrNewState);
      }
      return;
    }

    /// <summary>
    /// Starts with both delegates null, so events that arrive before a handler is assigned are
    /// ignored.
    /// </summary>
    internal IInstrumentEvents_SinkHelper()
    {
      m_dwCookie = 0;
      m_EvStateChangedDelegate = null;
      m_EvStateDescriptionChangedDelegate = null;
    }
  }

  sealed partial class IInstrumentEvents_EventProvider : 
      IInstrumentEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      Guid g = new Guid(new byte[] { 85, 164, 242, 254, 91, 57, 69, 68, 181, 223, 174, 214, 249, 171, 26, 238 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// Each call advises a new sink, even for a handler that is already subscribed. Adding the same
    /// delegate twice creates two sinks, and the handler then runs twice per event until it is
    /// removed twice.
    /// </summary>
    public void add_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler)
    {
      // Locking on the provider serializes Init, Advise and list changes with the remove_
      // accessors.
      lock (this)
      {
        IInstrumentEvents_SinkHelper pSink;
        int dwCookie;

        // This condition holds both before the first subscription and after the last sink has been
        // removed, so the provider can be reused.
        if (m_ConnectionPoint == null)
        {
          Init();
        }

        pSink = new IInstrumentEvents_SinkHelper();
        // The sink is advised before its delegate is set; an event that arrives in between finds a
        // null delegate and is skipped.
        m_ConnectionPoint.Advise(pSink, out dwCookie);
        pSink.m_dwCookie = dwCookie;
        pSink.m_EvStateChangedDelegate = handler;
        // Keeps a managed reference to the sink and its cookie; remove_ searches this list to find
        // the cookie to unadvise.
        m_aEventSinkHelpers.Add(pSink);
      }
    }
    
    /// <summary>
    /// Removes only the first sink whose delegate equals the handler; a handler that was never
    /// added, or removal after the list has been cleared, does nothing.
    /// </summary>
    public void remove_EvStateChanged(IInstrumentEvents_EvStateChangedEventHandler handler)
    {
      lock (this)
      {
        // The list is null before the first add_ and after the last sink has been removed; in both
        // cases there is nothing to unadvise.
        if (m_aEventSinkHelpers != null)
        {
          int count;
          IInstrumentEvents_SinkHelper pSink;
          int dwCookie;

          // Count is read before any removal, so the count <= 1 test below sees the size of the
          // list before this sink was taken out.
          count = m_aEventSinkHelpers.Count;
          for (int index=0; index<count; index += 1)
          {
            pSink = (IInstrumentEvents_SinkHelper) m_aEventSinkHelpers[index];
            // Equals compares the delegate by target and method, so a newly created delegate for
            // the same method and instance still matches.
            if ((pSink.m_EvStateChangedDelegate != null) && (pSink.m_EvStateChangedDelegate.Equals(handler)))
            {
              // Removing inside the loop is safe only because the loop breaks right after, so the
              // shifted indices are never read.
              m_aEventSinkHelpers.RemoveAt(index);
              dwCookie = pSink.m_dwCookie;
              m_ConnectionPoint.Unadvise(dwCookie);
              // Example: with two sinks, count is 2, so the first removal keeps the connection
              // point; the next removal sees count 1 and tears it down.
              if (count <= 1)
              {
                // Releasing the connection point and clearing both fields puts the provider back
                // in its initial state, so a later add_ runs Init again.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              break;
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Follows the same steps as add_EvStateChanged but stores the description delegate; each
    /// handler gets its own sink and cookie.
    /// </summary>
    public void add_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler)
    {
      lock (this)
      {
        IInstrumentEvents_SinkHelper pSink;
        int dwCookie;

        if (m_ConnectionPoint == null)
        {
          Init();
        }

        pSink = new IInstrumentEvents_SinkHelper();
        m_ConnectionPoint.Advise(pSink, out dwCookie);
        pSink.m_dwCookie = dwCookie;
        pSink.m_EvStateDescriptionChangedDelegate = handler;
        m_aEventSinkHelpers.Add(pSink);
      }
    }
    
    /// <summary>
    /// Matches only sinks created for description handlers, because a sink created for
    /// EvStateChanged has a null description delegate.
    /// </summary>
    public void remove_EvStateDescriptionChanged(IInstrumentEvents_EvStateDescriptionChangedEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers != null)
        {
          int count;
          IInstrumentEvents_SinkHelper pSink;
          int dwCookie;

          // Captured before removal, so that a list holding one sink leads to the connection point
          // being released.
          count = m_aEventSinkHelpers.Count;
          for (int index=0; index<count; index += 1)
          {
            pSink = (IInstrumentEvents_SinkHelper) m_aEventSinkHelpers[index];
            if ((pSink.m_EvStateDescriptionChangedDelegate != null) && (pSink.m_EvStateDescriptionChangedDelegate.Equals(handler)))
            {
              m_aEventSinkHelpers.RemoveAt(index);
              dwCookie = pSink.m_dwCookie;
              // Unadvise uses the cookie that Advise returned for this sink, so the other
              // subscribers stay connected.
              m_ConnectionPoint.Unadvise(dwCookie);
              if (count <= 1)
              {
                // After the last sink goes, the connection point is released and the list nulled;
                // the next add_ then runs Init.
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
              }
              break;
            }
          }
        }
      }
    }
    
    /// <summary>
    /// The constructor makes no COM calls; a non-container object makes the cast throw
    /// InvalidCastException here.
    /// </summary>
    public IInstrumentEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    /// <summary>
    /// Has the same reflective Finalize call followed by GC.SuppressFinalize as the other
    /// providers.
    /// </summary>
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IStreamControllerStatisticTxEvents_SinkHelper : IStreamControllerStatisticTxEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal IStreamControllerStatisticTxEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IStreamControllerStatisticTxEvents_EventProvider : 
      IStreamControllerStatisticTxEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      // The GUID selects this provider's outgoing interface from the container.
      Guid g = new Guid(new byte[] { 56, 111, 177, 42, 81, 211, 141, 72, 143, 52, 177, 48, 102, 179, 1, 98 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    public IStreamControllerStatisticTxEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IStreamControllerOverviewStatisticRxEvents_SinkHelper : IStreamControllerOverviewStatisticRxEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal IStreamControllerOverviewStatisticRxEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IStreamControllerOverviewStatisticRxEvents_EventProvider : 
      IStreamControllerOverviewStatisticRxEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      Guid g = new Guid(new byte[] { 119, 34, 96, 43, 226, 121, 7, 73, 170, 84, 190, 126, 10, 157, 218, 22 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// Stores the container only; the connection point is resolved later by Init.
    /// </summary>
    public IStreamControllerOverviewStatisticRxEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IOpticalConnectorStatisticTxEvents_SinkHelper : IOpticalConnectorStatisticTxEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal IOpticalConnectorStatisticTxEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IOpticalConnectorStatisticTxEvents_EventProvider : 
      IOpticalConnectorStatisticTxEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      // This provider's event interface GUID, which must match the source exactly.
      Guid g = new Guid(new byte[] { 40, 116, 116, 147, 156, 39, 168, 65, 191, 105, 171, 228, 102, 218, 202, 158 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    public IOpticalConnectorStatisticTxEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IRFC2544ThroughputThresholdInjectionEvents_SinkHelper : IRFC2544ThroughputThresholdInjectionEvents
  {
    /// <summary>
    /// Holds the Advise cookie, 0 before advising.
    /// </summary>
    public int m_dwCookie;
    internal IRFC2544ThroughputThresholdInjectionEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

  sealed partial class IRFC2544ThroughputThresholdInjectionEvents_EventProvider : 
      IRFC2544ThroughputThresholdInjectionEvents_Event, 
      IDisposable
  {
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    private System.Collections.ArrayList m_aEventSinkHelpers;
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
      Guid g = new Guid(new byte[] { 156, 36, 183, 3, 230, 174, 151, 71, 184, 70, 144, 174, 214, 72, 233, 98 });
      m_ConnectionPointContainer.FindConnectionPoint(ref g, out pICP);
      m_ConnectionPoint = pICP;
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// A failing cast throws InvalidCastException here; no COM call is made.
    /// </summary>
    public IRFC2544ThroughputThresholdInjectionEvents_EventProvider(object pUnk)
    {
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnk;
    }
  
    public void Dispose()
    {
      GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
      GC.SuppressFinalize(this);
    }
  }

  [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  [ClassInterface(ClassInterfaceType.None)]
  public sealed class IRscViewStatisticEvents_SinkHelper : IRscViewStatisticEvents
  {
    /// <summary>
    /// Holds the Advise cookie for this sink, 0 until it has been advised.
    /// </summary>
    public int m_dwCookie;
    internal IRscViewStatisticEvents_SinkHelper()
    {
      m_dwCookie = 0;
    }
  }

}
