/*
 * Builds the client application's startup description from the command line.
 * ClientApplicationInfoCreator parses /url:, /demo and /simtarg arguments and validates how they
 * are combined. It then fills a ClientApplicationInfo with platform, module, product and
 * application manifests, taken either from a detection service or from a demo manifest factory,
 * and finally sets the help file and creates per-product data folders. Subclass hooks run at fixed
 * points: OnParseCommandLine after built-in parsing, OnValidateCommandLineArgs after built-in
 * checks, and OnFillApplicationInfo last. LocalInProcApplicationInfoCreator seals those hooks,
 * builds the info with new() and forwards to its own OnLocalInProc* hooks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    ///<summary>
    /// This class is the base class for all locally detected entities
    /// that are included in the Client Platform side of the protocol
    /// testing suite.  It holds the detected platform, product, application
    /// and module manifests along with the application's paths.
    ///</summary>
    /// <seealso cref="Ralsanex.Kernos.UI.Framework.ApplicationInfo"/>
    public abstract class ClientApplicationInfo :
        ApplicationInfo, IClientApplicationInfo
    {
        #region Constructor/Initialize

        /// <summary>
        /// Runs the extension setup on every construction, so each new instance sets the extension
        /// loading configuration again to point at the Extensions folder beside the executing
        /// assembly.
        /// </summary>
        protected ClientApplicationInfo()
        {
            InitializeApplicationInfo();
        }

        private void InitializeApplicationInfo()
        {
            // add the extension path to our application info
            string clientExtensionPath = OnGetExtensionPath();
            ApplicationExtensionDirectorySource appExtDirSrc = new ApplicationExtensionDirectorySource(clientExtensionPath, true);

            // Turns on automatic extension loading, selects the Custom source kind and makes
            // appExtDirSrc the source used.
            ApplicationExtensionLoadingConfiguration.AutoLoad = true;
            ApplicationExtensionLoadingConfiguration.AutoApplicationExtensionLoadingSource = AutoApplicationExtensionLoadingSource.Custom;
            ApplicationExtensionLoadingConfiguration.ApplicationExtensionSource = appExtDirSrc;
        }

        private string OnGetExtensionPath()
        {
            // CodeBase is a file URI; its local path gives a plain local directory (cutting the
            // "file:\" prefix that GetDirectoryName leaves missed the "file:" it leaves under Mono).
            string strAppPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            // Example: an assembly loaded from C:\App\Client.dll gives C:\App\Extensions.
            return Path.Combine(strAppPath, "Extensions");
        }
        #endregion

        #region IClientApplicationInfo Members

        /// <seealso cref="Ralsanex.Kernos.Platform.Detection.PlatformManifest"/>
        public PlatformManifest PlatformManifest
        {
            get;
            set;
        }
        /// <seealso cref="Ralsanex.Protocol.DetectionTypes.IProtocolProductManifest"/>
        public IProtocolProductManifest ProductManifest
        {
            get;
            set;
        }

        /// <seealso cref="Ralsanex.Protocol.DetectionTypes.IProtocolApplicationManifest"/>
        public IProtocolApplicationManifest ApplicationManifest
        {
            get;
            set;
        }

        /// <seealso cref="T:System.Collections.Generic.List{Ralsanex.Protocol.DetectionTypes.IProtocolModuleManifest} "/>
        public List<IProtocolModuleManifest> ModuleManifests
        {
            // In demo and simulation modes these come from the demo factory; otherwise there is
            // one detected manifest per found address, in command-line order. Index 0 is treated
            // as the primary module for the product lookup and the data folder name.
            get;
            set;
        }

        /// <summary>
        /// The directory where the application stores all of its auxiliary data.  This path
        /// is unique to each application execution.
        /// </summary>
        public string ApplicationDataPath
        {
            get;
            set;
        }

        /// <summary>
        /// The user's Documents directory, a place to save test files.
        /// </summary>
        public string UserDocumentsPath
        {
            get;
            set;
        }

        /// <summary>
        /// Set by the creator to true when /demo is given or when no /url: address is found; after
        /// validation it is never true together with IsTargetSimulationEnabled.
        /// </summary>
        public bool IsDemoModeEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Set from the /simtarg flag; validation ensures at least one module address accompanies
        /// it.
        /// </summary>
        public bool IsTargetSimulationEnabled
        {
            get;
            set;
        }

        #endregion

    }

    /// <summary>
    /// Concrete info type with no additions; its public parameterless constructor satisfies the
    /// new() constraint used by LocalInProcApplicationInfoCreator.
    /// </summary>
    public class LocalInProcClientApplicationInfo :
        ClientApplicationInfo, ILocalInProcClientApplicationInfo
    {
        public LocalInProcClientApplicationInfo()
        {
        }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public abstract class ClientApplicationInfoCreator
        <TAppInfo, TClientApplicationInfoClass> :
            IApplicationInfoCreator<TAppInfo>
                where TAppInfo : IClientApplicationInfo
                where TClientApplicationInfoClass : ClientApplicationInfo, TAppInfo
    {
        #region Private Data Members

        /// <summary>
        /// Prepended to a /url: value whose first parse gives null and that does not already start
        /// with it.
        /// </summary>
        private const string RalleLixAddressPrefix = "rallelix:";
        private const string ModuleAddressArgumentIdentifier = "/url:";
        private const string DemoModeArgumentIdentifier = "/demo";
        private const string SimTargArgumentIdentifier = "/simtarg";

        #endregion Private Data Members

        #region ClientApplicationInfoCreator Members

        /// <summary>
        /// Explicit interface method, so callers reach it only through
        /// IApplicationInfoCreator&lt;TAppInfo&gt;. The order matters: parsing fills the private
        /// flag and address state that validation, mode selection and path setup all read. The
        /// branches below set the ModuleManifests and ProductManifest that GetHelpFile and
        /// ConfigureApplicationPaths need. demoMainfestFactory is used only in demo and simulation
        /// modes.
        /// </summary>
        TAppInfo IApplicationInfoCreator<TAppInfo>.CreateFromCommandLine(
            ICollection<string> cmdLineArgs, IDemoModeManifestFactory demoMainfestFactory)
        {
            // parse command line options ...
            ParseCommandLine(cmdLineArgs);
            // and validate them.
            ValidateCommandLineArgs(IsDemoModeFlagPresent, IsTargetSimulationFlagPresent,
                                    new ReadOnlyCollection<Address>(FoundModuleAddresses));

            // The concrete instance comes from the subclass, and its constructor has already
            // configured extension loading.
            TClientApplicationInfoClass appInfo = CreateClientApplicationInfo();
            appInfo.IsTargetSimulationEnabled = IsTargetSimulationFlagPresent;
            // Demo mode is also the fallback when no address was found. Traces: no arguments gives
            // demo; '/simtarg /url:X' gives simulation only, because validation already rejected
            // '/simtarg' without addresses; '/demo /url:X' never reaches this line because
            // validation throws.
            appInfo.IsDemoModeEnabled = IsDemoModeFlagPresent || FoundModuleAddresses.Count <= 0;
            // Fetched before the branches, but only the branch where both modes are off calls it,
            // so a subclass may return null in demo or simulation mode.
            Ralsanex.Kernos.Platform.Detection.Detection detectionService = GetDetectionService(appInfo);

            // if we're in demo mode OR simulating target, create a dummy platform identifier
            if (appInfo.IsDemoModeEnabled || appInfo.IsTargetSimulationEnabled)
            {
                // The dummy platform uses a fixed model name and the local machine name instead of
                // querying hardware.
                PlatformManifest platformManifest = new PlatformManifest();
                platformManifest.ModelName = "PC Platform";
                platformManifest.Name = Environment.MachineName;

                appInfo.PlatformManifest = platformManifest;
            }
            else
            {
                appInfo.PlatformManifest = detectionService.GetPlatform();
            }

            if (appInfo.IsDemoModeEnabled)
            {
                // The factory receives the subclass's creation arguments (null by default) and
                // must return at least one manifest. Index 0 seeds the product manifest, and the
                // application manifest is that product's first application.
                appInfo.ModuleManifests = demoMainfestFactory.CreateDemoModeModuleManifests(GetDemoModeModuleManifestCreationArguments());

                appInfo.ProductManifest =
                    demoMainfestFactory.CreateDemoModeProductManifest(appInfo.ModuleManifests[0] as ModuleManifest);

                appInfo.ApplicationManifest = appInfo.ProductManifest.Applications[0] as IProtocolApplicationManifest;
            }
            else if (appInfo.IsTargetSimulationEnabled)
            {
                // create a list of capability modules we with which to populate our module manifests
                appInfo.ModuleManifests =
                    demoMainfestFactory.CreateDemoModeModuleManifests(GetDemoModeModuleManifestCreationArguments());

                // set a physical address with which to identify the module
                for (int i = 0; i < FoundModuleAddresses.Count; i++)
                {
                    (appInfo.ModuleManifests[i] as ModuleManifest).Address = FoundModuleAddresses[i];
                }

                // By this point the loop above has written address i onto manifest i, so a
                // simulation run needs the factory to return at least as many manifests as
                // addresses were given. As in demo mode, the product manifest is then built from
                // manifest 0.
                appInfo.ProductManifest =
                    demoMainfestFactory.CreateDemoModeProductManifest(appInfo.ModuleManifests[0] as ModuleManifest);

                appInfo.ApplicationManifest = appInfo.ProductManifest.Applications[0] as IProtocolApplicationManifest;
            }
            else
            {
                // populate our module manifests
                appInfo.ModuleManifests = new List<IProtocolModuleManifest>();

                // Detected manifests keep command-line order, so the first /url: argument becomes
                // the primary module.
                foreach (Address moduleAddress in FoundModuleAddresses)
                {
                    appInfo.ModuleManifests.Add(
                        detectionService.GetModuleManifest(moduleAddress.ToString()) as IProtocolModuleManifest);
                }

                // Only the primary module is sent to the product catalog lookup; the guards below
                // require exactly one product manifest back and throw ApplicationException for
                // zero or for more than one.
                ProductManifestCollection productManifests = detectionService.GetProductCatalog(
                    new ModuleManifestCollection() { appInfo.ModuleManifests[0] as ModuleManifest });

                // Exactly one returned manifest is expected at index 0 below.
                Guard.ThrowIfTrue(productManifests.Count <= 0, new ApplicationException(
                    "No product manifest was returned by Kernos for the specified module!"));

                Guard.ThrowIfTrue(productManifests.Count > 1, new ApplicationException(
                    "We currently don't support multiple product manifests being retured by Kernos!"));

                // NOTE: We currently don't support multiple product manifests being returned by Kernos!
                appInfo.ProductManifest = productManifests[0] as IProtocolProductManifest;

                // NOTE: We currently only support 1 Application for any given Product Manifest!
                appInfo.ApplicationManifest = appInfo.ProductManifest.Applications[0] as IProtocolApplicationManifest;
            }

            // These steps come last because both read ProductManifest.SoftwareProductShortName,
            // and ConfigureApplicationPaths also needs IsDemoModeEnabled and ModuleManifests;
            // OnFillApplicationInfo therefore sees a fully populated object.
            appInfo.HelpFile = GetHelpFile(appInfo.ProductManifest.SoftwareProductShortName);
            ConfigureApplicationPaths(appInfo);
            OnFillApplicationInfo(appInfo);

            return appInfo;
        }

        /// <summary>
        /// Lets an OnParseCommandLine override register extra addresses. It throws when called
        /// outside ParseCommandLine, because the list is validated and read right after parsing,
        /// and it also throws for an address the list already contains. Addresses from /url:
        /// arguments are added directly, not through this method.
        /// </summary>
        protected void AddFoundModuleAddress(Address foundModuleAddress)
        {
            Guard.ThrowIfFalse(m_parsingCommandLine, new ApplicationException(
                "The 'AddFoundModuleAddress' method can only be called while parsing the command line."));

            Guard.ThrowIfTrue(FoundModuleAddresses.Contains(foundModuleAddress), new ApplicationException(
                "The specified found module address has already been added to the internal list!"));

            FoundModuleAddresses.Add(foundModuleAddress);
        }

        protected abstract TClientApplicationInfoClass CreateClientApplicationInfo();

        protected virtual void OnFillApplicationInfo(TClientApplicationInfoClass applicationInfo)
        {
        }
        /// <summary>
        /// Receives every argument, including the /url:, /demo and /simtarg ones already handled,
        /// and gets an empty list when no arguments were given.
        /// </summary>
        protected virtual void OnParseCommandLine(List<string> argList)
        {
        }
        /// <summary>
        /// Runs only if the three built-in checks pass.
        /// </summary>
        protected virtual void OnValidateCommandLineArgs(bool isDemoModeFlagPresent,
            bool isTargetSimulationFlagPresent, ReadOnlyCollection<Address> foundModuleAddresses)
        {
        }
        protected abstract Ralsanex.Kernos.Platform.Detection.Detection GetDetectionService(TClientApplicationInfoClass applicationInfo);
        /// <summary>
        /// The returned object is passed unchanged to both CreateDemoModeModuleManifests calls.
        /// </summary>
        protected virtual object GetDemoModeModuleManifestCreationArguments()
        {
            return null;
        }

        #endregion ClientApplicationInfoCreator Members

        #region Private Helpers

        /// <summary>
        /// Prefers a help file in a subfolder named after the current UI culture and otherwise
        /// falls back to the executable folder. Example: product 'Prod' under culture en-US looks
        /// for &lt;exe dir&gt;\en-US\Prod.chm; if that file is missing, it returns &lt;exe
        /// dir&gt;\Prod.chm without checking that this one exists.
        /// </summary>
        private string GetHelpFile(string softwareProductShortName)
        {
            string exeDirPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string currentCulture = Thread.CurrentThread.CurrentUICulture.Name;
            string helpFile = Path.Combine(Path.Combine(exeDirPath, currentCulture), 
                softwareProductShortName + ".chm");

            if (!File.Exists(helpFile))
            {
                helpFile = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), softwareProductShortName + ".chm");
            }

            return helpFile;
        }

        /// <summary>
        /// Resets all parse state first, so a second call on the same creator starts clean.
        /// </summary>
        private void ParseCommandLine(ICollection<string> cmdLineArgs)
        {
            // Opens the window in which AddFoundModuleAddress is allowed; the window closes after
            // OnParseCommandLine returns.
            m_parsingCommandLine = true;
            IsDemoModeFlagPresent = false;
            IsTargetSimulationFlagPresent = false;
            FoundModuleAddresses = new List<Address>();

            // eat all of the command line options ...
            List<string> argList = new List<string>();
            if ((cmdLineArgs != null) && (cmdLineArgs.Count > 0))
            {
                argList.AddRange(cmdLineArgs);

                // try and find the module address command line option
                List<string> moduleAddressArgList = argList.FindAll(
                    delegate(string arg)
                    {
                        if (!arg.StartsWith(ModuleAddressArgumentIdentifier, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }

                        return true;
                    }
                    );

                foreach (string arg in moduleAddressArgList)
                {
                    // The '/url:' prefix is stripped; if the rest parses to null and lacks
                    // 'rallelix:', it is retried with that prefix. Example: '/url:X' tries 'X',
                    // then 'rallelix:X', and if both give null an ArgumentException names the
                    // argument.
                    if (!String.IsNullOrEmpty(arg))
                    {
                        // get the module address out of the command line
                        string foundModuleAddressString = arg.Substring(ModuleAddressArgumentIdentifier.Length);

                        // Try and parse the address ...
                        Address foundModuleAddress = Address.Parse(foundModuleAddressString);

                        // if parsing didn't work
                        if (foundModuleAddress == null)
                        {
                            // we may have entered the original address, without prepending "rallelix:"
                            if (!foundModuleAddressString.StartsWith(RalleLixAddressPrefix, StringComparison.OrdinalIgnoreCase))
                            {
                                // so, try again
                                foundModuleAddress = Address.Parse(
                                    foundModuleAddressString.Insert(0, RalleLixAddressPrefix));
                            }
                        }

                        Guard.ThrowIfTrue(foundModuleAddress == null, new ArgumentException(
                            "Module address command line parameters must conform to the following format: '/url:rallelix:C.L.U.S'", arg));

                        // Duplicates are not checked here, unlike in AddFoundModuleAddress.
                        FoundModuleAddresses.Add(foundModuleAddress);
                    }
                }

                // try and find the demo mode command line option
                string demoModeArg = argList.Find(
                    delegate(string arg)
                    {
                        if (!arg.StartsWith(DemoModeArgumentIdentifier, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }

                        return true;
                    }
                    );

                // Find returns null when nothing matches, which IsNullOrEmpty treats as absent.
                // Any argument starting with '/demo', in any letter case, sets the flag, including
                // longer ones.
                if (!String.IsNullOrEmpty(demoModeArg))
                {
                    IsDemoModeFlagPresent = true;
                }

                // try and find the simulated target command line option
                string simulatedTargetArg = argList.Find(
                    delegate(string arg)
                    {
                        if (!arg.StartsWith(SimTargArgumentIdentifier, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }

                        return true;
                    }
                    );

                // The same prefix rule applies to '/simtarg'.
                if (!String.IsNullOrEmpty(simulatedTargetArg))
                {
                    IsTargetSimulationFlagPresent = true;
                }
            }

            OnParseCommandLine(argList);
            m_parsingCommandLine = false;
        }

        /// <summary>
        /// Rejects three combinations: /demo with /simtarg, /simtarg without an address, and /demo
        /// with any address. The cases left are no flags (detected if addresses are given,
        /// otherwise implicit demo), /demo alone, or /simtarg with addresses.
        /// </summary>
        private void ValidateCommandLineArgs(bool isDemoModeFlagPresent, bool isTargetSimulationFlagPresent,
            ReadOnlyCollection<Address> foundModuleAddresses)
        {
            Guard.ThrowIfTrue(isDemoModeFlagPresent && isTargetSimulationFlagPresent, new ArgumentException(
                "The application cannot run both in demo mode and with a simulated target. You must specify one or the other!"));

            Guard.ThrowIfTrue(isTargetSimulationFlagPresent && foundModuleAddresses.Count <= 0,
                new ArgumentException(
                    "The application must be provided a module address of the format '/url:rallelix:C.L.U.S' when running with a simulated target."));

            Guard.ThrowIfTrue((foundModuleAddresses.Count > 0) && isDemoModeFlagPresent, new ArgumentException(
                "The application cannot connect to a module(s) and run in demo mode. You must specify one or the other!"));

            OnValidateCommandLineArgs(isDemoModeFlagPresent, isTargetSimulationFlagPresent,
                                      foundModuleAddresses);
        }

        /// <summary>
        /// Builds two folders and creates them if absent:
        /// &lt;ApplicationData&gt;\&lt;product&gt;\&lt;module&gt; for data and
        /// &lt;Personal&gt;\&lt;product&gt; for documents. Example: product 'Prod' whose primary
        /// address has card 1, link 2, unit 3 and slot 4 gives ...\Prod\C1_L2_U3_S4, while demo
        /// mode uses DEMO as the last part. Simulation mode is not demo, so it uses the address
        /// written onto manifest 0.
        /// </summary>
        private void ConfigureApplicationPaths(ClientApplicationInfo applicationInfo)
        {
            // Get the invalid path chars
            List<char> invalidChars = new List<char>(Path.GetInvalidPathChars());
            // Characters from GetInvalidPathChars are removed so the name can be used as a folder
            // name; all other characters pass through unchanged.
            string validProductName = applicationInfo.ProductManifest.SoftwareProductShortName;

            // remove them from the Product Name so we know we are not
            //  adding an invalid path down the road
            foreach (char invalidChar in invalidChars)
            {
                validProductName = validProductName.Replace(invalidChar.ToString(), string.Empty);
            }


            // Figure out if this is demo mode ....
            string primaryModuleAddrString;

            if (applicationInfo.IsDemoModeEnabled)
            {
                primaryModuleAddrString = "DEMO";
            }
            else
            {
                // Get the box's address for storing the application data ...
                // Note that we are only using the first module address.
                Address primaryModuleAddress = applicationInfo.ModuleManifests[0].Address as Address;
                primaryModuleAddrString = String.Format("C{0}_L{1}_U{2}_S{3}",
                    primaryModuleAddress.Card, primaryModuleAddress.Link, primaryModuleAddress.Unit, primaryModuleAddress.Slot);
            }

            // save the application data in the User's App Data folder
            string appDataTail = Path.Combine(validProductName, primaryModuleAddrString);
            applicationInfo.ApplicationDataPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appDataTail);

            // make sure the application path actually exists
            if (!Directory.Exists(applicationInfo.ApplicationDataPath))
            {
                // CreateDirectory also creates the product folder if it is missing.
                Directory.CreateDirectory(applicationInfo.ApplicationDataPath);
            }

            applicationInfo.UserDocumentsPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal), validProductName);

            if (!Directory.Exists(applicationInfo.UserDocumentsPath))
            {
                Directory.CreateDirectory(applicationInfo.UserDocumentsPath);
            }
        }

        #endregion Private Helpers

        #region Private Data

        /// <summary>
        /// Filled by ParseCommandLine and read afterwards by CreateFromCommandLine; the order is
        /// command-line order, followed by any addresses the parse hook adds.
        /// </summary>
        private IList<Address> FoundModuleAddresses { get; set; }

        private bool IsDemoModeFlagPresent { get; set; }
        private bool IsTargetSimulationFlagPresent { get; set; }

        /// <summary>
        /// True only while ParseCommandLine runs; AddFoundModuleAddress checks it.
        /// </summary>
        private bool m_parsingCommandLine = false;

        #endregion Private Data
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class LocalInProcApplicationInfoCreator
        <TAppInfo, TClientApplicationInfoClass> :
            ClientApplicationInfoCreator<TAppInfo, TClientApplicationInfoClass>
                where TAppInfo : IClientApplicationInfo
                where TClientApplicationInfoClass : ClientApplicationInfo, TAppInfo, new()
    {
        /// <summary>
        /// Sealed, so subclasses cannot change how the info object is made or how detection is
        /// obtained; they customize through the OnLocalInProc* hooks instead.
        /// </summary>
        protected sealed override TClientApplicationInfoClass CreateClientApplicationInfo()
        {
            return new TClientApplicationInfoClass();
        }

        protected sealed override Ralsanex.Kernos.Platform.Detection.Detection GetDetectionService(TClientApplicationInfoClass applicationInfo)
        {
            // In demo or simulation mode no detection service is created; CreateFromCommandLine
            // calls it only when both modes are off.
            if (applicationInfo.IsDemoModeEnabled || applicationInfo.IsTargetSimulationEnabled)
            {
                return null;
            }

            return new Ralsanex.Kernos.Platform.Detection.Detection();
        }

        protected sealed override void OnFillApplicationInfo(TClientApplicationInfoClass applicationInfo)
        {
            OnLocalInProcFillApplicationInfo(applicationInfo);
        }
        protected sealed override void OnParseCommandLine(List<string> argList)
        {
            OnLocalInProcParseCommandLine(argList);
        }
        protected sealed override void OnValidateCommandLineArgs(bool isDemoModeFlagPresent,
            bool isTargetSimulationFlagPresent, ReadOnlyCollection<Address> foundModuleAddresses)
        {
            OnLocalInProcValidateCommandLineArgs(isDemoModeFlagPresent, isTargetSimulationFlagPresent,
                                                 foundModuleAddresses);
        }

        protected virtual void OnLocalInProcFillApplicationInfo(TClientApplicationInfoClass applicationInfo)
        {
        }
        protected virtual void OnLocalInProcParseCommandLine(List<string> argList)
        {
        }
        protected virtual void OnLocalInProcValidateCommandLineArgs(bool isDemoModeFlagPresent,
            bool isTargetSimulationFlagPresent, ReadOnlyCollection<Address> foundModuleAddresses)
        {
        }
    }

    /// <summary>
    /// Ready-made creator for the plain local in-process info type, needing no further subclass.
    /// </summary>
    public class LocalInProcApplicationInfoCreator :
        LocalInProcApplicationInfoCreator<ILocalInProcClientApplicationInfo, LocalInProcClientApplicationInfo>
    {
        public LocalInProcApplicationInfoCreator()
        { }
    }
}
