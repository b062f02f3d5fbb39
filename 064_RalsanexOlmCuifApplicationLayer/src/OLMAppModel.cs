/*
 * Holds the OLM test setup being edited: splitter ratios, IOR, backscatter, custom identifiers,
 * OTDR thresholds and link length limits. Beside these it keeps a set of defaults that are built
 * from an embedded setup resource the first time DefaultOlmData is read. SaveSetup copies each
 * edited value into the first measurement of olmData, merges power meter thresholds from the plug
 * service, writes the data as XML under the common application data folder and then persists the
 * preference identifiers. The save steps read the olmData field directly, not the lazy getter, so
 * OlmData must be assigned before SaveSetup runs. The path helpers resolve folders from the
 * application settings and fall back to an iOLM folder under Personal, or the desktop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Constants = Ralsanex.Olm.Cuif.ApplicationLayer.Constants;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Mutable setup model that the UI binds to; most properties are plain pass-throughs to the
    /// fields below, and the work happens in the private save and default-building methods.
    /// </summary>
    public class OLMAppModel : IAppModel
    {
        /// <summary>
        /// Index of the measurement whose custom ID list is read when OlmData is assigned; the save
        /// methods write to measurement 0 with a literal index, which is the same slot.
        /// </summary>
        private const int MEASUREMENT_INDEX = 0;
        /// <summary>
        /// Warning level given to both power limits of each power meter threshold created by
        /// getBasicPMThreshold; NaN leaves the warning level without a number.
        /// </summary>
        private const double pmWarning = double.NaN;
        /// <summary>
        /// Id strings stamped on the minimum and maximum power ThresholdValue objects built for new
        /// power meter thresholds.
        /// </summary>
        private const string pmMinPowerID = "Minimum Power";
        private const string pmMaxPowerID = "Maximum Power";
        /// <summary>
        /// Upper bound on identifiers taken from a loaded file; getCustomIDConfigurationList stops
        /// reading once this many have been collected.
        /// </summary>
        private const int IDENTIFIERS_COUNT = 5;
        #region Private Members
        /// <summary>
        /// Setup being edited and later saved; replaced through the OlmData setter, and written
        /// into by every save method during SaveSetup.
        /// </summary>
        private OlmData olmData;
        /// <summary>
        /// Setup parsed from the embedded DefaultSetup resource; null until the DefaultOlmData
        /// getter runs for the first time.
        /// </summary>
        private OlmData defaultOlmData;
        private double ior;
        private double backScatter;
        /// <summary>
        /// Edited ratios for up to three cascaded splitter stages; ENone marks a stage as absent,
        /// and saveSplitterRatios only looks at a stage when all earlier stages are present.
        /// </summary>
        private SplitterRatio stage1SplitterRatio;
        private SplitterRatio stage2SplitterRatio;
        private SplitterRatio stage3SplitterRatio;
        /// <summary>
        /// Filled by setDefaultData when the default setup loads; before that they hold the enum's
        /// zero value, ETwo.
        /// </summary>
        private SplitterRatio defaultStage1SplitterRatio;
        private SplitterRatio defaultStage2SplitterRatio;
        private SplitterRatio defaultStage3SplitterRatio;
        /// <summary>
        /// Identifiers shown for editing; reloaded from the file whenever OlmData is assigned a
        /// setup that has measurements.
        /// </summary>
        private List<CustomIdentifier> customIdentifiers;
        private List<CustomIdentifier> defaultCustomIdentfiers;
        /// <summary>
        /// OTDR thresholds keyed by wavelength text; saveThresholds matches these keys against
        /// OtdrFormatter output, so keys must use that same format to update an existing entry
        /// instead of adding one.
        /// </summary>
        private Dictionary<String, BasicThreshold> thresholds;
        /// <summary>
        /// Wavelength strings copied from the instrument manager at construction;
        /// setDefaultThresholds creates one default threshold per entry.
        /// </summary>
        private List<string> supportedWavelengths;
        private IAppPreferenceModel olmAppPreferenceModel;
        private IWorkContext workContext;
        public static string InstrumentAddress;
        #endregion

        #region Properties
        /// <summary>
        /// Gets supported Wavelengths
        /// </summary>
        public List<string> SupportedWavelengths
        {
            get
            {
                return supportedWavelengths;
            }
        }
        /// <summary>
        /// Get Default wavelength thresholds
        /// </summary>
        public Dictionary<string, BasicThreshold> DefaultThreshold
        {
            get
            {
                // Null until DefaultOlmData has been read once, because setDefaultThresholds is
                // what creates this dictionary.
                return defaultThreshold;
            }
        }
        /// <summary>
        /// Gets/Sets the thresholds
        /// </summary>
        public Dictionary<String, BasicThreshold> Thresholds
        {
            get
            {
                return thresholds;
            }
            set
            {
                thresholds = value;
            }
        }
        /// <summary>
        /// Gets default OLM measurements
        /// </summary>
        public OlmData DefaultOlmData
        {
            get
            {
                // Lazy load: the resource is parsed only once, and the default thresholds,
                // splitters and identifiers are built right after it, so reading this property is
                // what makes the other Default* properties non-null.
                if (defaultOlmData == null)
                {
                    using (var defaultSetup = new MemoryStream(Properties.Resources.DefaultSetup))
                    {
                        defaultOlmData = OlmStorage.Load(defaultSetup);
                        // Must run after defaultOlmData is assigned, because every default it
                        // builds reads values from defaultOlmData.OlmMeasures[0].
                        setDefaultData();
                    }
                }
                return defaultOlmData;
            }
        }
        /// <summary>
        /// Gets/Sets 1st stage SpliterRatio
        /// </summary>
        public SplitterRatio Stage1SplitterRatio { get { return this.stage1SplitterRatio; } set { this.stage1SplitterRatio = value; } }
        /// <summary>
        /// Gets/Sets 2nd stage SpliterRatio
        /// </summary>
        public SplitterRatio Stage2SplitterRatio { get { return this.stage2SplitterRatio; } set { this.stage2SplitterRatio = value; } }
        /// <summary>
        /// Gets/Sets 3rd stage SpliterRatio
        /// </summary>
        public SplitterRatio Stage3SplitterRatio { get { return this.stage3SplitterRatio; } set { this.stage3SplitterRatio = value; } }

        /// <summary>
        /// Gets/Sets 1st stage Default SpliterRatio
        /// </summary>
        public SplitterRatio DefaultStage1SplitterRatio { get { return defaultStage1SplitterRatio; } set { defaultStage1SplitterRatio = value; } }
        /// <summary>
        /// Gets/Sets 2nd stage Default SpliterRatio
        /// </summary>
        public SplitterRatio DefaultStage2SplitterRatio { get { return defaultStage2SplitterRatio; } set { defaultStage2SplitterRatio = value; } }
        /// <summary>
        /// Gets/Sets 3rd stage Default SpliterRatio
        /// </summary>
        public SplitterRatio DefaultStage3SplitterRatio { get { return defaultStage3SplitterRatio; } set { defaultStage3SplitterRatio = value; } }

        /// <summary>
        /// Gets/Sets Back Scatter
        /// </summary>
        public double BackScatter { get { return this.backScatter; } set { this.backScatter = value; } }

        /// <summary>
        /// Gets/Sets IOR
        /// </summary>
        public double IOR { get { return this.ior; } set { this.ior = value; } }

        /// <summary>
        /// Gets/Sets Custom Identifiers
        /// </summary>
        public List<CustomIdentifier> CustomIdentifiers
        {
            get
            {
                return customIdentifiers;
            }
            set
            {
                customIdentifiers = value;
            }
        }

        /// <summary>
        /// Gets the default custom identifiers
        /// </summary>
        public List<CustomIdentifier> DefaultCustomIdentfiers
        {
            get { return defaultCustomIdentfiers; }
            set
            {
                defaultCustomIdentfiers = value;
            }
        }

        /// <summary>
        /// Gets/Sets the OlmData
        /// </summary>
        public OlmData OlmData
        {
            get
            {
                // Returns an empty OlmData rather than null on first read; this only affects
                // callers of the property, since the save methods use the field.
                if (olmData == null)
                    olmData = new OlmData();

                return olmData;
            }
            set
            {
                olmData = value;
                // Only a setup with at least one measurement replaces the identifier list;
                // assigning null or a setup with no measurements keeps the previous identifiers.
                if (olmData != null && olmData.OlmMeasures.Count > 0)
                {
                    customIdentifiers = getCustomIDConfigurationList(olmData.OlmMeasures[MEASUREMENT_INDEX].CustomIDConfigurationList);
                }
            }
        }
        /// <summary>
        /// Gets/Sets Minimum Link Length
        /// </summary>
        public Ralsanex.Kernos.Threshold.ThresholdValue LinkLengthMin
        {
            get
            {
                // Created on first read, so callers always get an object to fill in; the same
                // applies to LinkLengthMax.
                if (this.linkLengthMin == null)
                    this.linkLengthMin = new Ralsanex.Kernos.Threshold.ThresholdValue();
                return this.linkLengthMin;
            }
            set
            {
                this.linkLengthMin = value;
            }
        }

        /// <summary>
        /// Gets/Sets Maximum Link Length
        /// </summary>
        public Ralsanex.Kernos.Threshold.ThresholdValue LinkLengthMax
        {
            get
            {
                if (this.linkLengthMax == null)
                    this.linkLengthMax = new Ralsanex.Kernos.Threshold.ThresholdValue();
                return this.linkLengthMax;
            }
            set
            {
                this.linkLengthMax = value;
            }
        }
        /// <summary>
        /// Gets min default link length
        /// </summary>
        public ThresholdValue DefaultLinkLengthMin
        {
            get
            {
                return
                  defaultLinkLengthMin;
            }
            set
            {
                defaultLinkLengthMin = value;
            }
        }
        /// <summary>
        /// Gets max default link length
        /// </summary>
        public ThresholdValue DefaultLinkLengthMax
        {
            get
            {
                return
                  defaultLinkLengthMax;
            }
            set
            {
                defaultLinkLengthMax = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Snapshots the instrument's supported wavelength values once; later changes in the
        /// instrument manager are not seen by this model.
        /// </summary>
        public OLMAppModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            IInstrumentManager instrumentManager = workContext.Services.GetService<IInstrumentManager>();
            supportedWavelengths = new List<string>();
            foreach (String EachWavelength in instrumentManager.SupportedWavelengths.Values)
            {
                supportedWavelengths.Add(EachWavelength);
            }
            // Starts with no thresholds and no identifiers; they are filled by the caller or by
            // assigning OlmData.
            initializeData();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Method to Initialize Basic Data
        /// </summary>
        private void initializeData()
        {
            thresholds = new Dictionary<string, BasicThreshold>();
            customIdentifiers = new List<CustomIdentifier>();
        }


        /// <summary>
        /// Method to get custom ID config list
        /// </summary>
        /// <param name="customIDConfigurationCollection"></param>
        /// <returns></returns>
        private static List<CustomIdentifier> getCustomIDConfigurationList(CustomIDConfigurationCollection customIDConfigurationCollection)
        {
            CustomIdentifier customIdentifier;
            List<CustomIdentifier> returnValue = new List<CustomIdentifier>();
            // Converts each stored configuration field by field into the editable identifier type.
            foreach (CustomIDConfiguration customIDConfiguration in customIDConfigurationCollection)
            {
                customIdentifier = new CustomIdentifier();
                customIdentifier.IdentifierName = customIDConfiguration.Name;
                customIdentifier.AutoIncrement = customIDConfiguration.AutoIncrement;
                customIdentifier.IdentifierLevel = customIDConfiguration.Level;
                customIdentifier.Start = customIDConfiguration.IncrementStart;
                customIdentifier.Stop = customIDConfiguration.IncrementStop;
                customIdentifier.Step = customIDConfiguration.IncrementStep;
                returnValue.Add(customIdentifier);
                // Caps the list at IDENTIFIERS_COUNT: with seven entries in the file, only the
                // first five read are kept, and the rest are dropped before sorting.
                if (returnValue.Count == IDENTIFIERS_COUNT)
                    break;
            }
            // Sorting uses the default comparer of CustomIdentifier, so the displayed order comes
            // from that type and not from the order in the file.
            returnValue.Sort();
            return returnValue;
        }
        /// <summary>
        /// Method to Save Thresholds
        /// </summary>
        private void saveThresholds()
        {
            BasicThreshold basicThreshold = null;
            Dictionary<int, BasicThreshold> existingThresholds = new Dictionary<int, BasicThreshold>();
            List<string> newThresholds = new List<string>();
            // Two-pass merge into the file's OTDR thresholds. Wavelengths already in the file are
            // recorded as index-to-threshold pairs, and the others are queued. Only afterwards is
            // the collection changed, so it stays untouched while it is being enumerated. Example:
            // the file has 1310 and 1550 and the dictionary has 1310 and 1625; 1310 is replaced at
            // its index, 1550 is kept, and 1625 is appended.
            foreach (string wl in thresholds.Keys)
            {
                //If thresholds common to supported wavelengths and wavelengths other than configured wavelengths if that is already present in the file
                if (isWavelengthPresentInFile(wl, olmData.OlmMeasures[0].Thresholds.Otdr))
                {
                    // Finds the index of the first file entry whose formatted wavelength matches
                    // the key; if a wavelength occurs more than once in the file, only its first
                    // occurrence is replaced.
                    foreach (BasicThreshold thr in olmData.OlmMeasures[0].Thresholds.Otdr)
                    {
                        if (OtdrFormatter.CurrentFormatter.FormatWavelength(thr.Wavelength) == wl)
                        {
                            thresholds.TryGetValue(wl, out basicThreshold);
                            existingThresholds.Add(olmData.OlmMeasures[0].Thresholds.Otdr.IndexOf(thr), basicThreshold);
                            break;
                        }
                    }
                    // Skips the else branch, so a wavelength that is already in the file is never
                    // also queued for appending.
                    continue;
                }
                //If not present in file then store the wavelengths to add later in the file
                else
                    newThresholds.Add(wl);
            }
            //Update the threshold values for existing wavelengths in file
            BasicThreshold thr1;
            // Replaces each matched entry in place, which keeps the position of every file
            // threshold.
            foreach (int key in existingThresholds.Keys)
            {
                existingThresholds.TryGetValue(key, out thr1);
                olmData.OlmMeasures[0].Thresholds.Otdr[key] = thr1;
            }
            //Add new wavelengths to file
            foreach (string nw in newThresholds)
            {
                // Appends the thresholds whose wavelength was not in the file, in the dictionary's
                // enumeration order.
                thresholds.TryGetValue(nw, out basicThreshold);
                olmData.OlmMeasures[0].Thresholds.Otdr.Add(basicThreshold);
            }

            
        }
        /// <summary>
        /// Method to check is wavelength already present in file
        /// </summary>
        /// <param name="currentWavelength"></param>
        /// <param name="basicThresholdCollection"></param>
        /// <returns></returns>
        private static bool isWavelengthPresentInFile(string currentWavelength, BasicThresholdCollection basicThresholdCollection)
        {
            // Scans the whole collection with no early exit; the result is true if any entry
            // formats to the same text as currentWavelength.
            bool isPresentInFile = false;
            foreach (BasicThreshold thr in basicThresholdCollection)
            {
                if (OtdrFormatter.CurrentFormatter.FormatWavelength(thr.Wavelength) == currentWavelength)
                {
                    isPresentInFile = true;
                }
            }
            return isPresentInFile;
        }
        /// <summary>
        /// Method to set the default data
        /// </summary>
        private void setDefaultData()
        {
            //Thresholds
            setDefaultThresholds();
            //Splitters
            defaultStage1SplitterRatio = SplitterRatio.EUnknown;
            // The default setup has one splitter stage of unknown ratio and no second or third
            // stage; on save, an EUnknown stage still becomes a coupler, with ratio 0.
            defaultStage2SplitterRatio = SplitterRatio.ENone;
            defaultStage3SplitterRatio = SplitterRatio.ENone;

            // Runs after the thresholds, but it only reads defaultOlmData, so the relative order
            // of these calls does not matter.
            setDefaultCustomIdentifiers();
        }
        /// <summary>
        /// Method to get setpoint data set as default
        /// </summary>
        private void setDefaultThresholds()
        {
            // Rebuilt from scratch on each call, so it only has keys for wavelengths in
            // supportedWavelengths.
            defaultThreshold = new Dictionary<string, BasicThreshold>();
            BasicThreshold basicThreshold;
            foreach (var wl in supportedWavelengths)
            {
                basicThreshold = new BasicThreshold();
                // Every wavelength gets copies of the loss, reflectance, ORL and span-loss limits
                // of the first OTDR threshold in the default setup; the default file's
                // per-wavelength differences beyond entry 0 are not used.
                basicThreshold.SpliceLoss = defaultOlmData.OlmMeasures[0].Thresholds.Otdr[0].SpliceLoss;
                basicThreshold.ConnectorLoss = defaultOlmData.OlmMeasures[0].Thresholds.Otdr[0].ConnectorLoss;
                basicThreshold.Reflectance = defaultOlmData.OlmMeasures[0].Thresholds.Otdr[0].Reflectance;
                basicThreshold.SplitterTypes = defaultOlmData.OlmMeasures[0].Thresholds.Otdr[0].SplitterTypes;
                basicThreshold.SpanOrl = defaultOlmData.OlmMeasures[0].Thresholds.Otdr[0].SpanOrl;
                basicThreshold.MinimumSpanLoss = defaultOlmData.OlmMeasures[0].Thresholds.Otdr[0].MinimumSpanLoss;
                basicThreshold.MaximumSpanLoss = defaultOlmData.OlmMeasures[0].Thresholds.Otdr[0].MaximumSpanLoss;
                basicThreshold.Wavelength = Ralsanex.Kernos.Convert.ToUnit(System.Convert.ToDouble(wl), Unit.um, Unit.nm);
                defaultThreshold.Add(wl, basicThreshold);
            }
            // Only the Fail level is copied from the default setup, and Applicable is forced to
            // true, so default link length limits are always active.
            defaultLinkLengthMin = new ThresholdValue();
            defaultLinkLengthMin.Fail = defaultOlmData.OlmMeasures[0].Thresholds.MinimumLinkLength.Fail;
            defaultLinkLengthMin.Applicable = true;
            defaultLinkLengthMax = new ThresholdValue();
            defaultLinkLengthMax.Fail = defaultOlmData.OlmMeasures[0].Thresholds.MaximumLinkLength.Fail;
            defaultLinkLengthMax.Applicable = true;
        }
        /// <summary>
        /// Method to convert split ratio to corresponding int value
        /// </summary>
        /// <param name="splitterRatio"></param>
        /// <returns></returns>
        private static int convertRatio(SplitterRatio splitterRatio)
        {
            // Maps an enum value to a port count, for example EThirtyTwo to 32. EUnknown, and
            // ENone, which has no case, both give 0.
            var ratio = 0;
            switch (splitterRatio)
            {
                case SplitterRatio.ETwo:
                    ratio = 2;
                    break;
                case SplitterRatio.EFour:
                    ratio = 4;
                    break;
                case SplitterRatio.EEight:
                    ratio = 8;
                    break;
                case SplitterRatio.ESixteen:
                    ratio = 16;
                    break;
                case SplitterRatio.EThirtyTwo:
                    ratio = 32;
                    break;
                case SplitterRatio.ESixtyFour:
                    ratio = 64;
                    break;
                case SplitterRatio.EOneTwentyEight:
                    ratio = 128;
                    break;
                case SplitterRatio.EUnknown:
                    ratio = 0;
                    break;
            }
            return ratio;
        }
        /// <summary>
        /// Method to set default custom identifiers
        /// </summary>
        private void setDefaultCustomIdentifiers()
        {
            // Copies every identifier in the default setup, with no IDENTIFIERS_COUNT cap, and
            // then adds fixed placeholders.
            defaultCustomIdentfiers = new List<CustomIdentifier>();
            CustomIdentifier customIdentifier;
            foreach (CustomIDConfiguration customIDConfiguration in defaultOlmData.OlmMeasures[0].CustomIDConfigurationList)
            {
                customIdentifier = new CustomIdentifier();
                customIdentifier.IdentifierName = customIDConfiguration.Name;
                customIdentifier.IdentifierLevel = customIDConfiguration.Level;
                customIdentifier.Start = customIDConfiguration.IncrementStart;
                customIdentifier.Stop = customIDConfiguration.IncrementStop;
                customIdentifier.Step = customIDConfiguration.IncrementStep;
                customIdentifier.AutoIncrement = customIDConfiguration.AutoIncrement;
                defaultCustomIdentfiers.Add(customIdentifier);
            }
            // Adds placeholder identifiers at levels 3 and 4, named PREFERENCE_IDENTIFIER_DEFAULT,
            // with start, stop and step set to -1 and auto-increment off; saveCustomIdentifiers
            // filters out entries with this name.
            for (int i = 3; i < 5; i++)
            {
                customIdentifier = new CustomIdentifier();
                customIdentifier.IdentifierName = Constants.PREFERENCE_IDENTIFIER_DEFAULT;
                customIdentifier.Start = -1;
                customIdentifier.Stop = -1;
                customIdentifier.Step = -1;
                customIdentifier.AutoIncrement = false;
                customIdentifier.IdentifierLevel = i;
                defaultCustomIdentfiers.Add(customIdentifier);
            }
        }
        /// <summary>
        /// Method to save customized identifiers
        /// </summary>
        private void saveCustomIdentifiers()
        {
            var customIDConfigurationCollection = new CustomIDConfigurationCollection();
            CustomIDConfiguration customIDConfiguration;
            foreach (CustomIdentifier customIdentifier in customIdentifiers)
            {
                // The name comparison ignores case through ToUpper, so placeholder identifiers are
                // never written to the file, whatever their casing.
                if (customIdentifier.IdentifierName.ToUpper() != Constants.PREFERENCE_IDENTIFIER_DEFAULT.ToUpper())
                {
                    customIDConfiguration = new CustomIDConfiguration();
                    customIDConfiguration.Name = customIdentifier.IdentifierName;
                    customIDConfiguration.AutoIncrement = customIdentifier.AutoIncrement;
                    customIDConfiguration.Level = customIdentifier.IdentifierLevel;
                    customIDConfiguration.IncrementStart = customIdentifier.Start;
                    customIDConfiguration.IncrementStep = customIdentifier.Step;
                    customIDConfiguration.IncrementStop = customIdentifier.Stop;
                    customIDConfigurationCollection.Add(customIDConfiguration);
                }
            }
            // Replaces the whole list in the file's first measurement; identifiers removed in the
            // UI therefore disappear from the saved setup.
            olmData.OlmMeasures[0].CustomIDConfigurationList = customIDConfigurationCollection;
        }
        /// <summary>
        /// Method to save Split ratio
        /// </summary>
        private void saveSplitterRatios()
        {
            // Builds the cascade in reverse order, with the deepest stage first. A stage is
            // considered only when the stage before it is not ENone. Example: stage 1 EEight,
            // stage 2 EFour, stage 3 ENone gives two couplers, with ratio 4 and then 8. If stage 1
            // is ENone, the list is empty whatever the later stages hold.
            var elements = new LinkElementCollection();

            if (stage1SplitterRatio != SplitterRatio.ENone)
            {
                var splitter1 = new LinkElement
                {
                    Type = LinkElementType.Coupler,
                    SplitterRatio = convertRatio(stage1SplitterRatio)

                };
                if (stage2SplitterRatio != SplitterRatio.ENone)
                {
                    var splitter2 = new LinkElement
                    {
                        Type = LinkElementType.Coupler,
                        SplitterRatio = convertRatio(stage2SplitterRatio)

                    };

                    if (stage3SplitterRatio != SplitterRatio.ENone)
                    {
                        var splitter3 = new LinkElement
                        {
                            Type = LinkElementType.Coupler,
                            SplitterRatio = convertRatio(stage3SplitterRatio)

                        };
                        elements.Add(splitter3);
                        elements.Add(splitter2);
                        elements.Add(splitter1);
                    }
                    else
                    {
                        elements.Add(splitter2);
                        elements.Add(splitter1);
                    }

                }
                else
                {
                    elements.Add(splitter1);
                }

            }
            // Always overwrites the expected elements, so a setup with no stages saves an empty
            // collection.
            olmData.OlmMeasures[0].ExpectedLinkElements = elements;
        }
        /// <summary>
        /// Method to save Back Scatter
        /// </summary>
        private void saveBackScatter()
        {
            ((OtdrParametersCollection)olmData.OlmMeasures[0].OtdrParameters)[0].PhysicalFiberCharacteristics[0].Rbs = backScatter;
        }
        /// <summary>
        /// Method to save IOR
        /// </summary>
        private void saveIOR()
        {
            ((OtdrParametersCollection)olmData.OlmMeasures[0].OtdrParameters)[0].PhysicalFiberCharacteristics[0].Ior = ior;
        }
        /// <summary>
        /// Method to Save Preference data
        /// </summary>
        private void savePreferenceData()
        {
            // Looked up on every save rather than at construction, so the model does not depend on
            // when the preference service is registered.
            olmAppPreferenceModel = workContext.Services.GetService<IAppPreferenceModel>();
            // The preference model is already up to date; it is merely persisted here.
            olmAppPreferenceModel.SavePreferenceIdentifier();
        }
        /// <summary>
        /// Method to save powermeter Thresholds in the olmData
        /// </summary>
        /// <param name="fileName"></param>
        private void savePowerMeterThresholds(string fileName)
        {
            // Every exception inside is swallowed, so a failure here never stops SaveSetup from
            // writing the file.
            try
            {
                IPlugService powerMeterPlug = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;

                // Without a power meter plug, nothing changes and the plug is not updated.
                if (powerMeterPlug != null)
                {
                    bool newThreshold = true;

                    // When PMMeasures is null, the merge is skipped but the selected-file check
                    // below still runs.
                    if (powerMeterPlug.PowerMeterThresholds != null && olmData.PMMeasures != null)
                    {
                        // Creates a measurement, a threshold group and a collection as needed, so
                        // the merge below always has a collection at
                        // PMMeasures[0].Thresholds.Elements to add to.
                        if (olmData.PMMeasures.Count == 0)
                        {
                            createPMMeasure(olmData);
                        }

                        PMMeasure pmMeasure = olmData.PMMeasures[0];

                        if (olmData.PMMeasures[0].Thresholds == null)
                        {
                            createPMMeasureThresholdsGroup(olmData);
                        }

                        if (olmData.PMMeasures[0].Thresholds.Elements == null)
                        {
                            createPMMeasureThresholdCollection(olmData);
                        }


                        // Merges by formatted wavelength: a matching file entry gets its minimum
                        // and maximum Fail and Applicable values from the plug; a threshold with
                        // no match is appended as a new entry.
                        foreach (MeasureThresholdObject eachThreshold in powerMeterPlug.PowerMeterThresholds)
                        {
                            // Despite its name, newThreshold is true once a matching entry exists
                            // in the file, and it is reset for each plug threshold.
                            newThreshold = false;
                            // check if threshold for this wavelength exists already
                            foreach (BasicPMThreshold eachExistingThreshold in pmMeasure.Thresholds.Elements)
                            {

                                // if given data already exsits in data file, modify values accordingly.
                                if (getFormattedWaveLength(eachThreshold.OriginalWaveLength) == getFormattedWaveLength(eachExistingThreshold.Wavelength))
                                {
                                    // Item 0 of ThresholdItems holds the minimum power limit and
                                    // item 1 the maximum; FailValue.Value reads the fail level of
                                    // each.
                                    eachExistingThreshold.MinimumPower.Fail = eachThreshold.ThresholdItems[0].FailValue.Value;
                                    eachExistingThreshold.MinimumPower.Applicable = eachThreshold.ThresholdItems[0].IsApply;

                                    eachExistingThreshold.MaximumPower.Fail = eachThreshold.ThresholdItems[1].FailValue.Value;
                                    eachExistingThreshold.MaximumPower.Applicable = eachThreshold.ThresholdItems[1].IsApply;
                                    // The inner loop does not stop after a match, so every file
                                    // entry with the same formatted wavelength is updated.
                                    newThreshold = true;
                                }
                            }

                            // No file entry matched this wavelength, so a new entry is built from
                            // the plug values.
                            if (!newThreshold)
                            {
                                pmMeasure.Thresholds.Elements.Add((getBasicPMThreshold(eachThreshold)));
                                
                            }
                        }
                    }

                    // Pushes the merged group back to the plug only when the file being saved is
                    // the currently selected setup, that is, when fileName equals the selected
                    // file name plus the .iolmcfg extension.
                    if (Properties.Settings.Default.SelectedFile + ".iolmcfg" == fileName)
                    {
                        setPowerMeterThresholds(olmData.PMMeasures[0].Thresholds);
                    }
                    
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds an empty power meter measurement, which becomes PMMeasures[0] when the list was
        /// empty.
        /// </summary>
        private static void createPMMeasure(OlmData olmData)
        {
            PMMeasure objPMMeasure = new PMMeasure();
            olmData.PMMeasures.Add(objPMMeasure);
        }

        /// <summary>
        /// Attaches an empty threshold group to the first power meter measurement, replacing any
        /// existing group.
        /// </summary>
        private static void createPMMeasureThresholdsGroup(OlmData olmData)
        {
            BasicPMThresholdGroup pmMeasureThresholdGroup = new BasicPMThresholdGroup();
            olmData.PMMeasures[0].Thresholds = pmMeasureThresholdGroup;
        }

        /// <summary>
        /// Attaches an empty threshold collection to the first measurement's group, so elements can
        /// be added to it.
        /// </summary>
        private static void createPMMeasureThresholdCollection(OlmData olmData)
        {
            BasicPMThresholdCollection pmMeasureThresholdsCollection = new BasicPMThresholdCollection();
            olmData.PMMeasures[0].Thresholds.Elements = pmMeasureThresholdsCollection;
        }

        /// <summary>
        /// Builds a single-mode, dBm threshold from a plug threshold. Item 0 sets the minimum power
        /// and item 1 the maximum, each with a NaN warning and an Id of Minimum Power or Maximum
        /// Power.
        /// </summary>
        private static BasicPMThreshold getBasicPMThreshold(MeasureThresholdObject measure)
        {
            BasicPMThreshold basicPMThreshold = new BasicPMThreshold();

            //wavelength
            basicPMThreshold.Wavelength = measure.OriginalWaveLength;

            //fibercode
            basicPMThreshold.FiberCode = FiberCode.SingleMode;

            //minimum power
            basicPMThreshold.MinimumPower = new ThresholdValue();
            basicPMThreshold.MinimumPower.Warning = pmWarning;
            basicPMThreshold.MinimumPower.Fail = measure.ThresholdItems[0].FailValue.Value;
            basicPMThreshold.MinimumPower.Applicable = measure.ThresholdItems[0].IsApply;
            basicPMThreshold.MinimumPower.Id = pmMinPowerID;
            basicPMThreshold.MinimumPower.ThresholdValueType = Umm.Olts.OltsValueType.Other;

            //maximum power
            basicPMThreshold.MaximumPower = new ThresholdValue();
            basicPMThreshold.MaximumPower.Warning = pmWarning;
            basicPMThreshold.MaximumPower.Fail = measure.ThresholdItems[1].FailValue.Value;
            basicPMThreshold.MaximumPower.Applicable = measure.ThresholdItems[1].IsApply;
            basicPMThreshold.MaximumPower.Id = pmMaxPowerID;
            basicPMThreshold.MaximumPower.ThresholdValueType = Umm.Olts.OltsValueType.Other;

            //minimum power unit
            basicPMThreshold.MinimumPowerUnit = Unit.dBm;
            return basicPMThreshold;
        }

        private static string getFormattedWaveLength(double rawWaveLength)
        {
            // Uses a new formatter instance rather than OtdrFormatter.CurrentFormatter. Both sides
            // of a comparison go through this method, so two values match when they format to the
            // same text.
            OtdrFormatter otdrFormater = new OtdrFormatter();
            return otdrFormater.FormatWavelength(rawWaveLength);
        }
        /// <summary>
        /// Sends the merged power meter limits to the plug so they apply to the instrument's power
        /// meter; this assumes PowerMeterPlug is not null.
        /// </summary>
        private void setPowerMeterThresholds(BasicPMThresholdGroup basicPMThresholdGroup)
        {
            IPlugService powerMeterPlug = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            powerMeterPlug.SetPowerMeterThresholdGroup(basicPMThresholdGroup);
        }
        #endregion
        #region Save
        /// <summary>
        /// Method to Save Setup
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool SaveSetup(string fileName)
        {
            // Each step writes into olmData.OlmMeasures[0], so all of them must finish before the
            // XmlSave below serializes the data.
            saveSplitterRatios();
            saveIOR();
            saveBackScatter();
            saveCustomIdentifiers();
            // Merges the thresholds into the file; entries for other wavelengths already in the
            // file are kept.
            saveThresholds();

            // Runs after the OTDR save steps and before the write, so the merged power meter
            // measures end up in the saved XML.
            savePowerMeterThresholds(fileName);
            // Create setup directory if not already created
            if (!Directory.Exists(GetSetupPath()))
            {
                Directory.CreateDirectory(GetSetupPath());
            }
            // Used XmlSave instead of Save to retain the PMMeasures Node
            OlmStorage.XmlSave(olmData, GetSetupPath() + "\\" + fileName, true);

            // Preferences are persisted only after the setup file is written; an exception from
            // any earlier step except the power meter merge leaves both unsaved.
            savePreferenceData();
            // Returns true on every normal completion; failures show up as exceptions, not as
            // false.
            return true;

        }
        /// <summary>
        /// Method to get Setup Path
        /// </summary>
        /// <returns></returns>
        public string GetSetupPath()
        {
            // Resolves to the iOLM\Configuration folder under the machine-wide application data
            // folder; this method does not create it, SaveSetup does.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "iOLM\\Configuration");
        }
        /// <summary>
        /// Method to get Data Path
        /// </summary>
        /// <returns></returns>
        public string GetDataPath()
        {
            // Fallback order: the saved setting if that folder exists, otherwise Personal\iOLM if
            // it exists, otherwise the desktop. This method never creates a folder.
            string dataPath = Properties.Settings.Default.FileOpenAndSaveAsPath;
            // Use the iOLM folder in personal, else the desktop
            var defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "iOLM");
            if (!Directory.Exists(defaultPath))
            {
                defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            // If the name is empty, save it to default personal folder
            if (string.IsNullOrEmpty(dataPath))
            {
                dataPath = defaultPath;
            }
            else if (!Directory.Exists(dataPath))
            {
                dataPath = defaultPath;
                // Changes the setting in memory only. It is written to disk only when
                // Properties.Settings.Default.Save is called elsewhere.
                Properties.Settings.Default.FileOpenAndSaveAsPath = dataPath;
            }
            return dataPath;
        }

        public string GetReportDataPath()
        {
            // Same resolution as GetDataPath, applied to the report path setting; a replaced
            // setting is changed in memory only.
            string dataPath = Properties.Settings.Default.ReportSavePath;
            // Use the iOLM folder in personal, else the desktop
            var defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "iOLM");
            if (!Directory.Exists(defaultPath))
            {
                    defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            // If the name is empty, save it to default personal folder
            if (string.IsNullOrEmpty(dataPath))
            {
                dataPath = defaultPath;
            }
            else if (!Directory.Exists(dataPath))
            {
                dataPath = defaultPath;
                Properties.Settings.Default.ReportSavePath = dataPath;
            }
            return dataPath;
        }
        /// <summary>
        /// GetDataPathForPreferences
        /// </summary>
        /// <returns></returns>
        public string GetDataPathForPreferences()
        {
            // Unlike GetDataPath, this method tries to create Personal\iOLM and uses the desktop
            // only if creation throws.
            string dataPath = Properties.Settings.Default.FileOpenAndSaveAsPath;
            // Adding a check to see  and create iOLM folder in personal 
            var defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "iOLM");
            if (!Directory.Exists(defaultPath))
            {
                try
                {
                    Directory.CreateDirectory(defaultPath);
                }
                catch (Exception)
                {
                    defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
            }

            // If the name is empty, save it to default personal folder
            if (string.IsNullOrEmpty(dataPath))
            {
                dataPath = defaultPath;
            }
            else if (!Directory.Exists(dataPath))
            {
                dataPath = defaultPath;
                Properties.Settings.Default.FileOpenAndSaveAsPath = dataPath;
            }
            return dataPath;
        }

        /// <summary>
        /// Method to Store Data Path
        /// </summary>
        /// <param name="dataPath"></param>
        /// <returns></returns>
        public bool SaveDataPath(string dataPath)
        {
            // Returns false on any exception; the setting may then already be changed in memory
            // even though Save failed.
            bool status = false;
            try
            {
                // Settings.Save persists the new path, so it outlives the session, unlike the
                // in-memory changes made by the Get methods.
                Properties.Settings.Default.FileOpenAndSaveAsPath = dataPath;
                Properties.Settings.Default.Save();
                status = true;
            }
            catch
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Method to Store Report Path
        /// </summary>
        /// <param name="reportdataPath"></param>
        /// <returns></returns>
        public bool SaveReportDataPath(string reportdataPath)
        {
            // Same pattern for the report folder: returns false if assigning or saving throws.
            bool status = false;
            try
            {
                Properties.Settings.Default.ReportSavePath = reportdataPath;
                Properties.Settings.Default.Save();
                status = true;
            }
            catch
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Method to Get Default Data Path
        /// </summary>
        /// <returns></returns>
        public string GetDefaultDataPath()
        {
            // Creates Personal\iOLM when it is missing; an exception from CreateDirectory is
            // passed on to the caller.
            string defaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "iOLM");
            if (!Directory.Exists(defaultPath))
            {
                Directory.CreateDirectory(defaultPath);
            }
            return defaultPath;
        }
        /// <summary>
        /// Method to set the threshold Config to Measure
        /// </summary>
        public void SetConfigToMeasure()
        {

            // Unlike saveThresholds, this replaces the file's OTDR threshold collection entirely
            // with the dictionary values, in the dictionary's enumeration order, so file entries
            // for other wavelengths are dropped.
            var basicOtdrThreshold = new BasicThresholdCollection();
            foreach (var thrshld in this.Thresholds)
            {
                basicOtdrThreshold.Add(thrshld.Value);
            }
            this.olmData.OlmMeasures[0].Thresholds.Otdr = basicOtdrThreshold;
        }
        #endregion

        #region Enum
        /// <summary>
        /// SplitterRatios
        /// </summary>
        public enum SplitterRatio
        {
            /// <summary>
            /// ETwo through EOneTwentyEight map to 2 to 128 in convertRatio; the numeric values of
            /// the members are not port counts.
            /// </summary>
            ETwo = 0,
            EFour,
            EEight,
            ESixteen,
            EThirtyTwo,
            ESixtyFour,
            EOneTwentyEight,
            /// <summary>
            /// Written as a coupler with ratio 0.
            /// </summary>
            EUnknown,
            /// <summary>
            /// Marks a stage as absent; saveSplitterRatios writes no coupler for this stage or for
            /// any stage after it.
            /// </summary>
            ENone,
        };
        #endregion

        /// <summary>
        /// Backing fields for the link length limits, created on first read of LinkLengthMin and
        /// LinkLengthMax.
        /// </summary>
        private ThresholdValue linkLengthMin;
        private ThresholdValue linkLengthMax;
        /// <summary>
        /// Null until setDefaultThresholds runs during the first read of DefaultOlmData.
        /// </summary>
        private ThresholdValue defaultLinkLengthMin;
        private ThresholdValue defaultLinkLengthMax;
        /// <summary>
        /// Keyed by the supportedWavelengths strings; null until the default setup has been loaded.
        /// </summary>
        private Dictionary<string, BasicThreshold> defaultThreshold;
    }
}
