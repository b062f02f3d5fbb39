#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Runtime.Remoting;
using Ralsanex.Protocol.Services;
using Ralsanex.Protocol.Services.Script.Recorder;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Implements the server part for the instrument public object which may be accessible
	/// through the application instrument interface.
	/// </summary>
	public class InstrumentInterface : IInstrumentInterface, IDisposable
	{

		

		#region Private members

		/// <summary>
		/// One process-wide mutex serialises every Request and Release, so the shared lookup and
		/// reference counts are never updated from two threads at once.
		/// </summary>
		protected static Mutex s_mutex = new Mutex();
		protected EventHandler onNotifyObjectHandler;
		protected Instrument m_instrumentInstance = null;
		protected BaseObject m_interfaceInstance = null;
		protected string m_path = string.Empty;
		/// <summary>
		/// Counts Request calls that share one bound wrapper; Release removes it from the
		/// notification manager when the count reaches zero.
		/// </summary>
		protected int m_referenceCounter = 0;
		protected bool m_boundToNotificationManager = false;
		protected RecorderProxy m_recorderProxy = null;
		#endregion

		#region Construct / Destruct 

		protected InstrumentInterface()
		{
		}
		#endregion 

		#region Public properties

		/// <summary>
		/// Event triggered when this object or one of its children has changed
		/// </summary>
		public event EventHandler NotifyObjectChanged
		{
			add
			{
				// Only wrappers shared through the notification manager can raise this event;
				// wrappers requested without binding throw instead.
				if (m_boundToNotificationManager == false)
				{
					throw new NotSupportedException("Cannot register for a notification if the object is not bound to the notification manager");
				}

				if (onNotifyObjectHandler == null)
				{
					this.m_interfaceInstance.BaseNotifyUpdate += new EventHandler(m_interfaceInstance_BaseNotifyUpdate);
				}

				onNotifyObjectHandler += value;
			}
			remove
			{
				onNotifyObjectHandler -= value;

				// Checks the instance for null because Dispose clears it, and removal must not
				// throw after that.
				if (onNotifyObjectHandler == null && this.m_interfaceInstance != null)
				{
					this.m_interfaceInstance.BaseNotifyUpdate -= new EventHandler(m_interfaceInstance_BaseNotifyUpdate);
				}
			}
		}

		/// <summary>
		/// Get/Set the instrument.
		/// </summary>
		public Instrument InstrumentInstance
		{
			get
			{
				return m_instrumentInstance;
			}
			set
			{
				// The check has no effect, since every value is assigned anyway.
				if ((m_instrumentInstance == null) || (m_instrumentInstance != value))
				{
					m_instrumentInstance = value;
				}
			}
		}

		/// <summary>
		/// Retrieves the object interface.
		/// </summary>
		public BaseObject InterfaceInstance
		{
			get
			{
				return m_interfaceInstance;
			}
		}

        /// <summary>
        /// Gets the recorder proxy.
        /// </summary>
        public RecorderProxy RecorderProxy
		{
			get
			{
				return m_recorderProxy;
			}
		}

		/// <summary>
		/// Gets/sets the path within the remote interface of a particular object instance.
		/// </summary>
		string IInstrumentInterface.Path
		{
			get
			{
				return m_path;
			}
			set
			{
				m_path = value;
			}
		}
		
		/// <summary>
		/// Gets the number of reference to the class.
		/// </summary>
		public int ReferenceCount
		{
			get
			{
				return m_referenceCounter;
			}
		}
		#endregion 

		#region Public methods

		protected void m_interfaceInstance_BaseNotifyUpdate(object sender, EventArgs e)
		{
			// If the local node event handler is not null, then raise the event
			Delegate[] eventHandlers = null;

			if (onNotifyObjectHandler != null)
				eventHandlers = onNotifyObjectHandler.GetInvocationList();

			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;
				Control syncControl;

				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					syncControl = d.Target as Control;

					// For cross-thread targets the call is queued only while the control is still
					// alive; a disposed control is dropped rather than invoked.
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						if ((syncControl != null) && !syncControl.IsDisposed)
						{
							syncTarget.BeginInvoke(d, p);
						}
					} // bug in Remoting fixed with proxy e.g. InstrumentInterface
					// somehow infinite recursion can happen after async call in Remoting context in ISync.BeginInvoke() execution, 
					// even with Control already disposed.
					else
					{ 
						EventHandler target = (EventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
		
					}
				}
			}
		}

		/// <summary>
		/// Standard dispose of the class.
		/// </summary>
		public virtual void Dispose()
		{
			// Only drops references; remote event hooks and manager registration are not undone
			// here.
			m_recorderProxy = null;
			m_instrumentInstance = null;
			m_path = null;
			m_interfaceInstance = null;
		}

		/// <summary>
		/// Requests an instance of InstrumentInterface
		/// </summary>
		/// <param name="instrumentInstance">Instrument containing the interface</param>
		/// <param name="path">Path of the interface</param>
		/// <returns>InstrumentInterface instance</returns>
		public static InstrumentInterface Request(Instrument instrumentInstance, string path)
		{
			return Request(instrumentInstance, path, true);
		}

        /// <summary>
        /// Requests an instance of InstrumentInterface
        /// </summary>
        /// <param name="instrumentInstance">Instrument containing the interface</param>
        /// <param name="path">Path of the interface</param>
        /// <returns>InstrumentInterface instance</returns>
        public static InstrumentInterface Request(Instrument instrumentInstance, string path, bool addToNotificationManager)
		{
			return Request(instrumentInstance, path, addToNotificationManager, typeof(InstrumentInterface));
		}
			
		/// <summary>
		/// Requests an instance of InstrumentInterface of specified type
		/// </summary>
		/// <param name="instrumentInstance">Instrument containing the interface</param>
		/// <param name="path">Path of the interface</param>
        /// <param name="typeofInstance">Specified type</param>
		/// <returns>InstrumentInterface instance of specified type</returns>
		public static InstrumentInterface Request(Instrument instrumentInstance, string path, bool addToNotificationManager, Type typeofInstance)
		{
			InstrumentInterface interfaceInstance = null;

			// The mutex is released even if request throws, so later callers do not block on it.
			s_mutex.WaitOne();

			try
			{
				if (addToNotificationManager)
				{
					interfaceInstance = request(instrumentInstance, path, typeofInstance);
				}
				else
				{
					interfaceInstance = requestBlind(instrumentInstance, path, typeofInstance);
				}
			}
			finally
			{
				s_mutex.ReleaseMutex();
			}

			return interfaceInstance;
		}

		/// <summary>
		/// Releases the interface instance
		/// </summary>
		/// <param name="instrumentInterface">Interface to release</param>
		public static void Release(InstrumentInterface instrumentInterface)
		{
			s_mutex.WaitOne();

			if (instrumentInterface != null)
			{
				if (instrumentInterface.m_boundToNotificationManager)
				{
					instrumentInterface.m_referenceCounter--;

					// Uses less than or equal so extra releases still remove the entry and do not
					// leave it registered.
					if (instrumentInterface.m_referenceCounter <= 0)
					{
						NotificationManager.Instance.Remove(instrumentInterface);
					}
				}
				else instrumentInterface.Dispose();
			}

			s_mutex.ReleaseMutex();
		}

		protected static InstrumentInterface request(Instrument instrumentInstance, string path, Type typeofInstance)
		{
			// Reuses a wrapper already registered under this path, so all callers of one path
			// share one wrapper and one remote reference.
			InstrumentInterface interfaceInstance = (InstrumentInterface) NotificationManager.Instance.GetInstrumentInterface(path);
			object remoteObjectReference = null;

			if (interfaceInstance == null)
			{
				interfaceInstance = createInstance(instrumentInstance, path, typeofInstance);
			
				remoteObjectReference = interfaceInstance.m_instrumentInstance.GetInterfaceInstance(path);

				// The new wrapper is dropped without being registered, and the caller receives
				// null.
				if (remoteObjectReference == null)
					return null;

				RecordableAttribute recordableAttribute = (RecordableAttribute) Attribute.GetCustomAttribute(remoteObjectReference.GetType(), typeof(RecordableAttribute), true);
				bool recordable;

				// Types without the attribute are recorded by default; only an explicit attribute
				// value other than Yes turns recording off.
				if (recordableAttribute == null)
				{
					recordable = true;
				}
				else
				{
					recordable = recordableAttribute.Equals(RecordableAttribute.Yes);
				}

				if (recordable)
				{
					// Calls go through the recorder proxy, so the script recorder can log them
					// against the object created by GetInterfaceInstance with this path.
					interfaceInstance.m_recorderProxy = new RecorderProxy(remoteObjectReference);

					ScriptRecorder.GenerateObjectAssignment(interfaceInstance.m_recorderProxy,
						(RecorderProxy)RemotingServices.GetRealProxy(interfaceInstance.m_instrumentInstance),
						"GetInterfaceInstance", 
						new object[] { path });

					interfaceInstance.m_interfaceInstance = (BaseObject)interfaceInstance.m_recorderProxy.GetTransparentProxy();
				}

				// Falls back to the raw remote object when recording is off.
				if (interfaceInstance.m_interfaceInstance == null)
				{
					interfaceInstance.m_interfaceInstance = (BaseObject) remoteObjectReference;
				}

				NotificationManager.Instance.Add(interfaceInstance);
				// Marks the wrapper shared only after it has been added, so Release knows to
				// decrement the count and not dispose it.
				interfaceInstance.m_boundToNotificationManager = true;
			}
			
			// Runs for both new and reused wrappers; a new one starts at 1.
			interfaceInstance.m_referenceCounter++;

			return interfaceInstance;
		}



		/// <summary>
		/// Creates a private, unshared wrapper each time; no recording and no reference counting
		/// apply.
		/// </summary>
		protected static InstrumentInterface requestBlind(Instrument instrumentInstance, string path, Type typeofInstance)
		{
			InstrumentInterface interfaceInstance = createInstance(instrumentInstance, path, typeofInstance);

			interfaceInstance.m_interfaceInstance = (BaseObject) interfaceInstance.m_instrumentInstance.GetInterfaceInstance(interfaceInstance.m_path);
			interfaceInstance.m_boundToNotificationManager = false;

			// A missing remote object yields null, and the created wrapper is discarded.
			if (interfaceInstance.m_interfaceInstance == null)
				return null;

			return interfaceInstance;			
		}

		protected static InstrumentInterface createInstance(Instrument instrumentInstance, string path, Type typeofInstance)
		{
			InstrumentInterface interfaceInstance = null;
			// Passing true allows the protected parameterless constructors of the derived
			// wrappers.
			interfaceInstance = (InstrumentInterface)Activator.CreateInstance(typeofInstance, true);
			
			if(interfaceInstance != null)
			{
				interfaceInstance.m_instrumentInstance = instrumentInstance;
				interfaceInstance.m_path = path;
			}

			return interfaceInstance;
		}
		#endregion
	}
}
