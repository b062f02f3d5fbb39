using System; using System.Collections.Generic; using System.Diagnostics; using System.Text; using System.Runtime.InteropServices; using System.Runtime.CompilerServices; using System.Collections;
namespace Ralsanex.Kernos.Platform {
	/// <summary>
	/// Use this type to register power reservation for the calling software application.
	/// Must be created explicitly.
	/// Its Currents property must define the max current consumption of each modules.
	/// And then, it must be disposed explicitly if needed so the system resource is freed and the platform can use that resource again.
	/// There is no need to set any current when creating the object or to release any current before disposing the object.
	/// When it is disposed, the module energy reservation is disposed (if set), allowing the platform to use that resource.
	/// It also enable to set a threshold for issuing a power availability warning before the system is saturated.
	/// </summary>
	public class Energy : MarshalByRefObject, IDisposable {
		readonly Ralsanex.Kernos.IO.RalleLix.Address address;
		readonly int numberOfSlots;
		readonly CurrentCollection currentCollection;

		IF200ReserveEnergy m_f200ReserveEnergy;
		IModuleReserveEnergy moduleReserveEnergy;
		bool serviceCreated;
		int m_handle;

		/// <summary>
		/// A module defaults to occupying one slot.
		/// </summary>
		public Energy(Ralsanex.Kernos.IO.RalleLix.Address address) : this(address, 1) {	}
		public Energy(Ralsanex.Kernos.IO.RalleLix.Address address, int numberOfSlots) {
			if(address == null) { throw new ArgumentNullException("address"); }
			// Zero slots is accepted; only negative counts are rejected.
			if(numberOfSlots < 0) { throw new ArgumentOutOfRangeException("numberOfSlots"); }
			this.address = address;
			this.numberOfSlots = numberOfSlots;

			CreateReserveService();
			currentCollection = new CurrentCollection(this);
		}
		~Energy() { Dispose(true); }

		#region IDisposable Members
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		public Ralsanex.Kernos.IO.RalleLix.Address Address { get { return address; } }
		public CurrentCollection Currents { get { return currentCollection; } }
		public int NumberOfSlots { get { return numberOfSlots; } }

		/// <summary>
		/// The instrument family decides which COM service is used, and Reserve, Release and
		/// PowerThreshold repeat the same check to pick the matching branch.
		/// </summary>
		void CreateReserveService() {
			// Version or FTB-200 v2 familly
			if(Ralsanex.Kernos.Platform.Detection.Detection.IsFtb200v2Family()) {
				CreateF200ServiceReserve();
				return;
			}
			CreateReserveHanmSrv();
		}

