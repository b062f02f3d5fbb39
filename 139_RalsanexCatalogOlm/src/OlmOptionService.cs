/*
 * Answers which software options the connected OLM instrument has, and caches each answer after
 * its first lookup. Each option property passes its nullable field by reference to VerifyOption or
 * VerifyOptionExist. The first such call runs CheckBypassOptions once, which decides whether
 * options are read from the instrument itself or from the platform licence lookup; the platform
 * lookup also fills the shared optionsInformation array. A serial-number check guards every
 * lookup, and a custom solution identified by a fixed GUID forces the IOLM option on. The
 * configuration checks at the end combine the certification option with a measurement's
 * compatibility list.
 */
using System;
using System.Linq;
using Ralsanex.Catalog.Olm.Models.TestConfiguration;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Olm;
using Ralsanex.Otdr.Detection;
using Ralsanex.Platform.SoftwareOptions;
using CustomSolutionService = Ralsanex.Catalog.Olm.Services.CustomSolution.ICustomSolutionService;

namespace Ralsanex.Catalog.Olm
{
    public class OlmOptionService : IOlmOptionService
    {
        #region Fields

        private readonly IPlatformService platformService;
        private readonly IOlmInstrumentService olmInstrumentService;
        private readonly CustomSolutionService customSolutionService;

        /// <summary>
        /// Becomes true once IsOptionEnable sees a non-empty serial number; after that, later
        /// lookups skip the serial check even if the serial number is then empty.
        /// </summary>
        private bool isSerialNumberValid;

        /// <summary>
        /// Each nullable holds the cached answer for one option: null means not yet evaluated, and
        /// once set it is never recomputed for the life of this instance.
        /// </summary>
        private bool? olmOptionCertificationActivated;
        private bool? olmOptionActivated;
        private bool? iPRO;
        private bool? iLOOP;
        private bool? olmOptionOtdrActivated;
        private bool? iADV;
        private bool? olmOptionQuadActivated;

        /// <summary>
        /// IsExist fields record whether the option name appears in the option list, or in bypass
        /// mode whether the instrument reports at least 18 lasers; Status fields record whether the
        /// option is enabled, through VerifyOption.
        /// </summary>
        private bool? cWDM8WOptionIsExist;
        private bool? cWDM8WOptionStatus;

        private bool? cWDM10WOptionIsExist;
        private bool? cWDM10WOptionStatus;

        private bool? cWDM18WOptionIsExist;
        private bool? cWDM18WOptionStatus;

        private bool? m1310WOptionIsExist;
        private bool? m1310WOptionStatus;

        /// <summary>
        /// Guards CheckBypassOptions so the model-name and simulator detection run only on the
        /// first option lookup.
        /// </summary>
        private bool checkBypassOptionsDone;
        private bool simulator;

        /// <summary>
        /// When true, options are read from the instrument instead of the platform, and Options
        /// returns an empty array.
        /// </summary>
        private bool bypassSoftwareOptionsCheck;

        /// <summary>
        /// Filled by the platform through the ref argument in IsOptionEnableOnThePlatform; it stays
        /// empty until a platform lookup runs.
        /// </summary>
        private OptionInformation[] optionsInformation;

        #endregion

        #region Ctor

