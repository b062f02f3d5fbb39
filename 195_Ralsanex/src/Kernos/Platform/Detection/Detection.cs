using System;
using System.Collections.Generic;
using System.Net;
using Ralsanex.Kernos.Diagnostics;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Provides an access to platform detection functionnalities.
    /// </summary>
    internal class Detection : MarshalByRefObject, IDisposable
    {
        #region Constants
        //Cards' signature
        internal const int CardIdPci510L = 16385;
        internal const int CardIdFtb400 = 4917;
        internal const int CardIdFtb500 = 24579;
        internal const int CardIdFtb200V2Family = 24582;
        internal const int CardIdFTB1 = 24584;
        internal const int CarIdMax700 = 24585;
        internal const int CardIdPciPC = 24577;

        //Module's signature and configuration
        internal const int UnitIqs5xxxSlot = 15;
        internal const int UnitIdIqs500 = 16384;
        internal const int UnitIdFtb402 = 4918;//0x1336
        internal const int UnitIdFtb407 = 4919;//0x1337
        internal const int UnitIdFtb407HP33 = 5125;
        internal const int UnitIdFtb400Protocole = 5104;//0x13F0
        internal const int UnitIdFtb408 = 24704;//0x6080
        internal const int UnitIdFtb404 = 24640;//0x6040
        internal const int UnitIdOth700 = 16386;//0x4002
        internal const int UnitIdIqs600 = 16400;//0x4010
        internal const int UnitIdFtb508 = 24580;//0x6004

        //Ftb-1 specific
        internal const int UnitIdFtbStd = 24589;
        internal const int UnitIdFtbPro = 24588;
        #endregion

        #region Model Name
        /// <summary>Defines the modelName of the FTB-150</summary>
        public const string ModelNameFtb150 = "FTB-150";
        /// <summary>Defines the modelName of the FTB-150 v2</summary>
        public const string ModelNameFtb150v2 = "FTB-150v2";
        /// <summary>Defines the modelName of the FTB-200</summary>
        public const string ModelNameFtb200 = "FTB-200";
        /// <summary>Defines the modelName of the FTB-200 v2</summary>
        public const string ModelNameFtb200v2 = "FTB-200v2";
        /// <summary>Defines the modelName of the FTB-400</summary>
        public const string ModelNameFtb400 = "FTB-400";
        /// <summary>Defines the modelName of the FTB-500</summary>
        public const string ModelNameFtb500 = "FTB-500";
        /// <summary>Defines the modelName of the IQS-505P</summary>
        public const string ModelNameIqs505P = "IQS-505P";
        /// <summary>Defines the modelName of the IQS-510P</summary>
        public const string ModelNameIqs510P = "IQS-510P";
        /// <summary>Defines the modelName of the IQS-605P</summary>
        public const string ModelNameIqs605P = "IQS-605P";
        /// <summary>Defines the modelName of the IQS-610P</summary>
        public const string ModelNameIqs610P = "IQS-610P";
        /// <summary>Defines the modelName of the AXS-100</summary>
        public const string ModelNameAxs100 = "AXS-100";
        /// <summary>Defines the modelName of the AXS-110</summary>
        public const string ModelNameAxs110 = "AXS-110";
        /// <summary>Defines the modelName of the AXS-200</summary>
        public const string ModelNameAxs200 = "AXS-200";
        /// <summary>Defines the modelName of the AXS-300</summary>
        public const string ModelNameAxs300 = "AXS-300";
        /// <summary>Defines the modelName of the OV-1000</summary>
        public const string ModelNameOv1000 = "OV-1000";
        /// <summary>Defines the modelName of the OVH</summary>
        public const string ModelNameOvh = "OVH";
        /// <summary>Defines the modelName of the 600-PLT</summary>
        public const string ModelName600Plt = "600-PLT";
        /// <summary>Defines the modelName of the FTB-1</summary>
        public const string ModelNameFtb1 = "FTB-1";
        /// <summary>Defines the modelName of the MAX-700</summary>
        public const string ModelNameMax700 = "MAX-700";

        //FTB-1 Family
        /// <summary>Defines the modelName of the FTB-2</summary>
        public const string ModelNameFTB2 = "FTB-2";
        /// <summary>Defines the modelName of the FTB-4</summary>
        public const string ModelNameFTB4 = "FTB-4";
        /// <summary>Defines the modelName of the FTB-2 Pro</summary>
        public const string ModelNameFTB2Pro = "FTB-2 Pro";
        /// <summary>Defines the modelName of the FTB-4 Pro</summary>
        public const string ModelNameFTB4Pro = "FTB-4 Pro";
        #endregion

        #region Constructors
        /// <summary>
        /// A default constructor
        /// </summary>
        public Detection()
            :
            this(_detectionDefaultConfiguration.GetModuleBusList(), _detectionDefaultConfiguration.GetModuleIdentifiers(), _detectionDefaultConfiguration.GetProductIdentifiers(), _detectionDefaultConfiguration.GetPlatformBus())
        {
            ;
        }

        /// <summary>
        /// A constructor that could be used if you need a specific ModuleManifestCollection
        /// </summary>
        /// <param name="moduleIdentifiers">A array of specific module identifier type to add at the beginning of the default module identifier list.</param>
        public Detection(Type[] moduleIdentifiers)
            :
            this(_detectionDefaultConfiguration.GetModuleBusList(), _detectionDefaultConfiguration.GetModuleIdentifiers(moduleIdentifiers), _detectionDefaultConfiguration.GetProductIdentifiers(), _detectionDefaultConfiguration.GetPlatformBus())
        {
            ;
        }
        #endregion Constructor

        #region Members and methods
        private readonly object syncRoot = new object();
        private ModuleIdentifierCollection moduleIdentifiers;
        private ProductIdentifierCollection productIdentifiers;
        private bool _connected = false;
        private ModuleManifestCollection cachedModuleManifestCollection;
        private Dictionary<IModuleBus, int> _moduleListVersionDictionary = new Dictionary<IModuleBus, int>();
        private List<IModuleBus> moduleBusList;
        private IPlatformBus platformBus;

        /// <summary>
        /// Chains of the public constructors end here. All four collaborators are required and
        /// stored as given, and the instance starts connected, which pushes the connected state to
        /// every module bus.
        /// </summary>
        internal Detection(List<IModuleBus> moduleBusList, ModuleIdentifierCollection moduleIdentifierCollection, ProductIdentifierCollection productIdentifierCollection, IPlatformBus platformBus)
        {
            if (moduleBusList == null)
            {
                throw new ArgumentNullException();
            }
            if (moduleIdentifierCollection == null)
            {
                throw new ArgumentNullException();
            }
            if (productIdentifierCollection == null)
            {
                throw new ArgumentNullException();
            }
            if (platformBus == null)
            {
                throw new ArgumentNullException();
            }
            this.moduleBusList = moduleBusList;
            this.moduleIdentifiers = moduleIdentifierCollection;
            this.productIdentifiers = productIdentifierCollection;
            this.platformBus = platformBus;
            this.Connected = true;
        }

        /// <summary>
        /// Changes only through the property setter, which checks the calling module. While it is
        /// set, Dispose leaves the module buses open.
        /// </summary>
        private bool remotingUse = false;
        public bool RemotingUse
        {
            get { return remotingUse; }
            set
            {
                // Frame 1 is the immediate caller of this setter. Its module name, upper-cased,
                // must equal KernOsServerDll, otherwise the setter throws.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                if (st.FrameCount >= 1 && st.GetFrame(1).GetMethod().Module.ToString().ToUpperInvariant() == KernOsServerDll)
                {
                    remotingUse = value;
                }
                else
                {
                    throw new NotAuthorizedException("This property is intended to be used only by Kernos.Server");
                }
            }
        }

        /// <summary>
        /// To dispose this instance.
        /// </summary>
        public void Dispose()
        {
            // Under remoting, one client calling Dispose must not close buses that other clients
            // still use through the same server-side instance.
            if (!RemotingUse)
            {
                Dispose(true);
            }
        }

        /// <summary>
        /// To dispose this instance.
        /// </summary>
        /// <param name="disposing"></param>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only buses that implement IDisposable are released. The platform bus is never
                // disposed here.
                foreach (IModuleBus moduleBus in moduleBusList)
                {
                    IDisposable disposableModuleBus = moduleBus as IDisposable;
                    if (disposableModuleBus != null)
                    {
                        disposableModuleBus.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if the inner bus is actually connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                lock (syncRoot)
                {
                    return _connected;
                }
            }
            set
            {
                // The lock covers the whole loop, so readers of Connected never see the flag
                // changed while the buses still hold the old state.
                lock (syncRoot)
                {
                    this._connected = value;
                    foreach (IModuleBus moduleBus in moduleBusList)
                    {
                        moduleBus.SetConnected(value);
                    }
                }
            }
        }

        /// <summary>
        /// Parses an address and allocates resources if needed.
        /// </summary>
        /// <param name="address">Address</param>
        /// <returns>Address.</returns>
        public static object ParseAddress(string address)
        {
            // This throwaway instance has no product identifiers and only the default module
            // identifiers, so an "sn:" lookup does not run registry-loaded identifiers. The using
            // block disposes the fresh buses before returning.
            using (Detection detection = new Detection(_detectionDefaultConfiguration.GetModuleBusList(), _detectionDefaultConfiguration.GetModuleIdentifiers(true) /* moduleIdentifiers */, new ProductIdentifierCollection() /* ProductIdentifiers */, _detectionDefaultConfiguration.GetPlatformBus() /* platformBus */))
            {
                return detection.nonStaticParseAddress(address);
            }
        }

        /// <summary>
        /// Resolution order is: an "sn:" serial match among the current catalog, then the first bus
        /// that recognises the text, then an IP address. If none of them matches, the original
        /// string is returned unchanged, so the result is never null for non-null input.
        /// </summary>
        internal object nonStaticParseAddress(string address)
        {
            object parsedAddress = null;
            // Serial comparison is ordinal and case-sensitive. With "sn:" and no match, the full
            // string including "sn:" still falls through to the bus parsers.
            if (!string.IsNullOrEmpty(address) && address.StartsWith("sn:", StringComparison.Ordinal))
            {
                // get module by serial number
                string serialNum = address.Remove(0, "sn:".Length);

                ModuleManifestCollection modules = GetModuleCatalog();
                foreach (ModuleManifest mod in modules)
                {
                    if (string.Equals(serialNum, mod.SerialNumber, StringComparison.Ordinal))
                    {
                        parsedAddress = mod.Address;
                        break;
                    }
                }
            }

            if (parsedAddress == null)
            {
                foreach (IModuleBus moduleBus in moduleBusList)
                {
                    parsedAddress = moduleBus.ParseAddress(address);
                    if (parsedAddress != null)
                    {
                        break;
                    }
                }
            }
            if (parsedAddress == null)
            {
                try
                {
                    // IPAddress.Parse also throws ArgumentNullException for a null address, and
                    // that exception is not caught here.
                    parsedAddress = System.Net.IPAddress.Parse(address);
                }
                catch (System.FormatException)
                {
                }
            }
            if (parsedAddress == null)
            {
                parsedAddress = address;
            }
            return parsedAddress;
        }

        /// <summary>
        /// Returns the manifest of the specified instrument.
        /// </summary>
        /// <param name="instrumentAddress">Instrument address, that may be null.</param>
        public ModuleManifest GetModuleManifest(string instrumentAddress)
        {
            // An "sn:" lookup runs a full catalog detection on every call. With no serial match,
            // the address falls through to the buses with the prefix still on it.
            if (!string.IsNullOrEmpty(instrumentAddress) && instrumentAddress.StartsWith("sn:", StringComparison.Ordinal))
            {
                // get module by serial number
                string serialNum = instrumentAddress.Remove(0, "sn:".Length);

                ModuleManifestCollection modules = GetModuleCatalog();
                foreach (ModuleManifest mod in modules)
                {
                    if (string.Equals(serialNum, mod.SerialNumber, StringComparison.Ordinal))
                    {
                        return mod;
                    }
                }
            }

            DetectedModule detectedModule = null;
            if (instrumentAddress != null)
            {
                foreach (IModuleBus moduleBus in moduleBusList)
                {
                    detectedModule = moduleBus.DetectModuleFromAddress(instrumentAddress);
                    if (detectedModule != null)
                    {
                        break;
                    }
                }
            }

            // An address that no bus recognises, or a null address, still gets a placeholder so
            // identifiers can try it. The result can still be null if none of them matches.
            if (detectedModule == null)
            {
                detectedModule = new DetectedModule(instrumentAddress, null);
            }

            return GetModuleManifestFromDetectedModule(detectedModule);
        }

        /// <summary>
        /// Returns the list of the modules that are actually connected.
        /// </summary>
        public ModuleManifestCollection GetModuleCatalog()
        {
            List<DetectedModule> detectedModules = new List<DetectedModule>();
            foreach (IModuleBus moduleBus in moduleBusList)
            {
                // Every bus appends to the same list, so the catalog order follows bus order.
                // Modules that no identifier recognises are dropped.
                moduleBus.DetectAllModules(detectedModules);
            }

            ModuleManifestCollection moduleManifests = new ModuleManifestCollection();
            foreach (DetectedModule detectedModule in detectedModules)
            {
                ModuleManifest moduleManifest = GetModuleManifestFromDetectedModule(detectedModule);
                if (moduleManifest != null)
                {
                    moduleManifests.Add(moduleManifest);
                }
            }
            return moduleManifests;
        }

        /// <summary>
        /// Returns the list of the modules that are actually connected.
        /// </summary>
        /// <param name="manifestTypes">Manifest types. You could find supported types by looking for all classes with name finishing with "ModuleManifest".</param>
        public ModuleManifestCollection GetModuleCatalog(Type[] manifestTypes)
        {
            if (manifestTypes == null)
            {
                throw new ArgumentNullException("moduleTypes");
            }

            // Requesting ModuleManifest itself means "everything". Manifests that match no other
            // requested type are then returned as base copies, not omitted.
            bool includeBaseTypeManifests = false;
            {
                foreach (Type manifestType in manifestTypes)
                {
                    if (typeof(ModuleManifest).Equals(manifestType))
                    {
                        includeBaseTypeManifests = true;
                        break;
                    }
                }
            }

            ModuleManifestCollection absoluteModuleManifestCollection;
            // The cache comes from GetModuleManifestTypes and is used at most once. It is cleared
            // on use so the next call detects again. This pairs the type query with the next
            // filtered query without detecting twice.
            if (this.cachedModuleManifestCollection != null)
            {
                absoluteModuleManifestCollection = this.cachedModuleManifestCollection;
                this.cachedModuleManifestCollection = null;
            }
            else
            {
                absoluteModuleManifestCollection = this.GetModuleCatalog();
            }

            ModuleManifestCollection moduleManifests = new ModuleManifestCollection();
            foreach (ModuleManifest fullModuleManifest in absoluteModuleManifestCollection)
            {
                bool isFilteredInAccordingToPattern = false;
                foreach (Type manifestType in manifestTypes)
                {
                    // An exact type match always qualifies. A subclass match counts only for types
                    // other than ModuleManifest, otherwise every manifest would match the base
                    // type and never be reduced to a base copy.
                    if (fullModuleManifest.GetType().Equals(manifestType) ||
                        (!typeof(ModuleManifest).Equals(manifestType) && fullModuleManifest.GetType().IsSubclassOf(manifestType)))
                    {
                        moduleManifests.Add(fullModuleManifest);
                        isFilteredInAccordingToPattern = true;
                        break;
                    }
                }
                if (!isFilteredInAccordingToPattern)
                {
                    if (includeBaseTypeManifests)
                    {
                        // The base copy gets its stored configuration reapplied, because
                        // CreateBase starts from the full manifest rather than from storage.
                        ModuleManifest baseModuleManifest = ModuleManifest.CreateBase(fullModuleManifest);
                        UpdateModuleManifest(baseModuleManifest);
                        moduleManifests.Add(baseModuleManifest);
                    }
                }
            }
            return moduleManifests;
        }

        /// <summary>
        /// Returns the list of the products that are connected.
        /// </summary>
        public ProductManifestCollection GetProductCatalog()
        {
            return GetProductCatalog(GetModuleCatalog());
        }

        /// <summary>
        /// Returns the list of the products gathering the instrument in the provided instrument collection.
        /// </summary>
        /// <param name="moduleManifests">A collection of instrument.</param>
        /// <returns></returns>
        public ProductManifestCollection GetProductCatalog(ModuleManifestCollection moduleManifests)
        {
            // Every identifier is asked about every module. The first non-null result becomes the
            // product, and applications from later matches are merged into it. A failing
            // identifier is traced and skipped.
            ProductManifestCollection productManifests = new ProductManifestCollection();
            foreach (ModuleManifest moduleManifest in moduleManifests)
            {
                ProductManifest productManifest = null;
                foreach (ProductIdentifier productIdentifier in productIdentifiers)
                {
                    ProductManifest productManifestFromCurrentProductIdentifier = null;

                    try
                    {
                        productManifestFromCurrentProductIdentifier = productIdentifier.Identify(moduleManifest);
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(string.Format("An exception has been throw while invoking productIdentifier <{0}> :\n{1}.",
                            productIdentifier.GetType().ToString(), ex.Message));
                    }

                    if (productManifestFromCurrentProductIdentifier != null)
                    {
                        if (productManifest == null)
                        {
                            productManifest = productManifestFromCurrentProductIdentifier;
                        }
                        else
                        {
                            foreach (ApplicationManifest am in productManifestFromCurrentProductIdentifier.Applications)
                            {
                                productManifest.Applications.Add(am);
                            }
                        }
                    }
                }
                // A module that no identifier claims still yields a product holding just that
                // module, so the result has one entry per input module.
                if (productManifest == null)
                {
                    productManifest = new ProductManifest();
                    productManifest.ModuleManifest = moduleManifest;
                }
                productManifests.Add(productManifest);
            }
            return productManifests;
        }

        #region Kernos1.0 MKIII and MS Only
        /// <summary>
        /// Returns the list of the units supporting dynamic attributions.
        /// </summary>
        public UnitManifestCollection GetUnitCatalog()
        {
            UnitManifestCollection list = new UnitManifestCollection();
            foreach (IModuleBus moduleBus in moduleBusList)
            {
                // A bus may return null when it has no unit catalog. That bus is skipped.
                UnitManifestCollection busList = moduleBus.GetUnitCatalog();
                if (busList != null)
                {
                    foreach (UnitManifest um in busList)
                    {
                        list.Add(um);
                    }
                }
            }
            return list;
        }
        #endregion

        /// <summary>
        /// N'importe quelle référence est supposée corrumpue après cet appel
        /// </summary>
        /// <returns></returns>
        public string[] GetModuleManifestTypes()
        {
            // The catalog is detected once and kept for the next GetModuleCatalog(Type[]) call,
            // which consumes it. Type names are returned assembly-qualified and without
            // duplicates.
            ModuleManifestCollection fullMMColl = GetModuleCatalog();
            cachedModuleManifestCollection = fullMMColl;
            List<string> totalTypeList = new List<string>();
            foreach (ModuleManifest fullModuleManifest in fullMMColl)
            {
                string manifestTypeName = fullModuleManifest.GetType().AssemblyQualifiedName;
                if (!totalTypeList.Contains(manifestTypeName))
                {
                    totalTypeList.Add(manifestTypeName);
                }
            }
            return totalTypeList.ToArray();
        }

        /// <summary>
        /// Returns the list of the modules that are connected
        /// </summary>
        /// <param name="manifestTypes"></param>
        /// <returns></returns>
        public ModuleManifestCollection GetModuleCatalog(string[] manifestTypes)
        {
            if (manifestTypes == null)
            {
                throw new ArgumentNullException("manifestTypes");
            }

            List<Type> manifestTypeList = new List<Type>();
            foreach (string ts in manifestTypes)
            {
                // Names that fail to resolve are silently dropped. If none resolve, the filter is
                // empty and the result is empty too.
                Type t = Type.GetType(ts, false);
                if (t != null)
                {
                    manifestTypeList.Add(t);
                }
            }
            return GetModuleCatalog(manifestTypeList.ToArray());
        }
        #endregion Members
        #region Internal methods

        /// <summary>
        /// Returns a ModuleManifest from a module manifest.
        /// </summary>
        /// <param name="detectedModule">DetectedModule</param>
        internal ModuleManifest GetModuleManifestFromDetectedModule(DetectedModule detectedModule)
        {
            // Identifiers are tried in collection order, and the first one to produce a manifest
            // wins. Order therefore sets priority, with caller-supplied types ahead of the
            // defaults.
            foreach (ModuleIdentifier moduleIdentifier in moduleIdentifiers)
            {
                ModuleManifest moduleManifest = null;

                // first try with primary address
                try
                {
                    moduleManifest = moduleIdentifier.Identify(detectedModule.ModuleAddress, detectedModule.ModuleData);
                }
                catch (Exception ex)
                {
                    Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier <{0}>:\r\n{1}.",
                        moduleIdentifier.GetType().ToString(), ex));
                }

                // if unsucessfull, try with alternate addresses
                if (moduleManifest == null)
                {
                    // Alternate addresses are tried in order until one succeeds, so the first
                    // successful alternate decides the result.
                    foreach (DetectedModule alternateModule in detectedModule.AlternateAddresses)
                    {
                        try
                        {
                            moduleManifest = moduleIdentifier.Identify(alternateModule.ModuleAddress, alternateModule.ModuleData);
                            if (moduleManifest != null && moduleManifest.Address == null)
                            {
                                // if Identify implementation doesn't set the address, we do it here to use provided addresses.
                                moduleManifest.Address = alternateModule.ModuleAddress;
                            }
                            if (moduleManifest != null)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier <{0}> with alternate address <{1}>:\r\n{2}.",
                                moduleIdentifier.GetType().ToString(), alternateModule.ModuleAddress, ex));
                        }
                    }
                }

                if (moduleManifest != null)
                {
                    // patched on 2008-03-10, as some moduleIdentifiers are no module vendor specific and forget dealing with true address if not available ....
                    if (moduleManifest.Address == null)
                    {
                        moduleManifest.Address = detectedModule.ModuleAddress;
                    }
                    // Stored user settings override the identified Remotable, KeepRunning and
                    // Description values.
                    UpdateModuleManifest(moduleManifest);
                    return moduleManifest;
                }
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Get the version of the list of modules.
        /// </summary>
        /// <returns>List version</returns>
        public int GetModuleListVersion()
        {
            // The total is the sum of per-bus versions, so a change on any bus changes it. Two
            // changes could cancel each other only if a bus version went down.
            int version = 0;
            foreach (IModuleBus moduleBus in moduleBusList)
            {
                int busVersion = moduleBus.GetModuleListVersion();
                version += busVersion;
            }
            return version;
        }

        /// <summary>
        /// Returns the module's status
        /// </summary>
        /// <param name="moduleAddress">Module address</param>
        public ModuleStatus GetModuleStatus(object moduleAddress)
        {
            // The first bus that reports a status owns the address. If none does, the module is
            // reported as not present.
            foreach (IModuleBus moduleBus in moduleBusList)
            {
                ModuleStatus? workingStatus = moduleBus.GetModuleStatus(moduleAddress);
                if (workingStatus != null)
                {
                    return workingStatus.Value;
                }
            }
            return new ModuleStatus(moduleAddress, false, false);
        }

        /// <summary>
        /// Returns the module's status. Attempts to combine messages by module bus type for speed
        /// </summary>
        /// <param name="moduleAddresses">Module addresses</param>
        /// <param name="moduleListVersion">Returns the module list version corresponding to moduleAddresses</param>
        public ModuleStatus[] GetModuleStatus(object[] moduleAddresses, out int moduleListVersion)
        {
            if (moduleAddresses == null)
            {
                throw new ArgumentNullException("moduleAddresses");
            }

            // The version is read before the statuses, so a caller can detect a list change that
            // happens during the query by reading the version again later.
            moduleListVersion = GetModuleListVersion();

            ModuleStatus[] statuses = new ModuleStatus[moduleAddresses.Length];
            for (int i = 0; i < moduleAddresses.Length; i++)
            {
                statuses[i] = GetModuleStatus(moduleAddresses[i]);
            }
            return statuses;
        }

        public PlatformManifest GetPlatform()
        {
            try
            {
                return platformBus.CreatePlatformManifest();
            }
            catch (Exception ex)
            {
                // Any failure from the platform bus is wrapped, so callers see only
                // PlatformEpromException.
                throw new PlatformEpromException("An error occurred while accessing platform's EEPROM", ex);
            }
        }

        /// <summary>
        /// Returns True if the detected platform is an FTB-200v2
        /// </summary>
        /// <returns></returns>
        public static bool IsFtb200v2Family()
        {
            return _detectionDefaultConfiguration.IsFtb200v2Family();
        }

        /// <summary>
        /// Returns True if the detected platform is an FTB-1
        /// </summary>
        /// <returns></returns>
        [Obsolete]
        public static bool IsFTB1Family()
        {
            return _detectionDefaultConfiguration.IsF1Platform();
        }


        public static bool IsF1Platform()
        {
            return _detectionDefaultConfiguration.IsF1Platform();
        }


        /// <summary>
        /// Returns the module EEPROM containd in module header of an IQS-500 instrument. Not relevant to the IQS-505p/510p : you must use ...
        /// </summary>
        /// <param name="Address">Slot number if IQS-5xx. All instruments sending the "ReadEeprom" command to the specific IQS-500 module will answer
        /// if Address = 255</param>
        /// <returns></returns>
        public object GetModuleEeprom(object Address)
        {
            try
            {
                foreach (IModuleBus mb in this.moduleBusList)
                {
                    object eepromData;
                    // Buses are asked in order, and the first one that handles the address
                    // supplies the data. Null means no bus handled it. A thrown error from any bus
                    // is wrapped and ends the search.
                    if (mb.ReadModuleEeprom(Address, out eepromData))
                    {
                        return eepromData;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new ReadModuleEpromException("An error occurrred while reading module eeprom.", ex);
            }
        }

        public void SetModuleEeprom(object Address, object EepromData)
        {
            try
            {
                foreach (IModuleBus mb in this.moduleBusList)
                {
                    if (mb.WriteModuleEeprom(Address, EepromData))
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new WriteModuleEpromException("An error occurrred while writing module eeprom.", ex);
            }
            // Reached only when every bus declined the write. This is different from a bus that
            // failed while writing.
            throw new WriteModuleEpromException("Unknown module address or no specific implementation found to write module EEPROM.", null);
        }

        /// <summary>
        /// Gets platform's EEPROM
        /// </summary>
        /// <returns></returns>
        public object GetPlatformEeprom()
        {
            try
            {
                return platformBus.GetPlatformEeprom();
            }
            catch (Exception ex)
            {
                throw new PlatformEpromException("An error occurred while reading platform's EEPROM", ex);
            }
        }

        /// <summary>
        /// Sets platform's EEPROM
        /// </summary>
        /// <param name="EepromData"></param>
        public void SetPlatformEeprom(object EepromData)
        {
            try
            {
                platformBus.SetPlatformEeprom(EepromData);
            }
            catch (Exception ex)
            {
                throw new PlatformEpromException("An error occurred while writing platform's EEPROM", ex);
            }
        }

        /// <summary>
        /// A null lease keeps the remoted instance alive for the whole life of the process.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Manufacturer PlatformManufacturer
        {
            get
            {
                lock (syncRoot)
                {
                    return this.GetPlatform().Manufacturer;
                }
            }
        }

        #region private sub methods

        /// <summary>
        /// Copies only Remotable, KeepRunning and Description from the stored configuration. The
        /// identity fields stay as detected.
        /// </summary>
        private static void UpdateModuleManifest(ModuleManifest moduleManifest)
        {
            ModulesConfigurationStorage storage = new ModulesConfigurationStorage();
            if (storage != null)
            {
                ModuleManifest storedManifest = storage.FindModuleConfiguration(moduleManifest);
                if (storedManifest != null)
                {
                    // We keep configuration
                    moduleManifest.Remotable = storedManifest.Remotable;
                    moduleManifest.KeepRunning = storedManifest.KeepRunning;
                    moduleManifest.Description = storedManifest.Description;
                }
            }
        }
        #endregion

        private const string KernOsServerDll = "RALSANEX.KERNOS.SERVER.DLL";
        /// <summary>
        /// Static and shared by all instances. The public constructors read their default buses and
        /// identifiers from it.
        /// </summary>
        private static DetectionDefaultConfiguration _detectionDefaultConfiguration = new DetectionDefaultConfiguration();
    }
}
