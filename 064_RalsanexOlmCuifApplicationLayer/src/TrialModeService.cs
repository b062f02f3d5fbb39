/*
 * Wraps the Trial library's time-limited licensing for the OLM option. The trial is identified by
 * UniqueName, built once from the executing assembly's file major and minor version and a fixed
 * entry number. The availability, remaining-time and expiry members query TrialMode on every read,
 * and Start begins a 30-day trial. CheckExpired remembers the last state seen by this instance and
 * closes the main form when that state changes to Expired. A static helper finds the options
 * activation tool by searching the registry for the Shell product's install path and caches the
 * result.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using Microsoft.Win32;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Trial;
using Ralsanex.Kernos.UI.Framework;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    internal class TrialModeService : ITrialModeService
    {
        #region Constants

        /// <summary>
        /// Example: a file version of 2.5 with the entry below gives "IOLM2.5:2".
        /// </summary>
        private const string IOlmUniqueNameFormat = "IOLM{0}.{1}:{2}";

        private const string RegKeyInstalledProducts = @"SOFTWARE\Ralsanex\Installed Products";
        private const string OptionActivationAppName = @"Ralsanex.Kernos.ControlPanels.OptionsActivation.exe";
        private const string RegValueCommonFilesPath = @"CommonFilesPath";
        private const string RegValueInstallPath = @"InstallPath1";
        private const string ShellProductName = @"Shell";

        /// <summary>
        /// Filled into the third placeholder of the unique name.
        /// </summary>
        private const UInt16 TrialFifoEntry = 2;

        #endregion

        #region Static fields

        /// <summary>
        /// Static, so the flag is shared by every instance; this class only stores it for others to
        /// set and read.
        /// </summary>
        private static bool trialExpiredOnStartup = false;

        #endregion

        #region Private fields

        private IWorkContext workContext;

        // The last known state of the trial OLM option
        // Initialized to 0 because it would never be valid
        private TrialState lastKnownTrialState;

        #endregion

        #region Static Properties

        /// <summary>
        /// Always true, so the platform check in IsAvailable always passes.
        /// </summary>
        public static bool IsAvailableOnPlatform
        {
            get { return true; }
        }

        #region UniqueName

        /// <summary>
        /// Gets the unique name of the trial OLM option
        /// </summary>
        /// The unique name is based on the assembly version
        public static string UniqueName
        {
            get {
                // Computed on the first read and reused for the rest of the process.
                if (string.IsNullOrEmpty(trialModeName))
                {
                    // The file version resource of the executing assembly is used, not its
                    // assembly version.
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(
                        Assembly.GetExecutingAssembly().Location);

                    trialModeName = string.Format(
                        IOlmUniqueNameFormat,
                        versionInfo.FileMajorPart,
                        versionInfo.FileMinorPart,
                        TrialFifoEntry);
                }

                return trialModeName;
            }
        }

        static string trialModeName;

        #endregion

        #region DurationInDays

        /// <summary>
        /// The length passed to StartTrial by Start.
        /// </summary>
        public static int DurationInDays
        {
            get { return 30; }
        }

        #endregion

        public static bool TrialExpiredOnStartup
        {
            get { return trialExpiredOnStartup; }
            set { trialExpiredOnStartup = value; }
        }

        #endregion

        #region GetOptionsActivationToolPath

        static string optionsActivationToolPath;

        public static string GetOptionsActivationToolPath(IWorkContext context)
        {
            // An empty string is recomputed on every call, so a failed lookup is retried later
            // while a found path is cached.
            if (string.IsNullOrEmpty(optionsActivationToolPath))
            {
                #region Get Options Activation tool path

                try
                {
                    // When Shell is not found, the path is empty and Path.Combine yields just the
                    // tool's file name.
                    string shellInstallPath = FindProductApplicationPath(ShellProductName);

                    optionsActivationToolPath = Path.Combine(shellInstallPath, OptionActivationAppName);
                }
                catch
                {
                    // Any exception during the registry search leaves the path empty.
                    optionsActivationToolPath = string.Empty;
                }

                #endregion
            }

            return optionsActivationToolPath;
        }

        #endregion

        #region ITrialModeService Members

        public TrialModeService(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        #region IsAvailable

        public bool IsAvailable
        {
            get
            {
                // The trial counts as available only when the option is not activated outside the
                // trial; it is then offered unless protection is off or the option is not
                // licensed.
                if (!OlmOptionService.GetInstance(workContext).IsOlmOptionActivatedNoTrial &&
                    IsAvailableOnPlatform)
                {
                    TrialState state = TrialMode.GetTrialInformation(UniqueName, true).TrialState;

                    return ((state != TrialState.ProtectionOff)
                        && (state != TrialState.OptionNotLicensed));
                }

                return false;
            }
        }

        #endregion

        #region IsStartedOrExpired

        public bool IsStartedOrExpired
        {
            get
            {
                TrialState state = TrialMode.GetTrialInformation(UniqueName, true).TrialState;

                // True once the countdown has begun, whether it is still running or has ended.
                return (state == TrialState.DaysCounting)
                    || (state == TrialState.Expired);
            }
        }

        #endregion

        #region RemainingDuration

        public TimeSpan RemainingDuration
        {
            get
            {
                return TrialMode.GetTrialInformation(UniqueName, true).RemainingDuration;
            }
        }

        #endregion

        #region Start

        public void Start()
        {
            TrialMode.StartTrial(UniqueName, DurationInDays);
        }

        #endregion

        #region CheckExpired

        public bool CheckExpired()
        {
            TrialState currentState = TrialMode.GetTrialInformation(UniqueName, false).TrialState;

            // The first call only records a starting point and returns false, even if the trial
            // has already expired; this depends on 0 never being a valid TrialState.
            if (lastKnownTrialState == 0)
            {
                lastKnownTrialState = currentState;
            }
            else if (currentState != lastKnownTrialState)
            {
                lastKnownTrialState = currentState;

                if (currentState == TrialState.Expired)
                {
                    // Closes the main form obtained from the main form service.
                    workContext.Services.GetService<IMainFormService>(
                        ApplicationServices.MainFormService).GetMainForm().Close();

                    return true;
                }
            }

            return false;
        }

        #endregion

        #region IsExpired

        public bool IsExpired()
        {
            // Expiry is reported only while the trial is available, so it returns false when the
            // option is activated outside the trial.
            if (IsAvailable)
            {
                TrialState currentState = TrialMode.GetTrialInformation(UniqueName, false).TrialState;

                if (currentState == TrialState.Expired)
                    return true;
            }

            return false;
        }

        #endregion

        #endregion

        #region Private methods

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catching all exceptions to allow registry cleanup")]
        private static string FindProductApplicationPath(string productName)
        {
            // Walks four key levels under HKLM (group, product group, product, version) and
            // returns the InstallPath1 value of the first version key of the first product whose
            // name matches; a missing value gives an empty string.
            using (RegistryKey installedProducts = Registry.LocalMachine.OpenSubKey(RegKeyInstalledProducts))
            {
                if (installedProducts != null)
                {
                    foreach (string sWaveGroup in installedProducts.GetSubKeyNames())
                    {
                        // Each opened subkey is disposed in a finally block, including when a
                        // return leaves the loops early.
                        RegistryKey productsByWaveGroup = installedProducts.OpenSubKey(sWaveGroup);

                        try
                        {
                            if (productsByWaveGroup != null)
                            {
                                foreach (string sProductGroup in productsByWaveGroup.GetSubKeyNames())
                                {
                                    RegistryKey productGroup = productsByWaveGroup.OpenSubKey(sProductGroup);

                                    try
                                    {
                                        if (productGroup != null)
                                        {
                                            foreach (string product in productGroup.GetSubKeyNames())
                                            {
                                                // Product names are compared by ordinal value,
                                                // ignoring case.
                                                if (string.Compare(product, productName, StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    RegistryKey productKey = productGroup.OpenSubKey(product);

                                                    try
                                                    {
                                                        if (productKey != null)
                                                        {
                                                            foreach (string version in productKey.GetSubKeyNames())
                                                            {
                                                                RegistryKey productInfo = productKey.OpenSubKey(version);
                                                                try
                                                                {
                                                                    if (productInfo != null)
                                                                    {
                                                                        // The first version subkey enumerated wins; versions
                                                                        // are not compared or ordered.
                                                                        return productInfo.GetValue(RegValueInstallPath, string.Empty).ToString();
                                                                    }
                                                                }
                                                                finally
                                                                {
                                                                    if (productInfo != null)
                                                                    {
                                                                        productInfo.Dispose();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        if (productKey != null)
                                                        {
                                                            productKey.Dispose();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        if (productGroup != null)
                                        {
                                            productGroup.Dispose();
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            if (productsByWaveGroup != null)
                            {
                                productsByWaveGroup.Dispose();
                            }
                        }
                    }
                }
            }

            // Reached when the key does not exist or no product name matches.
            return string.Empty;
        }

        #endregion
    }
}
