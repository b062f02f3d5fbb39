/*
 * Finds the platform and its attached modules, collects their software options, and writes option
 * activations from a key file into module or platform EEPROM. The OptionsInformation constructor
 * reads the platform manifest first. It then builds one ModuleInformation per catalog product and
 * loads a platform-specific option provider from an assembly in the executing assembly's
 * directory. The static ActivateOption parses name@bit pairs and reads name/ADD/REMOVE token pairs
 * from the key file through native calls. It maps each token to a bit, then sets or clears those
 * bits in a software-option section or in the identification EEPROM.
 * F500PlatformOptionsInformation passes the whole activation to one native call instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Platform;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.IO.RalleLix;

namespace Ralsanex.OptionsManager
{
    /// <summary>
    /// Flat record of one detected product, filled from its module manifest by
    /// FillModuleOptionsInformation; most properties copy values that are also reachable through
    /// ModuleManifest.
    /// </summary>
    public class ModuleInformation
    {
        private ModuleManifest moduleManifest;
        private ProductManifest productManifest;
        private Ralsanex.Kernos.Platform.OptionsInformation optionsInformation;
        /// <summary>
        /// Copied from the manifest's ConnectorPosition.
        /// </summary>
        private int connectorSlot;
        private string serialNumber;
        /// <summary>
        /// Typed as object because ActivateOption inspects the runtime type (SMBusAddress, a
        /// RalleLix Address or another type) to choose how the EEPROM is written.
        /// </summary>
        private object address;
        private string name;
        private string modelName;
        /// <summary>
        /// True when the manifest's Name is the empty string.
        /// </summary>
        private bool unknownModule;

        public ModuleManifest ModuleManifest
        {
            get { return moduleManifest; }
            set { moduleManifest = value; }
        }

        public ProductManifest ProductManifest
        {
            get { return productManifest; }
            set { productManifest = value; }
        }

        public Ralsanex.Kernos.Platform.OptionsInformation OptionsInformation
        {
            get { return optionsInformation; }
            set { optionsInformation = value; }
        }

        public int ConnectorSlot
        {
            get { return connectorSlot; }
            set { connectorSlot = value; }
        }

        public string SerialNumber
        {
            get
            {
                // Removes only leading NUL characters; trailing NULs and other padding are
                // returned unchanged, and the getter throws if no serial number was ever set.
                return serialNumber.TrimStart('\0');
            }
            set { serialNumber = value; }
        }

        public object Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        public bool UnknownModule
        {
            get { return unknownModule; }
            set { unknownModule = value; }
        }
    }

    /// <summary>
    /// Holds the module list and the platform option provider for the current machine; construction
    /// runs native detection and may load an assembly, so each instance costs a full scan.
    /// </summary>
    public class OptionsInformation
    {
        /// <summary>
        /// Fills serialNumber from the key file; GetKeyFileSerialNumber passes a 20-byte buffer and
        /// reads only its first 10 bytes.
        /// </summary>
        [DllImport("RalsanexPlatformWin32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern void pft_GetSerialNumber(string fileName, byte[] serialNumber);
        /// <summary>
        /// Returns 0 on success; PrepareAndValidateActivation sizes optionTokens with
        /// pft_GetKeySize before calling this.
        /// </summary>
        [DllImport("RalsanexPlatformWin32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern Int32 pft_GetOptionTokens(string keyFilePath, byte[] optionTokens);
        [DllImport("RalsanexPlatformWin32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int pft_GetKeySize(string keyFilePath, out int size);
        
        /// <summary>
        /// Rebuilt in place by FillModuleOptionsInformation, so a list reference taken from
        /// ModuleOptionsInformation sees refreshed contents.
        /// </summary>
        private List<ModuleInformation> moduleOptionsInformation = new List<ModuleInformation>();
        private Detection platformDetect = new Detection();
        private ProductManifestCollection productManifestCol = new ProductManifestCollection();
        /// <summary>
        /// Stays null unless FillPlatformOptionsInformation finds a matching provider type for the
        /// current platform id.
        /// </summary>
        private Ralsanex.Kernos.Platform.OptionsInformation platformOptionsInformation = null;
        private PlatformManifest platformManifest;

        public OptionsInformation()
        {
            // The platform manifest must be read first because both fill steps branch on
            // platformManifest.Id.
            platformManifest = platformDetect.GetPlatform();
            DetectModules();
            FillModuleOptionsInformation();
            FillPlatformOptionsInformation();
        }

        /// <summary>
        /// Re-reads the product catalog and rebuilds the module list; the platform manifest and
        /// platform options from construction are kept.
        /// </summary>
        public void RefreshModuleInformations()
        {
            DetectModules();
            FillModuleOptionsInformation();
        }

        public string GetKeyFileSerialNumber(string keyFilePath)
        {
            // Example: if the native call writes the bytes of "0001234" followed by NULs, the
            // first 10 bytes decode to "0001234\0\0\0", and trimming NULs then leading zeros gives
            // "1234".
            byte[] serialNumber = new byte[20];
            pft_GetSerialNumber(keyFilePath, serialNumber);
            UTF8Encoding enc = new UTF8Encoding();
            string tmp = enc.GetString(serialNumber, 0, 10);
            // An all-zero serial number trims to an empty string.
            return tmp.Trim( '\0').TrimStart('0');
        }

        public List<ModuleInformation> ModuleOptionsInformation
        {
            get { return moduleOptionsInformation; }
        }

        public Ralsanex.Kernos.Platform.OptionsInformation PlatformOptionsInformation
        {
            get { return platformOptionsInformation; }
        }
        private void DetectModules()
        {
            // Replaces the whole catalog; FillModuleOptionsInformation must run afterwards for the
            // module list to match it.
            productManifestCol = platformDetect.GetProductCatalog();
        }

        private void FillModuleOptionsInformation()
        {
            // Cleared first so a refresh never leaves entries from an earlier catalog.
            moduleOptionsInformation.Clear();

            foreach (ProductManifest productManifest in productManifestCol)
            {
                ModuleInformation moduleOptionsItem = new ModuleInformation();

                moduleOptionsItem.OptionsInformation = productManifest.ModuleManifest.OptionsInformation;
                moduleOptionsItem.ModelName = productManifest.ModuleManifest.ModelName;
                moduleOptionsItem.SerialNumber = productManifest.ModuleManifest.SerialNumber;
                moduleOptionsItem.ConnectorSlot = productManifest.ModuleManifest.ConnectorPosition;
                moduleOptionsItem.ModuleManifest = productManifest.ModuleManifest;
                moduleOptionsItem.Address = productManifest.ModuleManifest.Address;
                moduleOptionsItem.ProductManifest = productManifest;
                moduleOptionsItem.Name = productManifest.ModuleManifest.Name;
                // A module whose manifest has an empty name is flagged as unknown.
                moduleOptionsItem.UnknownModule = productManifest.ModuleManifest.Name.Length == 0;

                // Option statuses are refreshed only when the platform id is below this threshold;
                // on other platforms the options keep whatever status the manifest already holds.
                if (platformManifest.Id < 24584)
                {
                    if (productManifest.ModuleManifest != null && productManifest.ModuleManifest.OptionsInformation != null)
                    {
                        foreach (Option opt in productManifest.ModuleManifest.OptionsInformation.Options)
                        {
                            if (opt != null)
                            {
                                opt.UpdateStatus();
                            }
                        }
                    }
                }

                moduleOptionsInformation.Add(moduleOptionsItem);
            }
        }

        private void FillPlatformOptionsInformation()
        {
            // The provider assembly is looked up in the executing assembly's directory, not in the
            // working directory.
            string curDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string assemblyLocation = System.IO.Path.Combine(curDir, "PlatformOptionsInformation.dll");
            // Only IOException is caught, so a missing provider file (FileNotFoundException)
            // leaves platformOptionsInformation null; other load or reflection errors reach the
            // constructor's caller.
            try
            {
                Assembly assembly = Assembly.LoadFrom(assemblyLocation);

                // For these two platform ids the provider is a public class with a fixed full name
                // whose parameterless constructor returns the platform OptionsInformation
                // directly.
                if (platformManifest.Id == (int)Platform.pft_EPlatformId.pft_Id_HAYABUSA
                    ||
                    platformManifest.Id == (int)Platform.pft_EPlatformId.pft_Id_JDForceMoa)
                {
                    foreach (Type type in assembly.GetTypes())
                    {
                        if (type.IsPublic)
                        {
                            if (type.IsClass)
                            {
                                //This class is defined in the platform specific option manager dll
                                if (type.FullName == "PlatformOptionsInformation.OptionsInformationProvider")
                                {
                                    // Types without a public parameterless constructor give null
                                    // here and are skipped.
                                    ConstructorInfo cinfo = type.GetConstructor(Type.EmptyTypes);

                                    if (cinfo != null)
                                    {
                                        Ralsanex.Kernos.Platform.OptionsInformation optInformation = (Ralsanex.Kernos.Platform.OptionsInformation)cinfo.Invoke(null);

                                        if (optInformation != null)
                                        {
                                            this.platformOptionsInformation = optInformation;
                                            // Stops at the first provider that constructs
                                            // successfully.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (platformManifest.Id == (int)Platform.pft_EPlatformId.pft_Id_FORMULA500_A)
                {
                    List<Option> options = new List<Option>();

                    foreach (Type type in assembly.GetTypes())
                    {
                        if (type.IsPublic)
                        {
                            if (type.IsClass)
                            {
                                //This class is defined in the platform specific option manager dll
                                Type[] interfaces = type.GetInterfaces();
                                foreach (Type interf in interfaces)
                                {
                                    if (interf.FullName == "Ralsanex.Kernos.Platform.IOptionProvider")
                                    {
                                        Type[] constructorArguments = new Type[0];

                                        ConstructorInfo cinfo = type.GetConstructor(constructorArguments);

                                        if (cinfo != null)
                                        {
                                            IOptionProvider optionProvider = (IOptionProvider)cinfo.Invoke(null);

                                            if (optionProvider != null)
                                            {
                                                // A provider with null Options is skipped and the
                                                // search continues; the first provider with non-null
                                                // Options ends the method, even if all its entries
                                                // were null.
                                                if (optionProvider.Options != null)
                                                {
                                                    foreach (Option opt in optionProvider.Options)
                                                    {
                                                        if (opt != null)
                                                        {
                                                            options.Add(opt);
                                                        }
                                                    }

                                                    platformOptionsInformation = new F500PlatformOptionsInformation(options);
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Returns false when a key-file option is not valid for the product, when an SMBus address
        /// belongs to another platform, or when the EEPROM is neither a section collection nor an
        /// identification EEPROM with a RalleLix address; parse and native-call errors propagate as
        /// exceptions.
        /// </summary>
        public static bool ActivateOption(object address, string keyFilePath, string validOptions)
        {
            List<ProductValidOptionItem> validOptionItemList = new List<ProductValidOptionItem>();
            List<KeyFileActionItem> keyFileActionItemList = new List<KeyFileActionItem>();

            // Fills both lists and gives every key action its bit number before any EEPROM is
            // touched.
            if (!PrepareAndValidateActivation(validOptionItemList, keyFileActionItemList, keyFilePath, validOptions))
            {
                return false;
            }

            if (address is SMBusAddress)
            {
                // SMBus addresses are written only on this platform id; any other id falls through
                // to return false.
                if ((address as SMBusAddress).PlatformId == (int)Platform.pft_EPlatformId.pft_Id_JDForceMoa)
                {
                    //updating eeprom
                    Detection detect = new Detection();
                    object eeprom = detect.GetPlatformEeprom();

                    if (eeprom is EepromSectionCollection)
                    {
                        EepromSectionCollection sectionCol = (eeprom as EepromSectionCollection);

                        SoftwareOptionEepromSection section = sectionCol.GetSectionById((int)EEpromId.pft_EepromSection_SOFTWARE_OPTIONS) as SoftwareOptionEepromSection;

                        // A missing software-option section is created and added, so an EEPROM
                        // without one gains the section on write-back.
                        if (section == null)
                        {
                            section = SoftwareOptionEepromSection.getFactory().CreateNewInstance() as SoftwareOptionEepromSection;
                            sectionCol.AddSection(section);
                        }

                        foreach (KeyFileActionItem item in keyFileActionItemList)
                        {
                            // Each action's bit is set to true for ADD and false for REMOVE; all
                            // other bits keep their stored values.
                            section[item.Bit] = item.Activate;
                        }

                        // The whole collection is written back, including any newly added section.
                        detect.SetPlatformEeprom(eeprom);

                        return true;
                    }
                }
            }
            else
            {
                Detection detect = new Detection();
                object eeprom = detect.GetModuleEeprom(address);

                if (eeprom is EepromSectionCollection)
                {
                    EepromSectionCollection sectionCol = (eeprom as EepromSectionCollection);

                    SoftwareOptionEepromSection section = sectionCol.GetSectionById((int)EEpromId.pft_EepromSection_SOFTWARE_OPTIONS) as SoftwareOptionEepromSection;

                    if (section == null)
                    {
                        section = SoftwareOptionEepromSection.getFactory().CreateNewInstance() as SoftwareOptionEepromSection;
                        sectionCol.AddSection(section);
                    }

                    foreach (KeyFileActionItem item in keyFileActionItemList)
                    {
                        section[item.Bit] = item.Activate;
                    }

                    // Same write path as the platform branch, but the EEPROM is read from and
                    // written to the module at the given address.
                    detect.SetModuleEeprom(address, eeprom);

                    return true;
                }
                else if (eeprom is IdentificationEeprom && address is Ralsanex.Kernos.IO.RalleLix.Address)
                {
                    // Identification-EEPROM modules are changed through the module object, which
                    // needs power to read and write the EEPROM.
                    using (Ralsanex.Kernos.IO.RalleLix.Module m = new Ralsanex.Kernos.IO.RalleLix.Module(address as Ralsanex.Kernos.IO.RalleLix.Address))
                    {
                        if (m != null)
                        {
                            //powering
                            bool powerState = m.PowerState;
                            if (!m.PowerState)
                            {
                                m.PowerState = true;
                            }

                            //processing information
                            byte[] eepromData = m.IdentificationEeprom.GetBytes();
                            // Option bits are packed eight per byte starting at OptionsField.
                            // Example: Bit 11 gives byteIndex 1, curBit 3 and mask 0x08, so ADD
                            // sets bit 3 of byte OptionsField+1 and REMOVE clears it.
                            foreach (KeyFileActionItem item in keyFileActionItemList)
                            {
                                int byteIndex = item.Bit / 8;
                                int curBit = item.Bit % 8;

                                int mask = (1 << curBit);

                                if (item.Activate)
                                {
                                    eepromData[byteIndex + (int)IdentificationEEpromField.OptionsField] = (byte)(eepromData[byteIndex + (int)IdentificationEEpromField.OptionsField] | mask);
                                }
                                else
                                {
                                    eepromData[byteIndex + (int)IdentificationEEpromField.OptionsField] = (byte)(eepromData[byteIndex + (int)IdentificationEEpromField.OptionsField] & ~mask);
                                }
                            }

                            // The changed byte array is parsed back into an identification EEPROM
                            // and assigned to the module, which writes it.
                            IdentificationEeprom idEeprom = IdentificationEeprom.FromByteArray(eepromData);
                            m.IdentificationEeprom = idEeprom;

                            //is power not available before?
                            if (!powerState)
                            {
                                m.PowerState = false;
                            }

                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Fills validOptionItemList from validOptions and keyFileActionItemList from the key file,
        /// then returns true only when every key action matched at least one valid option.
        /// </summary>
        private static bool PrepareAndValidateActivation(List<ProductValidOptionItem> validOptionItemList, List<KeyFileActionItem> keyFileActionItemList, string keyFilePath, string validOptions)
        {
            try
            {
                // validOptions has the form "NAME@bit,NAME@bit". Example: "OPT_A@3,OPT_B@5" gives
                // (OPT_A, 3) and (OPT_B, 5). A record without '@' throws IndexOutOfRangeException
                // and a non-numeric bit throws FormatException.
                foreach (string optRecord in validOptions.Split(','))
                {
                    string[] optItem = optRecord.Split('@');
                    ProductValidOptionItem item = new ProductValidOptionItem(optItem[0], Convert.ToInt32(optItem[1]));

                    validOptionItemList.Add(item);
                }

                int actionBufferLength;
                // If either native call returns nonzero, no key actions are collected; the match
                // check then passes with an empty list and ActivateOption writes the EEPROM back
                // with no bits changed.
                if (OptionsInformation.pft_GetKeySize(keyFilePath, out actionBufferLength) == 0)
                {
                    byte[] actionBuffer = new byte[actionBufferLength];

                    if (OptionsInformation.pft_GetOptionTokens(keyFilePath, actionBuffer) == 0)
                    {
                        UTF8Encoding enc = new UTF8Encoding();
                        // Trailing NULs in the buffer are trimmed before the token list is split.
                        string tmp = enc.GetString(actionBuffer, 0, actionBufferLength);
                        string keyFileOptionsActions = tmp.Trim('\0');
                        // Tokens alternate as option name then action. Example:
                        // "OPT_A,ADD,OPT_B,REMOVE" gives two pairs. With an odd token count the
                        // last token is ignored, because both loops stop at Length - 1.
                        string[] keyFileActions = keyFileOptionsActions.Split(',');

                        //check valid key file actions
                        for (int i = 0; i < keyFileActions.Length - 1; i = i + 2)
                        {
                            if ((keyFileActions[i + 1] != "ADD") && (keyFileActions[i + 1] != "REMOVE"))
                            {
                                throw new Exception("invalid token in key file");
                            }
                        }


                        for (int i = 0; i < keyFileActions.Length - 1; i = i + 2)
                        {
                            // Any action other than ADD, which by now can only be REMOVE, becomes
                            // a deactivation.
                            KeyFileActionItem item = new KeyFileActionItem(keyFileActions[i + 1] == "ADD", keyFileActions[i]);
                            keyFileActionItemList.Add(item);
                        }
                    }
                }
            }
            catch
            {
                throw;
            };

            //Are the available key options consistent with this product?
            int match = 0;
            foreach (KeyFileActionItem keyAction in keyFileActionItemList)
            {
                foreach (ProductValidOptionItem validOptItem in validOptionItemList)
                {
                    if (keyAction.OptionName == validOptItem.OptionName)
                    {
                        keyAction.Bit = validOptItem.Bit;
                        match++;
                    }
                }
            }

            // Example: with two key actions where only one name appears in validOptions, match is
            // 1, which is less than 2, so activation is refused.
            if (match < keyFileActionItemList.Count)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// One name@bit record from the product's validOptions string.
    /// </summary>
    internal class ProductValidOptionItem
    {
        private string optionName;
        private int bit;

        public ProductValidOptionItem(string optionName, int bit)
        {
            this.optionName = optionName;
            this.bit = bit;
        }

        public string OptionName
        {
            get { return optionName; }
            set { optionName = value; }
        }

        public int Bit
        {
            get { return bit; }
            set { bit = value; }
        }
    }

    /// <summary>
    /// One key-file instruction; Bit is filled in later by PrepareAndValidateActivation from the
    /// matching valid option.
    /// </summary>
    internal class KeyFileActionItem
    {
        private bool activate;
        private string optionName;
        private int bit;

        public KeyFileActionItem(bool activate, string optionName)
        {
            this.activate = activate;
            this.optionName = optionName;
        }

        public bool Activate
        {
            get { return activate; }
            set { activate = value; }
        }

        public string OptionName
        {
            get { return optionName; }
            set { optionName = value; }
        }

        public int Bit
        {
            get { return bit; }
            set { bit = value; }
        }
    }

    /// <summary>
    /// Platform options built from an IOptionProvider's option list; activation is done entirely by
    /// the native library, not by EEPROM writes in this file.
    /// </summary>
    public class F500PlatformOptionsInformation : Ralsanex.Kernos.Platform.OptionsInformation
    {
        /// <summary>
        /// The numeric values are the declaration order 0 to 14 and must match the native return
        /// codes, so members must not be reordered.
        /// </summary>
        internal enum pft_EResult : int
        {
            pft_success,                      //!< no error occured
            pft_invalidHandle,                //!< not initialized or invalid handle
            pft_invalidArgument,              //!< generic invalid argument
            pft_unexpected,                   //!< an unexpected error condition occured
            pft_alreadyRegistered,            //!< given module is already registered
            pft_moduleNotRegistered,          //!< given module is not registered
            pft_powerNotAvailable,            //!< given module does not offer power management capabilities
            pft_suspendInProgress,            //!< suspend transaction in progress, wait before retry
            pft_notQueringForSuspend,         //!< power manager is not querying power features
            pft_notSuspendingCriticalHardware,//!< power manager is not suspending critical hardware
            pft_backlightDriverFailure,       //!< can't communicate with back-light driver 
            pft_notImplemented,               //!< Called function not implemented.
            pft_SOsuccess,                    //!< Software Option specific to return success
            pft_SOfail,                       //!< Software Option specific to return fail status
            pft_SOinstallationNeeded,         //!< Software Option specific to return pending status
        };


        [DllImport("RalsanexPlatformWin32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern pft_EResult pft_ActivateOption(Int32 card, Int32 link, Int32 unit, Int32 slot, string keyFilePath, byte[] validOptions);

        /// <summary>
        /// Copies the given options into the base Options collection; the list passed in is not
        /// kept.
        /// </summary>
        public F500PlatformOptionsInformation(List<Option> options)
        {
            foreach (Option opt in options)
            {
                this.Options.Add(opt);
            }
        }

        [CLSCompliant(false)]
        protected F500PlatformOptionsInformation(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
            :
            base(info, context)
        {
            // Runs after the base constructor has already received info.
            if (info == null)
                throw new ArgumentNullException("info");
        }

        [CLSCompliant(false)]
        public override void GetObjectData(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Builds "ID@OptionIndex" records joined by commas. Example: options (A, 0) and (B, 3)
        /// give "A@0,B@3". An empty Options list gives an empty string.
        /// </summary>
        public override bool Activate(string keyFilePath, object address)
        {
            string validOptions = string.Empty;
            for (int i = 0; i < Options.Count; i++)
            {
                validOptions += Options[i].ID;
                validOptions += '@';
                validOptions += Options[i].OptionIndex;
                if (i != (Options.Count - 1))
                {
                    validOptions += ',';
                }
            }

            // The address must be a RalleLix address. Any other type gives null and the field
            // access throws.
            Ralsanex.Kernos.IO.RalleLix.Address dorlerexAddress = address as Ralsanex.Kernos.IO.RalleLix.Address;
            UTF8Encoding enc = new UTF8Encoding();
            // UTF-8 bytes with no terminating NUL are appended; the native side receives exactly
            // the string's bytes.
            byte[] validOptionsBuffer = enc.GetBytes(validOptions);
            pft_EResult result = pft_ActivateOption(dorlerexAddress.Card, dorlerexAddress.Link, dorlerexAddress.Unit, dorlerexAddress.Slot, keyFilePath, validOptionsBuffer);

            // Both the generic and the option-specific success codes count as success; every other
            // code, including pft_SOinstallationNeeded, returns false.
            return ((result == pft_EResult.pft_SOsuccess) || (result == pft_EResult.pft_success));
        }
    }
}
