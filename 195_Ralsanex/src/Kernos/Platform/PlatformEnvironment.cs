/*
 * Exposes platform services reached through COM as a .NET object with properties and events.
 * Construction picks a backend through Detection: the F200 environment for the Ftb200v2 family or
 * F1 platform, otherwise a usage-mode object. AutoStartOnAC reads and writes go to the F200
 * interface or to IPlatformEnvironment according to the same test. Events come from a COM sink
 * that is created and registered lazily, the first time a handler is added or a non-F200
 * auto-start member calls StartPlatformEventsNotification. The sink reports back through On*
 * methods that copy the delegate under syncRoot and invoke it outside the lock. Dispose releases
 * each COM object and unadvises the connection point.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Permissions;
using Ralsanex.Kernos.Platform.Detection;
namespace Ralsanex.Kernos.Platform {
	/// <summary>
	/// As a MarshalByRefObject, callers in another application domain work through a proxy to this
	/// instance.
	/// </summary>
	public sealed class PlatformEnvironment : MarshalByRefObject, IDisposable {
		/// <summary>
		/// Guards every COM field and event delegate, and is taken by each public member and by
		/// Dispose.
		/// </summary>
		private readonly object syncRoot = new object();
		public PlatformEnvironment() {
			CreatePlatformEnvironmentService();
		}
        /// <summary>
        /// Throws on the Ftb200v2 family and the F1 platform. Elsewhere it returns Local when the
        /// usage-mode object was not created or its COM call fails.
        /// </summary>
        public PlatformUsageMode PlatformUsageMode {
            get {
				lock(syncRoot) {
					return GetPlatformUsageMode();
				}
            }
        }
		private EventHandler<PlatformUsageModeChangedEventArgs> platformUsageModeChanged;
        /// <summary>
        /// Adding any handler starts notifications. Removing one never stops them, so the sink
        /// stays registered until Dispose.
        /// </summary>
        public event EventHandler<PlatformUsageModeChangedEventArgs> PlatformUsageModeChanged {
			add {
				lock(syncRoot) {
					this.platformUsageModeChanged += value;
					StartPlatformEventsNotification();
				}
			}
			remove {
				lock(syncRoot) {
					this.platformUsageModeChanged -= value;
				}
			}
		}
		/// <summary>
		/// Invoking the copied delegate outside the lock means handlers run without holding
		/// syncRoot. A handler that adds or removes itself does not change the immutable delegate
		/// being called.
		/// </summary>
		private void OnPlatformUsageModeChanged(PlatformUsageModeChangedEventArgs e) {
			EventHandler<PlatformUsageModeChangedEventArgs> event_;
			lock(syncRoot) {
				event_ = this.platformUsageModeChanged;
			}
			if(event_ != null) {
				event_(this, e); 
			}
		}
		/// <summary>
		/// On non-F200 platforms the getter does not create the environment object, so it reads
		/// false until an event subscription, the setter or AutoStartOnACActivated has created it.
		/// </summary>
		public bool AutoStartOnAC {
			get {
				lock(syncRoot) {
					return GetAutoStartOnAC();
				}
			}
			set {
				lock(syncRoot) {
					SetAutoStartOnAC(value);
				}
			}
		}
		/// <summary>
		/// Unlike AutoStartOnAC's getter, this may register event notifications as a side effect on
		/// non-F200 platforms.
		/// </summary>
		public bool AutoStartOnACActivated {
			get {
				lock(syncRoot) {
					return GetAutoStartOnACActivated();
				}
			}
		}
		private EventHandler fiberInspectionProbeButtonPressed;
		public event EventHandler FiberInspectionProbeButtonPressed {
			add {
				lock(syncRoot) {
					this.fiberInspectionProbeButtonPressed += value;
					StartPlatformEventsNotification();
				}
			}
			remove {
				lock(syncRoot) {
					this.fiberInspectionProbeButtonPressed -= value;
				}
			}
		}
		private void OnFiberInspectionProbeButtonPressed(EventArgs e) {
			EventHandler event_;
			lock(syncRoot) {
				event_ = this.fiberInspectionProbeButtonPressed;
			}
			if(event_ != null) {
				event_(this, e); 
			}
		}
		private EventHandler fiberInspectionProbeDetectionStateChanged;
		public event EventHandler FiberInspectionProbeDetectionStateChanged {
			add {
				lock(syncRoot) {
					this.fiberInspectionProbeDetectionStateChanged += value;
					StartPlatformEventsNotification();
				}
			}
			remove {
				lock(syncRoot) {
					this.fiberInspectionProbeDetectionStateChanged -= value;
				}
			}
		}
		private void OnFiberInspectionProbeDetectionStateChanged(EventArgs e) {
			EventHandler event_;
			lock(syncRoot) {
				event_ = this.fiberInspectionProbeDetectionStateChanged;
			}
			if(event_ != null) {
				event_(this, e); 
			}
		}
		/// <summary>
		/// Each field is nulled after release, so a second call finds nothing to do. The usage-mode
		/// reference is only dropped, not passed to FinalReleaseComObject.
		/// </summary>
		public void Dispose() {
			lock(syncRoot) {
				if(this.platformUsageMode != null) {
					this.platformUsageMode = null;
				}
				if(this.platformEventsSubscription != null) {
					this.platformEventSink = null;
					Marshal.FinalReleaseComObject(this.platformEventsSubscription);
					this.platformEventsSubscription = null;
				}
				if(this.platformEnvironment != null) {
					try {
						// Unadvise uses the cookie that Advise stored. A failure here is traced,
						// and the object is released anyway.
						IConnectionPointContainer pointContainer = (IConnectionPointContainer) this.platformEnvironment;
						Guid interfaceID = typeof(IPlatformEnvironmentEvents).GUID;
						IConnectionPoint connectionPoint;
						pointContainer.FindConnectionPoint(ref interfaceID, out connectionPoint);
						connectionPoint.Unadvise(this.cookiePlatformEnvironmentEvents);
					}
					catch(Exception err) {
						System.Diagnostics.Trace.WriteLine(err.ToString());
					}
					Marshal.FinalReleaseComObject(this.platformEnvironment);
					this.platformEnvironment = null;
				}
				if(this.f200PlatformEnvironment != null) {
					try {
						Marshal.FinalReleaseComObject(this.f200PlatformEnvironment);
						this.f200PlatformEnvironment = null;
					}
					catch(Exception err) {
						System.Diagnostics.Trace.WriteLine(err.ToString());
					}
				}
			}
		}
		/// <summary>
		/// Called once from the constructor. It creates either the F200 environment or the
		/// usage-mode object, never both.
		/// </summary>
		private void CreatePlatformEnvironmentService() {
			if(Detection.Detection.IsFtb200v2Family() || Detection.Detection.IsF1Platform()) {
				StartF200Service();
			}
			else {
				StartHanmSrv();
			}
		}
		/// <summary>
		/// A creation failure is traced and leaves the field null. The as cast also yields null if
		/// the object does not expose IPlatformUsageMode, which makes PlatformUsageMode fall back
		/// to Local.
		/// </summary>
		private void StartHanmSrv() {
			if(this.platformUsageMode == null) {
				Guid clsid = new Guid(0x6ea3953d, 0x4cfa, 0x44d0, 0x9f, 0xb5, 0x69, 0x8a, 0xf9, 0xaf, 0x49, 0x63);
				Type type = Type.GetTypeFromCLSID(clsid, false);
				if(type != null) {
					try {
						this.platformUsageMode = Activator.CreateInstance(type) as IPlatformUsageMode;
					}
					catch(Exception err) {
						System.Diagnostics.Trace.WriteLine(err.ToString());
					}
				}
			}
		}
		/// <summary>
		/// The hard cast means an object without IF200PlatformEnvironment raises an exception here,
		/// which is traced, leaving the field null.
		/// </summary>
		private void StartF200Service() {
			Guid clsid = new Guid(0x1F285ABA, 0x7E30, 0x4951, 0xAF, 0xB6, 0xF2, 0x04, 0x61, 0xEF, 0x3F, 0x3D);
			Type type = Type.GetTypeFromCLSID(clsid, false);
			if(type != null) {
				try {
					IF200PlatformEnvironment f200Env = (IF200PlatformEnvironment) Activator.CreateInstance(type);
					this.f200PlatformEnvironment = f200Env;
				}
				catch(Exception err) {
					System.Diagnostics.Trace.WriteLine(err.ToString());
				}
			}
		}
		/// <summary>
		/// Each of the three steps checks its own field first, so repeated calls are cheap and
		/// retry whichever earlier step failed. Callers hold syncRoot while calling it. The same
		/// sink serves both the event-manager subscription and the connection point.
		/// </summary>
		private void StartPlatformEventsNotification() {
			if(this.platformEventSink == null) {
				this.platformEventSink = new PlatformEventsSink(this);
			}
			if(this.platformEventsSubscription == null) {
				Guid clsid = new Guid(0x63222afc, 0x7dd8, 0x411d, 0xbc, 0xb7, 0xa4, 0x75, 0x92, 0xda, 0x04, 0x1b);
				Type type = Type.GetTypeFromCLSID(clsid, false);
				if(type != null) {
					try {
						IEventManager eventManager = (IEventManager) Activator.CreateInstance(type);
						this.platformEventsSubscription = eventManager.CreateSubscriptionFromProgID("DORLEREX.PlcPlatformEvents.PlatformEvents", this.platformEventSink);
					}
					catch(Exception err) {
						System.Diagnostics.Trace.WriteLine(err.ToString());
					}
				}
			}
			if(this.platformEnvironment == null) {
				StartHanmSrvPlatformEnvironmentEvents();
			}
		}
		/// <summary>
		/// The field is assigned only after Advise succeeds. On any failure the new instance is
		/// released and platformEnvironment stays null, so Dispose never unadvises a connection
		/// that was not made.
		/// </summary>
		private void StartHanmSrvPlatformEnvironmentEvents() {
			Guid clsid = new Guid(0xb12d1fe3, 0xe766, 0x45a8, 0x8b, 0x41, 0xed, 0x2e, 0xa7, 0x99, 0xe5, 0x36);
			Type type = Type.GetTypeFromCLSID(clsid, false);
			if(type != null) {
				object instance = null;
				try {
					instance = Activator.CreateInstance(type);
					IPlatformEnvironment platformEnv = (IPlatformEnvironment) instance;
					IConnectionPointContainer pointContainer = (IConnectionPointContainer) platformEnv;
					Guid interfaceID = typeof(IPlatformEnvironmentEvents).GUID;
					IConnectionPoint connectionPoint;
					pointContainer.FindConnectionPoint(ref interfaceID, out connectionPoint);
					// The cookie is written straight into the field that Dispose later passes to
					// Unadvise.
					connectionPoint.Advise(this.platformEventSink, out this.cookiePlatformEnvironmentEvents);
					this.platformEnvironment = platformEnv;
				}
				catch(Exception err) {
					System.Diagnostics.Trace.WriteLine(err.ToString());
					if(instance != null && Marshal.IsComObject(instance)) {
						Marshal.FinalReleaseComObject(instance);
					}
				}
			}
		}
		/// <summary>
		/// The integer from COM is cast to the enum without range checking.
		/// </summary>
		private PlatformUsageMode GetPlatformUsageMode() {
			PlatformUsageMode platformUsageMode = Ralsanex.Kernos.Platform.PlatformUsageMode.Local;
			if(Detection.Detection.IsFtb200v2Family() || Detection.Detection.IsF1Platform()) {
				throw new Exception("Platform exception: PlatformUsageMode not supported in Ftb200v2 and FTB1");
			}
			if(this.platformUsageMode != null) {
				try {
					platformUsageMode = (PlatformUsageMode) this.platformUsageMode.PlatformUsageMode;
				}
				catch(COMException err) {
					System.Diagnostics.Trace.WriteLine(err.ToString());
				}
			}
			return platformUsageMode;
		}
		private bool GetAutoStartOnAC() {
			bool result = false;
			if(Detection.Detection.IsFtb200v2Family() || Detection.Detection.IsF1Platform()) {
				if(this.f200PlatformEnvironment != null) {
					result = this.f200PlatformEnvironment.AutoStartOnAC;
				}
			}
			else if(this.platformEnvironment != null) {
				result = this.platformEnvironment.AutoStartOnAC;
			}
			return result;
		}
		/// <summary>
		/// On non-F200 platforms it first ensures the environment object exists by starting
		/// notifications, then reads the value; it reads false if creation failed.
		/// </summary>
		private bool GetAutoStartOnACActivated() {
			bool result = false;
				if(Detection.Detection.IsFtb200v2Family() || Detection.Detection.IsF1Platform()) {
					if(this.f200PlatformEnvironment != null) {
						result = this.f200PlatformEnvironment.AutoStartOnACActivated;
					}
				}
				else {
					StartPlatformEventsNotification();
					if(this.platformEnvironment != null) {
						result = this.platformEnvironment.AutoStartOnACActivated;
					}
				}
			return result;
		}
		/// <summary>
		/// Writes that find no backend object are silently ignored.
		/// </summary>
		private void SetAutoStartOnAC(bool newValue) {
			if(Detection.Detection.IsFtb200v2Family() || Detection.Detection.IsF1Platform()) {
				if(this.f200PlatformEnvironment != null) {
					this.f200PlatformEnvironment.AutoStartOnAC = newValue;
				}
			}
			else {
				StartPlatformEventsNotification();
				if(this.platformEnvironment != null) {
					this.platformEnvironment.AutoStartOnAC = newValue;
				}
			}
		}
		private IPlatformUsageMode platformUsageMode;
		private object platformEventsSubscription;
		private PlatformEventsSink platformEventSink;
		private IPlatformEnvironment platformEnvironment;
		/// <summary>
		/// Meaningful only while platformEnvironment is non-null.
		/// </summary>
		private int cookiePlatformEnvironmentEvents;
		private IF200PlatformEnvironment f200PlatformEnvironment;
		/// <summary>
		/// COM sources call this sink through IDispatch via the AutoDispatch class interface. It
		/// holds its owner only weakly, so COM's reference does not keep the PlatformEnvironment
		/// alive, and callbacks after collection are dropped.
		/// </summary>
		[ClassInterface(ClassInterfaceType.AutoDispatch)]
		[ComVisible(true)]
		[Guid("156A7000-2E12-4F98-8AAC-A4BC83F489CD")]
		public sealed class PlatformEventsSink : IPlatformEnvironmentEvents {
			internal PlatformEventsSink(PlatformEnvironment platformEnvironment) {
				this.platformEnvironment = new WeakReference(platformEnvironment);
			}
			private WeakReference platformEnvironment;
			/// <summary>
			/// Not part of IPlatformEnvironmentEvents, so it is reached through the class
			/// interface. Only newMode is forwarded, and previousMode is ignored.
			/// </summary>
			[DispId(1)]
			public void PlatformUsageModeChanged(int previousMode, int newMode) {
				PlatformEnvironment instance = this.platformEnvironment.Target as PlatformEnvironment;
				if(instance != null) {
					instance.OnPlatformUsageModeChanged(new PlatformUsageModeChangedEventArgs((PlatformUsageMode) newMode));
				}
			}
			#region IPlatformEnvironmentEvents Members
			void IPlatformEnvironmentEvents.FiberInspectionProbeButtonPressed() {
				PlatformEnvironment instance = this.platformEnvironment.Target as PlatformEnvironment;
				if(instance != null) {
					instance.OnFiberInspectionProbeButtonPressed(EventArgs.Empty);
				}
			}
			void IPlatformEnvironmentEvents.FiberInspectionProbeDetectionStateChanged() {
				PlatformEnvironment instance = this.platformEnvironment.Target as PlatformEnvironment;
				if(instance != null) {
					instance.OnFiberInspectionProbeDetectionStateChanged(EventArgs.Empty);
				}
			}
			#endregion
		}
		/// <summary>
		/// Its GUID is the interface ID passed to FindConnectionPoint on both advise and unadvise.
		/// </summary>
		[ComVisible(true), Guid("3BD0FE3E-BDAB-4915-9F06-B9DC91856CE4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
		public interface IPlatformEnvironmentEvents {
			[DispId(1)]
			void FiberInspectionProbeButtonPressed();
			[DispId(2)]
			void FiberInspectionProbeDetectionStateChanged();
		}
		/// <summary>
		/// The integer property is cast to the PlatformUsageMode enum by GetPlatformUsageMode.
		/// </summary>
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("09BCEB7C-B561-4310-B914-885BAC6A719D")]
		internal interface IPlatformUsageMode {
			int PlatformUsageMode{ get; set;}
		}
		/// <summary>
		/// Of its members, only CreateSubscriptionFromProgID is called in this class.
		/// </summary>
		[InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("EDAA6137-B6E3-42BD-BAAB-36C8477A7312")]
		internal interface IEventManager {
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(1)]
			object CreateEvent([In] Guid rclsid);
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(2)]
			object CreateSubscription([In] Guid rclsid, [MarshalAs(UnmanagedType.IDispatch)] object subscriber);
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(3)]
			object CreateEventFromProgID([In] string eventName);
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(4)]
			object CreateSubscriptionFromProgID([In] string eventName, [MarshalAs(UnmanagedType.IDispatch)] object subscriber);
		}
		/// <summary>
		/// Same shape as IPlatformEnvironment but with a different interface ID. The Detection test
		/// decides which one is used.
		/// </summary>
		[InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("90734BEB-AF3D-47AC-9959-E62E0AF59DFC")]
		internal interface IF200PlatformEnvironment {
			[DispId(1)]
			bool AutoStartOnAC {get; set;}
			[DispId(2)]
			bool AutoStartOnACActivated {get;}
		}
		[InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("1698238A-653D-4F34-8AFC-D31A2E05661A")]
		internal interface IPlatformEnvironment {
			[DispId(1)]
			bool AutoStartOnAC {get; set;}
			[DispId(2)]
			bool AutoStartOnACActivated {get;}
		}
		
	}
	/// <summary>
	/// The mode is stored as an int under the key usageMode. Both serialization paths go through
	/// SerializationInfoWrapper, so reading and writing share one implementation.
	/// </summary>
	[Serializable]
	public class PlatformUsageModeChangedEventArgs : EventArgs, ISerializableInfo {
		[CLSCompliant(false)]
		protected PlatformUsageModeChangedEventArgs(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			this.usageMode = (PlatformUsageMode) info.GetInt32("usageMode");
		}
		/// <summary>
		/// Standard runtime deserialization entry point, delegating to the ISerializationInfo
		/// constructor.
		/// </summary>
		protected PlatformUsageModeChangedEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {
		}
		public PlatformUsageModeChangedEventArgs(PlatformUsageMode usageMode) {
			this.usageMode = usageMode;
		}
		/// <summary>
		/// Requires serialization-formatter permission from callers before writing the mode.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			info.AddValue("usageMode", ((int) this.usageMode));
		}

		public PlatformUsageMode UsageMode {
			get {
				return this.usageMode;
			}
		}

		private PlatformUsageMode usageMode;
	}
}