        public OlmOptionService(IPlatformService platformService, IOlmInstrumentService instrumentService, CustomSolutionService customSolutionService)
        {
            this.platformService = platformService;
            olmInstrumentService = instrumentService;
            this.customSolutionService = customSolutionService;

            // Starts as an empty array so Options and VerifyOptionExist can read Length and
            // iterate without a null check.
            optionsInformation = new OptionInformation[0];
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Decides once per instance whether option checks bypass the platform: a model name
        /// starting with "PC PLATFORM" bypasses, and so does a simulator address whose OTDR module
        /// manifest cannot be found.
        /// </summary>
        internal void CheckBypassOptions()
        {
            if (!checkBypassOptionsDone)
            {
                bypassSoftwareOptionsCheck = platformService.ModelName.StartsWith("PC PLATFORM");

                var address = olmInstrumentService.Address;
                simulator = (address != null && address.ToString().StartsWith("simulator:", StringComparison.Ordinal));

                if (simulator && !bypassSoftwareOptionsCheck)
                {
                    // Only simulators on a non-PC platform reach here; a simulator that does have
                    // a manifest keeps the platform check.
                    var manifest = Ralsanex.Otdr.Detection.ModuleIdentifier.GetOtdrModuleManifest(address);
                    bypassSoftwareOptionsCheck = (manifest == null);
                }

                checkBypassOptionsDone = true;
            }
        }

        #endregion

        #region IOlmOptionService Members

        public OptionInformation[] Options
        {
            get
            {
                // In bypass mode no platform option list exists, so callers get a fresh empty
                // array rather than the cached field.
                if (bypassSoftwareOptionsCheck)
                {
                    return new OptionInformation[0];
                }

                // Reading OlmOptionActivated triggers the platform lookup that fills
                // optionsInformation, and the value itself is discarded. If the custom solution is
                // active, or that option was already cached, the getter returns without filling
                // the array.
                if (optionsInformation.Length == 0)
                {
                    var value = OlmOptionActivated;
                }

                // Applied on every read, so the IOLM entry is enabled again even if something
                // cleared it since the last call.
                ForceOlmOptionWhenAlmeTraActivated();

                return optionsInformation;
            }
        }

        /// <summary>
        /// Marks the first option named "IOLM" as enabled when the custom solution is active; with
        /// no such entry nothing changes.
        /// </summary>
        private void ForceOlmOptionWhenAlmeTraActivated()
        {
            if (customSolutionService.IsActivated("A7AAB5C3-7008-48BC-B519-AD2228123239"))
            {
                foreach (var option in optionsInformation)
                {
                    if (option.Name == "IOLM")
                    {
                        option.Enabled = true;
                        return;
                    }
                }
            }
        }

        public bool OlmOptionCertificationActivated
        {
            get
            {
                VerifyOption(ref olmOptionCertificationActivated, typeof (OlmCertificationOption), "ICERT");
                return olmOptionCertificationActivated.Value;
            }
        }

        public bool OlmOptionActivated
        {
            get
            {
                // The custom solution grants IOLM outright, without consulting or caching the
                // licence state.
                if (customSolutionService.IsActivated("A7AAB5C3-7008-48BC-B519-AD2228123239"))
                {
                    return true;
                }
                VerifyOption(ref olmOptionActivated, typeof(OlmOption), "IOLM");
                return olmOptionActivated.Value;
            }
        }

        public bool iPROActivated
        {
            get
            {
                VerifyOption(ref iPRO, typeof (OlmProOption), "IPRO");
                return iPRO.Value;
            }
        }

        public bool iLOOPActivated
        {
            get
            {
                VerifyOption(ref iLOOP, typeof(OlmLoopOption), "ILOOP");
                // IPRO implies ILOOP: with ILOOP off and IPRO on this returns true, and reading
                // IPRO here also caches its own value.
                return iLOOP.Value || iPROActivated;
            }
        }

        public bool OlmOptionOtdrActivated
        {
            get
            {
                VerifyOption(ref olmOptionOtdrActivated, typeof(OtdrOption), "OTDR");
                return olmOptionOtdrActivated.Value;
            }
        }

        public bool iADVActivated
        {
            get
            {
                VerifyOption(ref iADV, typeof(OlmAdvOption), "IADV");
                return iADV.Value;
            }
        }

        public bool OlmOptionQuadActivated
        {
            get
            {
                VerifyOption(ref olmOptionQuadActivated, typeof(QuadOption), "QUAD");
                return olmOptionQuadActivated.Value;
            }
        }

        /// <summary>
        /// Sets the cached flag to false before any check, so an early return for a missing serial
        /// number leaves a cached false that is never evaluated again. Unlike IsOptionEnable, it
        /// does not mark the serial number as valid.
        /// </summary>
        private void VerifyOptionExist(ref bool? optionActivated, OptionInformation[] optsInfo, string optionName)
        {
            if (optionActivated == null)
            {
                optionActivated = false;

                CheckBypassOptions();

                if (!isSerialNumberValid && string.IsNullOrEmpty(olmInstrumentService.SerialNumber))
                {
                    return;
                }

                if (bypassSoftwareOptionsCheck)
                {
                    // In bypass mode there is no option list, so only these four wavelength
                    // options can be reported present, and only from the laser count: a manifest
                    // with 18 lasers gives true for each, and one with 16 gives false.
                    if (optionName.Equals("CWDM-18W") || optionName.Equals("CWDM-10W") || optionName.Equals("CWDM-8W") || optionName.Equals("M-1310W"))
                    {
                        if (olmInstrumentService != null && olmInstrumentService.OlmInstrument != null && olmInstrumentService.OlmInstrument.Instrument7000 != null && olmInstrumentService.OlmInstrument.Instrument7000.OtdrModuleManifest.Lasers.Count >= 18)
                        {
                            optionActivated = true;
                        }
                    }
                }
                else
                {
                    // optsInfo is the array as it stood when the getter ran; if no platform lookup
                    // has filled optionsInformation yet, every name is reported absent.
                    foreach (OptionInformation info in optsInfo)
                    {
                        if (info.Name.Equals(optionName))
                        {
                            optionActivated = true;
                        }
                    }
                }
            }
        }

        public bool CWDM18WOptionIsExist
        {
            get
            {
                VerifyOptionExist(ref cWDM18WOptionIsExist, optionsInformation, "CWDM-18W");
                return cWDM18WOptionIsExist.Value;
            }
        }

        public bool CWDM18WOptionStatus
        {
            get
            {
                VerifyOption(ref cWDM18WOptionStatus, typeof(Cwdm18wOption), "CWDM-18W");
                return cWDM18WOptionStatus.Value;
            }
        }

        public bool CWDM8WOptionIsExist
        {
            get
            {
                VerifyOptionExist(ref cWDM8WOptionIsExist, optionsInformation, "CWDM-8W");
                return cWDM8WOptionIsExist.Value;
            }
        }

        public bool CWDM8WOptionStatus
        {
            get
            {
                VerifyOption(ref cWDM8WOptionStatus, typeof(Cwdm8wOption), "CWDM-8W");
                return cWDM8WOptionStatus.Value;
            }
        }

        public bool CWDM10WOptionIsExist
        {
            get
            {
                VerifyOptionExist(ref cWDM10WOptionIsExist, optionsInformation, "CWDM-10W");
                return cWDM10WOptionIsExist.Value;
            }
        }

        public bool CWDM10WOptionStatus
        {
            get
            {
                VerifyOption(ref cWDM10WOptionStatus, typeof(Cwdm10wOption), "CWDM-10W");
                return cWDM10WOptionStatus.Value;
            }
        }

        public bool M1310WOptionIsExist
        {
            get
            {
                VerifyOptionExist(ref m1310WOptionIsExist, optionsInformation, "M-1310W");
                return m1310WOptionIsExist.Value;
            }
        }

        public bool M1310WOptionStatus
        {
            get
            {
                VerifyOption(ref m1310WOptionStatus, typeof(Cwdm1310wOption), "M-1310W");
                return m1310WOptionStatus.Value;
            }
        }

        #region OLM Option verification and activation

        /// <summary>
        /// Computes the option only when the cached value is null, so each option queries the
        /// instrument or platform at most once.
        /// </summary>
        private void VerifyOption(ref bool? optionActivated, Type optionType, string optionName)
        {
            if (optionActivated == null)
            {
                optionActivated = IsOptionEnable(optionType, optionName);
            }
        }

        private bool IsOptionEnable(Type optionType, string optionName)
        {
            CheckBypassOptions();

            // Until a serial number has been seen, an empty one makes every option false, and
            // VerifyOption then caches that false.
            if (!isSerialNumberValid && string.IsNullOrEmpty(olmInstrumentService.SerialNumber))
            {
                return false;
            }
            isSerialNumberValid = true;

            bool optionEnabled;
            // Bypass mode asks the instrument about the option by type; otherwise the platform
            // checks the licence by name against the serial number.
            if (bypassSoftwareOptionsCheck)
            {
                optionEnabled = IsOptionEnableOnTheInstrument(optionType);
            }
            else
            {
                optionEnabled = IsOptionEnableOnThePlatform(optionName);
            }

            return optionEnabled;
        }

        /// <summary>
        /// In bypass case, only local check can be done.
        /// </summary>
        /// <param name="optionType"></param>
        /// <returns></returns>
        private bool IsOptionEnableOnTheInstrument(Type optionType)
        {
            // A null answer from the instrument counts as enabled.
            return olmInstrumentService.IsOptionActivated(optionType) ?? true;
        }

        /// <summary>
        /// With the Platform option check, we can authorized IOLM without the OTDR option (but test will failed in this case)
        /// </summary>
        /// <param name="optionName"></param>
        /// <returns></returns>
        private bool IsOptionEnableOnThePlatform(string optionName)
        {
            // Passing optionsInformation by ref lets the platform replace the shared array, which
            // Options and the IsExist properties read afterwards.
            return this.platformService.Platform.IsOptionActivated(ref optionsInformation, this.olmInstrumentService.SerialNumber, optionName);
        }

        #endregion

        #region

        /// <summary>
        /// Test if a OLM data is using a non-covered configuration.
        /// </summary>
        /// <param name="configuration">OLM test configuration.</param>
        /// <returns>True if configuration certifies an option being not covered.</returns>
        public bool IsConfigurationCertifiedAndNotSupported(OlmTestConfiguration configuration)
        {
            // Only the first OLM measure of the configuration's data is examined.
            return this.IsConfigurationCertifiedAndNotSupported(configuration.OlmData.OlmMeasures[0]);
        }

        public bool IsConfigurationCertifiedAndNotSupported(OlmDataMeasurement olmMeasurement)
        {
            return this.IsConfigurationCertifiedAndNotSupported(olmMeasurement.FirstMeasure);
        }

        public bool IsConfigurationCertifiedAndNotSupported(OlmMeasurement olmMeasurement)
        {
            // True only when the certification option is off and the measurement's compatibility
            // list contains the fixed GUID; a null list gives false.
            return (!this.OlmOptionCertificationActivated && (olmMeasurement.ConfigCompatibilities != null && olmMeasurement.ConfigCompatibilities.Contains("30B56C19-26EF-4C00-9ADA-EFF11DA8D6D8")));
        }
        #endregion
        #endregion
    }
}
