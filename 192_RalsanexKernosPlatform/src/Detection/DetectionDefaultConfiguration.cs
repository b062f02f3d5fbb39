using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Reflection;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Supplies the default buses, identifiers and platform bus used by detection; the
    /// platform-family answer is computed once per process and cached in static fields.
    /// </summary>
    internal class DetectionDefaultConfiguration
    {
        /// <summary>
        /// Set only after the whole family probe has finished, so a caller that sees true can read
        /// isFtb200v2Family without locking.
        /// </summary>
        private static bool PlatformFamillyDetectionDone = false;
        private static readonly object SyncLock = new object();
        private static bool isFtb200v2Family = false;
        private const string BaseRegistryKeyName = @"Software\Ralsanex\Detection";
        private const string ModuleRegistryKeyName = @"Software\Ralsanex\Detection\ModuleAssembly";
        public const string InstrumentRegistryKeyName = @"Software\Ralsanex\Detection\InstrumentAssembly";
        private const string ProductRegistryKeyName = @"Software\Ralsanex\Detection\ProductAssembly";

        /// <summary>
        /// Returns a new list on each call, so callers may alter it freely.
        /// </summary>
        public List<IModuleBus> GetModuleBusList()
        {
            return new List<IModuleBus>
            {
				new PnpDeviceModuleBus(),
                new DorlerexModuleBus(),
                new SerialPortModuleBus(),
                new SimulatorModuleBus()
            };
        }

        /// <summary>
        /// Order matters: the registry-driven identifiers are consulted before the EEPROM-based
        /// one.
        /// </summary>
        public ProductIdentifierCollection GetProductIdentifiers()
        {
            ProductIdentifierCollection productIdentifiers = new ProductIdentifierCollection();

            // Use the dynamic product list.
            productIdentifiers.Add(new DynamicProductIdentifier(new RegistryDynamicObjectListProvider(ProductRegistryKeyName)));

            // If the platform is not an F1 or FTB-200 V2, we use the identification based on eeprom (SysDef), if present.
            if (!IsF1Platform() && !IsFtb200v2Family())
            {
                productIdentifiers.Add(new SysDefModelProductIdentifier());
            }

            return productIdentifiers;
        }

        public ModuleIdentifierCollection GetModuleIdentifiers()
        {
            return GetModuleIdentifiers(null, false);
        }

        public ModuleIdentifierCollection GetModuleIdentifiers(Type[] moduleIdentifiers)
        {
            return GetModuleIdentifiers(moduleIdentifiers, false);
        }

        public ModuleIdentifierCollection GetModuleIdentifiers(bool onlyDefaultIdentifiers)
        {
            return GetModuleIdentifiers(null, onlyDefaultIdentifiers);
        }

        /// <summary>
        /// Caller-supplied types come first, then the registry and EEPROM identifiers, and the two
        /// bus defaults always last, so a specific match wins before a generic fallback. Each type
        /// needs a public parameterless constructor and must derive from ModuleIdentifier, or the
        /// cast throws.
        /// </summary>
        public ModuleIdentifierCollection GetModuleIdentifiers(Type[] moduleIdentifiers, bool onlyDefaultIdentifiers)
        {
            ModuleIdentifierCollection moduleIdentifierCollection = new ModuleIdentifierCollection();

            if (moduleIdentifiers != null)
            {
                foreach (Type moduleIdentifierType in moduleIdentifiers)
                {
                    moduleIdentifierCollection.Add((ModuleIdentifier)Activator.CreateInstance(moduleIdentifierType));
                }
            }

            // With onlyDefaultIdentifiers set, only the caller types and the two defaults are
            // used.
            if (!onlyDefaultIdentifiers)
            {
                moduleIdentifierCollection.Add(new DynamicModuleIdentifier(new RegistryDynamicObjectListProvider(ModuleRegistryKeyName)));

                // If the platform is not an F1 or FTB-200 V2, we use the identification based on eeprom (SysDef), if present.
                if (!IsF1Platform() && !IsFtb200v2Family())
                {
                    moduleIdentifierCollection.Add(new SysDefModelModuleIdentifier());
                }
            }

            // The default identifiers sit last because they accept any address of their bus type
            // and would hide every identifier after them.
            moduleIdentifierCollection.Add(new PnpDeviceDefaultModuleIdentifier());
            moduleIdentifierCollection.Add(new RalleLixDefaultModuleIdentifier());
            return moduleIdentifierCollection;
        }

        /// <summary>
        /// The probes are tried from most to least specific; the last branch is an unconditional
        /// fallback, so a bus object is always returned.
        /// </summary>
        public IPlatformBus GetPlatformBus()
        {
            IPlatformBus platformBus = null;

            // Is it a F1?
            if (SmBusPlatformBus.AreServiceAvailable())
            {
                platformBus = new SmBusPlatformBus();
            }
            // Is it a FTB or a LPS: 
            // check the presence of the RalleLix, ItBlade 7 and up support the RalleLix.
            else if (AngolaPlatformBus.AreServiceAvailable())
            {
                platformBus = new AngolaPlatformBus();
            }
            // Perhaps it is a LPS with older ItBlade.
            else
            {
                platformBus = new RalleLixPlatformBus();
            }

            return platformBus;
        }

        /// <summary>
        /// This test if the host platform is a F1, it can truns very bad if it is call in other case (exception are handle).
        /// </summary>
        internal bool IsF1Platform()
        {
			return SmBusPlatformBus.AreServiceAvailable();
        }

        /// <summary>
        /// This test if the host platform is a FTB-200 V2, it can truns very bad if it is call in other case (exception are handle).
        /// </summary>
        internal bool IsFtb200v2Family()
        {
            // The flag is checked outside the lock and not again inside it, so two first callers
            // can both run the probe; the result is the same either way.
            if (PlatformFamillyDetectionDone == false)
            {
                lock (SyncLock)
                {
                    bool doSimulationDetection = false;

                    // To do the PlatformFamilly, we have a few step, we have to load the good ItBlade.
                    if (AngolaPlatformBus.AreServiceAvailable() == false)
                    {
                        try
                        {
                            Kernos.IO.RalleLix.IdentificationEeprom identificationEeprom = null;

                            RalleLixPlatformBus platformBus = new RalleLixPlatformBus();
                            // The module is disposed before its EEPROM is examined; only the
                            // reference obtained beforehand is used afterwards.
                            using (Kernos.IO.RalleLix.Module module = platformBus.GetModule())
                            {
                                if (module != null)
                                {
                                    identificationEeprom = module.IdentificationEeprom;
                                }
                            }

                            if (identificationEeprom != null)
                            {
                                // Only this Id marks the family directly; every other outcome,
                                // including a missing module, a missing EEPROM or an exception,
                                // falls back to the simulation setting.
                                if (identificationEeprom.Id == 24582)
                                {
                                    isFtb200v2Family = true;
                                }
                                // This value, 0x4001 right now report as anoter unidentified.
                                else if (identificationEeprom.Id == 16385)
                                {
                                    doSimulationDetection = true;
                                }
                                else
                                {
                                    doSimulationDetection = true;
                                }
                            }
                            else
                            {
                                doSimulationDetection = true;
                            }

                        }
                        catch (Exception)
                        {
                            doSimulationDetection = true;
                        }

                        if (doSimulationDetection)
                        {
                            using (RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Detection\PlatformSimulate"))
                            {
                                // A PlatformType of 1 forces the family on hosts without the
                                // hardware. A value stored as any type other than a DWORD makes
                                // the int cast throw out of this method.
                                if (reg != null && (int)reg.GetValue("PlatformType", 0) == 1)
                                {
                                    isFtb200v2Family = true;
                                }
                            }
                        }
                    }

                    // Marked done even when every probe failed, so a false result is cached for
                    // the life of the process.
                    PlatformFamillyDetectionDone = true;
                }
            }

            return isFtb200v2Family;
        }
    }
}
