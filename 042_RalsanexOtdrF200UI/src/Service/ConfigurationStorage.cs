/*
 * Loads, checks and saves the application's Main configuration as one serialized file under the
 * user's Personal folder, and supplies its factory defaults. LoadConfiguration reads the file and
 * falls back to DefaultValue.RevertAll(null) on any failure. When the read succeeds, it lets
 * ValidateValues fill missing sections from DefaultValue instead. SaveConfiguration writes a
 * temporary file beside the target and then swaps it in. DefaultValue keeps a static work context
 * set by its constructor, and RevertThreshold reads it. A DefaultValue must therefore exist before
 * LoadDefault, RevertAll, or ValidateValues with a null Threshold runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Otdr;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Kernos.Serialization;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Otdr.F200.UI.Service
{
    using File = System.IO.File;
    public class ConfigurationStorage : MarshalByRefObject
    {
        private IWorkContext mainContext;
        /// <summary>
        /// Null until LoadConfiguration, LoadDefault or the setter gives it a value, and cleared
        /// again at the start of each LoadConfiguration.
        /// </summary>
        private Ralsanex.Otdr.F200.UI.Configuration.Main configuration;
        private SerializeLight serializeLight = new SerializeLight();
        /// <summary>
        /// The main form caption is captured at construction and used as the title of the save
        /// warning box; a later change to the caption is not picked up.
        /// </summary>
        private string applicationTitle = string.Empty;
        
        /// <summary>
        /// Resolved once when the type is initialised, as the Personal folder joined with
        /// OTDR\Configuration\OtdrExtension.cfgotdr. SaveConfiguration derives its directory and
        /// temporary file from this path.
        /// </summary>
        private static string ConfigurationFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "OTDR\\Configuration\\OtdrExtension.cfgotdr");

        [CLSCompliant(false)]
        public ConfigurationStorage(IWorkContext mainContext)
        {
            if (mainContext == null)
            {
                throw new ArgumentNullException("mainContext");
            }
            this.mainContext = mainContext;
            // Looks up the main form service and reads the form's Text right away, so the main
            // form must already exist when this constructor runs.
            this.applicationTitle = this.mainContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;
        }

        public Ralsanex.Otdr.F200.UI.Configuration.Main MainConfiguration
        {
            get
            {
                return configuration;
            }

            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                configuration = value;
            }
        }

        public void LoadConfiguration()
        {
            // Clearing first sends a missing file, a failed read, a failed deserialize or a null
            // result into the LoadDefault branch below.
            configuration = null;
            if (File.Exists(ConfigurationFilePath))
            {
                try
                {
                    using (FileStream fs = new FileStream(ConfigurationFilePath, FileMode.Open, FileAccess.Read))
                    {
                        // The cast sits inside the try, so a file holding some other type is
                        // caught like a read error.
                        configuration = (Ralsanex.Otdr.F200.UI.Configuration.Main)serializeLight.Deserialize(fs);
                    }
                }
                catch
                {
                    // Every exception is swallowed here; the caller only sees that defaults were
                    // loaded.
                    configuration = null;
                }
            }

            if (configuration == null)
            {
                LoadDefault();
            }
            else
            {
                // A loaded file keeps its values; only absent sections and empty storage paths are
                // filled in.
                ValidateValues();
            }
        }

        public void LoadDefault()
        {
            // Passing null builds a brand-new Main, so an object handed out earlier by
            // MainConfiguration is no longer the current one.
            configuration = DefaultValue.RevertAll(null);
        }

        public void SaveConfiguration()
        {
            string directoryPath = Path.GetDirectoryName(ConfigurationFilePath);
            // The temporary file gets a GUID name in the target's own directory. A failure while
            // writing therefore leaves the existing configuration file untouched, and the later
            // Move stays within one folder.
            string savePath = Path.Combine(directoryPath, Guid.NewGuid().ToString());

            try
            {
                // The directory is created on the first save, since LoadConfiguration only reads.
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                using (FileStream fs = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    serializeLight.Serialize(fs, configuration);
                }

                // File.Move throws if the target exists, so the old file is removed first.
                // File.Delete does nothing when the file is absent, which covers the first save.
                File.Delete(ConfigurationFilePath);
                File.Move(savePath, ConfigurationFilePath);
            }
            catch (IOException)
            {
                // Any IOException, not only a full disk, shows this warning and is not rethrown.
                // Other exception types propagate after the finally block.
                MessageBox.ShowWithKeypadNavigation(Resources.NotEnoughDiskSpace, applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // After a successful Move the temporary name no longer exists, so this only
                // removes a leftover from a failed save.
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
            }
        }

        /// <summary>
        /// Requires configuration to be non-null. Storage is checked path by path, while Threshold,
        /// Event and General are replaced whole only when null. Values inside a present section are
        /// not range-checked.
        /// </summary>
        public void ValidateValues()
        {
            configuration.Storage = DefaultValue.ValidateStorage(configuration.Storage);
            if (configuration.Threshold == null)
            {
                configuration.Threshold = DefaultValue.RevertThreshold();
            }
            if (configuration.Event == null)
            {
                configuration.Event = DefaultValue.RevertEvent();
            }
            if (configuration.General == null)
            {
                configuration.General = DefaultValue.RevertGeneral();
            }
        }
    }

    /// <summary>
    /// Factory defaults and range limits for the configuration. The static Revert methods each
    /// build a fresh section from the constants below, while ValidateStorage repairs a storage
    /// section in place.
    /// </summary>
    [CLSCompliant(false)]
    public class DefaultValue : MarshalByRefObject
    {
        internal const bool IncludeSpanEndLoss = true;
        internal const bool IncludeSpanStartLoss = true;
        internal const bool KeepSpanEnd = true;
        internal const bool KeepSpanStart = true;
        internal const bool ReflectiveEndOfFiberDetection = true;
        internal const bool ShowFiberSection = true;
        internal const bool ShowInjectionLevel = true;
        internal const bool ShowCommentToolTip = false;

        /// <summary>
        /// Default fail levels that CreateThreshold uses. Each lies inside its Min/Max pair below:
        /// reflectance -40 lies between -80 and 0, for example, and span ORL 15 sits exactly at its
        /// minimum.
        /// </summary>
        internal const double ThresholdConnectorLoss = 1.0;
        internal const double ThresholdFiberSectionAttenuationDbKm = 0.4;
        /// <summary>
        /// Per-meter form of the per-kilometer value above, 0.4 / 1000 = 0.0004; CreateThreshold
        /// uses this one.
        /// </summary>
        internal const double ThresholdFiberSectionAttenuationDbM = 0.0004;
        internal const double ThresholdReflectance = -40.0;
        internal const double ThresholdSpanLength = 0.0;
        internal const double ThresholdSpanLoss = 45.0;
        internal const double ThresholdSpanOrl = 15.0;
        internal const double ThresholdSpliceLoss = 1.0;

        internal const double MinThresholdConnectorLoss = 0.015;
        internal const double MinThresholdFiberSectionAttenuation = 0.0;
        internal const double MinThresholdReflectance = -80.0;
        internal const double MinThresholdSpanLength = 0.0;
        internal const double MinThresholdSpanLoss = 0.0;
        internal const double MinThresholdSpanOrl = 15.0;
        internal const double MinThresholdSpliceLoss = 0.015;
        internal const double MinInjectionLevel = 0.0;
        internal const double MaxThresholdConnectorLoss = 5.0;
        internal const double MaxThresholdFiberSectionAttenuation = 5.0;
        internal const double MaxThresholdReflectance = 0.0;
        internal const double MaxThresholdSpanLength = 300000.0;
        internal const double MaxThresholdSpanLoss = 45.0;
        internal const double MaxThresholdSpanOrl = 40.0;
        internal const double MaxThresholdSpliceLoss = 5.0;
        internal const double MaxInjectionLevel = 64.0;

        /// <summary>
        /// All four default folders are the user's Personal folder, resolved once at type
        /// initialisation.
        /// </summary>
        internal static readonly string BidirectionalPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        internal static readonly string UnidirectionalAPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        internal static readonly string UnidirectionalBPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        internal static readonly string ReportPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// RevertThreshold creates an entry for each of these eight wavelengths on every call.
        /// </summary>
        internal static readonly int[] ThresholdWavelengths = new int[] { 1310, 1383, 1390, 1410, 1490, 1550, 1625, 1650 };

        /// <summary>
        /// Each single default matches the first entry of its list of choices: km, PulseWidth.Time
        /// and TraceDisplayMode.Complete.
        /// </summary>
        internal const Ralsanex.Kernos.Unit UnitDistance = Ralsanex.Kernos.Unit.km;
        internal static readonly List<Ralsanex.Kernos.Unit> UnitDistances = new List<Ralsanex.Kernos.Unit>(new Ralsanex.Kernos.Unit[] { Ralsanex.Kernos.Unit.km, Ralsanex.Kernos.Unit.ft, Ralsanex.Kernos.Unit.mi });
        internal const Ralsanex.Otdr.F200.UI.Configuration.PulseWidth PulseWidth = Ralsanex.Otdr.F200.UI.Configuration.PulseWidth.Time;
        internal static readonly List<Ralsanex.Otdr.F200.UI.Configuration.PulseWidth> PulseWidths = new List<Ralsanex.Otdr.F200.UI.Configuration.PulseWidth>(new Ralsanex.Otdr.F200.UI.Configuration.PulseWidth[] { Ralsanex.Otdr.F200.UI.Configuration.PulseWidth.Time, Ralsanex.Otdr.F200.UI.Configuration.PulseWidth.Distance });
        internal static readonly List<Ralsanex.Otdr.F200.UI.Configuration.TraceDisplayMode> TraceDisplayModes = new List<Ralsanex.Otdr.F200.UI.Configuration.TraceDisplayMode>(new Ralsanex.Otdr.F200.UI.Configuration.TraceDisplayMode[] { Ralsanex.Otdr.F200.UI.Configuration.TraceDisplayMode.Complete, Ralsanex.Otdr.F200.UI.Configuration.TraceDisplayMode.Span });
        internal const Ralsanex.Otdr.F200.UI.Configuration.TraceDisplayMode TraceDisplayMode = Ralsanex.Otdr.F200.UI.Configuration.TraceDisplayMode.Complete;

        internal const bool Gridlines = true;
        internal const bool InvertedColors = false;

        /// <summary>
        /// Static, so each new DefaultValue replaces the context for all callers. It stays null
        /// until the first constructor call.
        /// </summary>
        private static IWorkContext MainContext;

        public DefaultValue(IWorkContext mainContext)
        {
            if (mainContext == null)
            {
                throw new ArgumentNullException("mainContext");
            }
            MainContext = mainContext;
        }

        /// <summary>
        /// Resets the configuration held by the ConfigurationStorage service. When that
        /// configuration exists, its four sections are overwritten in place and the same object is
        /// returned. When it is null, a new Main is returned but not stored in the service.
        /// </summary>
        public Ralsanex.Otdr.F200.UI.Configuration.Main RevertAll()
        {
            Ralsanex.Otdr.F200.UI.Configuration.Main configuration = MainContext.Services.GetService<ConfigurationStorage>(Name.ConfigurationStorage).MainConfiguration;

            return RevertAll(configuration);
        }

        public static Ralsanex.Otdr.F200.UI.Configuration.Main RevertAll(Ralsanex.Otdr.F200.UI.Configuration.Main mainConfiguration)
        {
            if (mainConfiguration == null)
            {
                mainConfiguration = new Ralsanex.Otdr.F200.UI.Configuration.Main();
            }

            // Each section is replaced by a new object rather than edited, so references to the
            // old sections keep the old values.
            mainConfiguration.Storage = RevertStorage();
            mainConfiguration.Threshold = RevertThreshold();
            mainConfiguration.Event = RevertEvent();
            mainConfiguration.General = RevertGeneral();
            return mainConfiguration;
        }

        public static Ralsanex.Otdr.F200.UI.Configuration.Storage RevertStorage()
        {
            Ralsanex.Otdr.F200.UI.Configuration.Storage storage = new Ralsanex.Otdr.F200.UI.Configuration.Storage();
            storage.BidirectionalPath = BidirectionalPath;
            storage.UnidirectionalAPath = UnidirectionalAPath;
            storage.UnidirectionalBPath = UnidirectionalBPath;
            storage.ReportPath = ReportPath;
            return storage;
        }

        /// <summary>
        /// Null yields a fresh default section. Otherwise the same object is repaired in place:
        /// each null or empty path becomes the Personal folder, and non-empty paths are kept
        /// without any check.
        /// </summary>
        public static Ralsanex.Otdr.F200.UI.Configuration.Storage ValidateStorage(Ralsanex.Otdr.F200.UI.Configuration.Storage storage)
        {
            if (storage == null)
            {
                return RevertStorage();
            }
            if (string.IsNullOrEmpty(storage.BidirectionalPath))
            {
                storage.BidirectionalPath = BidirectionalPath;
            }
            if (string.IsNullOrEmpty(storage.UnidirectionalAPath))
            {
                storage.UnidirectionalAPath = UnidirectionalAPath;
            }
            if (string.IsNullOrEmpty(storage.UnidirectionalBPath))
            {
                storage.UnidirectionalBPath = UnidirectionalBPath;
            }
            if (string.IsNullOrEmpty(storage.ReportPath))
            {
                storage.ReportPath = ReportPath;
            }
            return storage;
        }

        /// <summary>
        /// Example: if FindByWavelength matches one of an active trace's two wavelengths to a
        /// listed entry, only the other is added, giving nine entries. Without a TraceManager or an
        /// active trace file, the result is the eight listed entries.
        /// </summary>
        public static Ralsanex.Otdr.F200.UI.Configuration.Threshold RevertThreshold()
        {
            Ralsanex.Otdr.F200.UI.Configuration.Threshold threshold = new Ralsanex.Otdr.F200.UI.Configuration.Threshold();
            // One template holding all default fail values is built once, and its NaN wavelength
            // is replaced before each clone is stored.
            Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold = CreateThreshold(double.NaN, FiberCode.SingleMode);
            foreach (int wavelength in ThresholdWavelengths)
            {
                // The eight listed wavelengths are written to NominalWavelength, whose setter also
                // sets Wavelength in meters.
                basicThreshold.NominalWavelength = wavelength;
                // A clone is stored each time while the template itself is reused for the next
                // wavelength.
                threshold.BasicThresholds.Add(basicThreshold.Clone() as Ralsanex.Otdr.Threshold.BasicThreshold);
            }

            // Reads the static MainContext, which only the DefaultValue constructor sets.
            TraceManager traceManager = MainContext.Services.GetService<TraceManager>(Name.TraceManager);
            if (traceManager != null)
            {
                if (traceManager.ActiveTraceFile != null)
                {
                    foreach (double item in traceManager.ActiveTraceFile.Wavelengths)
                    {
                        double wavelength = (double)item;
                        // The lookup runs against the list as it grows, so a wavelength repeated
                        // in the trace file is added only once.
                        if (threshold.BasicThresholds.FindByWavelength(wavelength) == null)
                        {
                            // The 1650 left in NominalWavelength by the loop above is cleared, so the
                            // entry is read by its exact trace wavelength.
                            basicThreshold.NominalWavelength = 0;
                            basicThreshold.Wavelength = wavelength;
                            threshold.BasicThresholds.Add(basicThreshold.Clone() as Ralsanex.Otdr.Threshold.BasicThreshold);
                        }
                    }
                }
            }
            // Sorting after the appends places the trace entries among the listed ones by the
            // collection's own ordering, instead of leaving them last.
            threshold.BasicThresholds.Sort();
            return threshold;
        }

        /// <summary>
        /// One ThresholdValue template with Applicable true is reused. Each property receives a
        /// clone taken right after its Fail level is set, so the seven values differ only in Fail.
        /// Fiber section attenuation takes the per-meter default.
        /// </summary>
        public static Ralsanex.Otdr.Threshold.BasicThreshold CreateThreshold(double wavelength, Kernos.Optical.FiberCode fiberCode)
        {
            Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold = new Ralsanex.Otdr.Threshold.BasicThreshold();
            basicThreshold.FiberCode = fiberCode;
            basicThreshold.Wavelength = wavelength;
            Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue = new Ralsanex.Kernos.Threshold.ThresholdValue();
            thresholdValue.Applicable = true;
            thresholdValue.Fail = ThresholdConnectorLoss;
            basicThreshold.ConnectorLoss = thresholdValue.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            thresholdValue.Fail = ThresholdFiberSectionAttenuationDbM;
            basicThreshold.FiberSectionAttenuation = thresholdValue.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            thresholdValue.Fail = ThresholdReflectance;
            basicThreshold.Reflectance = thresholdValue.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            thresholdValue.Fail = ThresholdSpanLength;
            basicThreshold.SpanLength = thresholdValue.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            thresholdValue.Fail = ThresholdSpanLoss;
            basicThreshold.SpanLoss = thresholdValue.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            thresholdValue.Fail = ThresholdSpanOrl;
            basicThreshold.SpanOrl = thresholdValue.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            thresholdValue.Fail = ThresholdSpliceLoss;
            basicThreshold.SpliceLoss = thresholdValue.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
            return basicThreshold;
        }

        /// <summary>
        /// Returns a new section in which every flag is true except ShowCommentToolTip, which is
        /// false.
        /// </summary>
        public static Ralsanex.Otdr.F200.UI.Configuration.Event RevertEvent()
        {
            Ralsanex.Otdr.F200.UI.Configuration.Event eventConfig = new Ralsanex.Otdr.F200.UI.Configuration.Event();
            eventConfig.IncludeSpanEndLoss = IncludeSpanEndLoss;
            eventConfig.IncludeSpanStartLoss = IncludeSpanStartLoss;
            eventConfig.KeepSpanEnd = KeepSpanEnd;
            eventConfig.KeepSpanStart = KeepSpanStart;
            eventConfig.ReflectiveEndOfFiberDetection = ReflectiveEndOfFiberDetection;
            eventConfig.ShowFiberSections = ShowFiberSection;
            eventConfig.ShowInjectionLevel = ShowInjectionLevel;
            eventConfig.ShowCommentToolTip = ShowCommentToolTip;
            return eventConfig;
        }

        /// <summary>
        /// Returns a new section with distance in km, pulse width as Time, gridlines on, inverted
        /// colors off and the complete trace display.
        /// </summary>
        public static Ralsanex.Otdr.F200.UI.Configuration.General RevertGeneral()
        {
            Ralsanex.Otdr.F200.UI.Configuration.General general = new Ralsanex.Otdr.F200.UI.Configuration.General();
            general.UnitDistance = UnitDistance;
            general.PulseWidth = PulseWidth;
            general.Gridlines = Gridlines;
            general.InvertedColors = InvertedColors;
            general.TraceDisplayMode = TraceDisplayMode;
            return general;
        }
    }
}
