using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace Ralsanex.Otdr.Module7000.Interop
{
  /// <summary>
  /// Wrapper class for the _IModule7000Events2 COM connection point container.
  /// </summary>
  [ComVisible(false)]
  internal sealed class _IModule7000Events2_EventProvider : Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_Event, IDisposable
  {
    // IConnectionPointContainer object.
    private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
    
    // Conection point for the _IModule7000Events2 events.
    private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
    
    // Sink helpers advised on the connection point.
    private System.Collections.ArrayList m_aEventSinkHelpers;
    
    /// <summary>
    /// Constructor for the _IModule7000Events2_EventProvider object. 
    /// </summary>
    public _IModule7000Events2_EventProvider(System.Object container)
    {
      // The cast throws InvalidCastException if container is not a connection point container.
      // Nothing is looked up or advised until the first handler is added.
      m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
    }

    /// <summary>
    /// Determine if an event connection point exists and attempts to connect
    /// to the point if it exists.
    /// </summary>
    private void Init()
    {
      System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionpoint = null;
      // Interface id of the outgoing event interface whose connection point is requested from the
      // container.
      Guid eventGuid = new Guid(new byte[] { 43, 154, 158, 239, 113, 176, 84, 74, 180, 44, 43, 245, 52, 218, 9, 156 });
      // If this throws, m_ConnectionPoint stays null, so the next add calls Init again.
      m_ConnectionPointContainer.FindConnectionPoint(ref eventGuid, out connectionpoint);
      m_ConnectionPoint = connectionpoint;
      // A fresh list on every Init. Init runs only while m_ConnectionPoint is null, which is
      // before the first add and after the last sink of any event was removed.
      m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    /// <summary>
    /// Method call to attach a delegate to the _IModule7000Events2.DisconnectedFromModule event.
    /// </summary>
    public void  add_DisconnectedFromModule(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_DisconnectedFromModuleEventHandler handler)
    {
      // Every add and remove method locks this same object, so Init, Advise, Unadvise and list
      // changes never interleave between threads.
      System.Threading.Monitor.Enter(this);
      try
      {
        // Connect lazily on the first subscription, or again after the last remove released the
        // point.
        if (m_ConnectionPoint == null)
        {
          Init();
        }
        // Each handler gets its own sink and cookie, so one handler added twice holds two advised
        // sinks.
        Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper sinkhelper = new Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper();
        int dwCookie = 0;
        // If Advise throws, the sink is not recorded and finally still releases the lock.
        m_ConnectionPoint.Advise(sinkhelper, out dwCookie);
        sinkhelper.m_dwCookie = dwCookie;
        sinkhelper.m_DisconnectedFromModuleDelegate = handler;
        // The list is shared by all seven events, not kept per event.
        m_aEventSinkHelpers.Add(sinkhelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to remove a delegate from the DisconnectedFromModule event.
    /// </summary>
    public void  remove_DisconnectedFromModule(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_DisconnectedFromModuleEventHandler handler)
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        /// Make sure we did not release our COM reference.
        if (m_aEventSinkHelpers != null)
        {
          /// Look for the SinkHelper with this delegate attached to it.
          int count = m_aEventSinkHelpers.Count;
          // Reading by index up to the old count is sound only because the loop breaks right after
          // RemoveAt.
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            // Sinks for other events leave this field null and are skipped. Delegate Equals
            // compares target and method, so a separately created delegate for the same method
            // matches. A null handler never matches, so removing null does nothing.
            if (sinkhelper.m_DisconnectedFromModuleDelegate != null && sinkhelper.m_DisconnectedFromModuleDelegate.Equals(handler) == true)
            {
              /// We found the sinkhelper with this delegate attached to it.
              /// Unadvise this delegate/sinkhelper.
              m_aEventSinkHelpers.RemoveAt(index);
              // The cookie returned by Advise identifies this sink to the connection point.
              m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
              // count was read before RemoveAt, so 1 means no sink for any event remains.
              if (count == 1)
              {
                // With no sinks left the point is released. The next add finds it null and calls
                // Init again.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                // A null list turns later removes into no-ops until the next add.
                m_aEventSinkHelpers = null;
              }
              // Only the first matching sink is removed, so a handler added twice needs two
              // removes.
              break;
            }
          }
        }
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to attach a delegate to the _IModule7000Events2.ConnectedToModule event.
    /// </summary>
    public void  add_ConnectedToModule(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ConnectedToModuleEventHandler handler)
    {
      // Same steps as add_DisconnectedFromModule, storing the handler in
      // m_ConnectedToModuleDelegate.
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint == null)
        {
          Init();
        }
        Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper sinkhelper = new Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper();
        int dwCookie = 0;
        m_ConnectionPoint.Advise(sinkhelper, out dwCookie);
        sinkhelper.m_dwCookie = dwCookie;
        sinkhelper.m_ConnectedToModuleDelegate = handler;
        m_aEventSinkHelpers.Add(sinkhelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to remove a delegate from the ConnectedToModule event.
    /// </summary>
    public void  remove_ConnectedToModule(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ConnectedToModuleEventHandler handler)
    {
      // Same steps as remove_DisconnectedFromModule. Only sinks holding a ConnectedToModule
      // handler can match.
      System.Threading.Monitor.Enter(this);
      try
      {
        /// Make sure we did not release our COM reference.
        if (m_aEventSinkHelpers != null)
        {
          /// Look for the SinkHelper with this delegate attached to it.
          int count = m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            if (sinkhelper.m_ConnectedToModuleDelegate != null && sinkhelper.m_ConnectedToModuleDelegate.Equals(handler) == true)
            {
              /// We found the sinkhelper with this delegate attached to it.
              /// Unadvise this delegate/sinkhelper.
              m_aEventSinkHelpers.RemoveAt(index);
              m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
              if (count == 1)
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
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to attach a delegate to the _IModule7000Events2.ModuleChanged event.
    /// </summary>
    public void  add_ModuleChanged(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ModuleChangedEventHandler handler)
    {
      // Same steps as add_DisconnectedFromModule, storing the handler in m_ModuleChangedDelegate.
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint == null)
        {
          Init();
        }
        Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper sinkhelper = new Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper();
        int dwCookie = 0;
        m_ConnectionPoint.Advise(sinkhelper, out dwCookie);
        sinkhelper.m_dwCookie = dwCookie;
        sinkhelper.m_ModuleChangedDelegate = handler;
        m_aEventSinkHelpers.Add(sinkhelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to remove a delegate from the ModuleChanged event.
    /// </summary>
    public void  remove_ModuleChanged(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ModuleChangedEventHandler handler)
    {
      // Same steps as remove_DisconnectedFromModule. Only sinks holding a ModuleChanged handler
      // can match.
      System.Threading.Monitor.Enter(this);
      try
      {
        /// Make sure we did not release our COM reference.
        if (m_aEventSinkHelpers != null)
        {
          /// Look for the SinkHelper with this delegate attached to it.
          int count = m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            if (sinkhelper.m_ModuleChangedDelegate != null && sinkhelper.m_ModuleChangedDelegate.Equals(handler) == true)
            {
              /// We found the sinkhelper with this delegate attached to it.
              /// Unadvise this delegate/sinkhelper.
              m_aEventSinkHelpers.RemoveAt(index);
              m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
              if (count == 1)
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
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to attach a delegate to the _IModule7000Events2.ModuleNotPresent event.
    /// </summary>
    public void  add_ModuleNotPresent(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ModuleNotPresentEventHandler handler)
    {
      // Same steps as add_DisconnectedFromModule, storing the handler in
      // m_ModuleNotPresentDelegate.
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint == null)
        {
          Init();
        }
        Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper sinkhelper = new Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper();
        int dwCookie = 0;
        m_ConnectionPoint.Advise(sinkhelper, out dwCookie);
        sinkhelper.m_dwCookie = dwCookie;
        sinkhelper.m_ModuleNotPresentDelegate = handler;
        m_aEventSinkHelpers.Add(sinkhelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }

    /// <summary>
    /// Method call to remove a delegate from the ModuleNotPresent event.
    /// </summary>
    public void  remove_ModuleNotPresent(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ModuleNotPresentEventHandler handler)
    {
      // Same steps as remove_DisconnectedFromModule. Only sinks holding a ModuleNotPresent handler
      // can match.
      System.Threading.Monitor.Enter(this);
      try
      {
        /// Make sure we did not release our COM reference.
        if (m_aEventSinkHelpers != null)
        {
          /// Look for the SinkHelper with this delegate attached to it.
          int count = m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            if (sinkhelper.m_ModuleNotPresentDelegate != null && sinkhelper.m_ModuleNotPresentDelegate.Equals(handler) == true)
            {
              /// We found the sinkhelper with this delegate attached to it.
              /// Unadvise this delegate/sinkhelper.
              m_aEventSinkHelpers.RemoveAt(index);
              m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
              if (count == 1)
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
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to attach a delegate to the _IModule7000Events2.ConnectingToModule event.
    /// </summary>
    public void  add_ConnectingToModule(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ConnectingToModuleEventHandler handler)
    {
      // Same steps as add_DisconnectedFromModule, storing the handler in
      // m_ConnectingToModuleDelegate.
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint == null)
        {
          Init();
        }
        Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper sinkhelper = new Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper();
        int dwCookie = 0;
        m_ConnectionPoint.Advise(sinkhelper, out dwCookie);
        sinkhelper.m_dwCookie = dwCookie;
        sinkhelper.m_ConnectingToModuleDelegate = handler;
        m_aEventSinkHelpers.Add(sinkhelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to remove a delegate from the ConnectingToModule event.
    /// </summary>
    public void  remove_ConnectingToModule(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_ConnectingToModuleEventHandler handler)
    {
      // Same steps as remove_DisconnectedFromModule. Only sinks holding a ConnectingToModule
      // handler can match.
      System.Threading.Monitor.Enter(this);
      try
      {
        /// Make sure we did not release our COM reference.
        if (m_aEventSinkHelpers != null)
        {
          /// Look for the SinkHelper with this delegate attached to it.
          int count = m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            if (sinkhelper.m_ConnectingToModuleDelegate != null && sinkhelper.m_ConnectingToModuleDelegate.Equals(handler) == true)
            {
              /// We found the sinkhelper with this delegate attached to it.
              /// Unadvise this delegate/sinkhelper.
              m_aEventSinkHelpers.RemoveAt(index);
              m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
              if (count == 1)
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
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to attach a delegate to the _IModule7000Events2.SourceModeStopped event.
    /// </summary>
    public void  add_SourceModeStopped(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SourceModeStoppedEventHandler handler)
    {
      // Same steps as add_DisconnectedFromModule, storing the handler in
      // m_SourceModeStoppedDelegate.
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint == null)
        {
          Init();
        }
        Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper sinkhelper = new Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper();
        int dwCookie = 0;
        m_ConnectionPoint.Advise(sinkhelper, out dwCookie);
        sinkhelper.m_dwCookie = dwCookie;
        sinkhelper.m_SourceModeStoppedDelegate = handler;
        m_aEventSinkHelpers.Add(sinkhelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to remove a delegate from the SourceModeStopped event.
    /// </summary>
    public void  remove_SourceModeStopped(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SourceModeStoppedEventHandler handler)
    {
      // Same steps as remove_DisconnectedFromModule. Only sinks holding a SourceModeStopped
      // handler can match.
      System.Threading.Monitor.Enter(this);
      try
      {
        /// Make sure we did not release our COM reference.
        if (m_aEventSinkHelpers != null)
        {
          /// Look for the SinkHelper with this delegate attached to it.
          int count = m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            if (sinkhelper.m_SourceModeStoppedDelegate != null && sinkhelper.m_SourceModeStoppedDelegate.Equals(handler) == true)
            {
              /// We found the sinkhelper with this delegate attached to it.
              /// Unadvise this delegate/sinkhelper.
              m_aEventSinkHelpers.RemoveAt(index);
              m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
              if (count == 1)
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
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to attach a delegate to the _IModule7000Events2.VflStopped event.
    /// </summary>
    public void  add_VflStopped(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_VflStoppedEventHandler handler)
    {
      // Same steps as add_DisconnectedFromModule, storing the handler in m_VflStoppedDelegate.
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint == null)
        {
          Init();
        }
        Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper sinkhelper = new Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_SinkHelper();
        int dwCookie = 0;
        m_ConnectionPoint.Advise(sinkhelper, out dwCookie);
        sinkhelper.m_dwCookie = dwCookie;
        sinkhelper.m_VflStoppedDelegate = handler;
        m_aEventSinkHelpers.Add(sinkhelper);
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Method call to remove a delegate from the VflStopped event.
    /// </summary>
    public void remove_VflStopped(Ralsanex.Otdr.Module7000.Interop._IModule7000Events2_VflStoppedEventHandler handler)
    {
      // Same steps as remove_DisconnectedFromModule. Only sinks holding a VflStopped handler can
      // match.
      System.Threading.Monitor.Enter(this);
      try
      {
        /// Make sure we did not release our COM reference.
        if (m_aEventSinkHelpers != null)
        {
          /// Look for the SinkHelper with this delegate attached to it.
          int count = m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            if (sinkhelper.m_VflStoppedDelegate != null && sinkhelper.m_VflStoppedDelegate.Equals(handler) == true)
            {
              /// We found the sinkhelper with this delegate attached to it.
              /// Unadvise this delegate/sinkhelper.
              m_aEventSinkHelpers.RemoveAt(index);
              m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
              if (count == 1)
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
        System.Threading.Monitor.Exit(this);
      }
    }
    
    /// <summary>
    /// Unadvises all sinks, releases the connection point and suppresses finalization.
    /// </summary>
    public void Dispose()
    {
        Cleanup();
        System.GC.SuppressFinalize(this);
    }

    ~_IModule7000Events2_EventProvider()
    {
      try
      {
        Cleanup();
      }
      catch (Exception)
      {
      }
    }

    private void Cleanup()
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (m_ConnectionPoint != null)
        {
          int count = m_aEventSinkHelpers.Count;
          for (int index = 0; index < count; ++index)
          {
            _IModule7000Events2_SinkHelper sinkhelper = (_IModule7000Events2_SinkHelper)m_aEventSinkHelpers[index];
            m_ConnectionPoint.Unadvise(sinkhelper.m_dwCookie);
          }
          System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
          m_ConnectionPoint = null;
          m_aEventSinkHelpers = null;
        }
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
}
}
