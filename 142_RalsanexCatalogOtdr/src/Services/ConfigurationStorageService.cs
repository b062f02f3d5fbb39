/*
 * Keeps the OTDR extension's main configuration in memory, reads and writes it as a file under the
 * application data folder, and resets its sections to default values. LoadConfiguration tries the
 * file first and falls back to a fresh Main built by RevertAll; a loaded Main instead goes through
 * ValidateValues, which fills in missing sections and paths and rescales threshold values. Each
 * Revert method resets one section in place, creating it when null, and returns it, so it can be
 * called alone or through RevertAll. ApplyLinkOlmConfiguration hands a link OLM setup to the trace
 * manager and then selects the matching channel, or the matching port and wavelengths, in the
 * current module configuration. The file path and the software product are static fields read
 * once, when the type is initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Catalog.Otdr.Default;
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Otdr.Value;
using Ralsanex.Otdr.Threshold;
using Event = Ralsanex.Catalog.Otdr.Configurations.Event;
using AcquisitionParameters = Ralsanex.Catalog.OtdrInstrument.AcquisitionParameters;
using Ralsanex.Catalog.Otdr.Properties;
using Ralsanex.Catalog.Models;
using Ralsanex.Otdr;
using Ralsanex.Catalog.Otdr.Models.Instrument;

namespace Ralsanex.Catalog.Otdr.Services
{
    public class ConfigurationStorageService
    {
        private readonly SerializeLight serializeLight = new SerializeLight();

        /// <summary>
        /// Main configuration object storage.
        /// </summary>
        protected Main configuration = null;

        #region ==== Public Methods ========================================================

        /// <summary>
        /// member constructor
        /// </summary>
        [System.CLSCompliant(false)]
        public ConfigurationStorageService()
        {
        }

        /// <summary>
        /// gets and sets main configuration object
        /// </summary>
        public virtual Main MainConfiguration
        {
            get
            {
                return this.configuration;
            }
            set
            {
                // Null is rejected, so once a load or an assignment has happened the getter never
                // returns null again; before that it returns whatever the field holds, which
                // starts as null.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.configuration = value;
            }
        }

        /// <summary>
        /// loads Configurations.Main configuration storage object from disk or defaults it
        /// </summary>
        public virtual void LoadConfiguration()
        {
            // Any exception from Load is swallowed and turned into null here, so an unreadable or
            // corrupt file has the same effect as having no file.
            try
            {
                // The as cast also yields null when the file holds an object that is not a Main,
                // which sends that case to the defaults as well.
                this.configuration = ConfigurationUtil.Load(ConfigurationFilePath) as Main;
            }
            catch
            {
                this.configuration = null;
            }

            // A single null check covers three cases: a failed read, a wrong type and a null
            // result, and each of them gets a fully defaulted configuration.
            if (this.configuration == null)
            {
                this.LoadDefault();
            }
            else
            {
                // Only a configuration loaded from disk is validated, because one built by
                // LoadDefault already has every section set.
                this.ValidateValues();
            }
        }

        private void LoadDefault()
        {
            // Passing null makes RevertAll create a new Main and default every section; the
            // threshold ends up with an empty list rather than one default per wavelength.
            this.configuration = RevertAll(null);
        }

        /// <summary>
        /// saves Configurations.Main configuration storage object to disk
        /// </summary>
        public virtual void SaveConfiguration()
        {
            try
            {
                // The whole configuration object is written to the fixed path shared with load and
                // delete.
                Catalog.ConfigurationUtil.Save(ConfigurationFilePath, this.configuration);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as StorageException, carrying only the message and the
                // file path, so callers need to catch just that one type.
                throw new StorageException(ex.Message, ConfigurationFilePath);
            }
        }

        /// <summary>
        /// deletes the configuration storage file from disk.
        /// </summary>
        public virtual void DeleteConfiguration()
        {
            try
            {
                // The file at the shared configuration path is removed; the in-memory
                // configuration field is left as it is.
                Catalog.ConfigurationUtil.Delete(ConfigurationFilePath);
            }
            catch (Exception ex)
            {
                // As in SaveConfiguration, every exception is rethrown as a StorageException with
                // the message and the path.
                throw new StorageException(ex.Message, ConfigurationFilePath);
            }
        }

        /// <summary>
        /// Clear default Threshold and set this Threshold to each nominal Wavelength listed in the given threshold configuration
        /// and to each missing wavelength of the given traces file
        /// </summary>
        public static Threshold RevertThreshold(Threshold thresholdConfig, TracesFile byDefaultForThisTracesFile)
        {
            if (thresholdConfig == null)
            {
                thresholdConfig = new Threshold();
            }

            // The nominal wavelengths are copied into a new list before Clear runs; reading them
            // after Clear would give an empty sequence and no defaults would be added.
            IEnumerable<int> wavelengthList = GetThresholdNominalWavelengthList(thresholdConfig);
            thresholdConfig.BasicThresholds.Clear();
            // A single template is created and changed for each wavelength, and every Add stores a
            // clone, so the stored entries never share the template. For nominals 1310 and 1550
            // this gives two default thresholds, one at each.
            var threshold = DefaultThresholds.CreateDefaultThreshold(double.NaN);

            foreach (int wavelength in wavelengthList)
            {
                threshold.NominalWavelength = wavelength;
                thresholdConfig.BasicThresholds.Add(threshold.Clone() as BasicThreshold);
            }

            TraceManagerService manager = null;
            // Only ApplicationException from Context.Get is swallowed; in that case manager stays
            // null and the traces file step below is skipped.
            try
            {
                manager = Context.Get<TraceManagerService>();
            }
            catch (ApplicationException) { }
            // The traces file wavelengths are added only when a trace manager is available and a
            // traces file was passed; RevertThreshold(null, null) therefore returns an empty list.
            if (manager != null && byDefaultForThisTracesFile != null)
            {
                foreach (var wavelength in byDefaultForThisTracesFile.Wavelengths)
                {
                    // A wavelength gets an entry only when FindByWavelength finds none for it, so
                    // a wavelength already covered is not added twice.
                    if (thresholdConfig.BasicThresholds.FindByWavelength(wavelength) == null)
                    {
                        // The template's nominal wavelength is cleared, so the clone is a set of
                        // this exact wavelength, not of the last nominal one.
                        threshold.Wavelength = wavelength;
                        threshold.NominalWavelength = 0;
                        thresholdConfig.BasicThresholds.Add(threshold.Clone() as BasicThreshold);
                    }
                }
            }

            // Entries are ordered by the collection's own sort, which puts the traces file entries
            // among the nominal ones.
            thresholdConfig.BasicThresholds.Sort();

            return thresholdConfig;
        }

        /// <summary>
        /// Builds a plain list of the current entries' nominal wavelengths, in collection order.
        /// </summary>
        private static IEnumerable<int> GetThresholdNominalWavelengthList(Threshold thresholdConfig)
        {
            List<Int32> nominalWavelengthList = new List<Int32>();

            foreach (BasicThreshold basicThreshold in thresholdConfig.BasicThresholds)
            {
                // The cast to int drops any fraction, so a nominal wavelength of 1310.6 is stored
                // as 1310.
                nominalWavelengthList.Add((int)basicThreshold.NominalWavelength);
            }

            return nominalWavelengthList;
        }

        /// <summary>
        /// Clear default Threshold
        /// 
        /// </summary>
        private static Threshold ClearThreshold(Threshold thresholdConfig)
        {
            // Unlike RevertThreshold, this leaves no default entries behind: the list is only
            // emptied. RevertAll uses it so that a fresh configuration starts with no thresholds.
            if (thresholdConfig == null)
            {
                thresholdConfig = new Threshold();
            }

            thresholdConfig.BasicThresholds.Clear();

            return thresholdConfig;
        }

        /// <summary>
        /// Revert given configuration to its default state
        /// </summary>
        private static Event RevertEvent(Event eventConfig)
        {
            // Only these seven event flags are reset; any other property of the Event object keeps
            // its value.
            if (eventConfig == null)
            {
                eventConfig = new Event();
            }

            eventConfig.IncludeSpanEndLoss = true;
            eventConfig.IncludeSpanStartLoss = true;
            eventConfig.KeepSpanEnd = true;
            eventConfig.KeepSpanStart = true;
            eventConfig.ReflectiveEndOfFiberDetection = false;
            eventConfig.ShowFiberSections = true;
            eventConfig.ShowCommentToolTip = false;

            return eventConfig;
        }

        /// <summary>
        /// Revert given configuration to its default state
        /// </summary>
        public static General RevertGeneral(General generalConfig)
        {
            // Only units, pulse width, default tab and the reference measurement flag are reset
            // here; the display settings stored on the same General object are reset by
            // RevertGraph.
            if (generalConfig == null)
            {
                generalConfig = new General();
            }

            generalConfig.UnitDistance = Unit.m;
            generalConfig.PulseWidth = PulseWidth.Time;
            generalConfig.DefaultTabID = 2;

            generalConfig.AllowUsingReferenceMeasurements = false;

            return generalConfig;
        }

        /// <summary>
        /// Resets the storage section for outside callers. Unlike the private RevertStorage, it
        /// also sets AutoSave and AutoSaveOnlyIfPass, and it leaves the unidirectional and report
        /// paths unchanged.
        /// </summary>
        public static Storage RevertStorageConfig(Storage storageConfig)
        {
            if (storageConfig == null)
            {
                storageConfig = new Storage();
            }
            storageConfig.DirectoryPath = DefaultValues.DirectoryPath;
            storageConfig.DefaultFileFormat = DefaultValues.DefaultSaveFileFormat;
            storageConfig.AutomaticReportGeneration = DefaultValues.AutomaticReportGeneration;
            storageConfig.AlwaysSaveAsOnSave = DefaultValues.AlwaysSaveAsOnSave;
            storageConfig.AutoSave = DefaultValues.AutoSave;
            storageConfig.AutoSaveOnlyIfPass = DefaultValues.AutoSaveOnlyIfPass;
            storageConfig.AutoSwitch = DefaultValues.AutoSwitch;
            storageConfig.AutoSwitchOnlyIfPass = DefaultValues.AutoSwitchOnlyIfPass;

            return storageConfig;
        }

        /// <summary>
        /// Revert given graph configuration to its default state
        /// </summary>
        public static General RevertGraph(General generalConfig, TestConfiguration testConfig)
        {
            // Writes to the same General object as RevertGeneral; it changes only grid, color,
            // preview and trace display settings.
            if (generalConfig == null)
            {
                generalConfig = new General();
            }

            generalConfig.Gridlines = true;
            generalConfig.InvertedColors = false;
            generalConfig.DisplayPreviewWindow = true;
            generalConfig.TraceDisplayMode = Configurations.TraceDisplayMode.Complete;

            generalConfig.DisplayCustomColors = false;
            // The default colors are cloned so the configuration owns its own collection instead
            // of the shared default instance.
            generalConfig.TraceColors = DefaultValues.TraceColors.Clone() as TraceColorCollection;
            // This check comes after the plain defaults so that it can override them: when the
            // product's CS numbers contain "2146", or the test configuration is in CS2146 mode,
            // inverted and custom colors are turned on.
            if (product.CSNumbers.Contains("2146") || testConfig.CS2146Mode)
            {
                generalConfig.InvertedColors = true;
                generalConfig.DisplayCustomColors = true;
            }

            return generalConfig;
        }

        /// <summary>
        /// Revert given configuration to its default state
        /// </summary>
        public static Report RevertReport(Report reportConfig)
        {
            // Copies every report section flag, the file type and the include trace flag from
            // DefaultValues.Report.
            if (reportConfig == null)
            {
                reportConfig = new Report();
            }

            reportConfig.Sections.GlobalPassFail = DefaultValues.Report.GlobalPassFail;
            reportConfig.Sections.GeneralInformation = DefaultValues.Report.GeneralInformation;
            reportConfig.Sections.Locations = DefaultValues.Report.Locations;
            reportConfig.Sections.Results = DefaultValues.Report.Results;
            reportConfig.Sections.Graphic = DefaultValues.Report.Graphic;
            reportConfig.Sections.Markers = DefaultValues.Report.Markers;
            reportConfig.Sections.EventTable = DefaultValues.Report.EventTable;
            reportConfig.Sections.MacrobendTable = DefaultValues.Report.MacrobendTable;
            reportConfig.Sections.PassFailThresholds = DefaultValues.Report.PassFailThresholds;
            reportConfig.Sections.TestParameters = DefaultValues.Report.TestParameters;
            reportConfig.Sections.TestSettings = DefaultValues.Report.TestSettings;

            reportConfig.FileType = DefaultValues.Report.FileType;
            reportConfig.IncludeTrace = DefaultValues.Report.IncludeTrace;

            return reportConfig;
        }

        /// <summary>
        /// Revert given configuration to its default state
        /// </summary>
        public static ExtendedAcquisitionParameters RevertExtendedAcquisitionParameters(ExtendedAcquisitionParameters extendedAcquisitionParameters)
        {
            if (extendedAcquisitionParameters == null)
            {
                extendedAcquisitionParameters = new ExtendedAcquisitionParameters();
            }

            // The launch and receive lengths are set to 0 and the event indices to 1, but all four
            // enable flags are off, so none of these values applies until one is enabled.
            extendedAcquisitionParameters.LaunchAndReceiveFibers.Mode = LaunchAndReceiveMode.Length;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.LaunchLength = 0;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.ReceiveLength = 0;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.LaunchEvent = 1;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.ReceiveEvent = 1;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.LaunchLengthEnable = false;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.ReceiveLengthEnable = false;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.LaunchEventEnable = false;
            extendedAcquisitionParameters.LaunchAndReceiveFibers.ReceiveEventEnable = false;

            // Both of these defaults follow the instrument's IsChannelUsed: when channels are
            // used, settings are applied per wavelength and auto settings are kept.
            extendedAcquisitionParameters.ApplySettingsByWavelength = Context.Get<InstrumentService>().IsChannelUsed;

            extendedAcquisitionParameters.AutomateSequence = false;
            extendedAcquisitionParameters.UseHighRes = false;
            extendedAcquisitionParameters.FirstConnectorCheck = false;
            extendedAcquisitionParameters.RemainInAutoSettings = Context.Get<InstrumentService>().IsChannelUsed;
            extendedAcquisitionParameters.UseOptimizedRange = false;

            return extendedAcquisitionParameters;
        }

        #endregion ==== Public Methods =====================================================

        #region ==== Private Methods =======================================================

        /// <summary>
        /// Builds or resets a whole Main. Each section is passed through its Revert method, which
        /// reuses the existing object when there is one.
        /// </summary>
        private Main RevertAll(Main mainConfig)
        {
            if (mainConfig == null)
            {
                mainConfig = new Main();
            }

            mainConfig.Storage = RevertStorage(mainConfig.Storage);
            mainConfig.Threshold = ClearThreshold(mainConfig.Threshold);
            mainConfig.Event = RevertEvent(mainConfig.Event);
            // RevertGeneral must run before RevertGraph on the same object, so that both groups of
            // General properties end up reset.
            mainConfig.General = RevertGeneral(mainConfig.General);
            mainConfig.General = RevertGraph(mainConfig.General, mainConfig.TestConfiguration);
            mainConfig.Report = RevertReport(mainConfig.Report);
            // A new Main can have no module collection; in that case no extended acquisition
            // parameters are reset.
            if (mainConfig.ModuleConfigurationCollection != null)
            {
                foreach (ModuleConfiguration moduleConfiguration in mainConfig.ModuleConfigurationCollection)
                {
                    moduleConfiguration.ExtendedAcquisitionParameters = RevertExtendedAcquisitionParameters(moduleConfiguration.ExtendedAcquisitionParameters);
                }
            }

            return mainConfig;
        }

        /// <summary>
        /// Full storage reset used by RevertAll and ValidateStorage. It sets the unidirectional and
        /// report paths, but not the AutoSave flags.
        /// </summary>
        private Storage RevertStorage(Storage storageConfig)
        {
            if (storageConfig == null)
            {
                storageConfig = new Storage();
            }
            storageConfig.DirectoryPath = DefaultValues.DirectoryPath;
            storageConfig.UnidirectionalAPath = DefaultValues.UnidirectionalAPath;
            storageConfig.UnidirectionalBPath = DefaultValues.UnidirectionalBPath;
            storageConfig.ReportPath = DefaultValues.ReportPath;
            storageConfig.DefaultFileFormat = DefaultValues.DefaultSaveFileFormat;
            storageConfig.AlwaysSaveAsOnSave = DefaultValues.AlwaysSaveAsOnSave;
            storageConfig.AutomaticReportGeneration = DefaultValues.AutomaticReportGeneration;
            storageConfig.AutoSwitch = DefaultValues.AutoSwitch;
            storageConfig.AutoSwitchOnlyIfPass = DefaultValues.AutoSwitchOnlyIfPass;

            return storageConfig;
        }

        /// <summary>
        /// If an item is missing from the loaded configuration, revert it to its default state. 
        /// </summary>
        private Storage ValidateStorage(Storage storageConfig)
        {
            // A missing storage section gets full defaults. For an existing one, only the four
            // path strings that are null or empty are filled in; all other settings are kept.
            if (storageConfig == null)
            {
                storageConfig = RevertStorage(storageConfig);
            }
            if (String.IsNullOrEmpty(storageConfig.DirectoryPath))
            {
                storageConfig.DirectoryPath = DefaultValues.DirectoryPath;
            }
            if (String.IsNullOrEmpty(storageConfig.UnidirectionalAPath))
            {
                storageConfig.UnidirectionalAPath = DefaultValues.UnidirectionalAPath;
            }
            if (String.IsNullOrEmpty(storageConfig.UnidirectionalBPath))
            {
                storageConfig.UnidirectionalBPath = DefaultValues.UnidirectionalBPath;
            }
            if (String.IsNullOrEmpty(storageConfig.ReportPath))
            {
                storageConfig.ReportPath = DefaultValues.ReportPath;
            }

            return storageConfig;
        }

        /// <summary>
        /// Repairs a configuration loaded from disk. Storage and threshold get field-level checks,
        /// while the other sections are replaced only when they are entirely missing.
        /// </summary>
        private void ValidateValues()
        {
            this.configuration.Storage = ValidateStorage(this.configuration.Storage);
            ValidateThreshold();

            if (this.configuration.Event == null)
            {
                this.configuration.Event = RevertEvent(null);
            }

            if (this.configuration.General == null)
            {
                // A missing General section gets only the RevertGeneral defaults; RevertGraph is
                // not called here, so its display settings keep the values General's constructor
                // gives them.
                this.configuration.General = RevertGeneral(null);
            }

            if (this.configuration.Report == null)
            {
                this.configuration.Report = RevertReport(null);
            }

            if (this.configuration.ModuleConfigurationCollection != null)
            {
                foreach (ModuleConfiguration moduleConfiguration in this.configuration.ModuleConfigurationCollection)
                {
                    // Only module configurations that have no extended parameters get defaults;
                    // existing parameters are left untouched.
                    if (moduleConfiguration.ExtendedAcquisitionParameters == null)
                    {
                        moduleConfiguration.ExtendedAcquisitionParameters = RevertExtendedAcquisitionParameters(moduleConfiguration.ExtendedAcquisitionParameters);
                    }
                }
            }
        }

        private void ValidateThreshold()
        {
            Threshold thresholdConfig = this.configuration.Threshold;

            if (thresholdConfig == null)
            {
                // With no arguments, RevertThreshold returns a new Threshold whose list is empty.
                thresholdConfig = RevertThreshold(null, null);
                this.configuration.Threshold = thresholdConfig;
            }
            else
            {
                // When the loaded threshold does not mark its attenuation as dB per m, each fail
                // value is divided by 1000; for example, 0.35 becomes 0.00035.
                if (!thresholdConfig.FiberSectionAttenuationSupportsDBPerM)
                {
                    foreach (BasicThreshold basicThreshold in thresholdConfig.BasicThresholds)
                    {
                        basicThreshold.FiberSectionAttenuation.Fail = basicThreshold.FiberSectionAttenuation.Fail / 1000;
                    }
                }
            }
        }

        public void ApplyLinkOlmConfiguration(LinkOlmConfiguration linkOlmConfiguration)
        {
            // The trace manager receives the link OLM configuration before anything else, even
            // when no wavelengths are selected.
            Context.Get<TraceManagerService>().LinkOlmConfiguration = linkOlmConfiguration;

            // With no selected wavelengths, nothing in the module configuration changes and no
            // refresh happens.
            if (linkOlmConfiguration.SelectedWavelengths != null &&
                linkOlmConfiguration.SelectedWavelengths.Length > 0)
            {
                // The first selected wavelength is the one used to look up a channel.
                Double setWavelength = linkOlmConfiguration.SelectedWavelengths[0];

                // The channel branch runs when the selected port's selected wavelength uses
                // channels; otherwise the port and wavelength branch below runs.
                if (MainConfiguration.CurrentModuleConfiguration.SelectedPort != null &&
                    MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.IsChannelUsed)
                {
                    // Only these seven filter types lead to a channel selection; with any other
                    // type, this branch does nothing.
                    if (linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.Frq_25GHz ||
                        linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.Frq_50GHz ||
                        linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.Frq_100GHz ||
                        linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.Frq_200GHz ||
                        linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.Favorites ||
                        linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.All ||
                        linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.ITUChannels)
                    {
                        ChannelsManagerService channelsManager = Context.Get<ChannelsManagerService>();
                        if (channelsManager != null)
                        {
                            if (linkOlmConfiguration.SelectedChannelsFilterType == ChannelsFilterType.All)
                            {
                                // For All, the first compatible filter for the wavelength is
                                // chosen; if there are none, the manager keeps its previous filter
                                // type.
                                List<ChannelsFilterType> filterTypes = ChannelsManagerService.GetCompatibleFilters(MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo);
                                if (filterTypes != null && filterTypes.Count > 0)
                                {
                                    channelsManager.SelectedFilterType = filterTypes[0];
                                }
                            }
                            else
                            {
                                channelsManager.SelectedFilterType = linkOlmConfiguration.SelectedChannelsFilterType;
                            }
                            List<Channel> channels = channelsManager.GetCompatibleChannels(MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo, channelsManager.SelectedFilterType);
                            // The wavelength is activated and given the channel only when
                            // FindChannel returns a match for the first selected wavelength among
                            // the channels compatible with the current filter.
                            Channel channel = channelsManager.FindChannel(channels, setWavelength);
                            if (channel != null)
                            {
                                MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.IsActivated = true;
                                MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelengthInfo.SelectedChannel = channel;
                            }
                        }
                    }
                }
                else
                {
                    // Maps the link OLM port onto a PortMode; a port value that is not listed
                    // stays Unknown, which matches a port only if that port's mode is also
                    // Unknown.
                    PortMode pm = PortMode.Unknown;
                    if (linkOlmConfiguration.SelectedPort == LinkOlmConfiguration.Port.SM)
                    {
                        pm = PortMode.SingleMode;
                    }
                    else if (linkOlmConfiguration.SelectedPort == LinkOlmConfiguration.Port.SMLive)
                    {
                        pm = PortMode.SingleModeLive;
                    }
                    else if (linkOlmConfiguration.SelectedPort == LinkOlmConfiguration.Port.MM)
                    {
                        pm = PortMode.MultiMode;
                    }
                    else if (linkOlmConfiguration.SelectedPort == LinkOlmConfiguration.Port.SMPlusSMLive)
                    {
                        pm = PortMode.SingleModeAndSingleModeLive;
                    }

                    // The first port whose mode and fiber code both match becomes the selected
                    // port; if none matches, the previous selection is kept.
                    foreach (Port port in MainConfiguration.CurrentModuleConfiguration.Ports)
                    {
                        if (pm == port.PortMode && linkOlmConfiguration.SelectedFiberCode == port.FiberCode)
                        {
                            MainConfiguration.CurrentModuleConfiguration.SelectedPort = port;
                            break;
                        }
                    }

                    // Each wavelength of the selected port is activated only if it is in the
                    // selected list. For example, with a port offering 1310, 1550 and 1625 and a
                    // selection of 1550 and 1625, 1310 is switched off and the other two are
                    // switched on.
                    foreach (WavelengthInfo wavelengthInfo in MainConfiguration.CurrentModuleConfiguration.SelectedPort.Wavelengths)
                    {
                        bool isActivated = false;
                        foreach (Double wl in linkOlmConfiguration.SelectedWavelengths)
                        {
                            if (Wavelength.Equals(wl, wavelengthInfo.Wavelength))
                            {
                                isActivated = true;
                                if (Wavelength.Equals(wl, MainConfiguration.CurrentModuleConfiguration.SelectedPort.SelectedWavelength))
                                {
                                    setWavelength = wl;
                                }
                                break;
                            }
                        }
                        wavelengthInfo.IsActivated = isActivated;
                    }
                }

                // The refresh runs after either branch, so that the module configuration picks up
                // the new port, wavelength or channel.
                MainConfiguration.CurrentModuleConfiguration.RefreshConfiguration();
            }
        }
        /// <summary>
        /// The one file path used by load, save and delete: the application data folder combined
        /// with a fixed relative path.
        /// </summary>
        private static readonly string ConfigurationFilePath = System.IO.Path.Combine(EnvironmentHelper.GetLegacyAwareApplicationDataFolderPath(), @"Ralsanex\OTDR\OtdrExtension.cfgotdr");
        /// <summary>
        /// The product is fetched from Context only once, when the type is initialized, and
        /// RevertGraph reads its CS numbers.
        /// </summary>
        private static readonly SoftwareProduct product = Context.Get<ISoftwareProductService>().GetFirstProduct();

        #endregion ==== Private Methods ====================================================
    }
}
