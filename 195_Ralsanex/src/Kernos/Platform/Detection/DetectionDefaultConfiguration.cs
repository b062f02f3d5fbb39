/*
 * Builds the default parts a Detection instance is assembled from: the module buses, the module
 * and product identifier lists, and the platform bus. The choices depend on which platform
 * services are present. Available SmBus services mark an F1 platform, and the FTB-200v2 check
 * reads the RalleLix card's identification EEPROM and then a registry simulation key. Each getter
 * builds new objects on every call, except that the FTB-200v2 answer is cached in static fields
 * after it is first computed.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal class DetectionDefaultConfiguration
    {
        private const string BaseRegistryKeyName = @"Software\Ralsanex\Detection";
        private const string ModuleRegistryKeyName = @"Software\Ralsanex\Detection\ModuleAssembly";
        private const string ProductRegistryKeyName = @"Software\Ralsanex\Detection\ProductAssembly";

        #region Module bus configuration
        /// <summary>
        /// Detection queries these buses in list order and, for address parsing, module detection
        /// and EEPROM access, stops at the first bus that answers, so the order sets priority.
        /// </summary>
        public List<IModuleBus> GetModuleBusList()
        {
            List<IModuleBus> list = new List<IModuleBus>(); ;
            list.Add(new PnpDeviceModuleBus());
            list.Add(new DorlerexModuleBus());
            list.Add(new SerialPortModuleBus());
            list.Add(new SimulatorModuleBus());


            return list;
        }
        #endregion
        #region product identifier configuration
        /// <summary>
        /// Registry-configured identifiers come first, and Detection's GetProductCatalog asks every
        /// identifier, merging the applications of later matches into the first match.
        /// </summary>
        public ProductIdentifierCollection GetProductIdentifiers()
        {
            ProductIdentifierCollection productIdentifiers = new ProductIdentifierCollection();
            productIdentifiers.Add(new DynamicProductIdentifier(new RegistryDynamicObjectListProvider(ProductRegistryKeyName)));

            // The SysDef identifier is left out on F1 and FTB-200v2 platforms.
            if (!IsF1Platform() && !IsFtb200v2Family())
            {
                productIdentifiers.Add(new SysDefModelProductIdentifier());
            }

            return productIdentifiers;
        }
        #endregion
        #region module identifier configuration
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
        /// List order is priority, because Detection keeps the manifest from the first identifier
        /// that recognises a module. Caller types are tried first, then registry-loaded
        /// identifiers, then SysDef, and the two default identifiers last. When
        /// onlyDefaultIdentifiers is true, as in Detection.ParseAddress, the registry and SysDef
        /// identifiers are skipped, but caller types and the defaults remain.
        /// </summary>
        public ModuleIdentifierCollection GetModuleIdentifiers(Type[] moduleIdentifiers, bool onlyDefaultIdentifiers)
        {
            ModuleIdentifierCollection moduleIdentifierCollection = new ModuleIdentifierCollection();

            if (moduleIdentifiers != null)
            {
                foreach (Type moduleIdentifierType in moduleIdentifiers)
                {
                    // Each type needs a public parameterless constructor and must derive from
                    // ModuleIdentifier, or Activator or the cast throws.
                    moduleIdentifierCollection.Add((ModuleIdentifier)Activator.CreateInstance(moduleIdentifierType));
                }
            }

            if (!onlyDefaultIdentifiers)
            {
                moduleIdentifierCollection.Add(new DynamicModuleIdentifier(new RegistryDynamicObjectListProvider(ModuleRegistryKeyName)));

                if (!IsF1Platform() && !IsFtb200v2Family())
                {
                    moduleIdentifierCollection.Add(new SysDefModelModuleIdentifier());
                }
            }

            moduleIdentifierCollection.Add(new PnpDeviceDefaultModuleIdentifier());
            moduleIdentifierCollection.Add(new RalleLixDefaultModuleIdentifier());
            return moduleIdentifierCollection;
        }
        #endregion
        #region platform bus configuration
        /// <summary>
        /// SmBus is preferred, then Angola, and RalleLix is the fallback when neither service is
        /// available, so a bus is always returned.
        /// </summary>
        public IPlatformBus GetPlatformBus()
        {
            IPlatformBus platformBus = null;

            if (SmBusPlatformBus.AreServiceAvailable())
            {
                platformBus = new SmBusPlatformBus();
            }
            else if (AngolaPlatformBus.AreServiceAvailable())
            {
                platformBus = new AngolaPlatformBus();
            }
            else
            {
                platformBus = new RalleLixPlatformBus();
            }
            return platformBus;
        }
        #endregion

        #region platform condition
        /// <summary>
        /// Because an F1 platform is identified only by SmBus services being available,
        /// GetPlatformBus returns an SmBus bus on such a platform.
        /// </summary>
        internal bool IsF1Platform()
        {
            return SmBusPlatformBus.AreServiceAvailable();
        }

        /// <summary>
        /// These fields are shared by all instances, so once the answer is computed under SyncLock,
        /// later calls return it without reading the hardware or registry again.
        /// </summary>
        private static readonly object SyncLock = new object();
        private static bool isFtb200v2Family = false;
        private static bool PlatformFamillyDetectionDone = false;

        internal bool IsFtb200v2Family()
        {
            if (!PlatformFamillyDetectionDone)
            {
                lock (SyncLock)
                {
                    bool useRegistryTest = false;

                    // When Angola services are available, the card and registry tests are skipped
                    // and the result stays false.
                    if (!AngolaPlatformBus.AreServiceAvailable())
                    {
                        //Tests if we have the PCI-510L card
                        try
                        {
                            Ralsanex.Kernos.IO.RalleLix.IdentificationEeprom identificationEeprom = null;
                            Ralsanex.Kernos.Platform.Detection.RalleLixPlatformBus bus = new Ralsanex.Kernos.Platform.Detection.RalleLixPlatformBus();

                            using (Ralsanex.Kernos.IO.RalleLix.Module module = bus.GetModule())
                            {
                                if (module != null)
                                {
                                    identificationEeprom = module.IdentificationEeprom;
                                }
                            }
                            // Only the FTB-200v2 family card id sets the flag directly. A PCI-510L
                            // card, any other id, no module, or an exception all fall back to the
                            // registry test.
                            if (identificationEeprom != null)
                            {
                                if (identificationEeprom.Id == Detection.CardIdFtb200V2Family)
                                {
                                    isFtb200v2Family = true;
                                }
                                else if (identificationEeprom.Id == Detection.CardIdPci510L)
                                {
                                    useRegistryTest = true;
                                }
                                else
                                {
                                    useRegistryTest = true;
                                }
                            }
                            else
                            {
                                useRegistryTest = true;
                            }
                        }
                        catch (Exception)
                        {
                            useRegistryTest = true;
                        }

                        if (useRegistryTest)
                        {
                            using (Microsoft.Win32.RegistryKey configurationKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Detection\PlatformSimulate"))
                            {
                                if (configurationKey != null)
                                {
                                    // A missing PlatformType value reads as 0, and only the value
                                    // 1 sets the flag.
                                    int simulatedPlatformType = (int)configurationKey.GetValue("PlatformType", 0);

                                    if (simulatedPlatformType == 1)
                                    {
                                        isFtb200v2Family = true;
                                    }
                                }
                            }
                        }
                    }
                    // Detection is marked done even when every test fails, so a false result is
                    // cached as well.
                    PlatformFamillyDetectionDone = true;
                }
            }
            return isFtb200v2Family;
        }
        #endregion
    }
}