		void CreateF200ServiceReserve() {
			// Passing false makes a missing registration return null, so no service is created and
			// no error is raised.
			Type t = Type.GetTypeFromCLSID(new Guid("1ECF5360-707F-4D84-A3BD-B8169CBBE732"), false);
			if (t != null) {
				try {
					m_f200ReserveEnergy = (IF200ReserveEnergy) Activator.CreateInstance (t);
					if (null != m_f200ReserveEnergy) {
						// The returned handle identifies this registration in every later call to
						// the FTB-200 v2 service.
						m_f200ReserveEnergy.RegisterPowerMng (out m_handle,(short)address.Card,(short)address.Link,(short)address.Unit,(short)address.Slot);
					}
				}
				catch(Exception ex) {
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
			}
		}

		void CreateReserveHanmSrv() {
			// If this class is not registered or creation fails, serviceCreated stays false.
			Type moduleEnergyType = Type.GetTypeFromCLSID(new Guid("6EA3953D-4CFA-44D0-9FB5-698AF9AF4963"), false);
			if(moduleEnergyType != null) {
				try {
					IModuleEnergy moduleEnergy = (IModuleEnergy) Activator.CreateInstance(moduleEnergyType);
					moduleReserveEnergy = moduleEnergy.CreateModuleReserveEnergy(address.Card, address.Link, address.Unit, address.Slot, numberOfSlots);
					serviceCreated = true;
				} catch(Exception e) {
					System.Diagnostics.Trace.WriteLine(e.ToString());
				}
			}
		}

		protected virtual void Dispose(bool disposing) {
			if(disposing) {
				// Release the current reserved if needed
				if(currentCollection != null) {
					foreach(Current current in currentCollection) {
						current.Release();
					}
				}

				// Releases the service reserve
				if(moduleReserveEnergy != null) {
					// The wrapper's reference count is forced to zero so the service is released
					// now rather than at collection time.
					Marshal.FinalReleaseComObject(moduleReserveEnergy);
					moduleReserveEnergy = null;
				}
				if (m_f200ReserveEnergy != null) {
					m_f200ReserveEnergy.UnregisterPowerMng(m_handle);
					Marshal.FinalReleaseComObject(m_f200ReserveEnergy);
					m_f200ReserveEnergy = null;
				}
			}
		}

		// Called by Current class, not the user
		internal void Reserve(Current current) {
			// Version or FTB-200 v2 familly
			if(Ralsanex.Kernos.Platform.Detection.Detection.IsFtb200v2Family()) {
				if (m_f200ReserveEnergy == null) { throw new ObjectDisposedException(GetType().Name); }
				try {
					m_f200ReserveEnergy.ReservePower(m_handle,current.Line3_3V, current.Line5V, current.Line12V, current.LineM12V);
				}
				catch(System.Runtime.InteropServices.COMException e) {
					// This COM error code is reported to the caller as NotEnoughPowerException,
					// carrying the requested current of all four lines.
					if(-1073442815 == e.ErrorCode) {
						throw new NotEnoughPowerException(address, current.Line3_3V, current.Line5V, current.Line12V, current.LineM12V);
					}
					throw;
				}
			}
			else { // Version or FTB-200 family
				// When the service could not be created, reserving does nothing and reports no
				// error.
				if (serviceCreated) {
					if (moduleReserveEnergy == null) { throw new ObjectDisposedException (GetType().Name); }
					try {
						moduleReserveEnergy.ReservePower (current.Line3_3V, current.Line5V, current.Line12V, current.LineM12V);
					}
					catch (COMException e) {
						// Only this error code becomes NotEnoughPowerException; any other COM
						// error is rethrown unchanged.
						if (e.ErrorCode == -1073442815)
							throw new NotEnoughPowerException (address, current.Line3_3V, current.Line5V, current.Line12V, current.LineM12V);
						else
							throw;
					}
				}
			}
		}
		internal void Release(Current current) {
			// Version or FTB-200 v2 familly
			if(Ralsanex.Kernos.Platform.Detection.Detection.IsFtb200v2Family()) {
				if (m_f200ReserveEnergy == null) { throw new ObjectDisposedException (GetType().Name); }
				m_f200ReserveEnergy.ReleasePower(m_handle, current.Line3_3V, current.Line5V, current.Line12V, current.LineM12V);
			}
			else { // Version or FTB-200 family
				// Without a created service, releasing does nothing, matching Reserve.
				if (serviceCreated) {
					if (moduleReserveEnergy == null) { throw new ObjectDisposedException (GetType().Name); }
					moduleReserveEnergy.ReleasePower (current.Line3_3V, current.Line5V, current.Line12V, current.LineM12V);
				}
			}
		}

		/// <summary>
		/// Write-only: sets the level at which the service issues a power availability warning.
		/// </summary>
		public int PowerThreshold {
			set {
				// Version or FTB-200 v2 familly
				if(Ralsanex.Kernos.Platform.Detection.Detection.IsFtb200v2Family()) {
					if (m_f200ReserveEnergy == null) { throw new ObjectDisposedException (GetType().Name); }
					m_f200ReserveEnergy.PowerThreshold = value;
				}
				else { // Version or FTB-200 family
					// Without a created service, the threshold is ignored.
					if (serviceCreated) {
						if (moduleReserveEnergy == null) { throw new ObjectDisposedException (GetType().Name); }
						moduleReserveEnergy.PowerThreshold = value;
					}
				}
			}
		}

		#region COM Interop
		/// <summary>
		/// Dispatch-based interface; calls are matched by DispId, so the ids must stay as they are.
		/// </summary>
		[ComImportAttribute()]
		[GuidAttribute("2F44E659-639F-41BD-AA89-18C3A3B23D72")]
		[TypeLibType((short)4288)]
		internal interface IF200ReserveEnergy {
			[MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] void RegisterPowerMng(out int pHandle, [In] int iCard, [In] int iLink, [In] int iUnit, [In] int iSlot);
			[MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] void UnregisterPowerMng([In] int pHandle);
			[MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] void ReservePower([In] int pHandle, [In] short vcc3, [In] short vcc5, [In] short vcc12P, [In] short vcc12N);
			[MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] void ReleasePower([In] int pHandle, [In] short vcc3, [In] short vcc5, [In] short vcc12P, [In] short vcc12N);
			[DispId(5)] int PowerThreshold { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] set; }
		}

		[Guid("43CB77A2-EDE2-4241-85A1-27BFE8E1A815")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModuleEnergy {
			IModuleReserveEnergy CreateModuleReserveEnergy(int card, int link, int unit, int slot, int slotQty);
		}

		[Guid("564F98BE-8E20-48E8-8B1B-13693B80FE2B")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModuleReserveEnergy {
			void ReservePower(short vcc3, short vcc5, short vcc12P, short vcc12N);
			void ReleasePower(short vcc3, short vcc5, short vcc12P, short vcc12N);
			int PowerThreshold { set; }
		}
		#endregion
	}
}
