/*
 * Exposes module and unit discovery over a RalleLix Bus that is created on first use, along with
 * module EEPROM reads and writes and module status queries. DetectAllModules, GetUnitCatalog and
 * DetectModuleFromAddress all walk bus catalog entries, and each passes the entry's Address to
 * ApplyUnitLogicalIndex first, which asks an optional COM server for the unit's logical index on
 * some platform types. The Bus and the COM server proxy are each created under _syncRoot on first
 * use. The Bus can be released by Dispose and is recreated on the next call, and the connected
 * flag from SetConnected is applied to whichever Bus exists or is created later. GetUnitCatalog
 * turns unit entries into typed manifests by their identification EEPROM id, and the EEPROM
 * methods power a module up for the access and restore its power state afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.Platform.Properties;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Implements a module bus for access to modules and units over RalleLix.
    /// </summary>
    internal sealed class DorlerexModuleBus : IModuleBus, IDisposable
    {
        /// <summary>
        /// Guards _ralleLix, _connected and the one-time COM server load. GetModuleListVersion
        /// takes this lock and then calls GetRalleLix, which takes it again, so this relies on the
        /// lock being reentrant for the same thread.
        /// </summary>
        private readonly object _syncRoot = new object();

        /// <summary>
        /// The RalleLix to use for this module bus.
        /// </summary>
        private Bus _ralleLix;

        /// <summary>
        /// Connection state applied to each Bus when it is created. It starts true, so a Bus
        /// created before any SetConnected call is connected.
        /// </summary>
        private bool _connected = true;

        #region IModuleBus Members

        /// <summary>
        /// Retrieves all modules present on this module bus.
        /// </summary>
        /// <param name="detectedModuleList">
        /// Module list to add detection result to.
        /// </param>
        public void DetectAllModules(List<DetectedModule> detectedModuleList)
        {
            // Null when the Bus could not be created, in which case nothing is added and the list
            // is left as it was passed in.
            Bus bus = GetRalleLix();

            if (bus != null)
            {
                // The catalog is walked in full: every entry gets its logical index applied, but
                // only entries whose address is a module are added to the list.
                ModuleEntryCollection catalog = bus.GetCatalog();

                foreach (ModuleEntry detectedModule in catalog)
                {
                    // the lazy component of this platform IModuleBus requires the unit logical index to be populated
                    this.ApplyUnitLogicalIndex(detectedModule.Address);
                    
                    if (detectedModule.Address.IsModule)
                    {
                        // The catalog entry itself is kept as the module's data alongside its
                        // address.
                        DetectedModule detectedModuleEntry = new DetectedModule(detectedModule.Address, detectedModule);
                        detectedModuleList.Add(detectedModuleEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Parses a module address.
        /// </summary>
        /// <param name="address">
        /// A module address string. Format: USB:&lt;link&gt;/&lt;slot&gt; or 
        /// COM&lt;port&gt;:&lt;card&gt;/&lt;link&gt;/&lt;unit&gt;/&lt;slot&gt;.
        /// </param>
        /// <returns>
        /// A module address.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="address"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="FormatException">
        /// <paramref name="address"/> is in a wrong format.
        /// </exception>
        public object ParseAddress(string address)
        {
            // Checked before parsing so that a null input always reports ArgumentNullException.
            if (address == null)
            {
                throw new ArgumentNullException();
            }

            Address ralleLixAddress = Address.Parse(address);

            // Addresses that RalleLixAddressAlias recognizes as an alias (card 100 with unit 0)
            // come back as null rather than as an Address. Example: card 100, link 2, unit 0, slot
            // 3 maps to an alias and yields null, while the same address with unit 1 is returned
            // as parsed.
            return RalleLixAddressAlias.GetAddressAlias(ralleLixAddress) == null ?
                (object)ralleLixAddress : null;
        }

        /// <summary>
        /// Detects a module found at the specified address if there is any; otherwise 
        /// <see langword="null"/>.
        /// </summary>
        /// <param name="address">
        /// The address at which to examine for a module.
        /// </param>
        /// <returns>
        /// Detected module corresponding to the specified <paramref name="address"/> if 
        /// a module is found; otherwise <see langword="null"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="address"/> is <see langword="null"/>.
        /// </exception>
        /// <remarks>
        /// <para>
        /// No internal checking is performed on the specified address except for if it's null.
        /// </para>
        /// </remarks>
        public DetectedModule DetectModuleFromAddress(string address)
        {
            if (address == null)
            {
                throw new ArgumentNullException();
            }

            // The as-cast is null both for alias addresses and for any non-Address result, and
            // either way the method falls through to return null.
            Address ralleLixAddress = this.ParseAddress(address) as Address;

            if (ralleLixAddress != null)
            {
                Bus bus = GetRalleLix();

                if (bus != null)
                {
                    // A null entry means nothing is present at that address on the bus.
                    object moduleEntry = bus.GetModuleEntry(ralleLixAddress);

                    if (moduleEntry != null)
                    {
                        // the lazy component of this platform IModuleBus requires the unit logical index to be populated
                        this.ApplyUnitLogicalIndex(ralleLixAddress);

                        // This is the same Address whose logical index was just set, so the
                        // returned module carries that index.
                        return new DetectedModule(ralleLixAddress, moduleEntry);
                    }
                }
            }

            return null;
        }

        #endregion IModuleBus Members

        #region IDisposable Members

        /// <summary>
        /// Releases all unmanaged resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Dispose takes the same lock as GetRalleLix, so a bus being created is not
            // released halfway; a later call to GetRalleLix creates a new one.
            lock (this._syncRoot)
            {
                if (this._ralleLix != null)
                {
                    this._ralleLix.Dispose();
                    this._ralleLix = null;
                }
            }
        }

        #endregion IDisposable Members

        /// <summary>
        /// Gets the RalleLix to use for this module bus.
        /// </summary>
        /// <returns>
        /// The RalleLix to use for this module bus.
        /// </returns>
        /// <remarks>
        /// <para>
        /// The returned value may be <see langword="null"/> if the RalleLix cannot be created.
        /// </para>
        /// </remarks>
        private Bus GetRalleLix()
        {
            // Creation and return happen under one lock, so callers racing on the first use share
            // a single Bus.
            lock (this._syncRoot)
            {
                try
                {
                    if (this._ralleLix == null)
                    {
                        this._ralleLix = new Bus();
                        // The current _connected value is copied onto the new Bus, so a
                        // SetConnected made while no Bus existed still takes effect.
                        this._ralleLix.Connected = _connected;

                    }
                }
                catch (DriverNotLoadedException)
                {

                }

                // When construction threw DriverNotLoadedException the field is still null, so
                // null is returned and the next call tries to create the Bus again.
                return this._ralleLix;
            }
        }

        #region IModuleBus Members

        /// <summary>
        /// Builds one manifest per unit entry in the bus catalog. The collection is returned empty,
        /// not null, when no Bus can be created.
        /// </summary>
        public UnitManifestCollection GetUnitCatalog()
        {
            Bus bus = GetRalleLix();

            UnitManifestCollection unitManifestCollection = 
                new UnitManifestCollection();

            if (bus != null)
            {
                ModuleEntryCollection catalog = null;

                {
                    catalog = bus.GetCatalog();
                }

                // Logical indexes are applied to every entry, modules included, before the entries
                // are filtered down to units.
                foreach (ModuleEntry moduleEntry in catalog)
                {
                    // the lazy component of this platform IModuleBus requires the unit logical index to be populated
                    this.ApplyUnitLogicalIndex(moduleEntry.Address);

                    Address address = moduleEntry.Address;

                    if (address.IsUnit)
                    {
                        UnitManifest unitManifest = null;

                        IdentificationEeprom identificationEeprom = moduleEntry.IdentificationEeprom;

                        // Without an identification EEPROM there is no id to switch on, so the
                        // manifest type is chosen by slot alone and Id and SerialNumber stay
                        // unset.
                        if (identificationEeprom == null)
                        {
                            if (address.Slot == 254) // IQ-8000
                            {
                                unitManifest = new IqUnitManifest();
                            }
                            else
                            {
                                unitManifest = new UnitManifest();
                            }
                        }
                        else
                        {
                            // Each known id picks a manifest subclass with a fixed model name,
                            // model number, name and slot count. Id and SerialNumber are filled in
                            // after the switch for each manifest left in unitManifest.
                            switch (identificationEeprom.Id)
                            {
                                case 4918: // GP-402 - Base receptacle 2-slot
                                    {
                                        FtbUnitManifest ftbUnitManifest = new FtbUnitManifest();
                                        ftbUnitManifest.ModelName = "GP-402";
                                        ftbUnitManifest.ModelNumber = 400;
                                        ftbUnitManifest.Name = "Two-Slot Receptacle";
                                        ftbUnitManifest.SlotCount = 2;
                                        unitManifest = ftbUnitManifest;
                                        break;
                                    }
                                case 4919: // GP-407 - Base receptacle 7-slot
                                    {
                                        FtbUnitManifest ftbUnitManifest = new FtbUnitManifest();
                                        ftbUnitManifest.ModelName = "GP-407";
                                        ftbUnitManifest.ModelNumber = 400;
                                        ftbUnitManifest.Name = "Seven-Slot Receptacle";
                                        ftbUnitManifest.SlotCount = 7;
                                        unitManifest = ftbUnitManifest;
                                        break;
                                    }
                                case 5125: // GP-407HP33 - Base receptacle 7-slot
                                    {
                                        FtbUnitManifest ftbUnitManifest = new FtbUnitManifest();
                                        ftbUnitManifest.ModelName = "GP-407HP33";
                                        ftbUnitManifest.ModelNumber = 400;
                                        ftbUnitManifest.Name = "Seven-Slot Receptacle";
                                        ftbUnitManifest.SlotCount = 7;
                                        unitManifest = ftbUnitManifest;
                                        break;
                                    }
                                case 5104: // FTB-8000 - Protocol receptacle 1-slot
                                    {
                                        FtbUnitManifest ftbUnitManifest = new FtbUnitManifest();
                                        ftbUnitManifest.ModelName = "FTB-8000";
                                        ftbUnitManifest.ModelNumber = 8000;
                                        ftbUnitManifest.Name = "Protocol Receptacle";
                                        ftbUnitManifest.SlotCount = 1;
                                        unitManifest = ftbUnitManifest;
                                        break;
                                    }
                                case 24640: // GP-404 - Base receptacle 4-slot
                                    {
                                        FtbUnitManifest ftbUnitManifest = new FtbUnitManifest();
                                        ftbUnitManifest.ModelName = "GP-404";
                                        ftbUnitManifest.ModelNumber = 400;
                                        ftbUnitManifest.Name = "Four-Slot Receptacle";
                                        ftbUnitManifest.SlotCount = 4;
                                        unitManifest = ftbUnitManifest;
                                        break;
                                    }
                                case 24704: // GP-408 - Base receptacle 8-slot
                                    {
                                        FtbUnitManifest ftbUnitManifest = new FtbUnitManifest();
                                        ftbUnitManifest.ModelName = "GP-408";
                                        ftbUnitManifest.ModelNumber = 400;
                                        ftbUnitManifest.Name = "Eight-Slot Receptacle";
                                        ftbUnitManifest.SlotCount = 8;
                                        unitManifest = ftbUnitManifest;
                                        break;
                                    }
                                case 16385: // OTU-700
                                    {
                                        // This case adds its manifest to the collection itself and
                                        // leaves unitManifest null. The post-switch
                                        // Id/SerialNumber step and the final Address/Add step
                                        // therefore both skip it, which is why its fields are set
                                        // here instead.
                                        Ralsanex.Kernos.Platform.Detection.UnitManifest unitManifest700 =
                                            new Ralsanex.Kernos.Platform.Detection.UnitManifest();
                                        unitManifest700.Id = identificationEeprom.Id;
                                        unitManifest700.SerialNumber = identificationEeprom.SerialNumber;
                                        unitManifest700.Address = address;
                                        unitManifestCollection.Add(unitManifest700);
                                        break;
                                    }
                                case 16386: // OTH-700
                                    {
                                        OthUnitManifest othUnitManifest700 = new OthUnitManifest();
                                        othUnitManifest700.ModelName = "OTH-700";
                                        othUnitManifest700.ModelNumber = 700;
                                        othUnitManifest700.Name = "Optical Test Head";
                                        unitManifest = othUnitManifest700;
                                        // SlotCount is set through the base-typed variable after
                                        // the assignment, so it lands on the same object.
                                        unitManifest.SlotCount = 2;
                                        break;
                                    }
                                case 16384: // IQS-510E
                                    {
                                        IqsUnitManifest iqsUnitManifest = new IqsUnitManifest();
                                        iqsUnitManifest.ModelName = "IQS-510E";
                                        iqsUnitManifest.ModelNumber = 500;
                                        iqsUnitManifest.Name = "Ten-Slot Expansion Unit";
                                        iqsUnitManifest.SlotCount = 10;

                                        // Bytes 3 and 4 of AdditionalInformation select the
                                        // three-slot development variant, overriding the ten-slot
                                        // defaults set above.
                                        if (identificationEeprom.AdditionalInformation[3] == 0 && identificationEeprom.AdditionalInformation[4] == 3)
                                        {
                                            iqsUnitManifest.ModelName = "KIT-503";
                                            iqsUnitManifest.Name = "Three-Slot Development Expansion Unit";
                                            iqsUnitManifest.SlotCount = 3;
                                        }

                                        // Only a unit at card 0, link 0, unit 1 is checked for the
                                        // system variant. This runs after the check above and can
                                        // overwrite it. Example: with [1] == 1, [3] == 0 and [4]
                                        // == 3 at 0/0/1, the unit first becomes the three-slot
                                        // kit, then, since [4] is not 5, ends as the ten-slot
                                        // system variant.
                                        if (address.Card == 0 && address.Link == 0 && address.Unit == 1)
                                        {
                                            if (identificationEeprom.AdditionalInformation[1] == 1)
                                            {
                                                // Byte 4 equal to 5 picks the five-slot model; any
                                                // other value gives ten slots.
                                                if (identificationEeprom.AdditionalInformation[4] == 5)
                                                {
                                                    iqsUnitManifest.ModelName = "IQS-505P";
                                                    iqsUnitManifest.Name = "Intelligent Test System";
                                                    iqsUnitManifest.SlotCount = 5;
                                                }
                                                else
                                                {
                                                    iqsUnitManifest.ModelName = "IQS-510P";
                                                    iqsUnitManifest.Name = "Intelligent Test System";
                                                    iqsUnitManifest.SlotCount = 10;
                                                }
                                            }
                                        }

                                        unitManifest = iqsUnitManifest;
                                        break;
                                    }
                                    
                                case 16400: // IQS-610E
                                    {
                                        IqsUnitManifest iqsUnitManifest = new IqsUnitManifest();
                                        iqsUnitManifest.ModelName = "IQS-610E";
                                        iqsUnitManifest.ModelNumber = 600;
                                        iqsUnitManifest.Name = "Ten-Slot Expansion Unit";
                                        iqsUnitManifest.SlotCount = 10;

                                        // Same placement and byte tests as the case for id 16384,
                                        // but without the development-kit check.
                                        if (address.Card == 0 && address.Link == 0 && address.Unit == 1)
                                        {
                                            if (identificationEeprom.AdditionalInformation[1] == 1)
                                            {
                                                if (identificationEeprom.AdditionalInformation[4] == 5)
                                                {
                                                    iqsUnitManifest.ModelName = "IQS-605P";
                                                    iqsUnitManifest.Name = "Evolution Test System";
                                                    iqsUnitManifest.SlotCount = 5;
                                                }
                                                else
                                                {
                                                    // Unlike the five-slot branch, this one leaves
                                                    // SlotCount at the 10 set above.
                                                    iqsUnitManifest.ModelName = "IQS-610P";
                                                    iqsUnitManifest.Name = "Evolution Test System";
                                                }
                                            }
                                        }

                                        unitManifest = iqsUnitManifest;
                                        break;
                                    }
                                case 24580: // FTB-500-8 - Base receptacle 8-slot
                                    {
                                        FtbUnitManifest ftbUnitManifest = new FtbUnitManifest();
                                        ftbUnitManifest.ModelName = "FTB-500-8";
                                        ftbUnitManifest.ModelNumber = 500;
                                        ftbUnitManifest.Name = "Eight-Slot FTB-500";
                                        ftbUnitManifest.SlotCount = 8;
                                        unitManifest = ftbUnitManifest;
                                        break;
                                    }
                                default:
                                    {
                                        // Unknown ids get a plain manifest. The Id and
                                        // SerialNumber set here are set again just below the
                                        // switch.
                                        unitManifest = new UnitManifest();
                                        unitManifest.Id = identificationEeprom.Id;
                                        unitManifest.SerialNumber = identificationEeprom.SerialNumber;
                                        break;
                                    }
                            }

                            // Null only after the case for id 16385.
                            if (unitManifest != null)
                            {
                                unitManifest.Id = identificationEeprom.Id;
                                unitManifest.SerialNumber = identificationEeprom.SerialNumber;
                            }
                        }

                        // Skips the entry when no manifest is left to add: either that case added
                        // its own, or neither branch above assigned one.
                        if (unitManifest != null)
                        {
                            // Address is set last, after the type is chosen, so each manifest
                            // added here carries the catalog entry's address with any logical
                            // index applied above.
                            unitManifest.Address = address;

                            unitManifestCollection.Add(unitManifest);
                        }
                    }
                }
            }

            return unitManifestCollection;
        }

        #endregion IModuleBus Members

        /// <summary>
        /// Updates the stored flag and any live Bus under one lock, so a Bus being created
        /// concurrently cannot miss the new value.
        /// </summary>
        public void SetConnected(bool value)
        {
            lock (this._syncRoot)
            {
                this._connected = value;
                if (this._ralleLix != null)
                {
                    this._ralleLix.Connected = value;
                }
            }
        }

        /// <summary>
        /// Reports the stored flag, which is the value given to a Bus at creation, not a value read
        /// back from the Bus.
        /// </summary>
        internal bool IsConnected()
        {
            lock (this._syncRoot)
            {
                return this._connected;
            }
        }

        #region IModuleBus Members


        /// <summary>
        /// Nullable return: null means the argument was not an Address. Otherwise a status is
        /// always returned, possibly with only its address set.
        /// </summary>
        public ModuleStatus? GetModuleStatus(object moduleAddress)
        {
            Address dorlerexModuleAddress = moduleAddress as Address;

            if (dorlerexModuleAddress != null)
            {
                return this.PlatformDependantGetModuleStatus(dorlerexModuleAddress);
            }

            return null;
        }

        /// <summary>
        /// Returns true with EepromData set when a Module can be built for an Address. It returns
        /// false with null data for a non-Address argument or when DriverNotLoadedException is
        /// thrown.
        /// </summary>
        public bool ReadModuleEeprom(object address, out object EepromData)
        {
            Address dorlerexModuleAddress = address as Address;
            
            if (dorlerexModuleAddress != null)
            {
                try
                {
                    Module module = new Module(dorlerexModuleAddress);

                    // The power-state mutex is held across the read, power-up and restore so the
                    // module's power state cannot change between them. It is released in the
                    // finally below.
                    module.LockPowerStateMutex();
                    // Starts true so that, if reading PowerState throws, the finally does not
                    // switch the module off.
                    bool powerStateEnabled = true;

                    try
                    {
                        powerStateEnabled = module.PowerState;

                        // the safer way to retrieve the module EEPROM is to turn on the module 
                        // rather that using the cached EEPROM since it is up-to-date
                        if (!powerStateEnabled)
                        {
                            module.PowerState = true;
                        }

                        // The variable-format EEPROM is preferred when present and parsed into
                        // sections; otherwise the fixed identification EEPROM object is returned.
                        if (module.ModuleEntry.IdentificationEepromVariable != null)
                        {
                            try
                            {
                                // ReadEepromData returns null for data it cannot parse, so this
                                // path can report true with null data.
                                EepromData = ReadEepromData(module.ModuleEntry.IdentificationEepromVariable);
                                // Returning inside the try still runs the finally, so power is
                                // restored on this path too.
                                return true;
                            }
                            catch (System.IO.FileNotFoundException)
                            {
                                Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
                            }
                            catch (TypeLoadException) // this is not an EepromSections consumer
                            {
                                Trace.WriteLine("The assembly Ralsanex.EepromSection is not present.");
                            }

                            // Reached only when loading the sections types failed, in which case
                            // the method falls back to the fixed EEPROM.
                            EepromData = module.IdentificationEeprom;
                        }
                        else
                        {
                            EepromData = module.IdentificationEeprom;
                        }
                    }
                    finally
                    {
                        // restore the module to its original power state prior to the EEPROM retrieval
                        if (powerStateEnabled == false)
                        {
                            // Only a module that was found off is turned back off; one that was
                            // found on is left on.
                            module.PowerState = false;
                        }

                        module.UnlockPowerStateMutex();
                    }


                    return true;
                }
                catch (DriverNotLoadedException)
                {
                }
            }

            EepromData = null;

            return false;
        }

        /// <summary>
        /// Parses raw bytes as an EepromSectionCollection. Unsupported or corrupt data is traced
        /// and yields null rather than an exception, and the stream is disposed after
        /// CreateFromStream returns.
        /// </summary>
        internal static object ReadEepromData(byte[] eepromData)
        {
            try
            {
                using (Stream eepromStream = new MemoryStream(eepromData))
                {
                    return EepromSectionCollection.CreateFromStream(eepromStream);
                }
            }
            catch (UnsupportedStreamFormatException)
            {
                Trace.WriteLine("The EEPROM data is not supported or corrupted.");
            }

            return null;
        }

        /// <summary>
        /// Accepts an IdentificationEeprom, which is written as is, or an EepromSectionCollection,
        /// which is serialized to bytes and written as the variable EEPROM. Any other object, or a
        /// non-Address address, returns false without writing.
        /// </summary>
        public bool WriteModuleEeprom(object address, object EepromData)
        {
            Address dorlerexModuleAddress = address as Address;

            if (dorlerexModuleAddress != null)
            {
                Module module = new Module(dorlerexModuleAddress); 

                // the safer way to retrieve the module EEPROM is to turn on the module 
                // rather that using the cached EEPROM since it is up-to-date

	            module.LockPowerStateMutex();
	            // Starts true for the same reason as in ReadModuleEeprom: a failed PowerState read
	            // must not lead the finally to switch the module off.
	            bool powerStateEnabled = true;

				try
				{
					powerStateEnabled = module.PowerState;

					// Reads PowerState again rather than using the saved value; both reflect the
					// state before power-up.
					if (!module.PowerState)
					{
						module.PowerState = true;
					}
					if (EepromData is IdentificationEeprom)
					{
						IdentificationEeprom identificationEeprom = (IdentificationEeprom)EepromData;
						module.IdentificationEeprom = identificationEeprom;

						return true;
					}
					else if (EepromData is EepromSectionCollection)
					{
						EepromSectionCollection eepromSection = (EepromSectionCollection)EepromData;

						// The collection is saved into a memory stream, and ToArray copies the
						// stream's whole contents regardless of its position after saving.
						MemoryStream eepromStream = new MemoryStream();

						eepromSection.SaveToStream(eepromStream);

						module.IdentificationEepromVariable = eepromStream.ToArray();

						return true;
					}
				}
				finally
				{
					// restore the module to its original power state prior to the EEPROM retrieval
					if (powerStateEnabled == false)
					{
						module.PowerState = false;
					}

					module.UnlockPowerStateMutex();
				}
            }

            // Reached for non-Address input and for unsupported EepromData types. In the latter
            // case the finally has already restored power.
            return false;
        }

        #endregion

        #region IModuleBus Members

        #region IHaNetworkModelDispatch

        /// <summary>
        /// Late-bound dispatch interface that the COM server object is cast to. Members are invoked
        /// by DispId, so each id here has to match the server's.
        /// </summary>
        [Guid("8DCF3B4B-828C-11d5-A60F-00201855887F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        internal interface IHaNetworkModelDispatch
        {
            /// <summary>
            /// ApplyUnitLogicalIndex passes IntPtr.Zero for every pointer argument and reads only
            /// unitDisplayNumber.
            /// </summary>
            [DispId(1006)]
            void GetUnitInfo([In] int unitHandle, IntPtr unitType, IntPtr serialNumber, IntPtr versionNumber, [Out] IntPtr unitId, [Out] out int unitDisplayNumber, [Out] IntPtr reservationStatus, [Out] IntPtr syncMode);

            /// <summary>
            /// PlatformDependantGetModuleStatus passes IntPtr.Zero for the pointers and reads only
            /// the two int outputs.
            /// </summary>
            [DispId(1007)]
            void GetModuleInfo([In] int moduleHandle, IntPtr moduleType, IntPtr serialNumber, IntPtr versionNumber, [Out] IntPtr moduleId, [Out] out int reservationStatus, [Out] out int moduleStatus);

            [DispId(1021)]
            void GetUnitHandle(out int unitHandle, [In] int card, [In] int link, [In] int unit);

            [DispId(1022)]
            void GetModuleHandle(out int moduleHandle, [In] int card, [In] int link, [In] int unit, [In] int slot);

            /// <summary>
            /// Read once in GetHanmSrv to decide whether logical indexes apply.
            /// </summary>
            [DispId(1200)]
            int PlatformType { get; }

            /// <summary>
            /// Read by GetModuleListVersion, which then does not query the Bus.
            /// </summary>
            [DispId(1316)]
            Int32 ModuleListVersion { get; }
        }

        #endregion

        /// <summary>
        /// Null when the server type cannot be resolved, created or cast. Its value is only
        /// meaningful once _hanmSrvLoaded is true.
        /// </summary>
        private IHaNetworkModelDispatch _hanmSrv;
        private bool _hanmSrvLoaded = false;
        /// <summary>
        /// Set once in GetHanmSrv from PlatformType, and stays false when no server is available.
        /// </summary>
        private bool _unitLogicalIndexApplicable = false;

        private IHaNetworkModelDispatch GetHanmSrv()
        {
            // Double-checked test: the outer check skips the lock once loading is done, and the
            // inner one stops a thread that waited on the lock from loading a second time.
            if (this._hanmSrvLoaded == false)
            {
                lock (this._syncRoot)
                {
                    if (this._hanmSrvLoaded == false)
                    {
                        Guid CLSIDHaNetworkModelServer = new Guid(0x6EA3953D, 0x4CFA, 0x44D0, 0x9F, 0xB5, 0x69, 0x8A, 0xF9, 0xAF, 0x49, 0x63);
                        // With throwOnError false, a failed lookup gives null instead of an
                        // exception.
                        Type srvType = Type.GetTypeFromCLSID(CLSIDHaNetworkModelServer, false);
                        if (srvType != null)
                        {
                            try
                            {
                                // The as-cast yields null when the created object cannot be
                                // treated as the dispatch interface.
                                this._hanmSrv = Activator.CreateInstance(srvType) as IHaNetworkModelDispatch;
                                if (this._hanmSrv != null)
                                {
                                    switch (this._hanmSrv.PlatformType)
                                    {
                                        // resilient or realtime platforms
                                        case 1:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                            this._unitLogicalIndexApplicable = true;
                                            break;
                                        default:
                                            // the remaining platform are Windows or passive
                                            break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure creating or querying the server is traced and leaves
                                // _unitLogicalIndexApplicable false, so detection continues
                                // without logical indexes.
                                System.Diagnostics.Trace.WriteLine(ex.ToString());
                            }
                        }

                        // Set whether or not loading succeeded, so the COM server is looked up at
                        // most once per instance.
                        this._hanmSrvLoaded = true;
                    }
                }
            }

            return this._hanmSrv;
        }

        private void ApplyUnitLogicalIndex(Address address)
        {
            // Both conditions are required: a server on a platform type not listed in GetHanmSrv
            // leaves addresses untouched.
            if (this.GetHanmSrv() != null && this._unitLogicalIndexApplicable)
            {
                try
                {
                    if (address.IsModule || address.IsUnit)
                    {
                        int unitHandle;
                        // The unit handle comes from card, link and unit only, so a module gets
                        // the logical index of the unit it sits in.
                        this.GetHanmSrv().GetUnitHandle(out unitHandle, address.Card, address.Link, address.Unit);
                        int unitLogicalIndex;
                        this.GetHanmSrv().GetUnitInfo(unitHandle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out unitLogicalIndex, IntPtr.Zero, IntPtr.Zero);
                        // Writes into the Address object itself, so every holder of that
                        // reference, including catalog entries, sees the new index.
                        address.UnitLogicalIndex = unitLogicalIndex;
                    }
                }
                catch
                {
                    // could not set the unit logical index; consider continuing as a physical backplane
                }
            }
        }

        /// <summary>
        /// Returns the bus support for automatic module/unit object removal.
        /// </summary>
        /// <returns>The module list version, or 0 if it cannot be retrieved.</returns>
        public int GetModuleListVersion()
        {
            // Stays 0 when neither source yields a value, or when the COM read fails.
            int version = 0;

            // When a COM server exists its value is used and the Bus is not consulted, even if the
            // COM read fails.
            if (this.GetHanmSrv() != null)
            {
                try
                {
                    version = this.GetHanmSrv().ModuleListVersion;
                }
                catch (COMException ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                }
                catch (InvalidComObjectException ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                }
            }
            else
            {
                Bus bus = null;
                // Holds the lock across creation and the version query so Dispose cannot release
                // the Bus in between.
                lock (this._syncRoot)
                {
                    bus = this.GetRalleLix();
                    if (bus != null)
                    {
                        version = bus.GetModuleListVersion();
                    }
                }
            }

            return version;
        }

        private ModuleStatus PlatformDependantGetModuleStatus(Address moduleAddress)
        {
            // Starts with only the address set. Reserved and Defective keep their defaults unless
            // the COM server answers.
            ModuleStatus moduleStatus = new ModuleStatus();
            moduleStatus.ModuleAddress = moduleAddress;

            if (this.GetHanmSrv() != null)
            {
                Address DorlerexModuleAddress = moduleAddress;
                // Non-module addresses, such as units, get the default status.
                if (DorlerexModuleAddress != null && DorlerexModuleAddress.IsModule)
                {
                    try
                    {
                        int moduleHandle;
                        this.GetHanmSrv().GetModuleHandle(out moduleHandle, DorlerexModuleAddress.Card, DorlerexModuleAddress.Link, DorlerexModuleAddress.Unit, DorlerexModuleAddress.Slot);
                        int reservedStatus, defectiveStatus;
                        this.GetHanmSrv().GetModuleInfo(moduleHandle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out reservedStatus, out defectiveStatus);
                        // Each status counts as set only when it is exactly 1; any other value
                        // reads as false.
                        moduleStatus.Reserved = reservedStatus == 1;
                        moduleStatus.Defective = defectiveStatus == 1;
                    }
                    catch (COMException ex)
                    {
                        System.Diagnostics.Trace.WriteLine("GetModuleStatus exception:" + ex.ToString());
                    }
                }
            }

            return moduleStatus;
        }

        #endregion
    }
}
