/*
 * Identifies the host platform by reading identification EEPROMs over the RalleLix bus and turning
 * what it finds into a PlatformManifest. CreatePlatformManifest probes the module at (0, 0, 15)
 * and branches on its EEPROM Id. Known FTB Ids build an FtbPlatformManifest filled from EEPROM
 * bytes, embedded-controller classes and helper reads, while any other Id probes the module at (0,
 * 1, 15) for an IQS rack. When nothing matches, it falls back to a model name from the registry
 * and finally to a generic PC manifest named after the machine. Each helper opens and disposes its
 * own Module. The EEPROM accessors read or replace the identification EEPROM of the (0, 0, 15)
 * module.
 */
using System;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Xml.XPath;
using Ralsanex.Kernos.IO.RalleLix;
using Module = Ralsanex.Kernos.IO.RalleLix.Module;
using Ralsanex.Kernos;
using Microsoft.Win32;
using System.Management;
using Ralsanex.Kernos.Measurement;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform.Properties;

namespace Ralsanex.Kernos.Platform.Detection
{
    class RalleLixPlatformBus : IPlatformBus
    {
        /// <summary>
        /// Returns null instead of throwing when the module is absent or its driver is not loaded,
        /// so callers can treat both cases as having no platform EEPROM. Other exceptions still
        /// propagate.
        /// </summary>
        internal Module GetModule()
        {
            try
            {
                return new Module(new Address(AddressType.RalleLix, 0, 0, 15));
            }
            catch (ModuleNotPresentException)
            {
            }
            catch (DriverNotLoadedException)
            {
            }

            return null;
        }

        #region IPlatformBus Members

