using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// The RalleLix bus, opened through its driver: the catalog of the modules and units that answer
	/// on it, and a version of that list that changes whenever a module appears or goes away.
	/// </summary>
	public sealed class Bus : IDisposable
	{
		const int UnitCount = 16;
		const int SlotCount = 16;
		// Slot of an IQ unit itself (see Address.IsUnit).
		const int UnitSlot = 254;

		private IntPtr driverHandle;
		private volatile bool notConnected;
		private readonly object syncRoot = new object();
		private List<Address> presentAddresses;
		private int moduleListVersion;

		/// <summary>
		/// Opens the bus.
		/// </summary>
		/// <exception cref="DriverNotLoadedException">The RalleLix driver is not loaded.</exception>
		public Bus()
		{
			this.driverHandle = RalleLixDriver.Open();
		}

		/// <summary>
		/// Gets or sets whether the bus is used; while it is not, the catalog is empty and no
		/// module entry is returned.
		/// </summary>
		public bool Connected
		{
			get { return !this.notConnected; }
			set { this.notConnected = !value; }
		}

		/// <summary>
		/// Returns the modules and units that answer on the bus, with their EEPROMs.
		/// </summary>
		public ModuleEntryCollection GetCatalog()
		{
			ModuleEntryCollection catalog = new ModuleEntryCollection();
			if (this.notConnected)
				return catalog;

			foreach (Address address in ScanPresentAddresses())
			{
				ModuleEntry moduleEntry = GetModuleEntry(address) as ModuleEntry;
				if (moduleEntry != null)
					catalog.Add(moduleEntry);
			}
			return catalog;
		}

		/// <summary>
		/// Returns the <see cref="ModuleEntry"/> of the module at an address, null when none answers there.
		/// </summary>
		public object GetModuleEntry(Address address)
		{
			if (address == null)
				throw new ArgumentNullException("address");
			if (this.notConnected)
				return null;

			try
			{
				using (Module module = new Module(address))
				{
					return module.ModuleEntry;
				}
			}
			catch (ModuleNotPresentException)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns the version of the module list: it is incremented each time the set of addresses
		/// that answer on the bus differs from the previous call.
		/// </summary>
		public int GetModuleListVersion()
		{
			if (this.notConnected)
				return this.moduleListVersion;

			List<Address> addresses = ScanPresentAddresses();
			lock (this.syncRoot)
			{
				if (this.presentAddresses == null || !this.presentAddresses.SequenceEqual(addresses))
				{
					if (this.presentAddresses != null)
						this.moduleListVersion++;
					this.presentAddresses = addresses;
				}
				return this.moduleListVersion;
			}
		}

		public void Dispose()
		{
			if (this.driverHandle != IntPtr.Zero)
			{
				RalleLixDriver.Close(this.driverHandle);
				this.driverHandle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Addresses of card 0, link 0 whose status register answers.
		/// </summary>
		private List<Address> ScanPresentAddresses()
		{
			List<Address> addresses = new List<Address>();
			for (int unit = 0; unit < UnitCount; unit++)
			{
				for (int slot = 0; slot <= SlotCount; slot++)
				{
					Address address = new Address(0, 0, unit, slot < SlotCount ? slot : UnitSlot);
					if (IsPresent(address))
						addresses.Add(address);
				}
			}
			return addresses;
		}

		private bool IsPresent(Address address)
		{
			try
			{
				RalleLixDriver.ReadByte(this.driverHandle, new RalleLixDriver.ModulePosition(address), (int)PortOffset.Status);
				return true;
			}
			catch (Win32Exception e) when (e.NativeErrorCode == SafeNativeMethods.ErrorDeviceNotConnected)
			{
				return false;
			}
		}
	}
}
