/*
 * Wraps a COM instrument object (comObject) so it can be used as a remotable .NET module
 * instrument. Operations and state reads are forwarded to the COM object when it is present, and
 * interface instances it returns are wrapped through the interface factory. Remote callers are
 * tracked by their GenuineChannels URI: they are added in OnGetInstrument and removed by Release
 * or when the channel reports a closed connection. COM events reach .NET subscribers through
 * weakly referencing sink classes. Dispose or the finalizer releases the COM object. Initialize
 * must run first, because it sets ObjectPaths.Instrument and initializes the factory before the
 * calling client is registered.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using Belikov.GenuineChannels;
using Belikov.GenuineChannels.DotNetRemotingLayer;
using Belikov.GenuineChannels.GenuineTcp;
using Belikov.GenuineChannels.TransportContext;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.RemoteControl.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5C60AABB-A3AF-46ea-82D7-D87F9CD8EE50")]
	public abstract partial class ProtocolInstrument : ModuleInstrument, IBaseProtocolInstrument, IDisposable, IInterfaceFactoryProvider
	{
		public static ProtocolInstrument Instance = null;

		/// <summary>
		/// Guards comObject lookups, the event delegate fields and their sink objects, and
		/// unregisterClient's walk over the factory instances. The client URI list is protected by
		/// its own SyncRoot instead.
		/// </summary>
		protected readonly object		syncRoot				= new object();
		public const string				InstrumentLoadingWithoutRegistryTag = "/InstrumentLoadingWithoutRegistry";

		protected string				m_moniker				= string.Empty;
		/// <summary>
		/// The underlying COM instrument. Forwarding members check it for null and then do nothing
		/// or return a default. Dispose and the finalizer release it, and Dispose clears it.
		/// </summary>
		protected IBaseProtocolInstrument comObject;
		/// <summary>
		/// Kept locally and set before the COM call is forwarded, so IsCriticalSection reflects the
		/// last Start/Stop call even when comObject is null.
		/// </summary>
		private bool					m_isCriticalSection		= false;
		/// <summary>
		/// Multicast list for InstrumentEvStateChanged. While it is non-empty, m_instrumentEvents
		/// holds the COM sink that feeds it.
		/// </summary>
		private InstrumentEvStateChangedEventHandler			m_instrumentEvStateChanged				= null;
		private ComInstrumentEvents m_instrumentEvents				= null;
		private InstrumentEvNotifyFwUpdateProgressChangedEventHandler m_instrumentEvNotifyFwUpdateProgressChanged	= null;
		private InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler m_instrumentEvNotifyPwUpUpdateProgressChanged = null;
		private InstrumentEvNotifyResumeUpdateProgressChangedEventHandler m_instrumentEvNotifyResumeUpdateProgressChanged = null;
		/// <summary>
		/// A single sink shared by the firmware, power-up and resume progress events. Whichever of
		/// those events is subscribed first creates it.
		/// </summary>
		private ComProtocolInstrumentEvents			m_protocolInstrumentEvents = null;
		protected static string			m_applicationName		= null;
		protected InterfaceFactory		m_interfaceFactory		= null;
		bool							protocolInstrumentDisposed			= false;
		/// <summary>
		/// URIs of remote clients that obtained this instrument. After every change, its count is
		/// copied to RemoteControlStatistic.ConnectionCount.
		/// </summary>
		private readonly StringCollection m_clientUris				= new StringCollection();

		/// <summary>
		/// Set by OnModuleManifestChanged. While it is null, RemoteControlEnabled and
		/// StandaloneEnabled both report false.
		/// </summary>
		private ModuleManifest				m_moduleManifest			= null;

		public abstract string SoftwareProductShortName
		{
			get;
		}

		/// <summary>
		/// Chains to the Context constructor, which already calls validateLicensing, so on this
		/// path it runs twice.
		/// </summary>
		internal ProtocolInstrument()
			: this( null )
		{
			validateLicensing();
		}

		internal ProtocolInstrument( Context context )
			: base( null, context )
		{
			validateLicensing();
		}

		/// <summary>
		/// The address, specificParameters and datapath arguments are not used here; module
		/// location and data path are supplied later through Initialize.
		/// </summary>
		public ProtocolInstrument(object address, Context context, object specificParameters, string datapath)
			: this(context)
		{
			validateLicensing();
		}

		#region Interface implementation

		#region Object

		public IInterfaceFactory InterfaceFactory
		{
			get { return m_interfaceFactory; }
		}

		#endregion

		#region Instrument

		public IBaseProtocolInstrument ComObject
		{
			get { return comObject; }
		}

		public string Moniker
		{ 
			get 
			{  
				// Reads after disposal are rejected. The same protocolInstrumentDisposed check
				// guards most public members below.
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument"); 
				return m_moniker;
			} 
		}

		public bool RemoteControlEnabled			
		{
			get 
			{
				bool remotable = false;
				if( m_moduleManifest != null ) remotable = m_moduleManifest.Remotable;
				return remotable;
			}
		}

		public bool StandaloneEnabled				
		{
			get 
			{
				bool keepRunning = false;
				if( m_moduleManifest != null ) keepRunning = m_moduleManifest.KeepRunning;
				return keepRunning;
			}
		}

		public EInstrumentState InstrumentState
		{
			get 
			{
				if( protocolInstrumentDisposed ) 
					throw new ObjectDisposedException("ProtocolInstrument");

				// With no COM object this returns the enum value 0. Otherwise the state is read
				// through the IInstrument interface of the COM object.
				return comObject == null ? (EInstrumentState) 0 
					: ((IInstrument) comObject).InstrumentState;
			}
		}

		public EInstrumentLastError InstrumentLastError
		{
			get 
			{
				if( protocolInstrumentDisposed ) 
					throw new ObjectDisposedException("ProtocolInstrument");

				return comObject == null ? (EInstrumentLastError) 0 
					: comObject.InstrumentLastError;
			}
		}

		public bool IsCriticalSection
		{ 
			get { return m_isCriticalSection; } 
		}

		public void StartCriticalOperation()
		{
			// The local flag is set before the COM call, so it stays true even if the forwarded
			// call throws.
			m_isCriticalSection = true;
			if(comObject != null) comObject.StartCriticalOperation();
		}

		public void ResetToFactoryDefaults()
		{
			if(comObject != null) comObject.ResetToFactoryDefaults();
		}

		public void ResetToFactoryDefaultsWithoutRestart()
		{
			if(comObject != null) comObject.ResetToFactoryDefaultsWithoutRestart();
		}

		public void RestoreFromDataModel(byte[] savedTest)
		{
			if(comObject != null) comObject.RestoreFromDataModel(savedTest);
		}

		public void RollBackTestConfiguration(short testNumber)
		{
			if(comObject != null) comObject.RollBackTestConfiguration(testNumber);
		}

		public byte[] SerializeToDataModel()
		{
			// Returns null, not an empty array, when there is no COM object to serialize.
			if(comObject != null) return comObject.SerializeToDataModel();
			else return null;
		}

		public void StopCriticalOperation()
		{
			// The flag is cleared before forwarding, mirroring StartCriticalOperation.
			m_isCriticalSection = false;
			if(comObject != null) comObject.StopCriticalOperation();
		}

		public void Suspend()
		{
			if(comObject != null) comObject.Suspend();
		}

		public void SuspendPower(bool exitFromCriticalPower)
		{
			if(comObject != null) comObject.SuspendPower(exitFromCriticalPower);
		}

		public void Resume()
		{
			if(comObject != null) comObject.Resume();
		}

		public void FastShutdown()
		{
			if(comObject != null) comObject.FastShutdown();
		}

		public virtual void KeepPowerUpFileOnExit(bool exitFromCriticalPower)
		{
			if(comObject != null) comObject.KeepPowerUpFileOnExit(exitFromCriticalPower);
		}

		#endregion

		#endregion Interface implementation

		public static string ObjectPath
		{
			get{ return string.Empty;}
		}

		private bool isRtu
		{
			get { return false; }
		}

		/// <summary>
		/// Retrieves the GUID from a type.
		/// </summary>
		/// <param name="type">Type carrying the guid.</param>
		/// <returns>System.Guid</returns>
		protected Guid GetGuidForType(Type type)
		{
			// Indexing [0] throws IndexOutOfRangeException when the type has no GuidAttribute.
			// Because inherit is false, attributes on base types are not considered.
			GuidAttribute guid= (GuidAttribute)type.GetCustomAttributes(typeof(GuidAttribute), false)[0];
			Guid interfaceGuid = new Guid(guid.Value);
			return interfaceGuid;
		}

		#region Client instances tracking

		/// <summary>
		/// Removes the calling remote client. A local call yields an empty URI and does nothing. A
		/// null URI makes Equals throw NullReferenceException, which is caught, so Release then
		/// silently does nothing.
		/// </summary>
		public void Release()
		{
			try
			{
				string currentClientUri = GenuineUtility.FetchCurrentRemoteUri();
				if(!currentClientUri.Equals(string.Empty))
					this.removeClient(currentClientUri);
			}
			catch(NullReferenceException)
			{}
		}

		/// <summary>
		/// Duplicates are ignored, so a client that gets the instrument twice counts once. Lock
		/// order here is the client-list lock first, then syncRoot, which GetInterfaceInstance
		/// takes while this lock is held.
		/// </summary>
		private void addClient(string clientIdentifier)
		{
			lock(m_clientUris.SyncRoot)
			{
				if(!m_clientUris.Contains(clientIdentifier))
				{
					m_clientUris.Add(clientIdentifier);

					RemoteControlStatistic remoteControlStatistic = null;
					// Update connection count
					remoteControlStatistic = (RemoteControlStatistic)GetInterfaceInstance(ObjectPaths.Instrument + "RemoteControlStatistic");
					// The statistic object is null when there is no COM object or no factory. In
					// that case only the list changes.
					if(remoteControlStatistic != null)
					{
						remoteControlStatistic.ConnectionCount = m_clientUris.Count;
					}
					
					Trace.WriteLine($"[{GetType().Name}] Add client (Id: {clientIdentifier})");
				}
			}
		}

		/// <summary>
		/// The reference count is decremented only when the URI was actually in the list, so
		/// repeated Release calls from one client decrement once.
		/// </summary>
		private void removeClient(string clientIdentifier)
		{
			lock(m_clientUris.SyncRoot)
			{
                if (m_clientUris.Contains(clientIdentifier))
                {
					m_clientUris.Remove(clientIdentifier);

					RemoteControlStatistic remoteControlStatistic = null;
					// Update connection count
					remoteControlStatistic = (RemoteControlStatistic)GetInterfaceInstance(ObjectPaths.Instrument + "RemoteControlStatistic");
					if(remoteControlStatistic != null)
					{
						remoteControlStatistic.ConnectionCount = m_clientUris.Count;
					}

					Trace.WriteLine($"[{GetType().Name}] Remove client (Id: {clientIdentifier})");
					((IReferenceCountDisposable)this).Decrement();
                }
			}
		}

		private void registerToChannelEvents()
		{
			// Only a remote call has a non-empty URI. Local construction subscribes to no channel.
			string currentClientUri = GenuineUtility.FetchCurrentRemoteUri();
			if(!currentClientUri.Equals(string.Empty))
			{
                IChannel[] channels = ChannelServices.RegisteredChannels;
                bool registered = false;
                // Scans the registered channels and stops at the first GenuineTcpChannel whose
                // known hosts include the caller, so at most one handler is attached per call.
                for(int idx = 0; (idx < channels.Length) && !registered; ++idx)
                {
					GenuineTcpChannel cleanChannel = channels[idx] as GenuineTcpChannel;
					if(cleanChannel != null)
					{
						// The cast to BasicChannelWithSecurity is what exposes the transport
						// context and its KnownHosts table, which is keyed by client URI.
						HostInformation hostInformation = ((BasicChannelWithSecurity) cleanChannel).ITransportContext.KnownHosts[currentClientUri];
						if(hostInformation != null)
						{
							registered = true;
							Trace.WriteLine(string.Format("[{0}] Client located at address {1} caused the construction of this object ({2})", GetType().Name, hostInformation.PhysicalAddress.ToString(), currentClientUri));
							cleanChannel.GenuineChannelsEvent += new GenuineChannelsGlobalEventHandler(gtcpChannel_GenuineChannelsEvent);
						}
					}
                }
			}
		}

		/// <summary>
		/// Only ConnectionClosed changes state. Established and problem events are traced and
		/// nothing more.
		/// </summary>
		private void gtcpChannel_GenuineChannelsEvent(object sender, GenuineEventArgs e)
		{
			if(e.EventType.Equals(GenuineEventType.ConnectionEstablished))
			{
				Trace.WriteLine(string.Format("[{0}] Connection established with client {1}.", GetType().Name, e.HostInformation.Uri));
			}
			else if(e.EventType.Equals(GenuineEventType.ConnectionProblems))
			{
				Trace.WriteLine(string.Format("[{0}] Experiencing connection problems with client {1}.", GetType().Name, e.HostInformation.Uri));
			}
			else if(e.EventType.Equals(GenuineEventType.ConnectionClosed))
			{
				this.disconnectClient(e.HostInformation);
			}
		}

		/// <summary>
		/// Acts only on clients still in the list, so a close event for an unknown or already
		/// released client is ignored.
		/// </summary>
		private void disconnectClient(HostInformation hostInformation)
		{
			string clientIdentifier = hostInformation.Uri;
			lock(m_clientUris.SyncRoot)
			{
				if(m_clientUris.Contains(clientIdentifier))
				{
					Trace.WriteLine(string.Format("[{0}] Closing connection of client {1}.", GetType().Name, clientIdentifier));
					// The host's transport resources are released with a connection-closed
					// exception before the client is forgotten.
					hostInformation.ITransportContext.KnownHosts.ReleaseHostResources(hostInformation, GenuineExceptions.Get_Receive_ConnectionClosed());

					// Queued to the thread pool so unregisterClient takes syncRoot outside this
					// lock. removeClient, called next, re-enters the same client-list lock, which
					// Monitor allows on the same thread.
					ThreadPool.QueueUserWorkItem(this.unregisterClient);
					this.removeClient(clientIdentifier);
				}
			}
		}

		/// <summary>
		/// Tells every factory-created instance that implements IRemoteClientRemovable to drop its
		/// client. stateInfo is present only to match the WaitCallback signature.
		/// </summary>
		private void unregisterClient(object stateInfo)
		{
			lock(syncRoot)
			{
				if(m_interfaceFactory != null)
				{
					System.Collections.IEnumerable instances = m_interfaceFactory.AvailableInstances;
					foreach(object o in instances)
					{
						IRemoteClientRemovable instance = o as IRemoteClientRemovable;
						if(instance != null)
							instance.RemoveClient();
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Loads the named assembly and looks up the type ignoring case (third argument true). It
		/// then invokes a constructor taking this instance's runtime type, passing this. A missing
		/// type or constructor is traced and gives null. Any exception, such as a failed load, is
		/// traced and asserted in debug builds, and also gives null.
		/// </summary>
		protected object GetScpiCmdExecutor(string assemblyName, string typeName)
		{
			try
			{
				object returnValue = null;
				Assembly cmdExecutorAssembly = Assembly.Load(assemblyName);

				if(cmdExecutorAssembly != null)
				{
					Type thisType = GetType();
					Type cmdExecutorType = cmdExecutorAssembly.GetType(typeName, false, true);
					if(cmdExecutorType == null)
					{
						Trace.WriteLine(string.Format("[{0}.GetScpiCmdExecutor] The type {1} could not be found in assembly {2}.",
							thisType.Name, typeName, cmdExecutorAssembly.FullName));
					}
					else
					{
						ConstructorInfo cmdExecutorConstructor = cmdExecutorType.GetConstructor(new Type[] {thisType});
						if(cmdExecutorConstructor == null)
						{
							Trace.WriteLine(string.Format("[{0}.GetScpiCmdExecutor] The type {1} does not have a constructor with parameter of type {2}.",
								thisType.Name, typeName, thisType.Name));
						}
						else
						{
							returnValue = cmdExecutorConstructor.Invoke(new object[] {this});
						}
					}
				}

				return returnValue;
			}
			catch(Exception exception)
			{
				string message = exception.ToString();
				Trace.WriteLine(message);
				Debug.Assert(false, message);
				return null;
			}
		}

		#region Protected Methods

		protected internal virtual void Initialize(Address moduleAddress, string specificParams, string datapath)
		{
			string settings = string.Empty;
			// A null specificParams becomes an empty string before it is passed to the COM
			// initializer.
			if(specificParams != null)
			{
				settings = specificParams;
			}
			if(comObject != null)
			{
				// The COM object must implement IInitializeInstrumentLocation; otherwise the cast
				// throws InvalidCastException. Card, link, unit and slot are passed as shorts,
				// with an empty string before the settings.
				IInitializeInstrumentLocation initialize = (IInitializeInstrumentLocation)comObject;
				initialize.Initialize((short)moduleAddress.Card, (short)moduleAddress.Link, 
					(short)moduleAddress.Unit, (short)moduleAddress.Slot, 
					string.Empty, settings.ToString());
			}
			// Set before the factory is initialized and before OnGetInstrument, so addClient's
			// RemoteControlStatistic lookup uses this data path.
			ObjectPaths.Instrument = datapath;

			if(m_interfaceFactory != null) m_interfaceFactory.Initialize();
			OnGetInstrument();
		}
		#endregion

		#region Object interface management

		/// <summary>
		/// Returns only the factory wrapper, never the raw COM instance. It returns null when there
		/// is no COM object, the COM lookup finds nothing, or there is no factory. Unlike the
		/// overloads, it does not ask the factory whether the instance was already created.
		/// </summary>
		public virtual object GetInterfaceInstance(string instanceName)
		{
			object instance = null;
			BaseObject wrapper = null;
			lock(syncRoot)
			{
				if (comObject != null) 
				{
					instance = comObject.GetInterfaceInstance(instanceName);
					if(instance != null && m_interfaceFactory != null)
						wrapper = m_interfaceFactory.CreateWrapperForInterop(instance);
				}
			}

			return wrapper;
		}
		public virtual object GetInterfaceInstance(string instanceName, Type typeofWrapper)
		{
			if(protocolInstrumentDisposed) throw new ObjectDisposedException("ProtocolInstrument");
			object instance = null;
			BaseObject obj = null;

			lock(syncRoot)
			{
				bool created = false;
				// m_interfaceFactory must be set, since it is used without a null check. An
				// existing wrapper is returned directly, which avoids a second COM lookup and a
				// duplicate wrapper for the same name.
				created = m_interfaceFactory.IsCreated(instanceName, ref obj);
				if(created || obj != null)
					return obj;
				if (comObject != null) 
				{
					instance = comObject.GetInterfaceInstance(instanceName);
					if(instance != null) 
						obj = m_interfaceFactory.CreateWrapperForInterop(instance, typeofWrapper);
				}
			}

			return obj;
		}
		
		/// <summary>
		/// Same cache-then-create path as the Type overload, but the wrapper is built by the
		/// supplied creator. objectCreator must not be null, because GetType is called on it first.
		/// </summary>
		public virtual object GetInterfaceInstance(string instanceName, IBaseObjectCreatable objectCreator)
		{
			if(IsDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
			object instance = null;
			BaseObject obj = null;
			Type typeofWrapper = objectCreator.GetType();

			lock(syncRoot)
			{
				bool created = false;
				created = m_interfaceFactory.IsCreated(instanceName, ref obj);
				if(created || obj != null)
					return obj;
				if (comObject != null) 
				{
					instance = comObject.GetInterfaceInstance(instanceName);
					if(instance != null) 
						obj = m_interfaceFactory.CreateWrapperForInterop(instance, objectCreator);
				}
			}

			return obj;
		}
		#endregion

		internal ComDatapathKeyList GetDatapathsForType(Type instanceType)
		{
			// Uses the GUID attached to the .NET type and routes through the explicit interface
			// member, so both entry points share one code path.
			Guid t = instanceType.GUID;
			return ((IBaseProtocolInstrument) this).GetDatapathsForType(t);
		}

		ComDatapathKeyList IBaseProtocolInstrument.GetDatapathsForType(Guid guid)
		{
			// comObject must be non-null here; the result of the COM call is wrapped in a
			// DatapathKeyList.
			return new DatapathKeyList((IDatapathKeyList)comObject.GetDatapathsForType(guid));
		}

		#region Protected Event Methods
		protected virtual void OnEvStateChanged(InstrumentEvStateChangedEventArgs e)
		{
			Delegate[] invocationList = null;
			// The invocation list is copied under the lock and then called outside it, so handlers
			// run without syncRoot held and can subscribe or unsubscribe themselves.
			lock(syncRoot)
			{
				if(m_instrumentEvStateChanged != null)
					invocationList = m_instrumentEvStateChanged.GetInvocationList();
			}
			if(invocationList != null)
			{
				object[] args = new object[2];
				args[0] = (object)this;
				args[1] = (object)e;
				
				foreach(Delegate d in invocationList)
				{
					try
					{
						ISynchronizeInvoke syncInvoke = d.Target as ISynchronizeInvoke;
						// Targets that implement ISynchronizeInvoke and need marshalling are
						// posted with BeginInvoke without waiting. All other handlers run
						// synchronously on the raising thread.
						if((syncInvoke != null) && syncInvoke.InvokeRequired)
							syncInvoke.BeginInvoke(d, args);
						else
							((InstrumentEvStateChangedEventHandler)d)(this, e);
					}
					catch(System.Runtime.Remoting.RemotingTimeoutException)
					{
						lock(syncRoot)
						{
							// Goes through the event accessor, so removing the last handler also
							// disposes the COM sink.
							InstrumentEvStateChanged -= (InstrumentEvStateChangedEventHandler)d;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same snapshot, dispatch and timeout-removal pattern as OnEvStateChanged, applied to
		/// firmware update progress.
		/// </summary>
		protected void OnEvNotifyFwUpdateProgressChanged(InstrumentEvNotifyFwUpdateProgressChangedEventArgs e)
		{
			Delegate[] invocationList = null;
			lock(syncRoot)
			{
				if(m_instrumentEvNotifyFwUpdateProgressChanged != null)
					invocationList = m_instrumentEvNotifyFwUpdateProgressChanged.GetInvocationList();
			}
			if(invocationList != null)
			{
				object[] args = new object[2];
				args[0] = (object)this;
				args[1] = (object)e;
				
				foreach(Delegate d in invocationList)
				{
					try
					{
						ISynchronizeInvoke syncInvoke = d.Target as ISynchronizeInvoke;
						if((syncInvoke != null) && syncInvoke.InvokeRequired)
							syncInvoke.BeginInvoke(d, args);
						else
							((InstrumentEvNotifyFwUpdateProgressChangedEventHandler)d)(this, e);
					}
					catch(System.Runtime.Remoting.RemotingTimeoutException)
					{
						lock(syncRoot)
						{
							InstrumentEvNotifyFwUpdateProgressChanged -= (InstrumentEvNotifyFwUpdateProgressChangedEventHandler)d;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same dispatch pattern as above, applied to power-up progress.
		/// </summary>
		protected void OnEvNotifyPwUpUpdateProgressChanged(InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs e)
		{
			Delegate[] invocationList = null;
			lock(syncRoot)
			{
				if(m_instrumentEvNotifyPwUpUpdateProgressChanged != null)
					invocationList = m_instrumentEvNotifyPwUpUpdateProgressChanged.GetInvocationList();
			}
			if(invocationList != null)
			{
				object[] args = new object[2];
				args[0] = (object)this;
				args[1] = (object)e;
				
				foreach(Delegate d in invocationList)
				{
					try
					{
						ISynchronizeInvoke syncInvoke = d.Target as ISynchronizeInvoke;
						if((syncInvoke != null) && syncInvoke.InvokeRequired)
							syncInvoke.BeginInvoke(d, args);
						else
							((InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler)d)(this, e);
					}
					catch(System.Runtime.Remoting.RemotingTimeoutException)
					{
						lock(syncRoot)
						{
							InstrumentEvNotifyPwUpUpdateProgressChanged -= (InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler)d;
						}
					}
				}
			}
		}

		protected void OnEvNotifyResumeUpdateProgressChanged(InstrumentEvNotifyResumeUpdateProgressChangedEventArgs e)
		{
		}

		#endregion

		#region Private methods

		private partial class ComInstrumentEvents : IDisposable
		{
			/// <summary>
			/// A weak reference to the owning ProtocolInstrument, so the COM event subscription
			/// does not keep the instrument alive.
			/// </summary>
			private WeakReference					obj					= null;
			private IInstrument						comObject			= null;

			private IInstrumentEvents_EvStateChangedEventHandler evStateChangedDelegate	= null;

			~ComInstrumentEvents()
			{
				// Finalizer path. Dispose(false) only drops the COM reference; it does not try to
				// unsubscribe from the COM event.
				Dispose(false);
			}

			#region IDisposable implementation

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			public virtual void Dispose(bool disposing)
			{
				//disposing = false indicates the GC collected this object, and still asks 
				//to execute the callback code that receives a weak reference.
				// Therefore, since we don't want a exception being thrown, we need to check
				//against null. The canonical dispose code doesn't check because disposing
				//true means "someone called dispose directly so our object can't be
				//collected, therefore obj will never null.
				//Here we need to check because we have the case where we don't want
				//and exception being thrown.

				if (disposing) {
					// Unsubscribes only when the COM object exposes the event interface and a
					// delegate was stored. Clearing comObject afterwards makes a second Dispose do
					// nothing.
					IInstrumentEvents_Event comEvent = comObject as IInstrumentEvents_Event;
					if(comEvent != null)
					{
						if(evStateChangedDelegate != null)
						{
							comEvent.EvStateChanged -= evStateChangedDelegate;
						}
					}
				}

				comObject = null;
			}

			#endregion IDisposable implementation

			private void comObject_EvStateChanged(EInstrumentState NewState)
			{
				// Target is null once the instrument has been collected, and the callback is then
				// dropped.
				ProtocolInstrument target = (ProtocolInstrument) obj.Target;

				// Since we check for a valid target here, we don't need to check in Dispose 
				// because the only way this occurs is if the GC is collecting this weak event source class.

				if(target != null)
					target.OnEvStateChanged(new InstrumentEvStateChangedEventArgs(NewState));
			}

		} //End of class ComInstrumentEvents

		private partial class ComProtocolInstrumentEvents: IDisposable
		{
			/// <summary>
			/// Also a weak back-reference, as in ComInstrumentEvents, for the three protocol
			/// progress events.
			/// </summary>
			private WeakReference						obj					= null;
			private IBaseProtocolInstrument				comObject			= null;

			private IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler evNotifyFwUpdateProgressDelegate		= null;
			private IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler evNotifyPwUpUpdateProgressDelegate	= null;
			private IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler evNotifyResumeUpdateProgressDelegate	= null;

			~ComProtocolInstrumentEvents()
			{
				Dispose(false);
			}

			#region IDisposable implementation

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			public virtual void Dispose(bool disposing)
			{
				//disposing = false indicates the GC collected this object, and still asks 
				//to execute the callback code that receives a weak reference.
				// Therefore, since we don't want a exception being thrown, we need to check
				//against null. The canonical dispose code doesn't check because disposing
				//true means "someone called dispose directly so our object can't be
				//collected, therefore obj will never null.
				//Here we need to check because we have the case where we don't want
				//and exception being thrown.

				if (disposing) {
					// Each of the three delegates is removed separately, and only if it was
					// stored, so a sink that handled only some events unsubscribes only those.
					IProtocolInstrumentEvents_Event comEvent = comObject as IProtocolInstrumentEvents_Event;
					if(comEvent != null)
					{
						if(evNotifyFwUpdateProgressDelegate != null)
						{
							comEvent.NotifyFwUpdateProgress -= evNotifyFwUpdateProgressDelegate;
						}
						if(evNotifyPwUpUpdateProgressDelegate != null)
						{
							comEvent.NotifyPwUpUpdateProgress -= evNotifyPwUpUpdateProgressDelegate;
						}
						if(evNotifyResumeUpdateProgressDelegate != null)
						{
							comEvent.NotifyResumeUpdateProgress -= evNotifyResumeUpdateProgressDelegate;
						}
					}
				}

				comObject = null;
			}

			#endregion IDisposable implementation

			private void comObject_NotifyFwUpdateProgress(int progress, EOperationState newState)
			{
				// Firmware progress forwards both the progress value and the new state.
				ProtocolInstrument target = (ProtocolInstrument) obj.Target;

				// Since we check for a valid target here, we don't need to check in Dispose 
				// because the only way this occurs is if the GC is collecting this weak event source class.

				if(target != null)
					target.OnEvNotifyFwUpdateProgressChanged(new InstrumentEvNotifyFwUpdateProgressChangedEventArgs(progress, newState));
			}

			private void comObject_NotifyPwUpUpdateProgress(int progress, EPowerUpOperationState newState)
			{
				// The progress integer is not forwarded; the event arguments carry only the new
				// power-up state.
				ProtocolInstrument target = (ProtocolInstrument) obj.Target;

				// Since we check for a valid target here, we don't need to check in Dispose 
				// because the only way this occurs is if the GC is collecting this weak event source class.

				if(target != null)
					target.OnEvNotifyPwUpUpdateProgressChanged(new InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs(newState));
			}

			private void comObject_NotifyResumeUpdateProgress(int progress, EResumeOperationState newState)
			{
				// As with power-up, only the resume state reaches the event arguments.
				ProtocolInstrument target = (ProtocolInstrument) obj.Target;

				// Since we check for a valid target here, we don't need to check in Dispose 
				// because the only way this occurs is if the GC is collecting this weak event source class.

				if(target != null)
					target.OnEvNotifyResumeUpdateProgressChanged(new InstrumentEvNotifyResumeUpdateProgressChangedEventArgs(newState));
			}

		} //End of class ComProtocolInstrumentEvents

		private void validateLicensing()
		{
		}

		#endregion

		#region IDisposable implementation

		public void Dispose()
		{
			Trace.WriteLine("Instrument Dispose started.");
			try
			{
				// The sinks are disposed before the COM object is released, so their COM
				// unsubscriptions still have a live object to act on.
				if( m_instrumentEvents != null )
				{
					m_instrumentEvents.Dispose();	
					m_instrumentEvents = null;
				}
				if( m_protocolInstrumentEvents != null )
				{
					m_protocolInstrumentEvents.Dispose();	
					m_protocolInstrumentEvents = null;
				}
				if (comObject != null)
				{
					// After releasing, comObject is cleared so the finalizer does not release it a
					// second time.
					int refCount = Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(comObject);
					comObject = null;
				}
				
				// Reached only if everything above succeeded. After a rethrown exception the
				// finalizer stays registered and releases comObject if it is still set.
				GC.SuppressFinalize(this);
			}
			catch (Exception e)
			{
				Trace.WriteLine(string.Format("Instrument Dispose Exception : {0}", e.Message));
				throw;
			}
			finally
			{
				Trace.WriteLine("Instrument Dispose completed.");
			}
		}

		/// <summary>
		/// The explicit IDisposable member forwards to the public Dispose, so both routes share one
		/// cleanup.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose();
		}

		#endregion

		#region Lease Management

		/// <summary>
		/// With no Context, the method returns a null lease, which .NET remoting treats as an
		/// infinite lifetime. Otherwise the initial, renew-on-call and sponsorship times are set
		/// only while the lease is still Initial, all to the same default number of minutes.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			if( protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
			ILease lease = null;
			if (Context != null)
			{
				lease = base.InitializeLifetimeService() as ILease;
				if (lease.CurrentState == LeaseState.Initial )
				{
					lease.InitialLeaseTime = TimeSpan.FromMinutes(RemoteControlUtilities.DefaultLeaseTimeInMinutes);
					lease.RenewOnCallTime = TimeSpan.FromMinutes(RemoteControlUtilities.DefaultLeaseTimeInMinutes);
					lease.SponsorshipTimeout = TimeSpan.FromMinutes(RemoteControlUtilities.DefaultLeaseTimeInMinutes);
				}
			}
			return lease;
		}

		#endregion

		#region ModuleInstrument - Abstract method overrides

		public override Configuration CurrentConfiguration
		{
			// Configuration is not held at this level. The getter returns null and the setter
			// discards the value, both after the disposal check.
			get { if( protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument"); return null; }
			set { if( protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");}
		}

		public override Configuration DefaultConfiguration
		{
			get { if( protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument"); return null; }
		}

		public override Kernos.Instrument.State State
		{ 
			get 
			{ 
				if( protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument"); 

				Kernos.Instrument.State newState = (Kernos.Instrument.State) 0;

				// Device states are mapped one to one; Unconfigured and any unknown value map to State
				// value 0.
				switch(InstrumentState)
				{
					case EInstrumentState.Busy: newState = Kernos.Instrument.State.Busy; break;
					case EInstrumentState.Disconnected: newState = Kernos.Instrument.State.Disconnected; break;
					case EInstrumentState.Defective: newState = Kernos.Instrument.State.Defective; break;
					case EInstrumentState.InitializeInProgress: newState = Kernos.Instrument.State.Initializing; break;
					// This is the one renamed mapping: a Ready device reports Operational, just as
					// InitializeInProgress reports Initializing.
					case EInstrumentState.Ready: newState = Kernos.Instrument.State.Operational; break;
					case EInstrumentState.Unconfigured:
					default : newState = (Kernos.Instrument.State) 0; break;
				}
				return newState;
			} 
		}
		#endregion

		protected override void OnModuleManifestChanged(ModuleManifest moduleManifest)
		{
			// The manifest is stored before the base call; RemoteControlEnabled, StandaloneEnabled
			// and ModuleManifest read this field.
			m_moduleManifest = moduleManifest;
			base.OnModuleManifestChanged (moduleManifest);
		}

		/// <summary>
		/// Registers the remote caller before the base handling runs. Null and empty URIs are
		/// handled as in Release, and the entry is later removed by Release or a closed connection.
		/// </summary>
		protected override void OnGetInstrument()
		{
			try
			{
				string currentClientUri = GenuineUtility.FetchCurrentRemoteUri();
				if(!currentClientUri.Equals(string.Empty))
					this.addClient(currentClientUri);
			}
			catch(NullReferenceException)
			{}

			base.OnGetInstrument();
		}

		#region Module related methods

		public override string[] FirmwareVersions
		{
			get { if( protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument"); return null; }
		}

		/// <summary>
		/// The manifest is exposed as object; it stays null until OnModuleManifestChanged supplies
		/// one.
		/// </summary>
		public override object ModuleManifest
		{
			get { return m_moduleManifest; }
		}

		#endregion

		#region Event Machinery

		/// <summary>
		/// This public event occurs when the instrument state changes.
		/// </summary>
		public event InstrumentEvStateChangedEventHandler InstrumentEvStateChanged
		{
			add
			{
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
				lock(syncRoot)
				{
					// The sink is created only for the first subscriber and only if none exists.
					// comObject as IInstrument is null when the COM object lacks that interface.
					if (m_instrumentEvStateChanged == null && m_instrumentEvents == null) 
					{
						m_instrumentEvents = new ComInstrumentEvents(this, comObject as IInstrument);
					}
					m_instrumentEvStateChanged += value;
				}
			}
			remove
			{
				lock(syncRoot)
				{
					m_instrumentEvStateChanged -= value;
					// Removing the last handler disposes the sink, which unsubscribes from the COM
					// event. A later add creates a fresh sink.
					if (m_instrumentEvStateChanged == null && m_instrumentEvents != null) 
					{
						m_instrumentEvents.Dispose();
						m_instrumentEvents = null;
					}
				}
			}
		}
		/// <summary>
		/// This public event occurs when the firmware update progress changes.
		/// </summary>
		public event InstrumentEvNotifyFwUpdateProgressChangedEventHandler InstrumentEvNotifyFwUpdateProgressChanged
		{
			add
			{
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
				lock(syncRoot)
				{
					// The shared protocol sink is created here only if no sink exists yet, so
					// subscribing to one of the three events after another reuses the existing
					// sink.
					if (m_instrumentEvNotifyFwUpdateProgressChanged == null && m_protocolInstrumentEvents == null) 
					{
						m_protocolInstrumentEvents = new ComProtocolInstrumentEvents(this, comObject);
					}
					m_instrumentEvNotifyFwUpdateProgressChanged += value;
				}
			}
			remove
			{
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
				lock(syncRoot)
				{
					m_instrumentEvNotifyFwUpdateProgressChanged -= value;
					// When this event's list empties, the shared sink is disposed and the field
					// cleared; the next add to any of the three events builds a new one.
					if (m_instrumentEvNotifyFwUpdateProgressChanged == null && m_protocolInstrumentEvents != null) 
					{
						m_protocolInstrumentEvents.Dispose();
						m_protocolInstrumentEvents = null;
					}
				}
			}
		}
		/// <summary>
		/// This public event occurs when the power up operation state changes.
		/// </summary>
		public event InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler InstrumentEvNotifyPwUpUpdateProgressChanged
		{
			add
			{
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
				lock(syncRoot)
				{
					if (m_instrumentEvNotifyPwUpUpdateProgressChanged == null && m_protocolInstrumentEvents == null) 
					{
						m_protocolInstrumentEvents = new ComProtocolInstrumentEvents(this, comObject);
					}
					m_instrumentEvNotifyPwUpUpdateProgressChanged += value;
				}
			}
			remove
			{
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
				lock(syncRoot)
				{
					m_instrumentEvNotifyPwUpUpdateProgressChanged -= value;
					if (m_instrumentEvNotifyPwUpUpdateProgressChanged == null && m_protocolInstrumentEvents != null) 
					{
						m_protocolInstrumentEvents.Dispose();
						m_protocolInstrumentEvents = null;
					}
				}
			}
		}
		/// <summary>
		/// This public event occurs when the resume operation state changes.
		/// </summary>
		public event InstrumentEvNotifyResumeUpdateProgressChangedEventHandler InstrumentEvNotifyResumeUpdateProgressChanged
		{
			add
			{
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
				lock(syncRoot)
				{
					if (m_instrumentEvNotifyResumeUpdateProgressChanged == null && m_protocolInstrumentEvents == null) 
					{
						m_protocolInstrumentEvents = new ComProtocolInstrumentEvents(this, comObject);
					}
					m_instrumentEvNotifyResumeUpdateProgressChanged += value;
				}
			}
			remove
			{
				if(protocolInstrumentDisposed ) throw new ObjectDisposedException("ProtocolInstrument");
				lock(syncRoot)
				{
					m_instrumentEvNotifyResumeUpdateProgressChanged -= value;
					if (m_instrumentEvNotifyResumeUpdateProgressChanged == null && m_protocolInstrumentEvents != null) 
					{
						m_protocolInstrumentEvents.Dispose();
						m_protocolInstrumentEvents = null;
					}
				}
			}
		}
		#endregion //Event Machinery

		/// <summary>
		/// Releases the COM object only if Dispose has not already cleared it. The event sinks have
		/// their own finalizers and are not touched here.
		/// </summary>
		~ProtocolInstrument() 
		{
			if (comObject != null) 
			{
				Trace.WriteLine("========= Protocol Instrument Finalizer Called ");
				Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(comObject);
				Trace.WriteLine("========= Protocol Instrument Finalizer Finished ");
			}
		}
	}
}
