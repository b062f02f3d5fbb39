/*
 * Exposes the RalleLix bus as a module bus. It lists modules and units from the bus catalog,
 * parses address strings, reads and writes module EEPROMs, and reports module status and the
 * module-list version. GetRalleLix creates the bus object lazily under _syncRoot and applies the
 * connected flag set through SetConnected; Dispose releases that bus, and a later call creates a
 * new one. Module status and list version come first from a late-bound COM server that GetHanmSrv
 * creates once. The list version falls back to the bus when that server is absent or fails. EEPROM
 * access powers an unpowered module for the duration of the call and then restores its power
 * state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;

namespace Ralsanex.Kernos.Platform.Detection
{
	internal sealed class DorlerexModuleBus : IModuleBus, IDisposable
	{
		// GENIX_VERT interface value
		[Guid("8DCF3B4B-828C-11d5-A60F-00201855887F")]
		[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
		internal interface IHaNetworkModelDispatch
		{
			/// <summary>
			/// Each call goes through IDispatch using the DispId on its member, so every DispId
			/// must match the member number the COM server exposes.
			/// </summary>
			[DispId(1006)]
			void GetUnitInfo(Int32 unitHandle, IntPtr unitType, IntPtr serialNumber, IntPtr versionNumber, IntPtr unitId, out Int32 unitDisplayNumber, IntPtr reservationStatus, IntPtr syncMode);
			[DispId(1007)]
			void GetModuleInfo(Int32 moduleHandle, IntPtr moduleType, IntPtr serialNumber, IntPtr versionNumber, IntPtr moduleId, out Int32 reservationStatus, out Int32 moduleStatus);
			[DispId(1021)]
			void GetUnitHandle(out Int32 unitHandle, Int32 card, Int32 link, Int32 unit);
			[DispId(1022)]
			void GetModuleHandle(out Int32 moduleHandle, Int32 card, Int32 link, Int32 unit, Int32 slot);

			[DispId(1200)]
			Int32 PlatformType { get; }
			[DispId(1316)]
			Int32 ModuleListVersion { get; }
		}

		#region IModuleBus Members

		#region Data

		/// <summary>
		/// Guards _ralleLix, _connected and the one-time COM server load. GetModuleListVersion
		/// takes this lock and then calls GetRalleLix, which takes it again; a C# lock is
		/// reentrant, so this works.
		/// </summary>
		private readonly object _syncRoot = new object();
		private Kernos.IO.RalleLix.Bus _ralleLix = null;
		/// <summary>
		/// Starts true, so a bus created before any SetConnected call is marked connected;
		/// GetRalleLix copies this value onto each new bus.
		/// </summary>
		private bool _connected = true;

		#endregion

		/// <summary>
		/// Set once COM server creation has been attempted, whether or not it succeeded, so a
		/// failed creation is not tried again.
		/// </summary>
		private bool _hanmSrvLoaded = false;
		private IHaNetworkModelDispatch _hanmSrv;

		/// <summary>
		/// Appends to the caller's list without clearing it. Only catalog entries whose address
		/// reports IsModule are added; units are turned into manifests by GetUnitCatalog instead.
		/// Nothing is added when the bus cannot be created.
		/// </summary>
		public void DetectAllModules(List<DetectedModule> detectedModuleList)
		{
			Kernos.IO.RalleLix.Bus ralleLix = GetRalleLix();
			if (ralleLix != null)
			{
				foreach (Kernos.IO.RalleLix.ModuleEntry moduleEntry in ralleLix.GetCatalog())
				{
					ApplyUnitLogicalIndex(moduleEntry.Address);

					if (moduleEntry.Address.IsModule)
					{
						DetectedModule detectedModule = new DetectedModule(moduleEntry.Address, moduleEntry);
						detectedModuleList.Add(detectedModule);
					}
				}
			}
		}

		/// <summary>
		/// Throws on null. Returns null for any address that GetAddressAlias maps to a USB alias
		/// (card 100, unit 0), so such addresses are not treated as plain bus addresses here.
		/// </summary>
		public object ParseAddress(string address)
		{
			if (address == null)
			{
				throw new ArgumentNullException();
			}

			Kernos.IO.RalleLix.Address ralleLixAddress = Kernos.IO.RalleLix.Address.Parse(address);
			if (RalleLixAddressAlias.GetAddressAlias(ralleLixAddress) == null)
			{
				return ralleLixAddress;
			}

			return null;
		}

		/// <summary>
		/// Returns null in three cases: ParseAddress rejects the address as an alias, the bus
		/// cannot be created, or the bus has no entry at that address. Otherwise the raw module
		/// entry travels with the address inside the DetectedModule.
		/// </summary>
		public DetectedModule DetectModuleFromAddress(string address)
		{
			if (address == null)
			{
				throw new ArgumentNullException();
			}

			Kernos.IO.RalleLix.Address ralleLixAddress = this.ParseAddress(address) as Kernos.IO.RalleLix.Address;
			if (ralleLixAddress != null)
			{
				Kernos.IO.RalleLix.Bus ralleLix = GetRalleLix();
				if (ralleLix != null)
				{
					object moduleEntry = ralleLix.GetModuleEntry(ralleLixAddress);
					if (moduleEntry != null)
					{
						ApplyUnitLogicalIndex(ralleLixAddress);

						return new DetectedModule(ralleLixAddress, moduleEntry);
					}
				}
			}

			return null;
		}

		public void Dispose()
		{
			lock (_syncRoot)
			{
				if (_ralleLix != null)
				{
					_ralleLix.Dispose();
					_ralleLix = null;
				}
			}
		}

		#endregion


		/// <summary>
		/// Creates the bus on first use and applies the stored connected flag. If the driver is not
		/// loaded, the exception is swallowed and null is returned, and the next call tries again.
		/// </summary>
		private Kernos.IO.RalleLix.Bus GetRalleLix()
		{
			lock (_syncRoot)
			{
				try
				{
					if ((_ralleLix == null))
					{
						_ralleLix = new Kernos.IO.RalleLix.Bus();

						_ralleLix.Connected = _connected;
					}
				}
				catch (Kernos.IO.RalleLix.DriverNotLoadedException)
				{
				}

				
				return _ralleLix;
			}
		}

		/// <summary>
		/// Builds a manifest for each catalog entry whose address reports IsUnit. The fixed
		/// identification EEPROM Id selects the manifest subclass and preset model data. Units
		/// without an EEPROM get a manifest chosen by slot, and every manifest finally receives its
		/// bus address.
		/// </summary>
		public UnitManifestCollection GetUnitCatalog()
		{
			Kernos.IO.RalleLix.Bus ralleLix = GetRalleLix();
			UnitManifestCollection unitCatalog = new UnitManifestCollection();
			if (ralleLix != null)
			{

				foreach (Kernos.IO.RalleLix.ModuleEntry moduleEntry in ralleLix.GetCatalog())
				{
					ApplyUnitLogicalIndex(moduleEntry.Address);


					Kernos.IO.RalleLix.Address moduleAddress = moduleEntry.Address;

					if (moduleAddress.IsUnit)
					{
						UnitManifest unitManifest = null;
						Kernos.IO.RalleLix.IdentificationEeprom identificationEeprom = moduleEntry.IdentificationEeprom;

						if (identificationEeprom == null)
						{
							// Without EEPROM data only the slot decides the manifest type: slot
							// 254 gives IqUnitManifest and any other slot a plain UnitManifest.
							// Neither gets an Id or serial number.
							if (moduleAddress.Slot == 254)
								unitManifest = new IqUnitManifest();
							else
								unitManifest = new UnitManifest();
							
						}
						else
						{
							// The fixed EEPROM Id selects the manifest subclass and presets its
							// model name, model number, display name and slot count.
							switch (identificationEeprom.Id)
							{
								// Value for IQS-51xE
								case 16384:
									unitManifest = new IqsUnitManifest();
									unitManifest.ModelName = "IQS-510E";
									unitManifest.ModelNumber = 500;
									unitManifest.Name = "Ten-Slot Expansion Unit";
									unitManifest.SlotCount = 10;

									// AdditionalInformation bytes 3 and 4 can switch this unit to
									// a three-slot variant. The address check below still runs
									// afterwards and can overwrite the name and slot count again.
									if (identificationEeprom.AdditionalInformation[3] == 0 && identificationEeprom.AdditionalInformation[4] == 3)
									{
										unitManifest.ModelName = "KIT-503";
										unitManifest.Name = "Three-Slot Development Expansion Unit";
										unitManifest.SlotCount = 3;
									}

									// Value for IQS-51xP
									if (moduleAddress.Card == 0 && moduleAddress.Link == 0 && moduleAddress.Unit == 1 && identificationEeprom.AdditionalInformation[1] == 1)
									{
										// Tric for detecting IQS-505P
										if (identificationEeprom.AdditionalInformation[4] == 5)
										{
											// This block is reached only for the unit at card 0,
											// link 0, unit 1 whose AdditionalInformation[1] is 1.
											// Example: with bytes [1]=1, [3]=0 and [4]=3 at that
											// address, the block above first sets 3 slots. This
											// check then sees [4]=3, not 5, and takes the else
											// branch, so the result is the 10-slot model.
											unitManifest.ModelName = "IQS-505P"; 
											unitManifest.Name = "Intelligent Test System";
											unitManifest.SlotCount = 5;
										}
										else
										{
											unitManifest.ModelName = "IQS-510P"; 
											unitManifest.Name = "Intelligent Test System";
											unitManifest.SlotCount = 10;
										}
									}
									break;

								// Value for GP-402
								case 4918:
									unitManifest = new FtbUnitManifest();
									unitManifest.ModelName = "GP-402";
									unitManifest.ModelNumber = 400;
									unitManifest.Name = "Two-Slot Receptacle";
									unitManifest.SlotCount = 2;
									break;

								// Value for GP-404
								case 24640:
									unitManifest = new FtbUnitManifest();
									unitManifest.ModelName = "GP-404";
									unitManifest.ModelNumber = 400;
									unitManifest.Name = "Four-Slot Receptacle";
									unitManifest.SlotCount = 4;
									break;

								// Value for GP-407
								case 4919:
									unitManifest = new FtbUnitManifest();
									unitManifest.ModelName = "GP-407";
									unitManifest.ModelNumber = 400;
									unitManifest.Name = "Seven-Slot Receptacle";
									unitManifest.SlotCount = 7;
									break;

								// Value for GP-407HP33
								case 5125:
									unitManifest = new FtbUnitManifest();
									unitManifest.ModelName = "GP-407HP33";
									unitManifest.ModelNumber = 400;
									unitManifest.Name = "Seven-Slot Receptacle";
									unitManifest.SlotCount = 7;
									break;

								// Value for GP-408
								case 24704:
									unitManifest = new FtbUnitManifest();
									unitManifest.ModelName = "GP-408";
									unitManifest.ModelNumber = 400;
									unitManifest.Name = "Eight-Slot Receptacle";
									unitManifest.SlotCount = 8;
									break;

								// Value for FTB-8000 or FTB-8020
								case 5104:
									unitManifest = new FtbUnitManifest();
									unitManifest.ModelName = "FTB-8000";
									unitManifest.ModelNumber = 8000;
									unitManifest.Name = "Protocol Receptacle";
									unitManifest.SlotCount = 1;
									break;

								// Value for OTH-700
								case 16386:
									unitManifest = new OthUnitManifest();
									unitManifest.ModelName = "OTH-700";
									unitManifest.ModelNumber = 700;
									unitManifest.Name = "Optical Test Head";
									unitManifest.SlotCount = 2;
									break;
								//Added For IQS610E
								case 16400:
									unitManifest = new IqsUnitManifest();
									unitManifest.ModelName = "IQS-610E"; 
									unitManifest.ModelNumber = 600;
									unitManifest.Name = "Ten-Slot Expansion Unit";
									unitManifest.SlotCount = 10;

									// Value for IQS-61xP
									if (moduleAddress.Card == 0 && moduleAddress.Link == 0 && moduleAddress.Unit == 1 && identificationEeprom.AdditionalInformation[1] == 1)
									{
										// Convert for IQS-605P
										if (identificationEeprom.AdditionalInformation[4] == 5)
										{
											unitManifest.ModelName = "IQS-605P";
											unitManifest.Name = "Evolution Test System";
											unitManifest.SlotCount = 5;
										}
										else
										{
											// Unlike the other branch, SlotCount is not changed
											// here, so it keeps the 10 set at the start of this
											// case.
											unitManifest.ModelName = "IQS-610P";
											unitManifest.Name = "Evolution Test System";
										}
									}
									break;

								// Value for FTB-500-8
								case 24580:
									unitManifest = new FtbUnitManifest();
									unitManifest.ModelName = "FTB-500-8";
									unitManifest.ModelNumber = 500;
									unitManifest.Name = "Eight-Slot FTB-500";
									unitManifest.SlotCount = 8;
									break;
								// Unknown Ids get a plain UnitManifest carrying only the Id and
								// serial number, so the unit still appears in the catalog.
								default:
									unitManifest = new UnitManifest();
									unitManifest.Id = identificationEeprom.Id;
									unitManifest.SerialNumber = identificationEeprom.SerialNumber;
									break;
							}

							// Copies the Id and serial number from the EEPROM onto whichever
							// manifest the switch produced; other fields set by the case are left
							// as they are.
							if (unitManifest != null)
							{
								unitManifest.Id = identificationEeprom.Id;
								unitManifest.SerialNumber = identificationEeprom.SerialNumber;
							}
						}

						// Every path above leaves unitManifest non-null, so each unit entry
						// reaches the catalog with its address.
						if (unitManifest != null)
						{
							unitManifest.Address = moduleAddress;
							unitCatalog.Add(unitManifest);
						}
					}
				}
			}
			return unitCatalog;
		}

		/// <summary>
		/// Stores the flag under the lock, so a bus created later by GetRalleLix picks it up, and
		/// also pushes it to the current bus if one exists.
		/// </summary>
		public void SetConnected(bool value)
		{
			lock (_syncRoot)
			{
				_connected = value;
				if (_ralleLix != null)
					_ralleLix.Connected = value;
			}
		}

		internal bool IsConnected()
		{
			lock (_syncRoot)
			{
				return _connected;
			}
		}

		/// <summary>
		/// Accepts only bus Address objects; any other type, including null, gives null instead of
		/// a status.
		/// </summary>
		public ModuleStatus? GetModuleStatus(object moduleAddress)
		{
			Kernos.IO.RalleLix.Address ralleLixAddress = moduleAddress as Kernos.IO.RalleLix.Address;
			if (ralleLixAddress != null)
			{
				return this.PlatformDependantGetModuleStatus(ralleLixAddress);
			}

			return null;
		}

		/// <summary>
		/// Works on a new Module for the address and holds its power-state mutex for the whole
		/// read. When a variable EEPROM exists, it is parsed into sections; if the section assembly
		/// cannot be loaded, the fixed identification EEPROM is returned instead. Returns false
		/// with null data only for a non-bus address or a driver that is not loaded.
		/// </summary>
		public bool ReadModuleEeprom(object Address, out object EepromData)
		{
			Kernos.IO.RalleLix.Address ralleLixAddress = Address as Kernos.IO.RalleLix.Address;
			if (ralleLixAddress != null)
			{
				try
				{
					Kernos.IO.RalleLix.Module module = new Kernos.IO.RalleLix.Module(ralleLixAddress);
					module.LockPowerStateMutex();

					// Records whether the module was already powered. False means this call
					// switched it on and the finally block must switch it off again.
					bool powerState = true;

					try
					{
						if (!module.PowerState)
						{
							module.PowerState = true;
							powerState = false;
						}

						if (module.ModuleEntry.IdentificationEepromVariable != null)
						{
							try
							{
								// ReadEepromData returns null for a format it rejects; in that
								// case this method still reports true, with null data.
								EepromData = ReadEepromData(module.ModuleEntry.IdentificationEepromVariable);
								return true;
							}
							catch (FileNotFoundException)
							{
								Diagnostics.Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
							}
							catch (TypeLoadException)
							{
								Diagnostics.Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
							}

							EepromData = module.IdentificationEeprom;
						}
						else
						{
							EepromData = module.IdentificationEeprom;
						}
						return true;
					}
					finally
					{
						if (!powerState)
						{
							module.PowerState = false;
						}

						module.UnlockPowerStateMutex();
					}
				}
				catch (Kernos.IO.RalleLix.DriverNotLoadedException)
				{
				}
			}

			EepromData = null;
			return false;
		}

		/// <summary>
		/// Read eeprom data 
		/// </summary>
		/// <param name="eepromData">contains eeprom data retrieved by the exfofecm (eeprom management module implemented in the driver)</param>
		/// <returns>object that represent the eeprom data</returns>
		internal static object ReadEepromData(byte[] eepromData)
		{
		    try
		    {
				using (Stream eepromStream = new MemoryStream(eepromData))
				{
					return Ralsanex.EepromSections.EepromSectionCollection.CreateFromStream(eepromStream);
				}
			}
			catch (Ralsanex.EepromSections.UnsupportedStreamFormatException)
			{
				Diagnostics.Trace.WriteLine("The EEPROM data is not supported or corrupted.");
			}

			return null;
		}

		/// <summary>
		/// Uses the same power and mutex handling as ReadModuleEeprom. A fixed IdentificationEeprom
		/// is written as it is. A section collection is serialized to bytes and written as the
		/// variable EEPROM. Any other data type, or a non-bus address, returns false, and the power
		/// state is still restored.
		/// </summary>
		public bool WriteModuleEeprom(object Address, object EepromData)
		{
			Kernos.IO.RalleLix.Address ralleLixAddress = Address as Kernos.IO.RalleLix.Address;
			if (ralleLixAddress != null)
			{
				Kernos.IO.RalleLix.Module module = new Kernos.IO.RalleLix.Module(ralleLixAddress);
				module.LockPowerStateMutex();

				bool powerState = true;

				try
				{
					if (!module.PowerState)
					{
						module.PowerState = true;
						powerState = false;
					}

					if (EepromData is Kernos.IO.RalleLix.IdentificationEeprom)
					{
						Kernos.IO.RalleLix.IdentificationEeprom identificationEeprom = EepromData as Kernos.IO.RalleLix.IdentificationEeprom;
						module.IdentificationEeprom = identificationEeprom;
						return true;
					}
					else if (EepromData is Ralsanex.EepromSections.EepromSectionCollection)
					{
						Ralsanex.EepromSections.EepromSectionCollection eepromSectionCollection = EepromData as Ralsanex.EepromSections.EepromSectionCollection;

						MemoryStream memoryStream = new MemoryStream();
						eepromSectionCollection.SaveToStream(memoryStream);
						module.IdentificationEepromVariable = memoryStream.ToArray();
						return true;
					}
				}
				finally
				{
					if (!powerState)
					{
						module.PowerState = false;
					}

					module.UnlockPowerStateMutex();
				}
			}

			return false;
		}

		/// <summary>
		/// Creates the COM server from its class id at most once, using double-checked locking on
		/// _hanmSrvLoaded. If the class is not registered or creation throws, null is kept and
		/// returned from then on.
		/// </summary>
		private IHaNetworkModelDispatch GetHanmSrv()
		{
			if (!_hanmSrvLoaded)
			{
				lock (_syncRoot)
				{
					if (!_hanmSrvLoaded)
					{
						// Create a GENIX_VERT.
						Type type = Type.GetTypeFromCLSID(new Guid(1856214333, 19706, 17616, 159, 181, 105, 138, 249, 175, 73, 99), false);
						if (type != null)
						{
							try
							{
								_hanmSrv = Activator.CreateInstance(type) as IHaNetworkModelDispatch;
							}
							catch (Exception ex)
							{
								System.Diagnostics.Trace.WriteLine(ex.ToString());
							}
						}
						_hanmSrvLoaded = true;
					}
				}
			}
			return _hanmSrv;
		}

		private void ApplyUnitLogicalIndex(Kernos.IO.RalleLix.Address address)
		{
			// Nothing to do, the bus will manage it.
		}

		// Version of the ModuleList
		public int GetModuleListVersion()
		{
			// Stays 0 when neither the COM server nor the bus answers.
			int mod = 0;
			bool answered = false;
			// The COM server is asked first. A COM error or an already released COM object leaves
			// answered false, so the bus is asked instead.
			if (GetHanmSrv() != null)
			{
				try
				{
					mod = GetHanmSrv().ModuleListVersion;
					answered = true;
				}
				catch (System.Runtime.InteropServices.COMException ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
				catch (System.Runtime.InteropServices.InvalidComObjectException ex)
				{
					System.Diagnostics.Trace.WriteLine(ex.ToString());
				}
			}
			if (!answered)
			{
				Kernos.IO.RalleLix.Bus ralleLix = null;
				lock (_syncRoot)
				{
					ralleLix = GetRalleLix();
					if (ralleLix != null)
					{
						mod = ralleLix.GetModuleListVersion();
					}
				}
			}

			return mod;
		}

		/// <summary>
		/// Starts from a status that carries only the address. Reserved and Defective are set only
		/// when three things hold: the COM server exists, the address is a module, and both COM
		/// calls succeed. A value of 1 from either GetModuleInfo output maps to true; any other
		/// value maps to false.
		/// </summary>
		private ModuleStatus PlatformDependantGetModuleStatus(Kernos.IO.RalleLix.Address moduleAddress)
		{
			ModuleStatus moduleStatus = new ModuleStatus();
			moduleStatus.ModuleAddress = moduleAddress;
			if (this.GetHanmSrv() != null)
			{
				Kernos.IO.RalleLix.Address ralleLixAddress = moduleAddress;
				if (ralleLixAddress != null && ralleLixAddress.IsModule)
				{
					try
					{
						Int32 moduleHandle;

						// The handle from GetModuleHandle identifies the module in the next
						// GetModuleInfo call. IntPtr.Zero is passed for the type, serial, version
						// and id outputs, which this method does not read.
						this.GetHanmSrv().GetModuleHandle(out moduleHandle, ralleLixAddress.Card, ralleLixAddress.Link, ralleLixAddress.Unit, ralleLixAddress.Slot);
						int reservationStatus;
						int obsoleteStatus;
						this.GetHanmSrv().GetModuleInfo(moduleHandle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out reservationStatus, out obsoleteStatus);
						moduleStatus.Reserved = reservationStatus == 1;
						moduleStatus.Defective = obsoleteStatus == 1;
					}
					catch (System.Runtime.InteropServices.COMException ex)
					{
						System.Diagnostics.Trace.WriteLine("GetModuleStatus exception:" + ex.ToString());
					}
				}
			}
			return moduleStatus;
		}
	}
}