        public PlatformManifest CreatePlatformManifest()
        {
            PlatformManifest platformManifest = null;
            PlatformManifest specializedPlatformManifest = null;

            // A null module is allowed here, because using skips Dispose on null. The null check
            // below then leaves platformManifest unset, so the fallbacks run.
            using (Module module = GetModule())
            {
                if (module != null)
                {
                    IdentificationEeprom identificationEeprom = module.IdentificationEeprom;

                    if (identificationEeprom != null)
                    {
                        // Each case either builds a specialized manifest or leaves it null. Only a
                        // non-null result gets the Id and serial number stamped below.
                        switch (identificationEeprom.Id)
                        {
                            case 0x1335:
                                specializedPlatformManifest = new FtbPlatformManifest();
                                specializedPlatformManifest.ModelName = "FTB-400";
                                specializedPlatformManifest.Name = "Universal Test System";
                                break; 
                            case 0x6003:
                                // The controller object is created before the fields are read and
                                // is disposed once the three versions have been copied out.
                                Ftb500EC ftb500EC = new Ftb500EC();

                                FtbPlatformManifest ftbPlatformManifest500 = new FtbPlatformManifest();
                                ftbPlatformManifest500.ModelName = "FTB-500";
                                ftbPlatformManifest500.Name = "Universal Test System";
                                ftbPlatformManifest500.PowerMeterPresent = PowerMeterPresent();
                                ftbPlatformManifest500.PowerMeterDetectorType = PowerMeterDetectorType();
                                ftbPlatformManifest500.AslVersion = ftb500EC.AslVersion;
                                ftbPlatformManifest500.ECVersion = ftb500EC.ECVersion;
                                ftbPlatformManifest500.PmicVersion = ftb500EC.PmicVersion;
                                ftbPlatformManifest500.FpgaVersion = FpgaVersion();
                                ftbPlatformManifest500.CpldVersion = CpldVersion();
                                ftbPlatformManifest500.SlotCount = SlotCount();

                                ftb500EC.Dispose();
                                specializedPlatformManifest = ftbPlatformManifest500;
                                break;
                                
                            case 0x6006:
                                FtbPlatformManifest ftbPlatformManifest200 = new FtbPlatformManifest();

                                // Byte 2 of the additional information selects the variant. Values
                                // other than 0, 1 and 2 leave ModelName unset, and only value 2
                                // changes the manufacturer.
                                if (identificationEeprom.AdditionalInformation[2] == 0)
                                {
                                    ftbPlatformManifest200.ModelName = "FTB-200v2";
                                }
                                else if (identificationEeprom.AdditionalInformation[2] == 1)
                                {
                                    ftbPlatformManifest200.ModelName = "FTB-150v2";
                                }
                                else if (identificationEeprom.AdditionalInformation[2] == 2)
                                {
                                    ftbPlatformManifest200.ModelName = "OV-1000";
                                    ftbPlatformManifest200.Manufacturer = Manufacturer.Norrazo;
                                }

                                // Name comes from HKLM\Ident\Name when that key exists, defaulting
                                // to an empty string if the value is absent. Without the key, Name
                                // stays unset.
                                using (RegistryKey identRegKey = Registry.LocalMachine.OpenSubKey("Ident"))
                                {
                                    if (identRegKey != null)
                                        ftbPlatformManifest200.Name = identRegKey.GetValue("Name", String.Empty).ToString();
                                }

                                ftbPlatformManifest200.PowerMeterPresent = PowerMeterPresent();
                                ftbPlatformManifest200.PowerMeterDetectorType = PowerMeterDetectorType();

                                F200Eeprom f200Eeprom = new F200Eeprom();
                                // Versions cached in the second F200 EEPROM area are preferred.
                                // This flag turns false only after all three strings were present
                                // and parsed, so a failure part-way through still leads to the
                                // hardware read.
                                Boolean getVersionFromHardware = true;
                                try
                                {
                                    if (f200Eeprom != null)
                                    {
                                        F200Eeprom.IF200Eeprom2 eeprom2 = f200Eeprom.Eeprom2;
                                        if (eeprom2 != null)
                                        {
                                            if (!string.IsNullOrEmpty(eeprom2.BIOSVersion) &&
                                                !String.IsNullOrEmpty(eeprom2.ECVersion) &&
                                                    !String.IsNullOrEmpty(eeprom2.PMICVersion))
                                            {
                                                ftbPlatformManifest200.AslVersion = new Version(eeprom2.BIOSVersion);
                                                ftbPlatformManifest200.ECVersion = new Version(eeprom2.ECVersion);
                                                ftbPlatformManifest200.PmicVersion = new Version(eeprom2.PMICVersion);
                                                getVersionFromHardware = false;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                
                                // Reads the versions from the embedded controller, then writes
                                // them back to the EEPROM area so the next detection can take the
                                // cached path.
                                if (getVersionFromHardware)
                                {
                                    ftbPlatformManifest200.AslVersion = Ftb200EC.Instance.BiosVersion;
                                    ftbPlatformManifest200.ECVersion = Ftb200EC.Instance.ECVersion;
                                    ftbPlatformManifest200.PmicVersion = Ftb200EC.Instance.PmicVersion;
                                    Ftb200EC.Instance.Dispose();

                                    if (f200Eeprom != null)
                                    {
                                        F200Eeprom.IF200Eeprom2 eeprom2 = f200Eeprom.Eeprom2;
                                        if (eeprom2 != null)
                                        {
                                            eeprom2.BIOSVersion = ftbPlatformManifest200.AslVersion.ToString();
                                            eeprom2.ECVersion = ftbPlatformManifest200.ECVersion.ToString();
                                            eeprom2.PMICVersion = ftbPlatformManifest200.PmicVersion.ToString();
                                        } 
                                    }
                                }
                                // Disposed only after both the cached-read path and the write-back
                                // path have finished with Eeprom2.
                                f200Eeprom.Dispose();
                                

                                ftbPlatformManifest200.FpgaVersion = FpgaVersion();
                                ftbPlatformManifest200.SlotCount = SlotCount();

                                specializedPlatformManifest = ftbPlatformManifest200;
                                break;

                            // For an unknown Id, the module at (0, 1, 15) is checked for an IQS
                            // rack head. If that module or its driver is absent, the exception is
                            // swallowed and the manifest stays null, so the registry fallback
                            // applies.
                            default:
                                try
                                {
                                    //Is It IQS-60xP
                                    using (Module module2 = new Module(new Address(AddressType.RalleLix, 0, 1, 15)))
                                    {
                                        IdentificationEeprom identificationEeprom2 = module2.IdentificationEeprom;
                                        if (identificationEeprom2 != null)
                                        {
                                            //IQS-50 Head Id = 1 Mainframe Id = 4000
                                            if (identificationEeprom2.Id == 16384)
                                            {
                                                // Index 1 equal to 1 and a non-zero index 4 are both
                                                // required. Index 4 equal to 5 picks the 505P model,
                                                // and any other non-zero value picks the 510P.
                                                if (identificationEeprom2.AdditionalInformation[1] == 1 && //is Rack
                                                    identificationEeprom2.AdditionalInformation[4] != 0)//is Configured
                                                {
                                                    if (identificationEeprom2.AdditionalInformation[4] == 5)//Full C/L Split
                                                    {
                                                        specializedPlatformManifest = new IqsPlatformManifest();
                                                        specializedPlatformManifest.ModelName = "IQS-505P";
                                                        specializedPlatformManifest.Name = "Intelligent Test System"; 
                                                    }
                                                    else
                                                    {
                                                        specializedPlatformManifest = new IqsPlatformManifest();
                                                        specializedPlatformManifest.ModelName = "IQS-510P";
                                                        specializedPlatformManifest.Name = "Intelligent Test System";                                        
                                                    }
                                                } 
                                            }//IQS-60 Head Id = 1 Mainframe Id = 4010
                                            else if (identificationEeprom2.Id == 16400)
                                            {
                                                // Unlike the branch above, index 4 is not required
                                                // to be non-zero. A value of 5 gives the 605P model,
                                                // and any other value, zero included, gives the
                                                // 610P.
                                                if (identificationEeprom2.AdditionalInformation[1] == 1) //is Rack
                                                {
                                                    if (identificationEeprom2.AdditionalInformation[4] == 5)//Full C/L Split
                                                    {
                                                        specializedPlatformManifest = new IqsPlatformManifest();
                                                        specializedPlatformManifest.ModelName = "IQS-605P";
                                                        specializedPlatformManifest.Name = "Evolution Test System";
                                                    }
                                                    else
                                                    {
                                                        specializedPlatformManifest = new IqsPlatformManifest();
                                                        specializedPlatformManifest.ModelName = "IQS-610P";
                                                        specializedPlatformManifest.Name = "Evolution Test System";
                                                    }
                                                } 
                                            }                                                
                                        }
                                    }
                                }
                                catch (ModuleNotPresentException)
                                {
                                }
                                catch (DriverNotLoadedException)
                                {
                                }                       
                                
                                break;
                        }

                        if (specializedPlatformManifest != null)
                        {
                            // Id and serial number come from the platform EEPROM at (0, 0, 15),
                            // even for IQS manifests built from the second module.
                            specializedPlatformManifest.Id = identificationEeprom.Id;
                            specializedPlatformManifest.SerialNumber = identificationEeprom.SerialNumber;
                        }
                        platformManifest = specializedPlatformManifest;
                    }
                }
            }

            // Look for a platform model name in the registry
            if (platformManifest == null)
            {
                // Reached when no module, no EEPROM or no recognized Id was found. An empty or
                // null registry name skips to the generic manifest.
                string platformModelName = PlatformManifest.GetMdiName(); 
                
                if (!string.IsNullOrEmpty(platformModelName))
                {
                    platformManifest = new PlatformManifest();
                    platformManifest.ModelName = platformModelName;
                    platformManifest.Name = System.Environment.MachineName;
                } 
            }

            if (platformManifest == null)
            {
                // Last resort, which ensures the method never returns null.
                platformManifest = new PlatformManifest();
                platformManifest.ModelName = "PC Platform";
                platformManifest.Name = System.Environment.MachineName;
            }

            return platformManifest;
        }

        /// <summary>
        /// Byte 27 of the additional information decides presence: zero means absent and any other
        /// value means present.
        /// </summary>
        private Boolean PowerMeterPresent()
        {
            using (Module module = new Module(new Address(AddressType.RalleLix, 0, 0, 15)))
            {
                if ((module.IdentificationEeprom.AdditionalInformation[27] & 0xFF) == 0)
                {
                    return false;
                }
                else
                    return true;
            }
        }

        private DetectorType PowerMeterDetectorType()
        {
            using (Module module = new Module(new Address(AddressType.RalleLix, 0, 0, 15)))
            {
                IdentificationEeprom idEeprom = module.IdentificationEeprom;
                
                if (idEeprom !=null)
                {
                    // Only the two low bits of byte 27 count: 01 means InGaAs, 11 means Ge, and 00
                    // or 10 give Unknown. For example, 0x07 & 0x03 = 0x03 yields Ge.
                    if ((idEeprom.AdditionalInformation[27] & 0x03) == 0x01)
                        return DetectorType.InGaAs;
                    else if ((idEeprom.AdditionalInformation[27] & 0x03) == 0x03)
                        return DetectorType.Ge;
                    else
                        return DetectorType.Unknown;
                }
                else
                    return DetectorType.Unknown;
            }
        }

        /// <summary>
        /// Builds a four-part version from the raw bytes at offsets 25 and 26 of the module at (0,
        /// 1, 15). Byte 26 supplies major and minor as its high and low nibbles, and byte 25
        /// supplies build and revision the same way. For example, 0x23 at offset 26 and 0x41 at
        /// offset 25 give version 2.3.4.1.
        /// </summary>
        private Version FpgaVersion()
        {
            using (Module module = new Module(new Address(AddressType.RalleLix, 0, 1, 15)))
            {
                Byte bMajorSubRevision = (Byte)module.ReadByte(25);
                Byte wMinorSubRevisionAndModuleRevision = (Byte)module.ReadByte(26);
            
                // The Byte is promoted to int, so the low nibble is isolated with a mask;
                // e.g. 0x23 yields 3 for the low part.
                return new Version((wMinorSubRevisionAndModuleRevision >> 4),
                    wMinorSubRevisionAndModuleRevision & 0x0F,
                    (bMajorSubRevision >> 4),
                    bMajorSubRevision & 0x0F);
            }
        }

        /// <summary>
        /// Same nibble layout as FpgaVersion, but read from the module at (0, 1, 14).
        /// </summary>
        private Version CpldVersion()
        {
            using (Module module = new Module(new Address(AddressType.RalleLix, 0, 1, 14)))
            {
                Byte bMajorSubRevision = (Byte)module.ReadByte(25);
                Byte wMinorSubRevisionAndModuleRevision = (Byte)module.ReadByte(26);

                return new Version((wMinorSubRevisionAndModuleRevision >> 4),
                    wMinorSubRevisionAndModuleRevision & 0x0F,
                    (bMajorSubRevision >> 4),
                    bMajorSubRevision & 0x0F);
            }
        }

        /// <summary>
        /// Byte 19 of the raw identification EEPROM of the module at (0, 1, 15) is returned as the
        /// slot count. A null EEPROM gives 0.
        /// </summary>
        private int SlotCount()
        {
            using (Module module = new Module(new Address(AddressType.RalleLix, 0, 1, 15)))
            {
                IdentificationEeprom idEeprom = module.IdentificationEeprom;
                if (idEeprom != null)
                    return idEeprom.GetBytes()[19];
                else
                    return 0;
            }
        }

        /// <summary>
        /// Returns the identification EEPROM object read from the platform module, or null when
        /// GetModule found none. The module is disposed before the caller receives the object.
        /// </summary>
        public Object GetPlatformEeprom()
        {
            using (Module module = GetModule())
            {
                if (module == null)
                {
                    return null;
                }

                return module.IdentificationEeprom;
            }
        }

        /// <summary>
        /// Rejects null and any type other than IdentificationEeprom, then writes the EEPROM to the
        /// platform module. When no module is present, the call returns without writing and without
        /// raising an error.
        /// </summary>
        public void SetPlatformEeprom( Object EepromData )
        {
            if (EepromData == null)
            {
                throw new ArgumentNullException();
            }

            IdentificationEeprom idModuleEeprom = EepromData as IdentificationEeprom;
            if (idModuleEeprom == null)
            {
                throw new ArgumentException("EepromData object type is not supported: " + EepromData.GetType());
            }
            
            using (Module module = GetModule())
            {
                if (module != null)
                {
                    module.IdentificationEeprom = idModuleEeprom;
                }
            }
        }

        #endregion
    }

}
