/*
 * Discovers the modules, products and units attached to the platform, and reads and writes their
 * EEPROM data, by polling an ordered list of module buses and a single platform bus. Raw
 * detections are turned into manifests by ordered identifier collections, and the first identifier
 * that recognizes a module wins. Instances get their buses and identifiers either from a shared
 * static default configuration or straight from the internal constructor, and the constructor
 * marks every bus as connected. When UseExtendedDetection is set, identifiers expanded from the
 * dynamic identifiers are also queried, before or alongside the bus-based path.
 * GetModuleManifestTypes caches its catalog for the next typed GetModuleCatalog call, so those two
 * calls work as a pair.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;

using Ralsanex.EepromSections;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.Platform.ToolHelper;

#endregion

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets remoting clients call an instance by reference, and
    /// InitializeLifetimeService at the end of the class returns null so the remoting lease never
    /// expires.
    /// </summary>
    public class Detection : MarshalByRefObject, IDisposable
    {
        #region Fields

        #region Internal Constants

        internal const Int32 CardIdPci510L = 16385; //0x4001;
        
        internal const Int32 CardIdFtb400  = 4917;  //0x1335;
        
        internal const Int32 CardIdFtb500  = 24579; //0x6003;

        internal const Int32 CardIdFtb200V2Family = 24582; //0x6006;

        internal const Int32 CardIdFTB1 = 24584;    //0x6008;

        internal const Int32 CarIdMax700 = 24585;    //0x6009;

        internal const Int32 CardIdPciPC = 24577; //0x6001;

        internal const Int32 UnitIqs5xxxSlot = 15;

        internal const Int32 UnitIdIqs500 = 16384; //0x4000;

        internal const Int32 UnitIdFtb402 = 4918; //0x1336; // 0x1336;

        internal const Int32 UnitIdFtb407 = 4919; //0x1337; // 0X1337

        internal const Int32 UnitIdFtb407HP33 = 5125; //0X1405;

        internal const Int32 UnitIdFtb400Protocole = 5104; //0X13F0;

        internal const Int32 UnitIdFtb408 = 24704; // 0x6080

        internal const Int32 UnitIdFtb404 = 24640; // 0x6040 

        internal const Int32 UnitIdOth700 = 16386; // 0x4002

        internal const Int32 UnitIdIqs600 = 16400; // 0x4010

        internal const Int32 UnitIdFtb508 = 24580; // 0x6004

        internal const Int32 UnitIdFtbStd = 24589; // 0x600D

        internal const Int32 UnitIdFtbPro = 24588; // 0x600C

        #endregion Internal Constants

        #region Private Fields
        /// <summary>
        /// Identifiers are tried in collection order when a detected module is mapped to a
        /// manifest, and the first non-null result is kept, so the order of this collection decides
        /// which identifier claims a module.
        /// </summary>
        private ModuleIdentifierCollection moduleIdentifiers;

        /// <summary>
        /// Every entry is asked to identify each remaining module in GetProductCatalog; a dynamic
        /// entry here also supplies extra product identifiers when extended detection is on.
        /// </summary>
        private ProductIdentifierCollection productIdentifiers;

        /// <summary>
        /// Backing value of Connected; reads and writes happen only under syncRoot.
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Filled by GetModuleManifestTypes and used once, then cleared, by the next
        /// GetModuleCatalog(Type[]) call, so the client's two-step type query and filtered query
        /// run on a single detection pass.
        /// </summary>
        private ModuleManifestCollection cachedModuleManifestCollection;

        /// <summary>
        /// The order of this list gives bus precedence wherever the first bus that answers wins:
        /// address parsing, address-based detection, module status and EEPROM reads and writes.
        /// </summary>
        private List<IModuleBus> moduleBusList;

        /// <summary>
        /// Supplies the platform manifest and the platform EEPROM; each call is forwarded as is,
        /// and failures are wrapped in PlatformEpromException.
        /// </summary>
        private IPlatformBus platformBus;
        #endregion

        #region Public Constants

        public const string ModelNameFtb150 = "FTB-150";

        public const string ModelNameFtb150v2 = "FTB-150v2";

        public const string ModelNameFtb200 = "FTB-200";

        public const string ModelNameFtb200v2 = "FTB-200v2";

        public const string ModelNameFtb400 = "FTB-400";

        public const string ModelNameFtb500 = "FTB-500";

        public const string ModelNameIqs505P = "IQS-505P";

        public const string ModelNameIqs510P = "IQS-510P";

        public const string ModelNameIqs605P = "IQS-605P";

        public const string ModelNameIqs610P = "IQS-610P";

        public const string ModelNameAxs100 = "AXS-100";

        public const string ModelNameAxs110 = "AXS-110";

        public const string ModelNameAxs200 = "AXS-200";

        public const string ModelNameAxs300 = "AXS-300";

        public const string ModelNameOv1000 = "OV-1000";

        public const string ModelNameOvh = "OVH";

        public const string ModelName600Plt = "600-PLT";

        public const string ModelNameFtb1 = "FTB-1";

        public const string ModelNameMax700 = "MAX-700";

        public const string ModelNameFTB2 = "FTB-2";

        public const string ModelNameFTB4 = "FTB-4";

        public const string ModelNameFTB2Pro = "FTB-2 Pro";

        public const string ModelNameFTB4Pro = "FTB-4 Pro";

        #endregion Public Constants

        #region Private Constants

        /// <summary>
        /// Compared with the upper-cased module name of the caller's stack frame in the RemotingUse
        /// setter, which is why the constant is written in upper case.
        /// </summary>
        private const string KernOsServerDll = "RALSANEX.KERNOS.SERVER.DLL";



        #endregion Private Constants

        #region Static Fields

        /// <summary>
        /// Shared by every instance built through the public constructors and by the static
        /// helpers, so all of them see the same default buses, identifiers and platform bus.
        /// </summary>
        private static DetectionDefaultConfiguration _detectionDefaultConfiguration = new DetectionDefaultConfiguration();

        #endregion Static Fields

        #endregion Fields

        #region Public Constructors

        /// <summary>
        /// Takes every dependency from the shared default configuration; the chained constructor
        /// then rejects any null the configuration returns.
        /// </summary>
        public Detection()
            : this(Detection._detectionDefaultConfiguration.GetModuleBusList(), Detection._detectionDefaultConfiguration.GetModuleIdentifiers(), Detection._detectionDefaultConfiguration.GetProductIdentifiers(), Detection._detectionDefaultConfiguration.GetPlatformBus())
        {
        }

        /// <summary>
        /// The supplied types are handed to the default configuration, which builds the module
        /// identifier collection from them; buses, product identifiers and platform bus stay at
        /// their defaults.
        /// </summary>
        public Detection(Type[] moduleIdentifiers)
            : this(Detection._detectionDefaultConfiguration.GetModuleBusList(), Detection._detectionDefaultConfiguration.GetModuleIdentifiers(moduleIdentifiers), Detection._detectionDefaultConfiguration.GetProductIdentifiers(), Detection._detectionDefaultConfiguration.GetPlatformBus())
        {
        }

        /// <summary>
        /// A field initializer, so it already exists when any constructor body runs; it guards
        /// _connected and serializes PlatformManufacturer reads.
        /// </summary>
        readonly Object syncRoot = new Object();


        #endregion Public Constructors

        #region Internal Constructors

        private Dictionary<IModuleBus, int> _moduleListVersionDictionary = new Dictionary<IModuleBus, int>();
        /// <summary>
        /// All four dependencies are required; the instance keeps them and does not copy them, so
        /// changes the caller makes to these collections later are seen by detection.
        /// </summary>
        internal Detection(List<IModuleBus> moduleBusList,
                            ModuleIdentifierCollection moduleIdentifierCollection,
                            ProductIdentifierCollection productIdentifierCollection,
                            IPlatformBus platformBus)
        {
            // Each null check throws ArgumentNullException without a parameter name, so callers
            // cannot tell from the exception which argument was missing.
            if (moduleBusList == null) throw new ArgumentNullException();
            if (moduleIdentifierCollection == null) throw new ArgumentNullException();
            if (productIdentifierCollection == null) throw new ArgumentNullException();
            if (platformBus == null) throw new ArgumentNullException();

            this.moduleBusList = moduleBusList;
            this.moduleIdentifiers = moduleIdentifierCollection;
            this.productIdentifiers = productIdentifierCollection;
            this.platformBus = platformBus;

            // Goes through the property rather than the field so that each bus receives
            // SetConnected(true); it must come after moduleBusList is assigned, because the setter
            // walks that list.
            this.Connected = true;

        }
        #endregion Internal Constructors

        #region Public Properties

        /// <summary>
        /// When true, Dispose leaves the buses untouched; only callers running in the server
        /// assembly can change it.
        /// </summary>
        public bool RemotingUse
        {
            get
            {
                Logger.Verbose(">> Detection.RemotingUse - Property Get");

                Logger.Verbose("<< Detection.RemotingUse - Property Get");

                return remotingUse;
            }
            set
            {
                Logger.Verbose(">> Detection.RemotingUse - Property Set");

                // Frame 0 is this setter and frame 1 is its direct caller; the caller's module
                // name, upper-cased, must equal KernOsServerDll, otherwise the call is logged and
                // rejected with NotAuthorizedException.
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

                if ((stackTrace.FrameCount >= 1) &&
                    (stackTrace.GetFrame(1).GetMethod().Module.ToString().ToUpperInvariant() == KernOsServerDll))
                {
                   remotingUse = value;
                }
                else
                {
                    Logger.Error("This property is intended to be used only by Kernos.Server");
                    throw new NotAuthorizedException("This property is intended to be used only by Kernos.Server");
                }

                Logger.Verbose("<< Detection.RemotingUse - Property Set");
            }
        }
        private bool remotingUse;


        /// <summary>
        /// Has no guard; turning it on makes GetModuleManifest, GetModuleCatalog, GetProductCatalog
        /// and both module EEPROM methods also query the identifiers built by the ExtendedDetection
        /// helpers below.
        /// </summary>
        public bool UseExtendedDetection
        {
            get { return useExtendedDetection; }
            set { useExtendedDetection = value; }
        }
        private bool useExtendedDetection;

        /// <summary>
        /// Copies every non-dynamic identifier in order and remembers the dynamic one, keeping only
        /// the last if several are present, then appends the identifiers it supplies whose runtime
        /// type is not yet present. For example, [A, Dyn, B], where Dyn yields [B2, C] and B2 has
        /// the same type as B, gives [A, B, C]. The collection is rebuilt on every call, so the
        /// dynamic identifier is queried again each time.
        /// </summary>
        internal ModuleIdentifierCollection GetModuleIdentifiersExtendedDetection()
        {
            ModuleIdentifierCollection result = new ModuleIdentifierCollection();

            DynamicModuleIdentifier dynModuleId = null; 
            foreach (ModuleIdentifier mId in this.moduleIdentifiers)
            {
                DynamicModuleIdentifier currentDynModuleId = mId as DynamicModuleIdentifier;
                if (currentDynModuleId != null)
                {
                    dynModuleId = currentDynModuleId;
                    continue;
                }

                result.Add(mId);
            }

            if (dynModuleId != null)
            {
                foreach (ModuleIdentifier extendedModuleId in dynModuleId.GetModuleIdentifiers())
                {
                    bool exists = false;
                    foreach (ModuleIdentifier mId in result)
                    {
                        // Matching is by exact runtime type, so a subclass of an existing
                        // identifier is still appended, and an instance of an existing type is
                        // dropped even if its own settings differ.
                        if (mId.GetType() == extendedModuleId.GetType())
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        result.Add(extendedModuleId);
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Same merge as the module version: static product identifiers keep their order, the
        /// dynamic one is left out, and the identifiers it supplies are appended only when their
        /// runtime type is not already in the result.
        /// </summary>
        internal ProductIdentifierCollection GetProductIdentifiersExtendedDetection()
        {
            ProductIdentifierCollection result = new ProductIdentifierCollection();

            DynamicProductIdentifier dynProductId = null;
            foreach (ProductIdentifier pId in this.productIdentifiers)
            {
                DynamicProductIdentifier currentDynProductId = pId as DynamicProductIdentifier;
                if (currentDynProductId != null)
                {
                    dynProductId = currentDynProductId;
                }
                
                if (currentDynProductId != null)
                {
                    dynProductId = currentDynProductId;
                    continue;
                }

                // Only reached for non-dynamic identifiers, because the dynamic case above always
                // continues.
                result.Add(pId);
            }

            if (dynProductId != null)
            {
                foreach (ProductIdentifier extendedProductId in dynProductId.GetProductIdentifiers())
                {
                    bool exists = false;
                    foreach (ProductIdentifier pId in result)
                    {
                        if (pId.GetType() == extendedProductId.GetType())
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        result.Add(extendedProductId);
                    }
                }
            }


            return result;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Releases resources of all modules.
        /// </summary>
        public void Dispose()
        {
            Logger.Verbose(">> Detection.Dispose()");

            // An instance serving remote callers must not release buses that other callers still
            // use, so the dispose work is skipped when remotingUse is set.
            if (!this.remotingUse)
            {
                Dispose(true);
            }

            Logger.Verbose("<< Detection.Dispose()");
        }

        /// <summary>
        /// Releases resources of all modules.
        /// disposing : true if the caller is this method; otherwise, false.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            // Only buses that implement IDisposable are released; other buses are left as they
            // are, and nothing happens when disposing is false.
            if(disposing)
            {
                foreach (IModuleBus mb in this.moduleBusList)
                {
                    IDisposable disposable = mb as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                Logger.Verbose(">> Detection.Connected - Property Get");

                // The lock makes a read wait until a setter running at the same time has updated
                // both the field and every bus.
                lock (syncRoot)
                {
                    Logger.Verbose(String.Format("Return Connected = {0}", this._connected));

                    Logger.Verbose("<< Detection.Connected - Property Get");

                    return this._connected;
                }

            }
            set
            {
                Logger.Verbose(">> Detection.Connected - Property Set");

                lock (syncRoot)
                {

                    // Logs the previous value, because the assignment comes on the next line.
                    Logger.Verbose(String.Format("Connected = {0}", this._connected));

                    this._connected = value;

                    // Pushes the new value to each bus while still holding the lock, so two
                    // setters running at once cannot interleave their bus updates.
                    foreach (IModuleBus mb in this.moduleBusList)
                    {
                        mb.SetConnected(value);
                    }

                }
                Logger.Verbose("<< Detection.Connected - Property Set");
            }
        }


        /// <summary>
        /// Parse the supplied string as a module instrument address
        /// </summary>
        /// <param name="address">A string whose contents represent a module address</param>
        /// <returns>The address in an internal representation, or the supplied string if this address is not recognized.</returns>
        public static object ParseAddress(string address)
        {
            Logger.Verbose(">> Detection.ParseAddress(string address)");

            object result;
            // The temporary instance gets the identifiers that GetModuleIdentifiers(true) builds
            // and no product identifiers, which are not needed to parse an address; the using
            // block disposes its buses, because a new instance has remotingUse false.
            using (Detection tempDetection = new Detection(Detection._detectionDefaultConfiguration.GetModuleBusList(), Detection._detectionDefaultConfiguration.GetModuleIdentifiers(true), new ProductIdentifierCollection(), Detection._detectionDefaultConfiguration.GetPlatformBus()))
            {
                result = tempDetection.nonStaticParseAddress(address);
            }

            Logger.Verbose("<< Detection.ParseAddress(string address)");

            return result;
        }

        /// <summary>
        /// Tries four interpretations in order and stops at the first that succeeds: a "sn:"
        /// serial-number lookup in the detected catalog, each bus's own parser, an IP address, and
        /// finally the text itself. For example, "sn:123" is replaced by the address of the module
        /// whose serial number is "123"; if no module has that serial, the full string "sn:123"
        /// goes on to the buses.
        /// </summary>
        internal object nonStaticParseAddress(string address)
        {
            object parsedAddress = null;

            // Is the address a serial number ?
            if (!String.IsNullOrEmpty(address) &&
                address.StartsWith("sn:", StringComparison.Ordinal))
            {
                // Strips the three-character prefix, so "sn:123" leaves "123", which is compared
                // ordinally and so is case-sensitive.
                string serialNumber = address.Remove(0, "sn:".Length);

                // GetModuleCatalog runs a full detection on every bus, so each serial-number
                // lookup costs a complete scan.
                foreach (ModuleManifest moduleManifest in GetModuleCatalog())
                {
                    if (String.Equals(serialNumber, moduleManifest.SerialNumber, StringComparison.Ordinal))
                    {
                        parsedAddress = moduleManifest.Address;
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
                    // A FormatException only means the text is not an IP address, so it is
                    // swallowed and the next fallback runs.
                    parsedAddress = IPAddress.Parse(address);
                }
                catch (FormatException)
                {
                }
            }

            if (parsedAddress == null)
            {
                // Text that no step recognized is handed back unchanged as a string, so callers
                // receive either a parsed address object or their own input.
                parsedAddress = address;
            }

            return parsedAddress;
        }

        /// <summary>
        /// Get the module manifest that represents the instrument corresponding to the address.
        /// </summary>
        /// <param name="instrumentAddress">The instrument address.</param>
        /// <returns>A Module Manifest or null if it does not exist</returns>
        public ModuleManifest GetModuleManifest(string instrumentAddress)
        {
            Logger.Verbose(">> Detection.GetModuleManifest(string instrumentAddress)");
            Logger.Verbose("- instrumentAddress: " + instrumentAddress);

            // A serial-number address is resolved against a full catalog scan first; if no module
            // has that serial, the lookup goes on with the whole "sn:" string as the address.
            if (!String.IsNullOrEmpty(instrumentAddress) && instrumentAddress.StartsWith("sn:", StringComparison.Ordinal))
            {
                string serialNumber = instrumentAddress.Remove(0, "sn:".Length);
                foreach (ModuleManifest moduleManifest in GetModuleCatalog())
                {
                    if (String.Equals(serialNumber, moduleManifest.SerialNumber, StringComparison.Ordinal))
                    {
                        return moduleManifest;
                    }
                }
            }

            // Extended identifiers are consulted before the buses, and the first non-null manifest
            // is returned without passing through the stored-configuration overlay that the bus
            // path applies.
            if (this.useExtendedDetection)
            {
                foreach (ModuleIdentifier moduleIdentifier in GetModuleIdentifiersExtendedDetection())
                {
                    try
                    {
                        ModuleManifest moduleManifest = moduleIdentifier.GetModuleManifest(instrumentAddress);
                        if (moduleManifest != null)
                        {
                            return moduleManifest;
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier.GetModuleManifest <{0}>:\r\n{1}.", moduleIdentifier.GetType().ToString(), ex));
                    }
                    // Note:  If the result is null, maybe one of the remaining module identifiers will be able to identify the module.
                }
            }

            DetectedModule detectedModule = null;
            // A null address skips the bus lookup, and the DetectedModule built below then carries
            // the null address to the identifiers.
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
            if (detectedModule == null)
            {
                // When no bus recognizes the address, a module with no data is built so that
                // identifiers that work from the address alone still get a chance; the result is
                // null only if every identifier declines.
                detectedModule = new DetectedModule(instrumentAddress, null);
            }

            ModuleManifest result = GetModuleManifestFromDetectedModule(detectedModule);

            Logger.Verbose("<< Detection.GetModuleManifest(string instrumentAddress)");

            return result;
        }


        /// <summary>
        /// Gets the list of modules detected on the platform from all detectable bus.
        /// </summary>
        /// <returns>A module manifest collection</returns>
        public ModuleManifestCollection GetModuleCatalog()
        {
            Logger.Verbose(">> Detection.GetModuleCatalog()");

            // A single list is passed to every bus and each bus appends what it finds, so the
            // manifests follow bus order and then each bus's own order.
            List<DetectedModule> detectedModules = new List<DetectedModule>();
            ModuleManifestCollection results;

            foreach (IModuleBus mb in this.moduleBusList)
            {
                mb.DetectAllModules(detectedModules);
            }

            results = new ModuleManifestCollection();
            foreach (DetectedModule detectedModule in detectedModules)
            {
                ModuleManifest moduleManifest = GetModuleManifestFromDetectedModule(detectedModule);
                // Modules that no identifier recognizes are left out of the catalog rather than
                // added as empty manifests.
                if (moduleManifest != null)
                {
                    results.Add(moduleManifest);
                }
            }

            // Manifests from extended identifiers are appended as returned, with no check against
            // manifests the bus path has already added.
            if (this.useExtendedDetection)
            {
                foreach (ModuleIdentifier moduleIdentifier in GetModuleIdentifiersExtendedDetection())
                {
                    try
                    {
                        ModuleManifestCollection tmpResults = moduleIdentifier.GetModules();
                        if (tmpResults != null)
                        {
                            foreach (ModuleManifest mm in tmpResults)
                            {
                                results.Add(mm);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier.GetModules <{0}>:\r\n{1}.", moduleIdentifier.GetType().ToString(), ex));
                    }
                    // Note:  If the result is null, maybe one of the remaining module identifiers will be able to identify the module.
                }
            }

            Logger.Verbose("<< Detection.GetModuleCatalog()");

            return results;

        }

        /// <summary>
        /// Gets the list of modules detected on the platform from all detectable bus.
        /// </summary>
        /// <param name="manifestTypes">List of manifest type to retrieve</param> 
        /// <returns>A module manifest collection</returns>        
        public ModuleManifestCollection GetModuleCatalog(params Type[] manifestTypes)
        {
            Logger.Verbose(">> Detection.GetModuleCatalog(Type[] manifestTypes)");

            if (manifestTypes == null)
            {
                throw new ArgumentNullException("moduleTypes");
            }

            // Records whether ModuleManifest itself was requested, which turns on the base-copy
            // fallback further down.
            bool baseTypeSelected = false;

            foreach (Type type in manifestTypes)
            {
                if (typeof(ModuleManifest).Equals(type))
                {
                    baseTypeSelected = true;
                    break;
                }
            }

            ModuleManifestCollection completeModuleList;
            // The cache is used once and cleared, so only the call that directly follows
            // GetModuleManifestTypes reuses its detection, and later calls poll the buses again.
            if (this.cachedModuleManifestCollection != null)
            {
                completeModuleList = this.cachedModuleManifestCollection;
                this.cachedModuleManifestCollection = null;
            }
            else
            {
                completeModuleList = GetModuleCatalog();
            }

            ModuleManifestCollection results = new ModuleManifestCollection();
            foreach (ModuleManifest moduleManifest in completeModuleList)
            {
                bool found = false;
                foreach (Type type in manifestTypes)
                {
                    // A manifest matches when its type equals a requested type, or when it derives
                    // from a requested type other than ModuleManifest. For example, with
                    // [ModuleManifest, X], a manifest of type Y derived from X matches through X,
                    // while a manifest of an unrelated derived type Z does not match and is
                    // handled by the base-copy branch.
                    if (moduleManifest.GetType().Equals(type) ||
                        ((typeof(ModuleManifest).Equals(type) == false) && moduleManifest.GetType().IsSubclassOf(type)))
                    {

                        results.Add(moduleManifest);
                        found = true;
                        break;
                    }
                }

                // Unmatched manifests are returned as plain base copies only when ModuleManifest
                // was requested; otherwise they are dropped.
                if ((found == false) & baseTypeSelected)
                {
                    ModuleManifest baseModuleManifest = ModuleManifest.CreateBase(moduleManifest);
                    // The copy is a new object, so the stored configuration overlay is applied
                    // again to give it the same Remotable, KeepRunning and Description values as
                    // the original.
                    UpdateModuleManifest(baseModuleManifest);
                    results.Add(baseModuleManifest);
                }
            }

            Logger.Verbose("<< Detection.GetModuleCatalog(Type[] manifestTypes)");

            return results;
        }

        /// <summary>
        /// Gets the list of products detected on the platform.
        /// </summary>
        /// <returns>A product manifest collection</returns>
        public ProductManifestCollection GetProductCatalog()
        {
            Logger.Verbose(">> Detection.GetProductCatalog()");

            // Runs a fresh module detection and hands the result to the overload below.
            ProductManifestCollection productManifests = GetProductCatalog(this.GetModuleCatalog());

            Logger.Verbose("<< Detection.GetProductCatalog()");

            return productManifests;
        }

        /// <summary>
        /// With extended detection on, the extended product identifiers first build products from
        /// the whole list, and modules already owned by one of those products, or recognized by an
        /// extended module identifier, are kept out of standard identification. Each remaining
        /// module is offered to every standard product identifier, and a module that none of them
        /// recognizes still produces an empty product. The extended identifiers then get to
        /// complete the whole list.
        /// </summary>
        public ProductManifestCollection GetProductCatalog(ModuleManifestCollection moduleManifests)
        {
            Logger.Verbose(">> Detection.GetProductCatalog(ModuleManifestCollection moduleManifests)");

            ProductManifestCollection productManifests = new ProductManifestCollection();

            ModuleManifestCollection modulesToIdentify = moduleManifests;

            ProductIdentifierCollection extProductIdentifiers = null;

            if (this.useExtendedDetection)
            {
                ModuleIdentifierCollection extModuleIdentifiers = this.GetModuleIdentifiersExtendedDetection();
                extProductIdentifiers = this.GetProductIdentifiersExtendedDetection();

                foreach (ProductIdentifier productIdentifier in extProductIdentifiers)
                {
                    try
                    {                        
                        // Each extended identifier sees the full module list, so two identifiers
                        // can both build products for the same module.
                        ProductManifestCollection tmpResults = productIdentifier.GetProducts(moduleManifests);
                        if (tmpResults != null)
                        {
                            foreach (ProductManifest pm in tmpResults)
                            {
                                productManifests.Add(pm);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(string.Format("An exception has been throw while invoking productIdentifier.GetProducts <{0}> :\n{1}.", productIdentifier.GetType().ToString(), ex.Message));
                    }
                }
                modulesToIdentify = new ModuleManifestCollection();
                foreach (ModuleManifest moduleManifest in moduleManifests)
                {
                    bool found = false;
                    foreach (ProductManifest productManifest in productManifests)
                    {
                        // A module is owned by a product when == finds it to be the product's
                        // ModuleManifest.
                        if (moduleManifest == productManifest.ModuleManifest)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        foreach (ModuleIdentifier moduleIdentifier in extModuleIdentifiers)
                        {
                            try
                            {
                                // Only whether a manifest comes back matters here, and the
                                // manifest itself is discarded; a module any extended module
                                // identifier recognizes by address is left out of standard product
                                // identification.
                                ModuleManifest tmpResult = moduleIdentifier.GetModuleManifest(moduleManifest.Address);
                                if (tmpResult != null)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier <{0}>:\r\n{1}.", moduleIdentifier.GetType().ToString(), ex));
                            }
                            // Note:  If the result is null, maybe one of the remaining module identifiers will be able to identify the module.
                        }
                    }
                    if (!found)
                    {
                        modulesToIdentify.Add(moduleManifest);
                    }
                }
            }

            foreach (ModuleManifest moduleManifest in modulesToIdentify)
            {
                ProductManifest productManifest = null;

                // Uses the original productIdentifiers collection, dynamic entry included, not the
                // extended list, and never stops at the first match, so every identifier is asked
                // about every module.
                foreach (ProductIdentifier productIdentifier in productIdentifiers)
                {                    
                    ProductManifest productFound = null;

                    try
                    {
                        productFound = productIdentifier.Identify(moduleManifest);
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(string.Format("An exception has been throw while invoking productIdentifier <{0}> :\n{1}.", productIdentifier.GetType().ToString(), ex.Message));
                    }

                    // The first product found keeps its own fields, and later matches only
                    // contribute their applications. For example, if one identifier returns a
                    // product with application a and a later one returns a product with b and c,
                    // the result is the first product with applications a, b and c.
                    if (productFound != null)
                    {
                        if (productManifest == null)
                        {
                            productManifest = productFound;
                        }
                        else
                        {
                            foreach (ApplicationManifest applicationManifest in productFound.Applications)
                            {
                                productManifest.Applications.Add(applicationManifest);
                            }
                        }
                    }
                }

                // Always add the product even if it is not recognized
                if (productManifest == null)
                {
                    productManifest = new ProductManifest();
                    productManifest.ModuleManifest = moduleManifest;
                }
                productManifests.Add(productManifest);
            }

            if (this.useExtendedDetection)
            {
                // Runs once all products exist, so each extended identifier can amend products
                // that any path created; exceptions are traced and the next identifier still runs.
                foreach (ProductIdentifier productIdentifier in extProductIdentifiers)
                {
                    try
                    {
                        productIdentifier.CompleteProductManifest(productManifests);
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(string.Format("An exception has been throw while invoking productIdentifier.CompleteProductManifest <{0}> :\n{1}.", productIdentifier.GetType().ToString(), ex.Message));
                    }
                }
            }

            Logger.Verbose("<< Detection.GetProductCatalog(ModuleManifestCollection moduleManifests)");

            return productManifests;
        }


        /// <summary>
        /// Gets the list of units detected on the platform
        /// </summary>
        /// <returns>A unit catalog</returns>
        public UnitManifestCollection GetUnitCatalog()
        {
            Logger.Verbose(">> Detection.GetUnitCatalog()");
            // Concatenates the unit catalogs of all buses in bus order, skipping buses that return
            // null, with no removal of duplicates.
            UnitManifestCollection results = new UnitManifestCollection();
            foreach (IModuleBus mb in this.moduleBusList)
            {
                UnitManifestCollection busResults = mb.GetUnitCatalog();
                if (busResults != null)
                {
                    foreach (UnitManifest unitManifest in busResults)
                    {
                        results.Add(unitManifest);
                    }
                }
            }

            Logger.Verbose("<< Detection.GetUnitCatalog()");

            return results;
        }

        /// <summary>
        /// Gets the list of manifest types detected on the platform.
        /// </summary>
        /// <returns>An array of strings representing type full names, including assembly information</returns>        
        public string[] GetModuleManifestTypes()
        {
            Logger.Verbose(">> Detection.GetModuleManifestTypes()");

            // The scan is kept so that a following GetModuleCatalog(Type[]) or
            // GetModuleCatalog(string[]) call can filter these same manifests instead of polling
            // the buses again.
            ModuleManifestCollection moduleCatalog = GetModuleCatalog();
            this.cachedModuleManifestCollection = moduleCatalog;

            List<string> moduleTypes = new List<string>();

            foreach (ModuleManifest moduleManifest in moduleCatalog)
            {
                string typeName = moduleManifest.GetType().AssemblyQualifiedName;
                // Keeps each assembly-qualified name once, in order of first appearance; for
                // example, three manifests of one type and one of another give two names.
                if (!moduleTypes.Contains(typeName))
                {
                    moduleTypes.Add(typeName);
                }
            }

            Logger.Verbose("<< Detection.GetModuleManifestTypes()");

            return moduleTypes.ToArray();
        }

        /// <summary>
        /// Gets the list of modules detected on the platform from all detectable bus.
        /// </summary>
        /// <param name="manifestTypes">List of manifest types to retrieve as type full names, including assembly information</param>
        /// <returns>A module manifest collection</returns>
        public ModuleManifestCollection GetModuleCatalog(string[] manifestTypes)
        {
            Logger.Verbose(">> Detection.GetModuleCatalog(string[] manifestTypes)");

            if (manifestTypes == null)
            {
                throw new ArgumentNullException("manifestTypes");
            }

            // Names that Type.GetType cannot resolve are dropped without an error; if none
            // resolve, the empty type array matches nothing and the result is an empty collection.
            List<Type> moduleTypes = new List<Type>();

            foreach (string typeName in manifestTypes)
            {
                Type type = Type.GetType(typeName, false);
                if (type != null)
                {
                    moduleTypes.Add(type);
                }
            }

            ModuleManifestCollection results = GetModuleCatalog(moduleTypes.ToArray());
            
            Logger.Verbose("<< Detection.GetModuleCatalog(string[] manifestTypes)");

            return results;
        }

        /// <summary>
        /// Get an Module Manifest instance from a detected module object.
        /// </summary>
        /// <param name="detectedModule">Detected module</param>
        /// <returns>A Module Manifest or null if does not identified</returns>
        internal ModuleManifest GetModuleManifestFromDetectedModule(DetectedModule detectedModule)
        {
            // Identifiers are tried in collection order and the first non-null manifest wins. For
            // each identifier the primary address is tried first, then each alternate address in
            // turn; the first alternate that yields a manifest is kept. Exceptions are traced and
            // treated as "not identified".
            foreach (ModuleIdentifier mi in this.moduleIdentifiers)
            {
                ModuleManifest moduleManifest = null;
                try
                {
                    moduleManifest = mi.Identify(detectedModule.ModuleAddress, detectedModule.ModuleData);
                }
                catch (Exception ex)
                {
                    Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier <{0}>:\r\n{1}.", mi.GetType().ToString(), ex));
                }
                // Note:  If the result is null, maybe one of the remaining module identifiers will be able to identify the module.


                if (moduleManifest == null)
                {
                    foreach (DetectedModule alternateAddress in detectedModule.AlternateAddresses)
                    {
                        try
                        {
                            moduleManifest = mi.Identify(alternateAddress.ModuleAddress, alternateAddress.ModuleData);
                            // A manifest found through an alternate address gets that address when
                            // the identifier left Address unset, so later calls reach the module
                            // through the address that worked.
                            if ((moduleManifest != null) &&
                                (moduleManifest.Address == null))
                            {
                                moduleManifest.Address = alternateAddress.ModuleAddress;
                            }
                            if (moduleManifest != null)
                            {
                                break;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier <{0}> with alternate address <{1}>:\r\n{2}.", mi.GetType().ToString(), alternateAddress.ModuleAddress, ex));
                        }
                        // Note:  If the result is null, maybe one of the remaining module identifiers will be able to identify the module.
                    }
                }

                if (moduleManifest != null)
                {
                    // Only fills in the primary address when neither the identifier nor the
                    // alternate-address step has set one.
                    if (moduleManifest.Address == null)
                    {
                        moduleManifest.Address = detectedModule.ModuleAddress;
                    }
                    
                    // Stored per-module configuration overrides Remotable, KeepRunning and
                    // Description before the manifest is returned.
                    UpdateModuleManifest(moduleManifest);

                    return moduleManifest;
                }
            }

            // Null only when every identifier failed on the primary address and on all alternate
            // addresses.
            return null;
        }

        /// <summary>
        /// Gets the module list version.
        /// </summary>
        /// <returns>0 or more is valid</returns>
        public int GetModuleListVersion()
        {
            Logger.Verbose(">> Detection.GetModuleListVersion()");

            // The platform version is the sum of the bus counters; for example, buses reporting 3
            // and 5 give 8, so a change in any single bus's counter changes the total.
            int moduleListVersion = 0;

            foreach (IModuleBus mb in this.moduleBusList)
            {
                int version = mb.GetModuleListVersion();
                moduleListVersion += version;
            }
            Logger.Verbose("<< Detection.GetModuleListVersion()");
            return moduleListVersion;
        }

        /// <summary>
        /// Get the status for one module. The module existence is known from the
        /// result, along with the current lock status.
        /// </summary>
        /// <param name="moduleAddress">A module address (as returned by one of the Detect..Modules() method).</param>
        /// <returns>A module status</returns>
        public ModuleStatus GetModuleStatus(Object moduleAddress)
        {
            Logger.Verbose(">> Detection.GetModuleStatus(object moduleAddress)");
            Logger.Verbose("- moduleAddress:)" + moduleAddress.ToString());


            // The first bus that returns a status owns the address; a bus returns no value for
            // addresses it does not handle.
            foreach (IModuleBus moduleBus in moduleBusList)
            {
                ModuleStatus? moduleStatus = moduleBus.GetModuleStatus(moduleAddress);

                if (moduleStatus.HasValue)
                {
                    return moduleStatus.Value;
                }
            }

            // An address that no bus recognizes gets a status built with both flags false, not an
            // exception.
            ModuleStatus result = new ModuleStatus(moduleAddress, false, false);

            Logger.Verbose("<< Detection.GetModuleStatus(object moduleAddress)");

            return result;
        }

        /// <summary>
        /// Get the status for one module. The module existence is known from the
        /// result, along with the current lock status.
        /// </summary>
        /// <param name="moduleAddresses">An array of module addresses</param>
        /// <param name="moduleListVersion">An integer representing the platform version</param>
        /// <returns>A list of statuses</returns>
        /// <remarks>The required moduleadresses are passed as parameters with the requested instrumentaddress. The result is an array of statuses, corresponding to the ModuleAddress array. </remarks>
        public ModuleStatus[] GetModuleStatus(object[] moduleAddresses, out int moduleListVersion)
        {
            Logger.Verbose(">> Detection.GetModuleStatus(object[] moduleAddresses, out int moduleListVersion)");

            if (moduleAddresses == null)
            {
                throw new ArgumentNullException("moduleAddresses");
            }

            // The version is read before the statuses are collected, and each address is then
            // resolved through the single-address overload.
            moduleListVersion = GetModuleListVersion();

            // The results line up with the input by index, and an empty input array gives an empty
            // result with the version still filled in.
            ModuleStatus[] results = new ModuleStatus[moduleAddresses.Length];
            for(int i = 0; i < moduleAddresses.Length; ++i)
            {
                results[i] = GetModuleStatus(moduleAddresses[i]);
            }

            Logger.Verbose("<< Detection.GetModuleStatus(object[] moduleAddresses, out int moduleListVersion)");

            return results;
        }

        /// <summary>
        /// Get platform manifest.
        /// </summary>
        /// <returns>Platform manifest containing all platform information.</returns>
        public PlatformManifest GetPlatform()
        {
            Logger.Verbose(">> Detection.GetPlatform()");

            PlatformManifest result;
            try
            {
                // Any failure of the platform bus is logged and rethrown as
                // PlatformEpromException, with the original exception kept as the inner exception.
                result = this.platformBus.CreatePlatformManifest();
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred while accessing platform's EEPROM");
                throw new PlatformEpromException("An error occurred while accessing platform's EEPROM", ex);
            }

            Logger.Verbose("<< Detection.GetPlatform()");

            return result;
        }

        public static bool IsFtb200v2Family()
        {
           Logger.Verbose(">> Detection.IsFtb200v2Family()");

           // Answered by the shared default configuration, so no instance or bus is needed.
           bool isFtb200v2Family = _detectionDefaultConfiguration.IsFtb200v2Family();

            Logger.Verbose("<< Detection.IsFtb200v2Family()");


            return isFtb200v2Family;
        }

        [Obsolete]
        public static bool IsFTB1Family()
        {
            Logger.Verbose(">> Detection.IsFTB1Family()");

            bool isFTB1Platform = false;

            // Gives the same answer as IsF1Platform, since both ask the default configuration's
            // IsF1Platform.
            isFTB1Platform = _detectionDefaultConfiguration.IsF1Platform();

            Logger.Verbose("<< Detection.IsFTB1Family()");


            return isFTB1Platform;
        }

        public static bool IsF1Platform()
        {
            Logger.Verbose(">> Detection.IsF1Platform()");

            bool isF1Platform = _detectionDefaultConfiguration.IsF1Platform();

            Logger.Verbose("<< Detection.IsF1Platform()");
            
            return isF1Platform;
        }

        /// <summary>
        /// Gets the module eeprom.
        /// </summary>
        /// <param name="address">The module address</param>
        /// <returns>An EepromSectionCollection or a byte array</returns>
        public object GetModuleEeprom( object address )
        {
            Logger.Verbose(">> Detection.GetModuleEeprom(object Address)");
            Logger.Verbose("- Address: " + address.ToString());

            object eepromData = null;

            try
            {

                // Extended identifiers are tried first; raw storage from the first identifier that
                // returns data is parsed into an EepromSectionCollection and returned.
                if (this.useExtendedDetection)
                {
                    foreach (ModuleIdentifier moduleIdentifier in GetModuleIdentifiersExtendedDetection())
                    {
                        try
                        {
                            byte[] eepromDataBuffer = moduleIdentifier.GetModuleStorage(address);
                            if (eepromDataBuffer != null)
                            {
                                try
                                {
                                    using (MemoryStream ms = new MemoryStream(eepromDataBuffer))
                                    {
                                        // The return inside the using block disposes the stream
                                        // and leaves the method, skipping the bus loop.
                                        return EepromSectionCollection.CreateFromStream(ms);
                                    }
                                }
                                catch (UnsupportedStreamFormatException)
                                {
                                    // Data that cannot be parsed counts as not found, and the next
                                    // identifier is tried; other identifier exceptions are traced
                                    // by the handler below and are handled the same way.
                                    Trace.WriteLine("The EEPROM data is not supported or corrupted.");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier.GetModuleStorage <{0}>:\r\n{1}.", moduleIdentifier.GetType().ToString(), ex));
                        }
                        // Note:  If the result is null, maybe one of the remaining module identifiers will be able to identify the module.
                    }
                }



                foreach (IModuleBus moduleBus in moduleBusList)
                {
                    object tmpEepromData;
                    // The first bus that reports success supplies the data, which may be an
                    // EepromSectionCollection or a raw byte array, depending on the bus.
                    if (moduleBus.ReadModuleEeprom(address, out tmpEepromData))
                    {
                        eepromData = tmpEepromData;
                        return eepromData;
                    }
                }

            }

            catch (Exception exception)
            {

                // Exceptions from the bus reads, or from building the extended identifier list,
                // are wrapped here with the original kept as the inner exception.
                throw new ReadModuleEpromException("An error occurrred while reading module eeprom.", exception);

            }

            Logger.Verbose(">> Detection.GetModuleEeprom(object Address)");

            // Still null when no extended identifier and no bus could read the address.
            return eepromData;

        }



        /// <summary>
        /// Sets the module eeprom.
        /// </summary>
        /// <param name="address">The module address.</param>
        /// <param name="eepromData">The eeprom data (EepromSectionCollection or byte array).</param>
        public void SetModuleEeprom( object address, object eepromData )
        {
            Logger.Verbose(">> Detection.SetModuleEeprom(object Address, object EepromData)");
            Logger.Verbose("- Address: " + address.ToString());

            try
            {
                // The extended path needs raw bytes: a byte array is used as is, an
                // EepromSectionCollection is serialized through a memory stream, and any other
                // type leaves the buffer null and skips this path.
                if (useExtendedDetection)
                {
                    byte[] eepromDataBuffer = eepromData as byte[];

                    if (eepromDataBuffer == null)
                    {
                        EepromSectionCollection eepromDataCollection = eepromData as EepromSectionCollection;
                        if (eepromDataCollection != null)
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                eepromDataCollection.SaveToStream(ms);

                                eepromDataBuffer = ms.ToArray();
                            }
                        }
                    }

                    if (eepromDataBuffer != null)
                    {
                        foreach (ModuleIdentifier moduleIdentifier in GetModuleIdentifiersExtendedDetection())
                        {
                            try
                            {
                                // Stops at the first identifier that reports success; a false
                                // result or an exception moves on to the next identifier.
                                if (moduleIdentifier.SetModuleStorage(address, eepromDataBuffer))
                                {
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.Write(string.Format("An exception has been throw while invoking moduleIdentifier.SetModuleStorage <{0}>:\r\n{1}.", moduleIdentifier.GetType().ToString(), ex));
                            }
                            // Note:  If the result is null, maybe one of the remaining module identifiers will be able to identify the module.
                        }
                    }
                }



                foreach (IModuleBus moduleBus in moduleBusList)
                {
                    // Buses receive the caller's original object, not the serialized buffer, so
                    // each bus handles both accepted formats itself.
                    if (moduleBus.WriteModuleEeprom(address, eepromData))
                    {
                        Logger.Verbose("<< Detection.SetModuleEeprom(object Address, object EepromData)");
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error("An error occurrred while writing module eeprom.");

                throw new WriteModuleEpromException("An error occurrred while writing module eeprom.", exception);
            }

            // Reached only when no extended identifier and no bus accepted the write, which is
            // reported as an error rather than ignored.
            Logger.Error("Unknown module address or no specific implementation found to write module EEPROM.");

            throw new WriteModuleEpromException("Unknown module address or no specific implementation found to write module EEPROM.", null);
        }

        /// <summary>
        /// Gets the platform eeprom.
        /// </summary>
        /// <returns>EepromSectionCollection or a byte array</returns>
        public object GetPlatformEeprom()
        {
            Logger.Verbose(">> Detection.GetPlatformEeprom()");

            object eeprom;

            try
            {
                // Failures are logged and wrapped in PlatformEpromException with the original as
                // the inner exception, in the same way as GetPlatform.
                eeprom = this.platformBus.GetPlatformEeprom();
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred while reading platform's EEPROM");
                throw new PlatformEpromException("An error occurred while reading platform's EEPROM", ex);
            }

            Logger.Verbose("<< Detection.GetPlatformEeprom()");

            return eeprom;
        }

        /// <summary>
        /// Sets the platform eeprom.
        /// </summary>
        /// <param name="EepromData">The eeprom data (EepromSectionCollection or byte array).</param>
        public void SetPlatformEeprom( object EepromData )
        {
            Logger.Verbose(">> Detection.SetPlatformEeprom(object EepromData)");

            try
            {
                // Failures are wrapped in PlatformEpromException without the error log that the
                // read path writes.
                this.platformBus.SetPlatformEeprom(EepromData);
            }
            catch (Exception ex)
            {
                throw new PlatformEpromException("An error occurred while writing platform's EEPROM", ex);
            }

            Logger.Verbose("<< Detection.SetPlatformEeprom(object EepromData)");
        }

        public override object InitializeLifetimeService()
        {
            // A null lease means the remoting infrastructure never expires this object, so it
            // lives as long as the hosting domain holds it.
            return null;
        }
        #endregion Public Methods

        #region Private Methods
      
        #endregion Private Methods

        #region Internal Properties

        public Manufacturer PlatformManufacturer
        {
            get
            {
                lock (syncRoot)
                {
                    // Each read builds a new platform manifest through the platform bus, and the
                    // lock serializes these reads with Connected; bus failures reach the caller as
                    // PlatformEpromException.
                    return this.GetPlatform().Manufacturer;
                }
            }
        }
        #endregion Internal Properties
        /// <summary>
        /// Looks up the stored configuration for the manifest and, when one is found, copies only
        /// Remotable, KeepRunning and Description onto it; every other field keeps the value the
        /// identifier gave, and without a match the manifest is left as identified.
        /// </summary>
        private static void UpdateModuleManifest(ModuleManifest moduleManifest)
        {
            // A new storage object is created on every call, so each manifest is checked against
            // the stored configuration as it stands at that moment.
            ModulesConfigurationStorage modulesConfigurationStorage = new ModulesConfigurationStorage();
            if (modulesConfigurationStorage != null)
            {
                ModuleManifest moduleConfiguration = modulesConfigurationStorage.FindModuleConfiguration(moduleManifest);
                if (moduleConfiguration != null)
                {
                    moduleManifest.Remotable = moduleConfiguration.Remotable;
                    moduleManifest.KeepRunning = moduleConfiguration.KeepRunning;
                    moduleManifest.Description = moduleConfiguration.Description;
                }
            }
        }
        
        

    }
}
