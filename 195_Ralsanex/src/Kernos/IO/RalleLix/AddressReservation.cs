/*
 * Holds a module reservation on a COM reservation service for one Address for as long as this
 * object lives. The constructor creates the service from its CLSID and calls ReserveModule.
 * Dispose, or the critical finalizer if Dispose is never called, releases the COM object. When the
 * service class is not registered or cannot be created, no reservation is taken and the
 * constructor still succeeds.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.IO.RalleLix
{
	internal sealed class AddressReservation : CriticalFinalizerObject, IDisposable
	{
		/// <summary>
		/// Address is set only after Reserve returns, so a throwing reservation leaves Dispose with
		/// nothing to release; the constructor then releases the COM object itself.
		/// </summary>
		internal AddressReservation(Address address)
		{
			try
			{
				this.Reserve(address);
			}
			catch
			{
				this.Release(address);
				throw;
			}
			this.address = address;
		}

		/// <summary>
		/// Deriving from CriticalFinalizerObject ensures this finalizer runs, releasing a
		/// reservation that was never disposed.
		/// </summary>
		~AddressReservation()
		{
			this.Dispose(false);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Clearing address makes a second Dispose, or the finalizer after Dispose, do nothing.
			if (address != null)
			{
				this.Release(address);
				address = null;
			}
		}

		public Address Address
		{
			get
			{
				return this.address;
			}
		}

		private void Reserve(Address address)
		{
			Type typeFromCLSID = Type.GetTypeFromCLSID(AddressReservation.HanmSrvResaModuleClsid, false);
			if (typeFromCLSID != null)
			{
				try
				{
					this.hanmSrvModuleReservation = (AddressReservation.IModuleReservation)Activator.CreateInstance(typeFromCLSID);
				}
				catch (Exception ex)
				{
					Trace.WriteLine(ex.ToString());
				}
			}
			// This is null when the CLSID lookup or activation failed; the address is then left
			// unreserved.
			if (this.hanmSrvModuleReservation != null)
			{
				try
				{
					hanmSrvModuleReservation.ReserveModule(address.Card, address.Link, address.Unit, address.Slot);
				}
				catch (COMException comException)
				{
					// This one COM error code becomes AddressAlreadyReservedException; any other
					// COM error passes through unchanged.
					if (comException.ErrorCode == AddressReservation.HanmCanAlreadySessionModule)
					{
						throw new AddressAlreadyReservedException(address);
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Prepared ahead as a constrained execution region so it can run from the finalizer. It
		/// frees the whole COM object and does not use its argument.
		/// </summary>
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[PrePrepareMethod]
		private void Release(Address address)
		{
			if (this.hanmSrvModuleReservation != null)
			{
				Marshal.FinalReleaseComObject(this.hanmSrvModuleReservation);
				this.hanmSrvModuleReservation = null;
			}
		}

		private static readonly Guid HanmSrvResaModuleClsid = new Guid(2651559206u, 36564, 18679, 170, 207, 143, 93, 76, 45, 35, 223);

		private const int HanmCanAlreadySessionModule = -1073442812;

		private Address address;

		private AddressReservation.IModuleReservation hanmSrvModuleReservation;

		[Guid("D94EFA03-D302-4B5C-97F6-61B2332A6F20")]
		[InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IModuleReservation
		{
			[DispId(1)]
			void ReserveModule(int card, int link, int unit, int slot);

			[DispId(2)]
			void ReserveModuleFromHandle(int handle);
		}
	}
}
