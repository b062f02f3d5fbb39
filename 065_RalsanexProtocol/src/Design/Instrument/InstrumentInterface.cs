using System;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.Instrument
{
  /// <summary>
  /// This class is the base class for all Protocol instrument interfaces.  It provides the instance reference counting semantics used 
  /// by all interface specific classes.
  /// </summary>
  public class InstrumentInterface : MarshalByRefObject
  {
    #region Data

    /// <summary>
    /// Handlers subscribed to the NotifyObjectChanged event.
    /// </summary>
    public NotifyObjectChangedEventHandler onNotifyObjectHandler;
    /// <summary>
    /// Handlers subscribed to the NotifyObjectChanged2 event.
    /// </summary>
    public NotifyObjectChangedEventHandler onNotifyObjectHandler2;
    /// <summary>
    /// Handler subscribed to the NotificationEvent event.
    /// </summary>
    public NotificationEventHandler onNotificationEventHandler;
    /// <summary>
    /// Handler subscribed to the NotificationBaseObjectChangedEvent event.
    /// </summary>
    public NotificationEventHandler onNotificationBaseObjectChangedEventHandler;
    /// <summary>
    /// This object stores the protocol instrument instance by reference.
    /// </summary>
    protected ProtocolInstrument m_instrumentInstance = null;
    /// <summary>
    /// This object stores the interface instance by reference.
    /// </summary>
    protected BaseObject m_interfaceInstance = null;
    /// <summary>
    /// This object stores the instance path.
    /// </summary>
    protected string m_path = String.Empty;
    /// <summary>
    /// This object stores the number of instances handed out for this elvoVex instance.
    /// </summary>
    protected int m_referenceCounter = 0;
    /// <summary>
    /// This object determines if this instance is bound to the notification manages so that it can do <seealso cref="Release(InstrumentInterface)"/> message.
    /// </summary>
    protected bool m_boundToNotificationManager = false;
    /// <summary>
    /// These hold the most recent argument from each instrument notification. A handler that
    /// subscribes later is replayed that last state straight away.
    /// </summary>
    private NotifyObjectChangedEventArgs m_lastNotifyObjectChangedArgs = null;
    private NotifyObjectChangedEventArgs m_lastNotifyObjectChanged2Args = null;
    #endregion

    #region Constructors

    /// <summary>
    /// This constructor intentionally has nothing in it.  It is intended to prohibit
    /// direct instantiation of an object of this type.
    /// </summary>
    public InstrumentInterface()
    {
    }

    /// <summary>
    /// Resets the static state shared by all instrument interfaces.
    /// </summary>
    public static void Reinitialize()
    {
      // This creates a fresh mutex and clears the global error callback. Any thread still waiting
      // on the old mutex is not released by the new one.
      s_mutex = new System.Threading.Mutex();
      s_communicationErrorHandler = null;
    }
    #endregion

    #region Event handling support

    /// <summary>
    /// This event will notify via the delegate if one or any of the subscribed instance's attributes have changed in the Protocol instrument. <note>You must subscribe to this event <u>after</u> calling the instrument's Refresh member. Otherwise, this event will not be certain it points to a valid instance.</note>
    /// The callback will have an NotifyObjectChangedEventArgs event object, which contains a flag to define if the instance itself went away and
    /// the reason why.
    /// </summary>
    public event NotifyObjectChangedEventHandler NotifyObjectChanged
    {
      add
      {
        // Subscribing is only allowed once Request has bound this instance to the notification
        // manager. Blind requests, which leave it unbound, therefore cannot subscribe.
        if (!m_boundToNotificationManager)
        {
          throw new NotSupportedException("Cannot register for a notification if the InstrumentInterface is not bound to the notification manager.");
        }
        // Only the first subscriber hooks the instrument event, so the instrument side is wired
        // once however many handlers are added.
        if (onNotifyObjectHandler == null)
        {
          if (m_instrumentInstance != null && m_interfaceInstance != null)
          {
            m_interfaceInstance.BaseNotifyUpdate += m_interfaceInstance_BaseNotifyUpdate;
          }
        }
        else
        {
          // A later subscriber is called synchronously with the cached last argument before it is
          // added. This way it does not miss a state that was already reported.
          if (m_lastNotifyObjectChangedArgs != null)
          {
            value(this, m_lastNotifyObjectChangedArgs);
          }
        }
        onNotifyObjectHandler += value;
      }
      remove
      {
        // When the last handler leaves, the cached argument is cleared and the instrument event is
        // unhooked. A new subscriber after that starts without a replay.
        onNotifyObjectHandler -= value;
        if (onNotifyObjectHandler == null)
        {
          m_lastNotifyObjectChangedArgs = null;
          if (m_instrumentInstance != null && m_interfaceInstance != null)
          {
            m_interfaceInstance.BaseNotifyUpdate -= m_interfaceInstance_BaseNotifyUpdate;
          }
        }
      }
    }

    /// <summary>
    /// This event will notify via the delegate if one or any of the subscribed instance's attributes have changed in the Protocol instrument. <note>You must subscribe to this event <u>after</u> calling the instrument's Refresh member. Otherwise, this event will not be certain it points to a valid instance.</note>
    /// The callback will have an NotifyObjectChangedEventArgs event object, which contains a flag to define if the instance itself went away and
    /// the reason why.
    /// This event never qualifies mask attributes. This means it is always notified when other attributes are changed even if the event is unmasked. Masked events info is reported via event field but it does not affect event triggers.
    /// </summary>
    public event NotifyObjectChangedEventHandler NotifyObjectChanged2
    {
      add
      {
        if (!m_boundToNotificationManager)
        {
          throw new NotSupportedException("Cannot register for a notification if the InstrumentInterface is not bound to the notification manager.");
        }
        // This mirrors NotifyObjectChanged but hooks BaseObjectChanged and uses its own cache and
        // handler list.
        if (onNotifyObjectHandler2 == null)
        {
          if (m_instrumentInstance != null && m_interfaceInstance != null)
          {
            m_interfaceInstance.BaseObjectChanged += m_interfaceInstance_BaseObjectChanged;
          }
        }
        else
        {
          if (m_lastNotifyObjectChanged2Args != null)
          {
            value(this, m_lastNotifyObjectChanged2Args);
          }
        }
        onNotifyObjectHandler2 += value;
      }
      remove
      {
        onNotifyObjectHandler2 -= value;
        if (onNotifyObjectHandler2 == null)
        {
          m_lastNotifyObjectChanged2Args = null;
          if (m_instrumentInstance != null && m_interfaceInstance != null)
          {
            m_interfaceInstance.BaseObjectChanged -= m_interfaceInstance_BaseObjectChanged;
          }
        }
      }
    }

    #endregion

    #region Exposed Properties

    /// <summary>
    /// This method reports the instance of the protocol instance that is in use.
    /// </summary>
    public ProtocolInstrument InstrumentInstance
    {
      get { return m_instrumentInstance; }
    }
    /// <summary>
    /// This property reports the instance of the interface instance that is in use.
    /// </summary>
    public BaseObject InterfaceInstance
    {
      get { return m_interfaceInstance; }
    }
    /// <summary>
    /// Gets the instance path as stored in the flat path map related to the protocol
    /// instrument XML.
    /// </summary>
    public string Path
    {
      get { return m_path; }
    }

    /// <summary>
    /// This method reports the number of references currently make to this elvoVex instance.
    /// </summary>
    public int ReferenceCount
    {
      get { return m_referenceCounter; }
    }

    #endregion

    #region Library internal methods to manipulate entries in the .net framework environment

    internal class InstrumentInterfaceSponsor
    {

    }

    #endregion

    #region Communication/Transmission error handler

    private static CommunicationErrorHandler s_communicationErrorHandler = null;

    /// <summary>
    /// Global static instance of the communication error handler.
    /// </summary>
    public static Instrument.CommunicationErrorHandler CommunicationErrorCallback
    {
      get { return s_communicationErrorHandler; }
      set { s_communicationErrorHandler = value; }
    }

    #endregion

    #region Global Notification handling (Deprecated)

    /// <summary>
    /// Notification event handler.
    /// </summary>
    public delegate void NotificationEventHandler(NotifyObjectChangedEventHandler handler, object sender, object e);
    /// <summary>
    /// Notification event.
    /// </summary>
    public event NotificationEventHandler NotificationEvent
    {
      add
      {
        // Only the first handler is stored, so any later add is silently ignored while one is
        // present.
        if (onNotificationEventHandler == null)
        {
          onNotificationEventHandler += value;
        }
      }
      remove
      {
        // The relay handler is removed only when at most one NotifyObjectChanged subscriber
        // remains. This keeps the relay alive while other subscribers still depend on it.
        Delegate[] invocationList = null;
        if (onNotifyObjectHandler != null)
        {
          invocationList = onNotifyObjectHandler.GetInvocationList();
        }
        if (onNotificationEventHandler != null && (invocationList == null || invocationList.GetLength(0) <= 1))
        {
          onNotificationEventHandler -= value;
        }
      }
    }
    /// <summary>
    /// Callback associated with the interface object to propagate global notifications.
    /// </summary>
    public virtual void m_interfaceInstance_BaseNotifyUpdate(object sender, NotifyObjectChangedEventArgs e)
    {
      // The argument is cached even when no one is subscribed, so it can be replayed to the next
      // subscriber.
      m_lastNotifyObjectChangedArgs = e;
      NotifyObjectChangedEventHandler handler = onNotifyObjectHandler;
      NotificationEventHandler relay = onNotificationEventHandler;
      if (handler != null)
      {
        if (relay != null)
        {
          // Handlers are not called directly. The whole subscriber delegate is passed to the relay
          // handler, which decides how to invoke it.
          relay(handler, sender, e);
        }
      }
    }
    #endregion

    #region Global Notification2 handling

    /// <summary>
    /// Notification event handler.
    /// </summary>
    public event NotificationEventHandler NotificationBaseObjectChangedEvent
    {
      add
      {
        if (onNotificationBaseObjectChangedEventHandler == null)
        {
          onNotificationBaseObjectChangedEventHandler += value;
        }
      }
      remove
      {
        // This uses the same rule as NotificationEvent removal, counting NotifyObjectChanged2
        // subscribers.
        Delegate[] invocationList = null;
        if (onNotifyObjectHandler2 != null)
        {
          invocationList = onNotifyObjectHandler2.GetInvocationList();
        }
        if (onNotificationBaseObjectChangedEventHandler != null && (invocationList == null || invocationList.GetLength(0) <= 1))
        {
          onNotificationBaseObjectChangedEventHandler -= value;
        }
      }
    }
    /// <summary>
    /// Callback associated with the interface object to propagate global notifications.
    /// </summary>
    public void m_interfaceInstance_BaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
    {
      // The same caching and relay rule applies as for BaseNotifyUpdate, but for the second event.
      m_lastNotifyObjectChanged2Args = e;
      NotifyObjectChangedEventHandler handler = onNotifyObjectHandler2;
      NotificationEventHandler relay = onNotificationBaseObjectChangedEventHandler;
      if (handler != null)
      {
        if (relay != null)
        {
          relay(handler, sender, e);
        }
      }
    }
    #endregion

    #region Disposal code

    /// <summary>
    /// This method can be called by the programer or by the service to dispose
    /// an instance of this type.
    /// </summary>
    public virtual void Dispose()
    {
      // Dispose unhooks the instrument events and drops the references. It does not reset the
      // reference counter.
      if (m_interfaceInstance != null)
      {
        m_interfaceInstance.BaseNotifyUpdate -= m_interfaceInstance_BaseNotifyUpdate;
        m_interfaceInstance.BaseObjectChanged -= m_interfaceInstance_BaseObjectChanged;
      }
      m_instrumentInstance = null;
      m_path = null;
      m_interfaceInstance = null;
    }

    #endregion

    #region Reference counting and thread safety

    /// <summary>
    /// Mutex guarding the requests and releases of instrument interfaces.
    /// </summary>
    protected static System.Threading.Mutex s_mutex = new System.Threading.Mutex();

    /// <summary>
    /// This method handles request for an instance of an instrument interface. The instrument maintains reference counter for each interface requested. The instrument interface will be automatically bound to notification manager instance.
    /// </summary>
    /// <param name="instrumentInstance">Specify instance of protocol instrument that this instrument interface is associated with.</param>
    /// <param name="path">Specify path to the interface. You can often find it in the XML for Protocol-Instrument, paths are at the end of the XML.</param>
    /// <returns>Instance of an instrument interface or null if instrument interface with specified path is not present.</returns>
    public static InstrumentInterface Request(ProtocolInstrument instrumentInstance, string path)
    {
      return Request(instrumentInstance, path, true);
    }

    /// <summary>
    /// This method handles request for an instance of an instrument interface with specified type. The instrument maintains reference counter for each interface requested. The instrument interface will be automatically bound to notification manager instance.
    /// </summary>
    /// <param name="instrumentInstance">Specify instance of protocol instrument that this instrument interface is associated with.</param>
    /// <param name="path">Specify path to the interface. You can often find it in the XML for Protocol-Instrument, paths are at the end of the XML.</param>
    /// <param name="typeofWrapper">Type of the interface.</param>
    /// <returns>Instance of an instrument interface or null if instrument interface with specified path is not present.</returns> 
    public static InstrumentInterface Request(ProtocolInstrument instrumentInstance, string path, System.Type typeofWrapper)
    {
      return Request(instrumentInstance, path, true, typeof(InstrumentInterface), typeofWrapper);
    }

    /// <summary>
    /// This method handles request for an instance of an instrument interface. The instrument maintains reference counter for each interface requested.
    /// </summary>
    /// <param name="instrumentInstance">Specify instance of protocol instrument that this instrument interface is associated with.</param>
    /// <param name="path">Specify path to the interface. You can often find it in the XML for Protocol-Instrument, paths are at the end of the XML.</param>
    /// <param name="addToNotificationManager">Specify if the interface should be automatically bound to notification manager instance.</param>
    /// <returns>Instance of an instrument interface or null if instrument interface with specified path is not present.</returns>
    public static InstrumentInterface Request(ProtocolInstrument instrumentInstance, string path, bool addToNotificationManager)
    {
      return Request(instrumentInstance, path, addToNotificationManager, typeof(InstrumentInterface));
    }
    /// <summary>
    /// This method handles request for an instance of an instrument interface. The instrument maintains reference counter for each interface requested.
    /// </summary>
    /// <param name="instrumentInstance">Specify instance of protocol instrument that this instrument interface is associated with.</param>
    /// <param name="path">Specify path to the interface. You can often find it in the XML for Protocol-Instrument, paths are at the end of the XML.</param>
    /// <param name="addToNotificationManager">Specify if the interface should be automatically bound to notification manager instance.</param>
    /// <param name="typeofInstance">Specify an explicit type of the instrument interface that should be created for this path.</param>
    /// <returns>Instance of an instrument interface or null if instrument interface with specified path is not present.</returns>
    public static InstrumentInterface Request(ProtocolInstrument instrumentInstance, string path, bool addToNotificationManager, System.Type typeofInstance)
    {
      InstrumentInterface temp = null;
      if (instrumentInstance != null)
      {
        // One static mutex serializes every lookup, creation and reference-count change across all
        // interfaces. Without it, two callers could each create a wrapper for the same path. A
        // null instrument returns null without taking the lock.
        System.Threading.Mutex mutex = s_mutex;
        mutex.WaitOne();
        try
        {
          if (addToNotificationManager)
          {
            temp = request(instrumentInstance, path, typeofInstance);
            if (temp != null)
            {
              NotificationManager.Instance.Add(temp);
              // The instance is marked bound only after the manager has it, and this flag is what
              // allows event subscription.
              temp.m_boundToNotificationManager = true;
            }
          }
          else
          {
            temp = requestBlind(instrumentInstance, path, typeofInstance);
          }
        }
        finally
        {
          mutex.ReleaseMutex();
        }
      }
      return temp;
    }
    /// <summary>
    /// This method handles request for an instance of an instrument interface. The instrument maintains reference counter for each interface requested. The instrument interface will be automatically bound to notification manager instance.
    /// </summary>
    /// <param name="instrumentInstance">Specify instance of protocol instrument that this instrument interface is associated with.</param>
    /// <param name="path">Specify path to the interface. You can often find it in the XML for Protocol-Instrument, paths are at the end of the XML.</param>
    /// <param name="addToNotificationManager">Specify if the interface should be automatically bound to notification manager instance.</param>
    /// <param name="typeofInstance">Specify an explicit type of the instrument interface that should be created for this path.</param>
    /// <param name="typeofWrapper">Specify an explicit type of the base object containing the requested interface. This type must be derived from the base object.</param>
    /// <returns>Instance of an instrument interface or null if instrument interface with specified path is not present.</returns>
    public static InstrumentInterface Request(ProtocolInstrument instrumentInstance, string path, bool addToNotificationManager, System.Type typeofInstance, System.Type typeofWrapper)
    {
      InstrumentInterface temp = null;
      // A null instance type falls back to the base InstrumentInterface.
      if (typeofInstance == null)
      {
        typeofInstance = typeof(InstrumentInterface);
      }
      if (instrumentInstance != null)
      {
        System.Threading.Mutex mutex = s_mutex;
        mutex.WaitOne();
        try
        {
          if (addToNotificationManager)
          {
            temp = request(instrumentInstance, path, typeofInstance, typeofWrapper);
            if (temp != null)
            {
              NotificationManager.Instance.Add(temp, typeofWrapper);
              temp.m_boundToNotificationManager = true;
            }
          }
          else
          {
            temp = requestBlind(instrumentInstance, path, typeofInstance, typeofWrapper);
          }
        }
        finally
        {
          mutex.ReleaseMutex();
        }
      }
      return temp;
    }
    /// <summary>
    /// This method handles request for an instance of an instrument interface. The instrument maintains reference counter for each interface requested. The instrument interface will be automatically bound to notification manager instance.
    /// </summary>
    /// <param name="instrumentInstance">Specify instance of protocol instrument that this instrument interface is associated with.</param>
    /// <param name="typeofInstance">Specify an explicit type of the instrument interface that should be created for this path.</param>
    /// <param name="typeofWrapper">Specify an explicit type of the base object containing the requested interface. This type must be derived from the base object.</param>
    /// <param name="interfaceInstance">Specify interface instance of the base object containing the requested interface. This object must implement methods defined in base object class.</param>
    /// <returns>Instance of an instrument interface or null if instrument interface with specified interface instance is not present.</returns>
    public static InstrumentInterface Request(ProtocolInstrument instrumentInstance, System.Type typeofInstance, System.Type typeofWrapper, MarshalByRefObject interfaceInstance)
    {
      InstrumentInterface temp = null;
      if (typeofInstance == null)
      {
        typeofInstance = typeof(InstrumentInterface);
      }
      if (instrumentInstance != null)
      {
        System.Threading.Mutex mutex = s_mutex;
        mutex.WaitOne();
        try
        {
          // This overload always binds to the notification manager and looks the wrapper up by the
          // interface object's hash code instead of a path.
          temp = request(instrumentInstance, typeofInstance, typeofWrapper, interfaceInstance);
          if (temp != null)
          {
            NotificationManager.Instance.Add(temp, typeofWrapper);
            temp.m_boundToNotificationManager = true;
          }
        }
        finally
        {
          mutex.ReleaseMutex();
        }
      }
      return temp;
    }

    /// <summary>
    /// This method releases an instance of an instrument interface. It decrements the reference counter related to this interface.
    /// </summary>
    /// <param name="instrumentInterface">Specify valid instance of the instrument interface.</param>
    public static void Release(InstrumentInterface instrumentInterface)
    {
      // An unbound instance is disposed at once with no counting. A bound one is removed from the
      // manager when its count reaches zero, and a count already at zero still goes through
      // removal.
      System.Threading.Mutex mutex = s_mutex;
      mutex.WaitOne();
      try
      {
        if (instrumentInterface != null)
        {
          if (instrumentInterface.m_boundToNotificationManager)
          {
            instrumentInterface.m_referenceCounter--;
            if (instrumentInterface.m_referenceCounter <= 0)
            {
              NotificationManager.Instance.Remove(instrumentInterface);
            }
          }
          else
          {
            instrumentInterface.Dispose();
          }
        }
      }
      finally
      {
        mutex.ReleaseMutex();
      }
    }

    #endregion

    #region Helper Functions

    /// <summary>
    /// This function performs an inquiry to find an instance of the interface
    /// object that is already referenced by the instance path, if not found, it 
    /// will create a new instance and return it.  If the object is found in the
    /// elvoVexManager, then the reference counter for of the interface will be 
    /// incremented.  
    /// <para>
    /// If the instance is created by this method, it will always have a 
    /// reference count of one.
    /// </para>
    /// </summary>
    /// <param name="instrumentInstance">
    /// This instance of a Protocol instance defines which Protocol-Instrument instance 
    /// we are getting an instance from and should be supplied.
    /// </param>
    /// <param name="path">
    /// This object is the path as defined by the Protocol-Instrument XML file and 
    /// provided by the service readme file.
    /// </param>
    /// <param name="typeofInstance">This parameter defines the type of the InstrumentInterface object that needs to be created.</param>
    /// <returns>
    /// If successful, an initialized object is returned, the reference counter is 
    /// incremented and a value other than null is returned.  If unsuccessful, null 
    /// is returned.
    /// </returns>
    protected static InstrumentInterface request(ProtocolInstrument instrumentInstance, string path, System.Type typeofInstance)
    {
      // If the manager already holds a wrapper for this path, it is reused and only its count is
      // raised. A new wrapper starts at 0 and leaves with a count of 1.
      InstrumentInterface retInstance = NotificationManager.Instance.GetInstrumentInterface(path);
      MarshalByRefObject comInterface = null;
      if (retInstance == null)
      {
        retInstance = createInstance(instrumentInstance, path, typeofInstance);
        // If the path has no interface on the instrument, null is returned before counting, so the
        // new wrapper is discarded.
        if ((comInterface = retInstance.InstrumentInstance.GetInterfaceInstance(path) as MarshalByRefObject) == null) { return null; }
        retInstance.m_interfaceInstance = (BaseObject)comInterface;
      }
      retInstance.m_referenceCounter++;
      return retInstance;
    }
    /// <summary>
    /// This function performs an inquiry to find an instance of the interface
    /// object that is already referenced by the instance path, if not found, it 
    /// will create a new instance and return it.  If the object is found in the
    /// elvoVexManager, then the reference counter for of the interface will be 
    /// incremented.  
    /// <para>
    /// If the instance is created by this method, it will always have a 
    /// reference count of one.
    /// </para>
    /// </summary>
    /// <param name="instrumentInstance">
    /// This instance of a Protocol instance defines which Protocol-Instrument instance 
    /// we are getting an instance from and should be supplied.
    /// </param>
    /// <param name="path">
    /// This object is the path as defined by the Protocol-Instrument XML file and 
    /// provided by the service readme file.
    /// </param>
    /// <param name="typeofInstance">This parameter defines the type of the InstrumentInterface object that needs to be created.</param>
    /// <param name="typeofWrapper">This parameter defines the type of the wrapper class of the interface object (e.g. BaseAmbient, BaseStreamDevice). It must be derived from the base.</param>
    /// <returns>
    /// If successful, an initialized object is returned, the reference counter is 
    /// incremented and a value other than null is returned.  If unsuccessful, null 
    /// is returned.
    /// </returns>
    protected static InstrumentInterface request(ProtocolInstrument instrumentInstance, string path, System.Type typeofInstance, System.Type typeofWrapper)
    {
      InstrumentInterface retInstance = NotificationManager.Instance.GetInstrumentInterface(path, typeofWrapper);
      MarshalByRefObject comInterface = null;
      if (retInstance == null)
      {
        retInstance = createInstance(instrumentInstance, path, typeofInstance);
        if ((comInterface = retInstance.InstrumentInstance.GetInterfaceInstance(path, typeofWrapper) as MarshalByRefObject) == null) { return null; }
        retInstance.m_interfaceInstance = (BaseObject)comInterface;
      }
      retInstance.m_referenceCounter++;
      return retInstance;
    }


    /// <summary>
    /// This function performs an inquiry to find an instance of the interface
    /// object that is already referenced by the instance hash code, if not found, it 
    /// will create a new instance and return it.  If the object is found in the
    /// elvoVexManager, then the reference counter for of the interface will be 
    /// incremented.  
    /// <para>
    /// If the instance is created by this method, it will always have a 
    /// reference count of one.
    /// </para>
    /// </summary>
    /// <param name="instrumentInstance">
    /// This instance of a Protocol instance defines which Protocol-Instrument instance 
    /// we are getting an instance from and should be supplied.
    /// </param>
    /// <param name="interfaceInstance">
    /// This object is the interface instance generated by the service and should implement interface in the base object class.
    /// </param>
    /// <param name="typeofInstance">This parameter defines the type of the InstrumentInterface object that needs to be created.</param>
    /// <param name="typeofWrapper">This parameter defines the type of the wrapper class of the interface object (e.g. BaseAmbient, BaseStreamDevice). It must be derived from the base.</param>
    /// <returns>
    /// If successful, an initialized object is returned, the reference counter is 
    /// incremented and a value other than null is returned.  If unsuccessful, null 
    /// is returned.
    /// </returns>
    protected static InstrumentInterface request(ProtocolInstrument instrumentInstance, System.Type typeofInstance, System.Type typeofWrapper, MarshalByRefObject interfaceInstance)
    {
      InstrumentInterface retInstance = null;
      if (interfaceInstance != null)
      {
        // Wrappers are matched by GetHashCode of the interface object. Two distinct objects with
        // the same hash code would share a wrapper.
        retInstance = NotificationManager.Instance.GetInstrumentInterface(interfaceInstance.GetHashCode(), typeofWrapper);
        if (retInstance == null)
        {
          // A wrapper created this way has an empty path.
          retInstance = createInstance(instrumentInstance, String.Empty, typeofInstance);
          retInstance.m_interfaceInstance = (BaseObject)interfaceInstance;
        }
        retInstance.m_referenceCounter++;
      }
      return retInstance;
    }

    /// <summary>
    /// This method is the same as the <seealso cref="Request(ProtocolInstrument instrumentInstance, string path) Request"/> except the 
    /// created instance will no be added to management by the elvoVexManager.  It is intented to support
    /// the BtXpress.BTXpressAutomationWithAsyncEvents because the way asynchronous events are synthesized may not be 
    /// manageable using the _synchronous_ mechanisms developed for the elvoVex PC Node. The Path and the initialized 
    /// instance of the elvoVex object is the only purpose of this call.  Addition to the management of the 
    /// elvoVex Manager may have unintended effect on the indivudual use of objects created using this method.
    /// </summary>
    /// <param name="instrumentInstance">
    /// This instance of a Protocol instance defines which Protocol-Instrument instance 
    /// we are getting an instance from and should be supplied.
    /// </param>
    /// <param name="path">
    /// This object is the path as defined by the Protocol-Instrument XML file and 
    /// provided by the service readme file.
    /// </param>
    /// <param name="typeofInstance">This parameter defines the type of the InstrumentInterface object that needs to be created.</param>
    /// <returns>
    /// If successful, an initialized object is returned and a value other than null is returned.  If unsuccessful, null
    /// is returned.
    /// </returns>
    protected static InstrumentInterface requestBlind(ProtocolInstrument instrumentInstance, string path, System.Type typeofInstance)
    {
      InstrumentInterface retInstance = createInstance(instrumentInstance, path, typeofInstance);
      // The lookup uses the path stored by createInstance. The wrapper is never counted or
      // registered, so each call yields a separate instance.
      retInstance.m_interfaceInstance = (BaseObject)retInstance.InstrumentInstance.GetInterfaceInstance(retInstance.m_path);
      retInstance.m_boundToNotificationManager = false;
      if (retInstance.InterfaceInstance == null) { return null; }
      return retInstance;
    }

    /// <summary>
    /// This method is the same as the <seealso cref="Request(ProtocolInstrument instrumentInstance, string path) Request"/> except the 
    /// created instance will no be added to management by the elvoVexManager.  It is intented to support
    /// the BtXpress.BTXpressAutomationWithAsyncEvents because the way asynchronous events are synthesized may not be 
    /// manageable using the _synchronous_ mechanisms developed for the elvoVex PC Node. The Path and the initialized 
    /// instance of the elvoVex object is the only purpose of this call.  Addition to the management of the 
    /// elvoVex Manager may have unintended effect on the indivudual use of objects created using this method.
    /// </summary>
    /// <param name="instrumentInstance">
    /// This instance of a Protocol instance defines which Protocol-Instrument instance 
    /// we are getting an instance from and should be supplied.
    /// </param>
    /// <param name="path">
    /// This object is the path as defined by the Protocol-Instrument XML file and 
    /// provided by the service readme file.
    /// </param>
    /// <param name="typeofInstance">This parameter defines the type of the InstrumentInterface object that needs to be created.</param>
    /// <param name="typeofWrapper">This parameter defines the type of the wrapper class of the interface object (e.g. BaseAmbient, BaseStreamDevice). It must be derived from the base.</param>
    /// <returns>
    /// If successful, an initialized object is returned and a value other than null is returned.  If unsuccessful, null
    /// is returned.
    /// </returns>
    protected static InstrumentInterface requestBlind(ProtocolInstrument instrumentInstance, string path, Type typeofInstance, Type typeofWrapper)
    {
      InstrumentInterface retInstance = createInstance(instrumentInstance, path, typeofInstance);
      // This is the same as the blind request above but resolves the interface through the wrapper
      // type.
      retInstance.m_interfaceInstance = (BaseObject)retInstance.InstrumentInstance.GetInterfaceInstance(retInstance.m_path, typeofWrapper);
      retInstance.m_boundToNotificationManager = false;
      if (retInstance.InterfaceInstance == null) { return null; }
      return retInstance;
    }

    /// <summary>
    /// This method will create the InstrumentInterface instance with request instrument 
    /// instance and path and set it as initialized to the InstrumentInterface parameters.  It is up
    /// to the caller to determine when to intialize the interface instance.  
    /// </summary>
    /// <param name="instrumentInstance">
    /// This instance of a Protocol instance defines which Protocol-Instrument instance 
    /// we are getting an instance from and should be supplied.
    /// </param>
    /// <param name="path">
    /// This object is the path as defined by the Protocol-Instrument XML file and 
    /// provided by the service readme file.
    /// </param>
    /// <param name="typeofInstance">This parameter defines the type of the InstrumentInterface object that needs to be created.</param>
    /// <returns>
    /// An instance of the InstrumentInterface object or null if not successful.
    /// </returns>
    protected static InstrumentInterface createInstance(ProtocolInstrument instrumentInstance, string path, System.Type typeofInstance)
    {
      InstrumentInterface interfaceInstance = null;
      try
      {
        // The type must have a public parameterless constructor and derive from
        // InstrumentInterface. Otherwise the exception is caught and null is returned.
        interfaceInstance = (InstrumentInterface)Activator.CreateInstance(typeofInstance);
        
        if (interfaceInstance == null)
        {
          throw new ArgumentException("Invalid type of InstrumentInstance requested");
        }
        interfaceInstance.m_instrumentInstance = instrumentInstance;
        interfaceInstance.m_path = path;
      }
      catch (Exception e)
      {
        // The assert condition is true, so it never fires. Failures surface only as a null return.
        System.Diagnostics.Debug.Assert(true, "createInstance failed : " + e.ToString());
      }
      return interfaceInstance;
    }
    #endregion

  }
}
