using System;
using System.Runtime.InteropServices ;

namespace Ralsanex.Kernos.Platform
{
	/// <summary>
	/// Turns on or dimns the fan in the FTB-1
	/// </summary>
	public class FTB1Fan : IDisposable
	{	
		//private data
		private IFTB1VirtualThermalZoneManager fbt1VirtualThermalZoneClient = null ;
		private int handle ;
		/// <summary>
		/// .ctor
		/// </summary>
		public FTB1Fan()
		{
			// Passing false returns null instead of throwing when the COM class is not registered,
			// so the fan becomes a silent no-op.
			Type typeFtb1VirtualThermalZoneManager = Type.GetTypeFromCLSID(new Guid("A70E6A33-2F0E-4D4D-AEE9-A267C01E44A8"), false) ;
			if (typeFtb1VirtualThermalZoneManager != null)
			{
				// The cast performs a QueryInterface for IFTB1VirtualThermalZoneManager and throws
				// InvalidCastException if the object lacks it.
				fbt1VirtualThermalZoneClient = (IFTB1VirtualThermalZoneManager)Activator.CreateInstance(typeFtb1VirtualThermalZoneManager) ;
				if ( fbt1VirtualThermalZoneClient != null )
				{
					// The handle identifies this client's virtual thermal zone and must be passed
					// back on every speed call and on unregister.
					fbt1VirtualThermalZoneClient.RegisterVirtualThermalZoneClient(out handle) ;
				}
			}
		}

		/// <summary>
		/// Set fan speed suggestion
		/// </summary>
		/// <param name="speed"></param>
		/// <returns></returns>
		public void SetFanSpeed(Int32 speed)
		{
			// Without a registered client the suggestion is dropped silently.
			if(fbt1VirtualThermalZoneClient != null)
				fbt1VirtualThermalZoneClient.SetVirtualThermalZoneFanSpeed(handle, speed) ;
		}

		#region IDisposable Members

		/// <summary>
		/// IDispose pattern implementation
		/// </summary>
		public void Dispose()
		{
			// No finalizer exists, so Dispose(false) is never called here; COM cleanup happens
			// only through an explicit Dispose.
			Dispose(true);
		}

		/// <summary>
		/// Release unmanaged resources.
		/// </summary>
		/// <param name="disposing">True for explicit call. False by GC beware.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// release managed and unmanaged resources here
				if (fbt1VirtualThermalZoneClient != null)
				{
					// The zone is unregistered before the object is released, because the handle
					// is meaningless once the COM reference is gone.
					fbt1VirtualThermalZoneClient.UnregisterVirtualThermalZoneClient(handle) ;
					// FinalReleaseComObject drops every runtime callable wrapper reference at
					// once; the field is cleared afterwards, so any later call on this
					// instance is a no-op.
					Marshal.FinalReleaseComObject(fbt1VirtualThermalZoneClient);
					fbt1VirtualThermalZoneClient = null ;
				}
			}
		}

		#endregion

		#region Com interfaces declaration
		/// <summary>
		/// FTB-1 Fan IDispatch
		/// </summary>
		[ComImport,
		Guid("FC5A681A-16D3-45A8-980B-79411EE2F40D"), 
		InterfaceType(ComInterfaceType.InterfaceIsDual)] 
		private interface IFTB1VirtualThermalZoneManager 
		{
			/// <summary>
			/// Creates a virtual thermal zone for the caller
			/// </summary>
			/// <param name="pHandle"></param>
			[DispId(1)]
			void RegisterVirtualThermalZoneClient( [Out] out Int32 pHandle );
			/// <summary>
			/// Destroys a virtual thermal zone for the caller
			/// </summary>
			/// <param name="pHandle"></param>
			[DispId(2)]
			void UnregisterVirtualThermalZoneClient( [In] Int32 pHandle );

			/// <summary>
			/// Sets a speed suggestion to the fan state machine in the chassis manager. The suggestion
			/// will be honored only if he's the hottest (the most greedy) and since it's a suggestion, 
			/// he might be overruled by the machine as it sees fit. If the registration handle is invalid, 
			/// nothing happens.
			/// </summary>
			/// <param name="pHandle"></param>
			/// <param name="speed"></param>
			[DispId(3)]
			void SetVirtualThermalZoneFanSpeed(
				[In] Int32 pHandle, 
				[In] Int32 speed);
		}

		#endregion
	}
}
