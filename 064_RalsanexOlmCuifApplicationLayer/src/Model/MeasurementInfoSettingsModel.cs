/*
 * Builds the data elements that a measurement settings screen binds to, from the OLM measurement
 * and the power-meter measurements held by the shared MeasureModel service. GetInstance creates
 * one process-wide instance, and UnRegisterMvpPresenter clears it when the last registered
 * presenter leaves, so the next request rebuilds everything from the current measurement. The
 * constructor does all the work. For an OLM measurement with wavelengths, it first indexes the
 * OTDR thresholds by formatted wavelength, then builds link definition, link threshold and element
 * threshold elements that look values up in that index. For power-meter data, it copies the
 * thresholds for each matching wavelength, then fills the read-only power elements from the first
 * matched wavelength. Custom identifiers are normalized toward five levels, with gaps and invalid
 * entries filled from defaults or placeholder entries.
 */
using Convert = System.Convert;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Framework.ObjectModel;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UserInterface;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Xml;
using Ralsanex.Umm;
using Ralsanex.Vfl;
using System.Windows.Forms;


namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    /// <summary>
    /// All state lives in data element fields grouped by screen section. The public properties
    /// store and return those references with no copying or validation.
    /// </summary>
    public class MeasurementInfoSettingsModel : IMvpModel
    {
        /// <summary>
        /// Zero. It serves as the index of the first OTDR parameter set, fiber characteristic and
        /// link element, and also as a count or lower bound in comparisons, where Count ==
        /// MEASUREMENT_INDEX means an empty collection.
        /// </summary>
        private const int MEASUREMENT_INDEX = 0;
        /// <summary>
        /// Number of custom identifier levels kept, so valid levels run from 0 to IDENTIFIERS_COUNT
        /// - 1, which is 0 to 4. sortCustomIDConfigurationList reads at most this many
        /// configurations.
        /// </summary>
        private const int IDENTIFIERS_COUNT = 5;
        /// <summary>
        /// Levels below this value (0, 1 and 2) may fall back to the app model's default identifier
        /// when the configured name fails validation. setSplitterRatios also uses
        /// DEFAULT_IDENTIFIERS_COUNT - 1, which is 2, as an element count.
        /// </summary>
        private const int DEFAULT_IDENTIFIERS_COUNT = 3;
        /// <summary>
        /// Pattern every identifier name must match in validateIdentifierName. A backslash is
        /// rejected there by a separate check.
        /// </summary>
        private const string REGEXP = "^(a-z|A-Z|0-9)*[^|*?://\"<>]*$";
        private bool dataEditable;
        private MeasureModel measureModel;
        /// <summary>
        /// Read once from the application's DistanceUnit setting at construction, so an existing
        /// instance does not see later changes to that setting.
        /// </summary>
        private Ralsanex.Kernos.Unit currentUnit;


        private readonly IWorkContext workContext;
        private readonly OlmMeasurement olmMeasurement;
        /// <summary>
        /// Process-wide single instance returned by GetInstance. UnRegisterMvpPresenter sets it
        /// back to null when the registered list becomes empty.
        /// </summary>
        private static MeasurementInfoSettingsModel instance;
        /// <summary>
        /// Assigned only when the measure model has a power-meter measurement list. Otherwise it
        /// stays null and no power-meter element is built.
        /// </summary>
        private readonly List<IMeasure> listPMMeasurement;
        /// <summary>
        /// OTDR thresholds keyed by the wavelength text produced by OtdrFormatter. Lookups with the
        /// strings from getWavelenghtUsed come from the same formatter and so hit the same keys.
        /// </summary>
        private Dictionary<string, BasicThreshold> thresholds;
        /// <summary>
        /// No method in this class fills this map; it is only read and written through the
        /// BackupThresholds property.
        /// </summary>
        private Dictionary<string, BasicThreshold> backupThresholds;

        public Dictionary<string, BasicThreshold> Thresholds
        {
            get { return this.thresholds; }
            set { this.thresholds = value; }
        }

        public Dictionary<string, BasicThreshold> BackupThresholds
        {
            get { return this.backupThresholds; }
            set { this.backupThresholds = value; }
        }

        public Ralsanex.Kernos.Unit CurrentUnit
        {
            get{return currentUnit;}
        }



        /// <summary>
        /// Presenters sharing this instance, each stored once. When an unregister leaves the list
        /// empty, the instance is discarded.
        /// </summary>
        private readonly List<IMvpPresenter> registeredMvpPresenters;

        public bool DataEditable
        {
            get { return this.dataEditable; }
            set { this.dataEditable = value; }
        }

        /// <summary>
        /// Private, so instances come only from GetInstance. The power-meter thresholds must be
        /// copied before setPowerMeterDataElements runs, because that method looks up the first
        /// matched wavelength in pmThresholds and writes into elements that the copy step creates.
        /// </summary>
        private MeasurementInfoSettingsModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            this.registeredMvpPresenters = new List<IMvpPresenter>();
            measureModel = workContext.Services.GetService<MeasureModel>();
            currentUnit = Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Settings.Default.DistanceUnit;
            olmMeasurement = measureModel.OLMMeasurement;
            // With no OLM measurement, or one with no wavelengths used, none of the link or
            // element fields are created and they stay null. The length check guarantees that the
            // wavelength selectors built later have a first entry.
            if (olmMeasurement != null)
            {
                if (olmMeasurement.WavelengthsUsed != null && olmMeasurement.WavelengthsUsed.Length > 0)
                {
                    createDataElements();
                }
            }
            // Power-meter elements are built independently of the OLM branch above, so either part
            // can exist without the other.
            if(measureModel.PMMeasurement != null)
            {
                listPMMeasurement = measureModel.PMMeasurement;
                createPowerMeterThresholdDataElements();
                setPowerMeterDataElements();
            }
        }

        #region LinkDefinition
        private VariableDataElement<double> ior;
        private List<CustomIdentifier> customIdentifiers;
        private VariableDataElement<double> backScatter;
        private FixedDataElement<OLMAppModel.SplitterRatio> stage1SplitterRatio;
        private FixedDataElement<OLMAppModel.SplitterRatio> stage2SplitterRatio;
        private FixedDataElement<OLMAppModel.SplitterRatio> stage3SplitterRatio;
        private VariableDataElement<List<CustomIdentifier>> customIdentifiersList;

        public FixedDataElement<OLMAppModel.SplitterRatio> Stage1SplitterRatio
        {
            get { return this.stage1SplitterRatio; }
            set { this.stage1SplitterRatio = value; }
        }

        public FixedDataElement<OLMAppModel.SplitterRatio> Stage2SplitterRatio
        {
            get { return this.stage2SplitterRatio; }
            set { this.stage2SplitterRatio = value; }
        }

        public FixedDataElement<OLMAppModel.SplitterRatio> Stage3SplitterRatio
        {
            get { return this.stage3SplitterRatio; }
            set { this.stage3SplitterRatio = value; }
        }

        public VariableDataElement<double> IOR
        {
            get { return this.ior; }
            set { this.ior = value; }
        }

        public VariableDataElement<double> BackScatter
        {
            get { return this.backScatter; }
            set { this.backScatter = value; }
        }

        public VariableDataElement<List<CustomIdentifier>> CustomIdentifiers
        {
            get { return this.customIdentifiersList; }
            set { this.customIdentifiersList = value; }
        }

        /// <summary>
        /// Builds the link definition elements. IOR and backscatter come from the first fiber
        /// characteristic of the first OTDR parameter set, and each value is passed in both of the
        /// element's value slots. The three splitter stages share one choice map.
        /// createDataElements calls this after setThresholds, but it does not read the thresholds
        /// map itself.
        /// </summary>
        private void createLinkDefinitionDataElements()
        {
            this.ior = new VariableDataElement<double>("IOR", olmMeasurement.OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Ior, olmMeasurement.OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Ior, EDataElementState.EDataElementStateEditable, 1, 2);
            this.backScatter = new VariableDataElement<double>("BackScatter", olmMeasurement.OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Rbs, olmMeasurement.OtdrParameters[MEASUREMENT_INDEX].PhysicalFiberCharacteristics[MEASUREMENT_INDEX].Rbs, EDataElementState.EDataElementStateEditable, -91.87, -71.87);
            // Maps each splitter ratio to its display text. Unlike the map built for element
            // thresholds, this one also offers EUnknown and ENone.
            Dictionary<OLMAppModel.SplitterRatio, object> splitterRatio = new Dictionary<OLMAppModel.SplitterRatio, object>();
            splitterRatio.Add(OLMAppModel.SplitterRatio.ETwo, Properties.Resources.CMB_ITEM_SR_TWO);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EFour, Properties.Resources.CMB_ITEM_SR_FOUR);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EEight, Properties.Resources.CMB_ITEM_SR_EIGHT);
            splitterRatio.Add(OLMAppModel.SplitterRatio.ESixteen, Properties.Resources.CMB_ITEM_SR_SIXTEEN);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EThirtyTwo, Properties.Resources.CMB_ITEM_SR_THIRTY_TWO);
            splitterRatio.Add(OLMAppModel.SplitterRatio.ESixtyFour, Properties.Resources.CMB_ITEM_SR_SIXTY_FOUR);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EOneTwentyEight, Properties.Resources.CMB_ITEM_SR_ONE_TWENTY_EIGHT);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EUnknown, Properties.Resources.CMB_ITEM_SR_UNKNOWN);
            splitterRatio.Add(OLMAppModel.SplitterRatio.ENone, Properties.Resources.CMB_ITEM_NONE);
            // The stage values come back in the reverse of link element order, as
            // setSplitterRatios shows.
            OLMAppModel.SplitterRatio[] splitterRatios = setSplitterRatios(olmMeasurement.ExpectedLinkElements);
            stage1SplitterRatio = new FixedDataElement<OLMAppModel.SplitterRatio>("Stage1SplitterRatio", splitterRatios[0], splitterRatios[0], EDataElementState.EDataElementStateEditable, splitterRatio);
            stage2SplitterRatio = new FixedDataElement<OLMAppModel.SplitterRatio>("Stage2SplitterRatio", splitterRatios[1], splitterRatios[1], EDataElementState.EDataElementStateEditable, splitterRatio);
            stage3SplitterRatio = new FixedDataElement<OLMAppModel.SplitterRatio>("Stage3SplitterRatio", splitterRatios[2], splitterRatios[2], EDataElementState.EDataElementStateEditable, splitterRatio);

            // This local shadows the customIdentifiers field. setCustomIdentifiers fills that
            // field and returns it on both of its paths, so both names refer to the same list
            // here.
            List<CustomIdentifier> customIdentifiers = setCustomIdentifiers(olmMeasurement.CustomIDConfigurationList);
            customIdentifiersList = new VariableDataElement<List<CustomIdentifier>>(customIdentifiers, customIdentifiers, EDataElementState.EDataElementStateEditable,null,null);

        }

        /// <summary>
        /// Maps up to three expected link elements onto the three splitter stages in reverse order
        /// and fills missing stages with ENone. With elements whose SplitterRatio values are 8, 4
        /// and 32, stage 1 gets EThirtyTwo from element 2, stage 2 gets EFour and stage 3 gets
        /// EEight. With two elements of 2 and 16, stage 1 gets ESixteen, stage 2 gets ETwo and
        /// stage 3 gets ENone. Elements past index 2 are ignored.
        /// </summary>
        private static OLMAppModel.SplitterRatio[] setSplitterRatios(LinkElementCollection expectedLinkElements)
        {
            // Every count from zero upward reaches exactly one branch below, so all three slots
            // are assigned before the return.
            OLMAppModel.SplitterRatio[] splitterRatios = new OLMAppModel.SplitterRatio[3];
            if (expectedLinkElements.Count >= 3)
            {
                splitterRatios[0] = setRatio(expectedLinkElements[MEASUREMENT_INDEX+2].SplitterRatio);
                splitterRatios[1] = setRatio(expectedLinkElements[MEASUREMENT_INDEX+1].SplitterRatio);
                splitterRatios[2] = setRatio(expectedLinkElements[MEASUREMENT_INDEX].SplitterRatio);
            }
            else if (expectedLinkElements.Count == DEFAULT_IDENTIFIERS_COUNT-1)
            {
                splitterRatios[0] = setRatio(expectedLinkElements[MEASUREMENT_INDEX+1].SplitterRatio);
                splitterRatios[1] = setRatio(expectedLinkElements[MEASUREMENT_INDEX].SplitterRatio);
                splitterRatios[2] = OLMAppModel.SplitterRatio.ENone;
            }
            else if (expectedLinkElements.Count == MEASUREMENT_INDEX+1)
            {
                splitterRatios[0] = setRatio(expectedLinkElements[MEASUREMENT_INDEX].SplitterRatio);
                splitterRatios[1] = OLMAppModel.SplitterRatio.ENone;
                splitterRatios[2] = OLMAppModel.SplitterRatio.ENone;
            }
            else if (expectedLinkElements.Count == MEASUREMENT_INDEX)
            {
                splitterRatios[0] = OLMAppModel.SplitterRatio.ENone;
                splitterRatios[1] = OLMAppModel.SplitterRatio.ENone;
                splitterRatios[2] = OLMAppModel.SplitterRatio.ENone;
            }
            return splitterRatios;
        }

        /// <summary>
        /// Turns a numeric splitter ratio into the enum. Powers of two from 2 to 128 map to their
        /// own member, 0 maps to EUnknown, and any other value, such as 3 or 256, maps to ENone.
        /// </summary>
        private static OLMAppModel.SplitterRatio setRatio(int splitterRatio)
        {
            OLMAppModel.SplitterRatio splitterratio = OLMAppModel.SplitterRatio.ENone;
            switch (splitterRatio)
            {
                case 2:
                    splitterratio = OLMAppModel.SplitterRatio.ETwo;
                    break;
                case 4:
                    splitterratio = OLMAppModel.SplitterRatio.EFour;
                    break;
                case 8:
                    splitterratio = OLMAppModel.SplitterRatio.EEight;
                    break;
                case 16:
                    splitterratio = OLMAppModel.SplitterRatio.ESixteen;
                    break;
                case 32:
                    splitterratio = OLMAppModel.SplitterRatio.EThirtyTwo;
                    break;
                case 64:
                    splitterratio = OLMAppModel.SplitterRatio.ESixtyFour;
                    break;
                case 128:
                    splitterratio = OLMAppModel.SplitterRatio.EOneTwentyEight;
                    break;
                case 0:
                    splitterratio = OLMAppModel.SplitterRatio.EUnknown;
                    break;
                default:
                    splitterratio = OLMAppModel.SplitterRatio.ENone;
                    break;
            }
            return splitterratio;
        }

        /// <summary>
        /// Turns the stored custom ID configurations into the identifier list shown for editing,
        /// rebuilding the customIdentifiers field from scratch. Entries are read in sorted order.
        /// An entry is kept when its level is in range and not already taken; any gap before it is
        /// filled with placeholders, and invalid name, start, stop or step values are replaced by
        /// defaults. With a null collection, the list returned by the app model's
        /// DefaultCustomIdentfiers is used as it is, with no copy.
        /// </summary>
        private List<CustomIdentifier> setCustomIdentifiers(CustomIDConfigurationCollection customIDConfigurationCollection)
        {
            List<CustomIdentifier> identifierlist;
            // Fetched before the null check because both branches may use it. Indexing into it
            // assumes it holds an entry for every level that falls back to it.
            List<CustomIdentifier> defaultCustomIdentifiers = workContext.Services.GetService<IAppModel>().DefaultCustomIdentfiers;
            if (customIDConfigurationCollection != null)
            {
                identifierlist = new List<CustomIdentifier>();
                // Resetting the field is required because validateLevelDuplication and
                // validateIdentifierName both check each new entry against this list.
                customIdentifiers = new List<CustomIdentifier>();
                sortCustomIDConfigurationList(out identifierlist, customIDConfigurationCollection);

                CustomIdentifier customIdentifier;
                // previousLevel is the next level expected, and totalLevel counts entries added so
                // far, placeholders included. levelCounter holds the level of the last kept entry,
                // for the trailing fill after the loop.
                int previousLevel = 0;
                int noneIdentifierCount = 0;
                int totalLevel = 0;
                int levelCounter = 0;
                bool levelIsValid;
                foreach (CustomIdentifier currentCustomIdentifier in identifierlist)
                {
                    levelIsValid = true;
                    noneIdentifierCount = 0;
                    // A duplicate or out-of-range level skips the entry entirely and leaves
                    // previousLevel, levelCounter and totalLevel unchanged.
                    levelIsValid = validateLevelDuplication(currentCustomIdentifier.IdentifierLevel);
                    if (levelIsValid)
                    {
                        // Worked example, with valid entries at levels 0 and 2. The first entry is
                        // added with no gap. The second sees previousLevel 1, so one placeholder
                        // is added at level 1, totalLevel becomes 2, and the entry itself is added
                        // at level 2.
                        if (currentCustomIdentifier.IdentifierLevel - previousLevel > 0)
                        {
                            noneIdentifierCount = currentCustomIdentifier.IdentifierLevel - previousLevel;
                            setNoneIdentifiers(noneIdentifierCount,previousLevel);
                        }
                        totalLevel += noneIdentifierCount;
                        customIdentifier = new CustomIdentifier();
                        // The name is checked against the entries added so far, so a name already
                        // used at a lower level counts as invalid.
                        levelIsValid = validateIdentifierName(currentCustomIdentifier.IdentifierName);
                        if (!levelIsValid)
                        {
                            // Only when totalLevel is 0 to 2 does the code fall back to the
                            // default identifier at position totalLevel, and only if that
                            // default's name is itself valid and unused; otherwise a placeholder
                            // is added. At totalLevel 3 or 4 a placeholder is added, and at 5 or
                            // more nothing is added.
                            if (totalLevel <= DEFAULT_IDENTIFIERS_COUNT - 1)
                            {
                                if (validateIdentifierName(defaultCustomIdentifiers[totalLevel].IdentifierName))
                                {
                                    // setDefaultValues copies the name, level, start, stop and
                                    // step from the default but does not set AutoIncrement.
                                    CustomIdentifier defaultCustomIdentifier = setDefaultValues(totalLevel, defaultCustomIdentifiers);
                                    customIdentifiers.Add(defaultCustomIdentifier);
                                }
                                else
                                {
                                    setNoneIdentifiers(1, totalLevel);
                                }
                            }
                            else if (totalLevel < IDENTIFIERS_COUNT)
                            {
                                setNoneIdentifiers(1, totalLevel);
                            }
                        }
                        else
                        {
                            customIdentifier.IdentifierName = currentCustomIdentifier.IdentifierName;
                            customIdentifier.IdentifierLevel = currentCustomIdentifier.IdentifierLevel;

                            // Start, stop and step each follow the same rule. A value from 1 to
                            // 9999 is kept, 0 is kept when auto-increment is off, and anything
                            // else takes the default for this level. For example, Start 0 with
                            // AutoIncrement false stays 0, while Start 0 with AutoIncrement true,
                            // or Start 12000, becomes the default's Start.
                            levelIsValid = validateStartValue(currentCustomIdentifier.Start);
                            if (levelIsValid)
                                customIdentifier.Start = currentCustomIdentifier.Start;
                            else if (currentCustomIdentifier.Start == 0 && !currentCustomIdentifier.AutoIncrement)
                                customIdentifier.Start = currentCustomIdentifier.Start;
                            else
                                customIdentifier.Start = defaultCustomIdentifiers[currentCustomIdentifier.IdentifierLevel].Start;

                            levelIsValid = validateStopValue(currentCustomIdentifier.Stop);
                            if (levelIsValid)
                                customIdentifier.Stop = currentCustomIdentifier.Stop;
                            else if (currentCustomIdentifier.Stop == 0 && !currentCustomIdentifier.AutoIncrement)
                                customIdentifier.Stop = currentCustomIdentifier.Stop;
                            else
                                customIdentifier.Stop = defaultCustomIdentifiers[currentCustomIdentifier.IdentifierLevel].Stop;

                            levelIsValid = validateStepValue(currentCustomIdentifier.Step);
                            if (levelIsValid)
                                customIdentifier.Step = currentCustomIdentifier.Step;
                            else if (currentCustomIdentifier.Step == 0 && !currentCustomIdentifier.AutoIncrement)
                                customIdentifier.Step = currentCustomIdentifier.Step;
                            else
                                customIdentifier.Step = defaultCustomIdentifiers[currentCustomIdentifier.IdentifierLevel].Step;
                            customIdentifier.AutoIncrement = currentCustomIdentifier.AutoIncrement;
                            customIdentifiers.Add(customIdentifier);
                        }
                        // Advances past this level whether the entry was kept, replaced by a
                        // default or replaced by a placeholder.
                        previousLevel = currentCustomIdentifier.IdentifierLevel + 1;
                        levelCounter = currentCustomIdentifier.IdentifierLevel;
                        totalLevel++;
                    }
                }

                // Pads the list up to level 4 unless the last kept entry already sits there. With
                // no configurations, all five levels 0 to 4 become placeholders. With a last kept
                // entry at level 2, two placeholders are added at levels 3 and 4, starting from
                // previousLevel.
                if (levelCounter != IDENTIFIERS_COUNT - 1)
                {
                    if (identifierlist.Count == 0)
                        noneIdentifierCount = IDENTIFIERS_COUNT;
                    else
                        noneIdentifierCount = (IDENTIFIERS_COUNT - 1) - levelCounter;
                    setNoneIdentifiers(noneIdentifierCount, previousLevel);
                }
            }
            else
            {
                customIdentifiers = defaultCustomIdentifiers;
            }
            return customIdentifiers;
        }

        /// <summary>
        /// Copies each configuration's name, auto-increment flag, level and increment start, stop
        /// and step into a CustomIdentifier, stopping after IDENTIFIERS_COUNT entries. It then
        /// sorts the result with List.Sort, which uses CustomIdentifier's default comparer.
        /// Configurations after the fifth are never read, even when their levels would be valid.
        /// </summary>
        private static void sortCustomIDConfigurationList(out List<CustomIdentifier> identifierlist, CustomIDConfigurationCollection customIDConfigurationCollection)
        {
            identifierlist = new List<CustomIdentifier>();
            CustomIdentifier customIdentifierLevel;
            foreach (CustomIDConfiguration customIDConfiguration in customIDConfigurationCollection)
            {
                customIdentifierLevel = new CustomIdentifier();
                customIdentifierLevel.IdentifierName = customIDConfiguration.Name;
                customIdentifierLevel.AutoIncrement = customIDConfiguration.AutoIncrement;
                customIdentifierLevel.IdentifierLevel = customIDConfiguration.Level;
                customIdentifierLevel.Start = customIDConfiguration.IncrementStart;
                customIdentifierLevel.Stop = customIDConfiguration.IncrementStop;
                customIdentifierLevel.Step = customIDConfiguration.IncrementStep;
                identifierlist.Add(customIdentifierLevel);
                if (identifierlist.Count == IDENTIFIERS_COUNT)
                    break;
            }
            identifierlist.Sort();
        }

        /// <summary>
        /// Accepts only levels 0 to 4 that no entry already in customIdentifiers uses. Placeholders
        /// count too, so a level filled as a gap cannot later be claimed by a real entry.
        /// </summary>
        private bool validateLevelDuplication(int level)
        {
            bool isValid = true;
            if (level >= MEASUREMENT_INDEX && level <= 4)
            {
                foreach (CustomIdentifier customIdentifier in customIdentifiers)
                {
                    if (customIdentifier.IdentifierLevel == level)
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            else
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Appends count placeholder entries at consecutive levels starting at levelCounter. Each
        /// gets the default preference name, start, stop and step of -1, and auto-increment off. A
        /// count of zero or less adds nothing.
        /// </summary>
        private void setNoneIdentifiers(int count, int levelCounter)
        {
            for (int i = 0; i < count; i++)
            {
                CustomIdentifier noneCustomIdentifier = new CustomIdentifier();
                noneCustomIdentifier.IdentifierName = Constants.PREFERENCE_IDENTIFIER_DEFAULT;
                noneCustomIdentifier.Start = -1;
                noneCustomIdentifier.Stop = -1;
                noneCustomIdentifier.Step = -1;
                noneCustomIdentifier.AutoIncrement = false;
                noneCustomIdentifier.IdentifierLevel = levelCounter;
                customIdentifiers.Add(noneCustomIdentifier);
                levelCounter++;
            }
        }

        /// <summary>
        /// A name passes only if it is at most 15 characters, matches REGEXP, contains no backslash
        /// and is not already the name of an entry in customIdentifiers. The duplicate check runs
        /// even after a pattern failure, but it can only keep the result false. The name must not
        /// be null, since its Length is read first.
        /// </summary>
        private bool validateIdentifierName(string name)
        {
            Regex regex = new Regex(REGEXP);
            bool isValid = true;
            if (name.Length <= 15)
            {
                if (!(regex.IsMatch(Convert.ToString(name))))
                {
                    isValid = false;
                }
                else if (name.Contains("\\")) 
                {
                    isValid = false;
                }
                foreach (CustomIdentifier customIdentifier in customIdentifiers)
                {
                    if (customIdentifier.IdentifierName == name)
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            else
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Builds a new identifier from the default at index levelCounter, so later edits to the
        /// result do not change the default list's entry.
        /// </summary>
        private static CustomIdentifier setDefaultValues(int levelCounter, List<CustomIdentifier> defaultCustomIdentifiers)
        {
            return new CustomIdentifier()
            {
                IdentifierName = defaultCustomIdentifiers[levelCounter].IdentifierName,
                IdentifierLevel = defaultCustomIdentifiers[levelCounter].IdentifierLevel,
                Start = defaultCustomIdentifiers[levelCounter].Start,
                Stop = defaultCustomIdentifiers[levelCounter].Stop,
                Step = defaultCustomIdentifiers[levelCounter].Step
            };
        }

        /// <summary>
        /// Start, stop and step share the same accepted range, 1 to 9999 inclusive. A value of 0 or
        /// less fails here and is handled by the caller's fallback rules.
        /// </summary>
        private static bool validateStartValue(int start)
        {
            if(start >= 1 && start <= 9999)
                return true;
            return false;
        }

        private static bool validateStopValue(int stop)
        {
            if (stop >= 1 && stop <= 9999)
                return true;
            return false;
        }

        private static bool validateStepValue(int step)
        {
            if (step >= 1 && step <= 9999)
                return true;
            return false;
        }

        #endregion

        #region LinkThresholds

        private VariableDataElement<double> linkOrl;
        private VariableDataElement<double> linkLossMin;
        private VariableDataElement<double> linkLossMax;
        private FixedDataElement<string> linkOrlActivated;
        private VariableDataElement<double> linkLengthMin;
        private VariableDataElement<double> linkLengthMax;
        private FixedDataElement<string> linkLossActivated;
        private FixedDataElement<string> linkLengthThreshold;
        private FixedDataElement<string> wavelengthsSupportedForLink;
       
        public FixedDataElement<string> LinkOrlActivated
        {
            get { return this.linkOrlActivated; }
            set { this.linkOrlActivated = value; }
        }

        public FixedDataElement<string> LinkLossActivated
        {
            get { return this.linkLossActivated; }
            set { this.linkLossActivated = value; }
        }

        public VariableDataElement<double> LinkOrl
        {
            get { return this.linkOrl; }
            set { this.linkOrl = value; }
        }

        public VariableDataElement<double> LinkLossMax
        {
            get { return this.linkLossMax; }
            set { this.linkLossMax = value; }
        }

        public VariableDataElement<double> LinkLossMin
        {
            get { return this.linkLossMin; }
            set { this.linkLossMin = value; }
        }


        public FixedDataElement<string> WavelengthsSupportedForLink
        {
            get { return this.wavelengthsSupportedForLink; }
            set { this.wavelengthsSupportedForLink = value; }
        }

        public FixedDataElement<string> LinkLengthThreshold
        {
            get { return this.linkLengthThreshold; }
            set { this.linkLengthThreshold = value; }
        }

        public VariableDataElement<double> LinkLengthMin
        {
            get { return this.linkLengthMin; }
            set { this.linkLengthMin = value; }
        }

        public VariableDataElement<double> LinkLengthMax
        {
            get { return this.linkLengthMax; }
            set { this.linkLengthMax = value; }
        }


        /// <summary>
        /// Builds the link-level threshold elements. Link length limits come from the measurement's
        /// own minimum and maximum link length thresholds. ORL and span loss come from the
        /// thresholds map at the default selected wavelength, which is the first of the sorted
        /// wavelengths used. When that wavelength has no threshold, the values are NaN and the
        /// activation choice is None.
        /// </summary>
        private void createLinkThresholdDataElements()
        {
            // Keys are the fixed strings that getThresholdValue returns, each mapped to its
            // display resource. The same map is reused for linkLossActivated below.
            Dictionary<string, object> thresholdValuesCollection = new Dictionary<string, object>();
            thresholdValuesCollection.Add("None", Properties.Resources.CMB_ITEM_NONE);
            thresholdValuesCollection.Add("Min. only", Properties.Resources.CMB_ITEM_MIN_ONLY);
            thresholdValuesCollection.Add("Max. only", Properties.Resources.CMB_ITEM_MAX_ONLY);
            thresholdValuesCollection.Add("Min. and Max.", Properties.Resources.CMB_ITEM_MIN_MAX);
 
			string thresholdValue = getThresholdValue(olmMeasurement.Thresholds.MinimumLinkLength, olmMeasurement.Thresholds.MaximumLinkLength);
            linkLengthThreshold = new FixedDataElement<string>("LinkLengthThreshold", thresholdValue, thresholdValue, EDataElementState.EDataElementStateEditable, thresholdValuesCollection);
            
            // A missing threshold object or a missing limit gives NaN instead of a Fail value.
            if(olmMeasurement.Thresholds == null || olmMeasurement.Thresholds.MinimumLinkLength == null)
            {
                linkLengthMin = new VariableDataElement<double>("LinkLengthMin", Double.NaN, Double.NaN, EDataElementState.EDataElementStateEditable,  Double.NaN, Double.NaN);
            }
            else{
                linkLengthMin = new VariableDataElement<double>("LinkLengthMin", olmMeasurement.Thresholds.MinimumLinkLength.Fail, olmMeasurement.Thresholds.MinimumLinkLength.Fail, EDataElementState.EDataElementStateEditable, Double.NaN, Double.NaN);
            }

            if (olmMeasurement.Thresholds == null || olmMeasurement.Thresholds.MaximumLinkLength == null)
            {
                linkLengthMax = new VariableDataElement<double>("LinkLengthMax", Double.NaN, Double.NaN, EDataElementState.EDataElementStateEditable, Double.NaN, Double.NaN);
            }
            else{
                linkLengthMax = new VariableDataElement<double>("LinkLengthMax", olmMeasurement.Thresholds.MaximumLinkLength.Fail, olmMeasurement.Thresholds.MaximumLinkLength.Fail, EDataElementState.EDataElementStateEditable, Double.NaN, Double.NaN);
            }

            List<string> wavelengthList = new List<string>();
            foreach (string wavelengthWithUnit in getWavelenghtUsed().Values)
            {
                wavelengthList.Add(wavelengthWithUnit);
            }
			// The constructor reaches this method only when at least one wavelength is used, so
			// the list has a first entry here.
			if(wavelengthList.Count > 0)
			{
	            wavelengthsSupportedForLink = new FixedDataElement<string>("Wavelength Supported", wavelengthList[0], wavelengthList[0], EDataElementState.EDataElementStateEditable, wavelengthList);
			}
            if (thresholds.ContainsKey(wavelengthsSupportedForLink.Value))
            {
                linkOrl = new VariableDataElement<double>("LinkOrl", thresholds[wavelengthsSupportedForLink.Value].SpanOrl.Fail, thresholds[wavelengthsSupportedForLink.Value].SpanOrl.Fail, EDataElementState.EDataElementStateEditable, 15, 40);
            }
            else
            {
                linkOrl = new VariableDataElement<double>("LinkOrl", Double.NaN, Double.NaN, EDataElementState.EDataElementStateEditable, 15, 40);
            }

            // ORL offers only None and Max. only, which matches the single-value getThresholdValue
            // overload used for it.
            Dictionary<string, object> thresholdValues = new Dictionary<string, object>();
            thresholdValues.Add("None", Properties.Resources.CMB_ITEM_NONE);
            thresholdValues.Add("Max. only", Properties.Resources.CMB_ITEM_MAX_ONLY);

            string orlValue = string.Empty;
            if (thresholds.ContainsKey(wavelengthsSupportedForLink.Value))
            {
                orlValue = getThresholdValue(thresholds[wavelengthsSupportedForLink.Value].SpanOrl);
            }
            else
                orlValue = "None";
            linkOrlActivated = new FixedDataElement<string>("LinkOrlActivated", orlValue, orlValue, EDataElementState.EDataElementStateEditable, thresholdValues);
            
            if (thresholds.ContainsKey(wavelengthsSupportedForLink.Value))
            {
                linkLossMin = new VariableDataElement<double>("LinkLossMin", thresholds[wavelengthsSupportedForLink.Value].MinimumSpanLoss.Fail, thresholds[wavelengthsSupportedForLink.Value].MinimumSpanLoss.Fail, EDataElementState.EDataElementStateEditable, 0, 99.999);
                linkLossMax = new VariableDataElement<double>("LinkLossMax", thresholds[wavelengthsSupportedForLink.Value].MaximumSpanLoss.Fail, thresholds[wavelengthsSupportedForLink.Value].MaximumSpanLoss.Fail, EDataElementState.EDataElementStateEditable, 0, 99.999);
            }
            else
            {
                linkLossMin = new VariableDataElement<double>("LinkLossMin", Double.NaN, Double.NaN, EDataElementState.EDataElementStateEditable, 0, 99.999);
                linkLossMax = new VariableDataElement<double>("LinkLossMax", Double.NaN, Double.NaN, EDataElementState.EDataElementStateEditable,0,99.999);
            }

            string thresholdValueForLoss = string.Empty;
            if (thresholds.ContainsKey(wavelengthsSupportedForLink.Value))
            {
                thresholdValueForLoss = getThresholdValue(thresholds[wavelengthsSupportedForLink.Value].MinimumSpanLoss, thresholds[wavelengthsSupportedForLink.Value].MaximumSpanLoss);
            }
            else
            {
                thresholdValueForLoss = "None";
            }
            linkLossActivated = new FixedDataElement<string>("LinkLossActivated", thresholdValueForLoss, thresholdValueForLoss, EDataElementState.EDataElementStateEditable, thresholdValuesCollection);

        }

        /// <summary>
        /// Reduces a minimum and maximum threshold pair to one of the four choice keys using their
        /// Applicable flags, where a null value counts as not applicable. An applicable minimum
        /// with a null maximum gives Min. only, two applicable values give Min. and Max., and two
        /// nulls give None.
        /// </summary>
        private static string getThresholdValue(ThresholdValue minLinkValue, ThresholdValue maxLinkValue)
        {
            bool isMinApplicable = false;
            bool isMaxApplicable = false;
            string thresholdValue = string.Empty;
            if (minLinkValue != null || maxLinkValue != null)
            {
                isMinApplicable = minLinkValue != null && minLinkValue.Applicable;
                isMaxApplicable = maxLinkValue != null && maxLinkValue.Applicable;
                // This condition holds only when both flags are true.
                if (isMinApplicable == true && isMaxApplicable != false)
                    thresholdValue = "Min. and Max.";
                else if (isMinApplicable)
                    thresholdValue = "Min. only";
                else if (isMaxApplicable)
                    thresholdValue = "Max. only";
                else
                    thresholdValue = "None";
            }
            else
                thresholdValue = "None";
            return thresholdValue;
        }

        /// <summary>
        /// Maps a single threshold to Max. only when it is Applicable and to None otherwise. The
        /// value must not be null, since Applicable is read directly.
        /// </summary>
        private static string getThresholdValue(ThresholdValue thresholdValue)
        {
            string thresholdValueActivated = string.Empty;
            bool isApplicable = thresholdValue.Applicable;
            if (isApplicable)
                thresholdValueActivated = "Max. only";
            else
                thresholdValueActivated = "None";
            return thresholdValueActivated;
        }

        #endregion

        #region ElementThresholds

        private VariableDataElement<double> spliceLoss;
        private VariableDataElement<double> splitterLoss;
        private VariableDataElement<double> connectorLoss;
        private VariableDataElement<double> connectorReflectance;
        private FixedDataElement<string> wavelengthsSupportedForElement;
        private FixedDataElement<OLMAppModel.SplitterRatio> splitterRatios;

        public VariableDataElement<double> SpliceLoss
        {
            get { return this.spliceLoss; }
            set { this.spliceLoss = value; }
        }

        public VariableDataElement<double> ConnectorLoss
        {
            get { return this.connectorLoss; }
            set { this.connectorLoss = value; }
        }

        public VariableDataElement<double> ConnectorReflectance
        {
            get { return this.connectorReflectance; }
            set { this.connectorReflectance = value; }
        }

        public VariableDataElement<double> SplitterLoss
        {
            get { return this.splitterLoss; }
            set { this.splitterLoss = value; }
        }

        public FixedDataElement<string> WavelengthsSupportedForElements
        {
            get { return this.wavelengthsSupportedForElement; }
            set { this.wavelengthsSupportedForElement = value; }
        }

        public FixedDataElement<OLMAppModel.SplitterRatio> SplitterRatios
        {
            get { return this.splitterRatios; }
            set { this.splitterRatios = value; }
        }

        private VariableDataElement<bool> applyElementPassFailThresholds;

        public VariableDataElement<bool> ApplyElementPassFailThresholds
        {
            get { return this.applyElementPassFailThresholds; }
            set { this.applyElementPassFailThresholds = value; }
        }

        /// <summary>
        /// Returns true when both selected wavelengths have an entry in thresholds and any of these
        /// is applicable: splice loss, read from the link wavelength's entry, or connector loss,
        /// reflectance or the first splitter type's loss, read from the element wavelength's entry.
        /// Callers must create wavelengthsSupportedForElement before calling this.
        /// </summary>
        private bool applyThresholds()
        {
            bool applyThersholds = false;
            if (wavelengthsSupportedForElement.Value != null)
            {
                if (thresholds.ContainsKey(wavelengthsSupportedForLink.Value) && thresholds.ContainsKey(wavelengthsSupportedForElement.Value))
                {
                    if ((thresholds[wavelengthsSupportedForLink.Value].SpliceLoss.Applicable) ||
                       (thresholds[wavelengthsSupportedForElement.Value].ConnectorLoss.Applicable) ||
                       (thresholds[wavelengthsSupportedForElement.Value].Reflectance.Applicable) ||
                       (thresholds[wavelengthsSupportedForElement.Value].SplitterTypes[MEASUREMENT_INDEX].Loss.Applicable))
                    {
                        applyThersholds = true;
                    }
                }
            }
            return applyThersholds;
        }

        /// <summary>
        /// Builds the element threshold elements. Fail values are read from the entry for the
        /// link's selected wavelength. That matches the element selector's first entry, because
        /// both lists come from getWavelenghtUsed and start at index 0. Must run after
        /// createLinkThresholdDataElements, which creates wavelengthsSupportedForLink.
        /// </summary>
        private void createElementThresholdDataElements()
        {
            double spliceLossValue = Double.NaN;
            double connectorLossValue = Double.NaN;
            double connectorReflectanceValue = Double.NaN;
            double splitterLossvalue = Double.NaN;

            if (thresholds.ContainsKey(wavelengthsSupportedForLink.Value))
            {
                spliceLossValue = thresholds[wavelengthsSupportedForLink.Value].SpliceLoss.Fail;
                connectorLossValue = thresholds[wavelengthsSupportedForLink.Value].ConnectorLoss.Fail;
                connectorReflectanceValue = thresholds[wavelengthsSupportedForLink.Value].Reflectance.Fail;
                splitterLossvalue = thresholds[wavelengthsSupportedForLink.Value].SplitterTypes[0].Loss.Fail;
            }
            spliceLoss = new VariableDataElement<double>("Splice Loss", spliceLossValue, spliceLossValue, EDataElementState.EDataElementStateEditable, 0.015, 5);
            connectorLoss = new VariableDataElement<double>("Connector Loss", connectorLossValue, connectorLossValue, EDataElementState.EDataElementStateEditable, 0.015, 5);
            connectorReflectance = new VariableDataElement<double>("Connector Reflectance", connectorReflectanceValue, connectorReflectanceValue, EDataElementState.EDataElementStateEditable, -80, 0);
            splitterLoss = new VariableDataElement<double>("Splitter Loss", splitterLossvalue, splitterLossvalue, EDataElementState.EDataElementStateEditable, 2.5, 26);

            List<string> wavelengthList = new List<string>();
            foreach (string wavelengthWithUnit in getWavelenghtUsed().Values)
            {
                wavelengthList.Add(wavelengthWithUnit);
            }
            wavelengthsSupportedForElement = new FixedDataElement<string>("Wavelength Supported", wavelengthList[0], wavelengthList[0], EDataElementState.EDataElementStateEditable, wavelengthList);
            // Created only after wavelengthsSupportedForElement exists, since applyThresholds
            // reads its value.
            applyElementPassFailThresholds = new VariableDataElement<bool>("Element Threshold Activated", applyThresholds(), true, EDataElementState.EDataElementStateEditable, true, true);

            // Unlike the link definition map, this one has no EUnknown or ENone entry, and the
            // element starts at ETwo.
            Dictionary<OLMAppModel.SplitterRatio, object> splitterRatio = new Dictionary<OLMAppModel.SplitterRatio, object>();
            splitterRatio.Add(OLMAppModel.SplitterRatio.ETwo, Properties.Resources.CMB_ITEM_SR_TWO);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EFour, Properties.Resources.CMB_ITEM_SR_FOUR);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EEight, Properties.Resources.CMB_ITEM_SR_EIGHT);
            splitterRatio.Add(OLMAppModel.SplitterRatio.ESixteen, Properties.Resources.CMB_ITEM_SR_SIXTEEN);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EThirtyTwo, Properties.Resources.CMB_ITEM_SR_THIRTY_TWO);
            splitterRatio.Add(OLMAppModel.SplitterRatio.ESixtyFour, Properties.Resources.CMB_ITEM_SR_SIXTY_FOUR);
            splitterRatio.Add(OLMAppModel.SplitterRatio.EOneTwentyEight, Properties.Resources.CMB_ITEM_SR_ONE_TWENTY_EIGHT);
            splitterRatios = new FixedDataElement<OLMAppModel.SplitterRatio>("Splitter Ratios", OLMAppModel.SplitterRatio.ETwo, OLMAppModel.SplitterRatio.ETwo, EDataElementState.EDataElementStateEditable, splitterRatio);
        }

        #endregion

        #region PowerMeter

        /// <summary>
        /// First formatted wavelength at which a power-meter threshold matched measured data. It
        /// stays empty until a match, and setPowerMeterDataElements uses it as the lookup key.
        /// </summary>
        private string firstWavelength = string.Empty;
        private double defaultMinimumPower = Double.NaN;
        private double defaultMaximumPower = Double.NaN;
        private string defaultPowerMeterMinMax = string.Empty;
        private FixedDataElement<string> powerMeterMinMax;
        private VariableDataElement<double> powerMeterMin;
        private VariableDataElement<double> powerMeterMax;
        private FixedDataElement<string> supportedWavelengthList;
        /// <summary>
        /// Copies of power-meter thresholds keyed by formatted wavelength. Null when there are no
        /// power-meter measurements.
        /// </summary>
        private Dictionary<string, BasicPMThreshold> pmThresholds;

        public FixedDataElement<string> SupportedWavelengthList
        {
            get { return this.supportedWavelengthList; }
            set { this.supportedWavelengthList = value; }
        }

        public FixedDataElement<string> PowerMeterMinMaxList
        {
            get { return this.powerMeterMinMax; }
            set { this.powerMeterMinMax = value; }
        }

        public VariableDataElement<double> PowerMeterMin
        {
            get { return this.powerMeterMin; }
            set { this.powerMeterMin = value; }
        }

        public VariableDataElement<double> PowerMeterMax
        {
            get { return this.powerMeterMax; }
            set { this.powerMeterMax = value; }
        }

        public Dictionary<string, BasicPMThreshold> PMThresholds
        {
            get { return this.pmThresholds; }
            set { this.pmThresholds = value; }
        }

        /// <summary>
        /// Starts a new pmThresholds map only when at least one power-meter measurement exists,
        /// then fills it and builds the elements.
        /// </summary>
        private void createPowerMeterThresholdDataElements()
        {
            if (listPMMeasurement.Count > 0)
            {
                pmThresholds = new Dictionary<string, BasicPMThreshold>();
                createPowerMeterThresholdData();
            }
        }

        /// <summary>
        /// Pairs each threshold of every power-meter measurement with that measurement's data at
        /// the same wavelength, comparing the PMFormatter text of both. Each match records the
        /// wavelength choice, keeps the first matched wavelength in firstWavelength and copies the
        /// threshold. The elements are created only if at least one match was found. Every list
        /// element must be a PMMeasure, or the cast in the foreach throws.
        /// </summary>
        private void createPowerMeterThresholdData()
        {
            Dictionary<string, object> powerMeterValuesCollection = new Dictionary<string, object>();
            string wavelengthWithUnit = string.Empty;
            string thresholdWavelength;
            string measureWavelength;
            foreach (PMMeasure pmMeasure in listPMMeasurement)
            {
                foreach (BasicPMThreshold threshold in pmMeasure.Thresholds.Elements)
                {
                    foreach (PMMeasureData pmMeasureData in pmMeasure.Measures)
                    {
                        // A null threshold is skipped for every data entry it is paired with.
                        if (threshold != null)
                        {
                            thresholdWavelength = PMFormatter.CurrentFormatter.FormatWavelength(threshold.Wavelength);
                            measureWavelength = PMFormatter.CurrentFormatter.FormatWavelength(pmMeasureData.Wavelength);
                            if (thresholdWavelength == measureWavelength)
                            {
                                if (string.IsNullOrEmpty(firstWavelength))
                                    firstWavelength = thresholdWavelength;
                                wavelengthWithUnit = string.Format("{0} {1}", thresholdWavelength, Properties.Resources.UNIT_NM);
                                // A wavelength seen again in another measurement or data entry is
                                // not added twice. createBasicPMThreshold likewise keeps only the
                                // first threshold per wavelength.
                                if (!powerMeterValuesCollection.ContainsKey(thresholdWavelength))
                                    powerMeterValuesCollection.Add(thresholdWavelength, wavelengthWithUnit);
                                createBasicPMThreshold(threshold, thresholdWavelength);
                            }
                        }
                    }
                }
            }
            if (powerMeterValuesCollection.Count > 0)
            {
                // All power-meter elements are created read-only.
                supportedWavelengthList = new FixedDataElement<string>("POWERMETER_WAVELENGTH", firstWavelength, firstWavelength, EDataElementState.EDataElementStateReadonly, powerMeterValuesCollection);
                createPowerMeterThresholds();
                createPowerValues();
            }
        }

        private void createPowerMeterThresholds()
        {
            Dictionary<string, object> powerMeterThresholdsCollection = new Dictionary<string, object>();
            powerMeterThresholdsCollection.Add("None", Properties.Resources.CMB_ITEM_NONE);
            powerMeterThresholdsCollection.Add("Min. only", Properties.Resources.CMB_ITEM_MIN_ONLY);
            powerMeterThresholdsCollection.Add("Max. only", Properties.Resources.CMB_ITEM_MAX_ONLY);
            powerMeterThresholdsCollection.Add("Min. and Max.", Properties.Resources.CMB_ITEM_MIN_MAX);
            // The choice starts at Min. and Max., and setPowerMeterDataElements then replaces it
            // with the first wavelength's actual choice.
            powerMeterMinMax = new FixedDataElement<string>("POWERMETER_THRESHOLD", "Min. and Max.", defaultPowerMeterMinMax, EDataElementState.EDataElementStateReadonly, powerMeterThresholdsCollection);
        }

        private void createPowerValues()
        {
            // Both start at NaN, and setPowerValues fills them from the first wavelength's Fail
            // values once construction reaches that step.
            powerMeterMin = new VariableDataElement<double>("POWER_METER_MIN", Double.NaN, defaultMinimumPower, EDataElementState.EDataElementStateReadonly, 1.0023052380779025e-13, 1);
            powerMeterMax = new VariableDataElement<double>("POWER_METER_MAX", Double.NaN, defaultMaximumPower, EDataElementState.EDataElementStateReadonly, 1.0023052380779025e-13, 1);
        }

        /// <summary>
        /// Stores a copy of the threshold with new ThresholdValue objects for minimum and maximum
        /// power, so edits to the copy leave the measurement's threshold unchanged. If the
        /// wavelength already has an entry, the copy is discarded.
        /// </summary>
        private void createBasicPMThreshold(BasicPMThreshold threshold, string wavelength)
        {
            BasicPMThreshold powerMeterThreshold = new BasicPMThreshold();
            powerMeterThreshold.Wavelength = threshold.Wavelength;
            powerMeterThreshold.MinimumPower = new ThresholdValue();
            powerMeterThreshold.MinimumPower.Fail = threshold.MinimumPower.Fail;
            powerMeterThreshold.MinimumPower.Applicable = threshold.MinimumPower.Applicable;
            powerMeterThreshold.MaximumPower = new ThresholdValue();
            powerMeterThreshold.MaximumPower.Fail = threshold.MaximumPower.Fail;
            powerMeterThreshold.MaximumPower.Applicable = threshold.MaximumPower.Applicable;
            if (!pmThresholds.ContainsKey(wavelength))
            {
                pmThresholds.Add(wavelength, powerMeterThreshold);
            }
        }

        /// <summary>
        /// Shows the first matched wavelength's choice and limits. The key check also guards the
        /// element writes: firstWavelength is in pmThresholds only after a match, and any match
        /// also creates powerMeterMinMax, powerMeterMin and powerMeterMax.
        /// </summary>
        private void setPowerMeterDataElements()
        {
            if (pmThresholds != null && pmThresholds.ContainsKey(firstWavelength.Trim()))
            {
                BasicPMThreshold basicPMThreshold = pmThresholds[firstWavelength.Trim()];
                setPowerMeterMinMax(basicPMThreshold);
                setPowerValues(basicPMThreshold);
            }
        }

        private void setPowerMeterMinMax(BasicPMThreshold basicPMThreshold)
        {
            string thresholdValue = getThresholdValue(basicPMThreshold.MinimumPower, basicPMThreshold.MaximumPower);
            powerMeterMinMax.Value = thresholdValue;
        }

        private void setPowerValues(BasicPMThreshold basicPMThreshold)
        {
            powerMeterMin.Value = basicPMThreshold.MinimumPower.Fail;
            powerMeterMax.Value = basicPMThreshold.MaximumPower.Fail;
        }

        #endregion

        /// <summary>
        /// setThresholds must come first, because the threshold builders look values up in the map
        /// it fills. Link thresholds must come before element thresholds, because the latter read
        /// wavelengthsSupportedForLink.
        /// </summary>
        private void createDataElements()
        {
            setThresholds();
            createLinkDefinitionDataElements();
            createLinkThresholdDataElements();
            createElementThresholdDataElements();
        }

        /// <summary>
        /// Returns the used wavelengths keyed by value, so the formatted strings come out in
        /// ascending wavelength order and index 0 is the shortest. A repeated wavelength would make
        /// SortedList.Add throw.
        /// </summary>
        private SortedList<double, string> getWavelenghtUsed()
        {
            SortedList<double, string> wavelengthValues = new SortedList<double, string>();
            if (olmMeasurement.WavelengthsUsed != null)
            {
                double wavelengthValue;
                foreach (double wavelength in olmMeasurement.WavelengthsUsed)
                {
                    wavelengthValue = (double)wavelength;
                    wavelengthValues.Add(wavelengthValue, OtdrFormatter.CurrentFormatter.FormatWavelength(wavelengthValue));
                }
            }
            return wavelengthValues; 
        }

        private void setThresholds()
        {
            thresholds = getThresholds(olmMeasurement.Thresholds);
        }

        /// <summary>
        /// Indexes the OTDR thresholds by their OtdrFormatter text, keeping the first when two
        /// thresholds format to the same text. The argument must not be null, because its Otdr list
        /// is read directly.
        /// </summary>
        private static Dictionary<string, BasicThreshold> getThresholds(Thresholds olmThresholds)
        {
            Dictionary<string, BasicThreshold> thresholds = new Dictionary<string, BasicThreshold>();
            if(olmThresholds.Otdr.Count > 0)
            {
                foreach (BasicThreshold threshold in olmThresholds.Otdr)
                {
                    if (!thresholds.ContainsKey(OtdrFormatter.CurrentFormatter.FormatWavelength(threshold.Wavelength)))
                    {
                        thresholds.Add(OtdrFormatter.CurrentFormatter.FormatWavelength(threshold.Wavelength), threshold);
                    }
                }
            }
            return thresholds;
        }

        public bool SaveModel()
        {
            return true;
        }

        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            return true;
        }

        /// <summary>
        /// Registering a presenter that is already registered has no effect.
        /// </summary>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            if (!this.registeredMvpPresenters.Contains(mvpPresenter))
            {
                this.registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        /// <summary>
        /// Removing a presenter that is not registered changes nothing in the list. The instance is
        /// still dropped if the list is empty at that point, so the next GetInstance builds a new
        /// model from the current measurement.
        /// </summary>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            this.registeredMvpPresenters.Remove(mvpPresenter);
            if (this.registeredMvpPresenters.Count == 0)
            {
                instance = null;
            }
        }

        /// <summary>
        /// Creates the model on first use. Later calls return the existing instance and ignore the
        /// workContext argument until the last presenter unregisters.
        /// </summary>
        public static MeasurementInfoSettingsModel GetInstance(IWorkContext workContext)
        {
            if (instance == null)
            {
                instance = new MeasurementInfoSettingsModel(workContext);
            }
            return instance;
        }
    }
}
