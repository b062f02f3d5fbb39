using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using MdefsDetection = Ralsanex.Platform.Definitions.Detection;
using MmanageOptions = Ralsanex.Platform.SoftwareOptions;
using MplatformClient = Ralsanex.Platform;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Base class for any platform implementation.
    /// </summary>
    [CodeCoverageExclude]
    abstract internal class PlatformBase : IPlatform
    {
        /// <summary>
        /// Platform manifest.
        /// </summary>
        protected MdefsDetection.PlatformManifest platformManifest;

        /// <summary>
        /// Vendor name.
        /// </summary>
        protected string vendorName;

        /// <summary>
        /// Platform enum.
        /// </summary>
        private PlatformModel platformModel;

        /// <summary>
        /// Platform display name.
        /// </summary>
        private string platformDisplayName;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformBase"/> class.
        /// </summary>
        protected PlatformBase(string vendorName, PlatformModel platformModel, string platformDisplayName)
        {
            this.vendorName = vendorName;
            // Feature flags all start false; derived platforms that have these features switch
            // them on in their own constructors, which run after this one.
            this.HasPowerNotification = false;
            this.HasLeds = false;
            this.HasProbeAutoDetect = false;
            this.SupportsKeypadNavigation = false;
            // An empty string, not null, marks that no help file is known.
            this.HelpFilePath = string.Empty;

            try
            {
                // The identification client is disposed right after the manifest is read; only the
                // returned manifest is kept.
                using (MdefsDetection.IIdentification idf = MplatformClient.ClientFactory.Create<MdefsDetection.IIdentification>())
                {
                    this.platformManifest = idf.GetPlatformManifest();
                }
            }
            catch
            {
                // When platform identification fails for any reason, the instance falls back to a
                // generic PC manifest with an empty serial number, so later property reads still
                // work off a non-null manifest.
                this.platformManifest = new MdefsDetection.PlatformManifest { OfficialModel = "PC PLATFORM", SerialNumber = string.Empty };
                // The fallback replaces the model and display name the caller asked for; a caller
                // that requested another model silently gets PC values instead.
                platformModel = PlatformModel.Pc;
                platformDisplayName = "PC";
            }

            // These assignments come after the try block so that they store either the caller's
            // values or the PC fallback chosen in the catch.
            this.platformModel = platformModel;
            this.platformDisplayName = platformDisplayName;
        }

        /// <summary>
        /// Gets the options activation tool path.
        /// </summary>
        /// <value>The path or <see cref="System.String.Empty"/> if not found.</value>
        public abstract string OptionsActivationToolPath { get; }

        /// <summary>
        /// Gets the Id of the Platform.
        /// </summary>
        /// <value>The Id.</value>
        public string Id
        {
            get
            {
                // FamilyIdentifier comes from the manifest; in the PC fallback manifest it is
                // never set, so the Id is whatever default value the manifest type gives it.
                return this.platformManifest.FamilyIdentifier.ToString();
            }
        }

        /// <summary>
        /// Gets the Model of the Platform.
        /// </summary>
        /// <value>The Model.</value>
        public PlatformModel Model
        {
            get
            {
                return this.platformModel;
            }
        }

        /// <summary>
        /// Gets the official platform model.
        /// </summary>
        /// <value>The model.</value>
        public string ModelName
        {
            get
            {
                return this.platformManifest.OfficialModel;
            }
        }

        /// <summary>
        /// Gets the platform short model.
        /// </summary>
        /// <value>The short model.</value>
        public string Name
        {
            get
            {
                return this.platformManifest.ShortModel;
            }
        }

        /// <summary>
        /// Gets the name for UI Display.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get
            {
                return this.platformDisplayName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this platform a FTB2 family one.
        /// </summary>
        /// <value><c>true</c> if FTB2 family; otherwise, <c>false</c>.</value>
        public virtual bool IsFtb2Family
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this platform is a Pro Edition model (FTB2 family).
        /// </summary>
        /// <value><c>true</c> if this platform is a pro edition model; otherwise, <c>false</c>.</value>
        public virtual bool IsProEdition
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber
        {
            get
            {
                return this.platformManifest.SerialNumber;
            }
        }

        /// <summary>
        /// Gets the number of slots on the platform.
        /// </summary>
        /// <value>The slot count.</value>
        public virtual int SlotCount
        {
            get
            {
                // Derived platforms may override this; the PC platform returns zero unless it was
                // flagged as having slots.
                return this.platformManifest.NumberOfSlots;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the platform has a power notification feature.
        /// </summary>
        /// <value><c>true</c> if it has  a power notification feature; otherwise, <c>false</c>.</value>
        public virtual bool HasPowerNotification { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the platform has leds.
        /// </summary>
        /// <value><c>true</c> if it has leds feature; otherwise, <c>false</c>.</value>
        public virtual bool HasLeds { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the platform supports probe auto detect and has backlight control.
        /// </summary>
        /// <value>
        /// 	<c>true</c> ifthe platform supports probe auto detect and has backlight control; otherwise, <c>false</c>.
        /// </value>
        public bool HasProbeAutoDetect { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="PlatformBase"/> supports keypad navigation.
        /// </summary>
        public bool SupportsKeypadNavigation { get; internal set; }

        /// <summary>
        /// Gets Information about the default manufacturer of the software.
        /// </summary>
        /// <value>The maufacturer.</value>
        public Manufacturer Manufacturer
        {
            get
            {
                Manufacturer manufacturer = null;
                // A new lookup is made on each read, so the result follows whatever service is
                // registered at that moment.
                ISoftwareProductService productService = Context.Get<ISoftwareProductService>();
                if (productService != null)
                {
                    manufacturer = productService.GetDefaultManufacturer();
                }

                // Null is returned when no product service is registered, so callers must check
                // before use.
                return manufacturer;
            }
        }

        /// <summary>
        /// Gets the help file path.
        /// </summary>
        /// <value>The help file path.</value>
        public string HelpFilePath
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets a value indicating whether [option is activated] [the specified serial number].
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="optionShortName">Short name of the option.</param>
        /// <returns>
        /// 	<c>true</c> if [option is activated] [the specified serial number]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOptionActivated(string serialNumber, string optionShortName)
        {
            // This overload treats an option that is not found as activated, because it passes
            // true as the default.
            return this.IsOptionActivated(serialNumber, optionShortName, true);
        }

        /// <summary>
        /// Gets a value indicating whether [is option activated] [the specified options].
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="optionShortName">Short name of the option.</param>
        /// <returns>
        /// 	<c>true</c> if [is option activated] [the specified options]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOptionActivated(ref MmanageOptions.OptionInformation[] options, string serialNumber, string optionShortName)
        {
            // Passing true here means an unknown option name counts as activated.
            return this.IsOptionActivated(ref options, serialNumber, optionShortName, true);
        }

        /// <summary>
        /// Gets a value indicating whether [is option activated] [the specified serial number].
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="optionShortName">Short name of the option.</param>
        /// <param name="defaultStateIfNotFound">if set to <c>true</c> [default state if not found].</param>
        /// <returns>
        /// 	<c>true</c> if [is option activated] [the specified serial number]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOptionActivated(string serialNumber, string optionShortName, bool defaultStateIfNotFound)
        {
            // An empty array, not null, makes the core overload fetch the option list itself.
            MmanageOptions.OptionInformation[] options = new MmanageOptions.OptionInformation[0];
            return this.IsOptionActivated(ref options, serialNumber, optionShortName, defaultStateIfNotFound);
        }

        /// <summary>
        /// Gets a value indicating whether [is option activated] [the specified options].
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="optionShortName">Short name of the option.</param>
        /// <param name="defaultStateIfNotFound">if set to <c>true</c> [default state if not found].</param>
        /// <returns>
        /// 	<c>true</c> if [is option activated] [the specified options]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOptionActivated(ref MmanageOptions.OptionInformation[] options, string serialNumber, string optionShortName, bool defaultStateIfNotFound)
        {
            try
            {
                // Only an empty array triggers a fetch; a caller that passes a non-empty array
                // gets it used as is, and a fetched list is written back through ref so later
                // calls can reuse it without another request.
                if (options.Length == 0)
                {
                    // GetOptions can return null, which makes the Length or FirstOrDefault call
                    // throw; that exception is caught below and reported as not activated.
                    options = this.GetOptions(serialNumber);
                }

                // Names are matched with ordinal, case-sensitive equality, and the first match
                // wins when names repeat; an entry with a null Name throws and ends as false.
                var opt = options.FirstOrDefault(o => o.Name.Equals(optionShortName));
                if (opt != null)
                {
                    return opt.Enabled;
                }
            }
            catch (Exception)
            {
                // Any failure, including a failed fetch, reports the option as not activated
                // regardless of defaultStateIfNotFound.
                return false;
            }

            // The default applies only when the list was read without error and holds no matching
            // name.
            return defaultStateIfNotFound;
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <param name="serialNumber">The serial number.</param>
        /// <returns>The Options.</returns>
        protected MmanageOptions.OptionInformation[] GetOptions(string serialNumber)
        {
            MmanageOptions.OptionInformation[] options = null;
            // The option manager client is disposed once the list has been read.
            using (MmanageOptions.IOptionManager optMgmt = MplatformClient.ClientFactory.Create<MmanageOptions.IOptionManager>())
            {
                if (optMgmt != null)
                {
                    options = optMgmt.GetOptions(serialNumber);
                }
            }

            // Null comes back when the factory returned no manager.
            return options;
        }

        /// <summary>
        /// Registers the accelerators.
        /// </summary>
        /// <param name="register">if set to <c>true</c> register accelerators; otherwise unregister accelerators.</param>
        public virtual void RegisterAccelerators(bool register)
        {
            // Nothing to register in base.
        }

        /// <summary>
        /// Finds the toolbox shell install path.
        /// </summary>
        /// <param name="vendorName">Name of the vendor.</param>
        /// <param name="shellTypeSubKeyName">the shell type sub key name.</param>
        /// <returns>The Path.</returns>
        internal static string FindToolboxShellInstallPath(string vendorName, string shellTypeSubKeyName)
        {
            // On Windows 8 the key is read from the 32-bit registry view under Wow6432Node;
            // otherwise the plain SOFTWARE key is used.
            using (RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey((EnvironmentHelper.IsWin8 ? @"SOFTWARE\Wow6432Node" : "SOFTWARE") + @"\Ralsanex\Installed Products"))
            {
                if (softwareKey != null)
                {
                    using (RegistryKey vendorKey = softwareKey.OpenSubKey(vendorName))
                    {
                        if (vendorKey != null)
                        {
                            // The first shell key that has the requested type sub key and at least
                            // one product key decides the result; the order of the other keys is
                            // not checked.
                            foreach (var shellKeyName in vendorKey.GetSubKeyNames())
                            {
                                using (RegistryKey shellKey = vendorKey.OpenSubKey(shellKeyName))
                                {
                                    if (shellKey != null)
                                    {
                                        using (RegistryKey shellTypeKey = shellKey.OpenSubKey(shellTypeSubKeyName))
                                        {
                                            if (shellTypeKey != null)
                                            {
                                                foreach (var productKeyName in shellTypeKey.GetSubKeyNames())
                                                {
                                                    using (RegistryKey productKey = shellTypeKey.OpenSubKey(productKeyName))
                                                    {
                                                        if (productKey != null)
                                                        {
                                                            // Only the first product key found is used; a
                                                            // missing InstallPath1 value gives an empty string.
                                                            return productKey.GetValue("InstallPath1", string.Empty).ToString();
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
                }
            }

            // An empty string means nothing was found, so Path.Combine in callers yields only the
            // tool's file name.
            return string.Empty;
        }
    }
}
