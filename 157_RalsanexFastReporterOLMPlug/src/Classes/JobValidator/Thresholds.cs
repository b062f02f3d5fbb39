/*
 * Keeps the OLM threshold settings for a job and prepares them for display and saving. Thresholds
 * are grouped by fiber-type name into wavelength-dependent link thresholds, wavelength-independent
 * link thresholds and element thresholds, and the class also holds the apply and validate check
 * states. UpdateThresholds fills the store from one of three sources: a test file's measurements,
 * a template node saved by UpdateThresholds(XmlNode, ...), or the application defaults in
 * OlmProperties. LoadThresholds merges them into CurrentOlmThresholds, and RestructureThresholds
 * then copies the selected fiber type's entries for the current wavelengths into the flat public
 * collections. SaveThresholds writes the states, standards and per-fiber-type thresholds back to
 * XML. The fields wavelengthsList, testFile, selectedMeasurement and thresholdNode are set by the
 * update calls and read by every later step, so an update must run before restructuring or saving.
 */
namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Common.UI.Controls;
    using Ralsanex.FastReporter.iOLM;
    using Ralsanex.FastReporter.iOLM.Classes;
    using static Ralsanex.FastReporter.OLMPlug.Enums;
    using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;
    using Ralsanex.FastReporter.OtdrOlm;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;

    using Olm = Ralsanex.Olm;
    using Otdr = Ralsanex.Otdr;
    using Resources = Ralsanex.FastReporter.iOLM.Properties.Resources;

    #endregion using

    /// <summary>
    /// Instances keep all threshold data between calls. RestructureThresholds clears and refills
    /// three of the flat collections in place but assigns ElementThresholds a new collection, so a
    /// reference to ElementThresholds held from before a restructure no longer sees the current
    /// items.
    /// </summary>
    public class Thresholds
    {
        #region Fields

        /// <summary>
        /// Source of the application default thresholds, keyed by fiber-type name.
        /// GetDefaultTwoNSplitterThresholds, LoadDefaultThresholdsFromProperties and
        /// GetDefaultThresholds read them, and the defaults are only read from, or cloned before
        /// being changed.
        /// </summary>
        private readonly OlmProperties iOlmProperties = OlmProperties.CreateInstance();

        /// <summary>
        /// Builds the predefined standards info and reports the standards that apply to each
        /// measurement.
        /// </summary>
        private readonly OlmThresholdOperations thresholdInfoGenerator = new OlmThresholdOperations();

        /// <summary>
        /// Wavelength list from the most recent update. RestructureThresholds,
        /// SetUpdatedElementThresholdCollection and SaveThresholds filter by it, and SaveThresholds
        /// reads its first entry. It must be set by UpdateThresholds or
        /// UpdateThresholdsForFiberType before those methods run.
        /// </summary>
        private List<Wavelength> wavelengthsList;

        /// <summary>
        /// Null when thresholds come from a template or from defaults. Whether it is null picks the
        /// branches taken in LoadThresholds, UpdateDefaultThresholds and UpdateThresholdFromFile.
        /// </summary>
        private ITestFile testFile;

        /// <summary>
        /// The test file's measurements. When this is null, GetStandardInfoDetails passes
        /// wavelengths to the standards builder instead, and no measurement thresholds or
        /// applicable standards are collected.
        /// </summary>
        private List<IMeasurement> selectedMeasurement;

        /// <summary>
        /// Template Thresholds node stored by UpdateThresholds(XmlNode, ...). Once it is set, later
        /// UpdateThresholds calls that have no test file reload from it, and LoadThresholds reads
        /// its ApplicationThresholds children.
        /// </summary>
        private XmlNode thresholdNode;

        #region Properties

        /// <summary>
        /// Main store, keyed by Otdr.FiberTypes names as produced by ToString. The public flat
        /// collections are views built from the entry for SelectedFiberType, so most edits made
        /// through them need this entry to stay consistent with them.
        /// </summary>
        public Dictionary<string, OlmThresholds> CurrentOlmThresholds { get; set; } = new Dictionary<string, OlmThresholds>();

        /// <summary>
        /// After LoadStandards or UpdateThresholds(XmlNode, ...), this is the same list instance as
        /// StandardsPresentInMeasurements, so clearing or adding through one affects the other.
        /// SaveThresholds joins its entries with "|" into ThresholdName.
        /// </summary>
        public List<string> ApplicationStandards { get; set; } = new List<string>();

        public bool IsOnlyOtdrMes { get; set; }

        public bool IsOnlyBdrMes { get; set; }

        /// <summary>
        /// Defaults until a file or template is read: custom, fixed and element thresholds checked,
        /// dynamic unchecked. UpdateThresholds overwrites all four from the measurement
        /// configuration or from the template.
        /// </summary>
        public CheckState ApplyCustomThresholds { get; set; } = CheckState.Checked;

        public CheckState ApplyFixedThresholds { get; set; } = CheckState.Checked;

        public CheckState ApplyDynamicThresholds { get; set; }

        public CheckState ApplyElementThresholds { get; set; } = CheckState.Checked;

        ///<summary>
        /// To validate unidir Bidirthreshold for BDRs measurement
        ///</summary>
        public CheckState ApplyUnidirBidirThresholdsCheckBoxState { get; set; }

        /// <summary>
        /// Read from a bidirectional measurement's thresholds or from the template's
        /// ApplyUnidirThreshold element, and saved under that same element name.
        /// </summary>
        public CheckState ApplyUnidirCheckState { get; set; }

        /// <summary>
        /// Taken from the first measurement of the test file.
        /// </summary>
        public string MeasurementType { get; set; }

        /// <summary>
        /// Set false for OM1 to OM4 and for templates that have no ApplyUnidirBidirThresholds
        /// element. Whenever it becomes false, the matching check state is also set to Unchecked.
        /// </summary>
        public bool ApplyUnidirBidirThresholdsVisible { get; set; } = true;

        /// <summary>
        /// Defaults to Checked. A template that lacks the IgnoreUnidirElements element sets it to
        /// Unchecked instead.
        /// </summary>
        public CheckState IgnoreUnidirCheckState { get; set; } = CheckState.Checked;

        public ThresholdItemCollection WaveLengthIndependentLinkThresholds { get; set; } = new ThresholdItemCollection();

        public ThresholdItemCollection ElementThresholds { get; set; } = new ThresholdItemCollection();

        public ThresholdItemCollection WaveLengthDependentLinkThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Thresholds cloned from the test file's measurements: those without a wavelength plus
        /// those at a listed wavelength. GetWavelengthDictionary later sorts them into the link and
        /// element collections. UpdateThresholds clears this collection before refilling it,
        /// because GetStandardInfoDetails only appends.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Fiber-type choices for the current fiber mode, rebuilt by FillFiberType. Its first entry
        /// is taken as the default selection.
        /// </summary>
        public List<string> FiberTypes { get; set; } = new List<string>();

        /// <summary>
        /// Saved and loaded as the Validate element. When that element is missing or unreadable on
        /// load, the value is true.
        /// </summary>
        public bool ValidateThresholds { get; set; } = true;

        /// <summary>
        /// Replaced by each call to GetStandardInfoDetails. UpdateThresholds(XmlNode, ...) marks
        /// standards Applied on the current instance, so it must already hold the standards list.
        /// </summary>
        public StandardInfoDetails StandardInfoDetails { get; set; } = new StandardInfoDetails();

        public List<string> StandardsPresentInMeasurements { get; set; } = new List<string>();

        /// <summary>
        /// Getter-only with an initializer and never assigned in this class, so it is Default here.
        /// </summary>
        internal SelectedFileCertificationType HasIcertMeasurements { get; } = SelectedFileCertificationType.Default;

        /// <summary>
        /// When false, element thresholds whose name starts with MAXIMUM_SPLITTER_LOSS + " 2:" are
        /// left out of ElementThresholds. They remain in CurrentOlmThresholds.
        /// </summary>
        public bool Use2NSplitter { get; internal set; }

        /// <summary>
        /// Must be an Otdr.FiberTypes member name, because FillFiberType,
        /// SetUpdatedElementThresholdCollection and GetDefaultThresholds parse it with Enum.Parse.
        /// The OS1 start value is what the constructor's FillFiberType reads.
        /// </summary>
        public string SelectedFiberType { get; internal set; } = Otdr.FiberTypes.OS1.ToString();

        /// <summary>
        /// Named per-element thresholds, keyed by fiber type and then by wavelength.
        /// SetCustomElementThresholds turns them into element items and UpdateThresholdItem reads
        /// values back from them. Both update paths reset this to an empty dictionary.
        /// </summary>
        internal Dictionary<Otdr.FiberTypes, Dictionary<double, List<CustomElementThresholdInfo>>> CustomElementThresholds
        {
            get;
            private set;
        }
        #endregion Properties

        #endregion Fields

        #region Constructor
        /// <summary>
        /// FillFiberType builds the choice list from the starting SelectedFiberType, and the first
        /// choice then becomes the selection. The list must not be empty at that point, or indexing
        /// FiberTypes[0] throws.
        /// </summary>
        public Thresholds()
        {
            this.FillFiberType();
            this.SelectedFiberType = this.FiberTypes[0];
        }

        /// <summary>
        /// Rebuilds FiberTypes from the mode of SelectedFiberType. Single mode gives OS1 and OS2,
        /// multimode gives OM1 to OM4, and BiDirectional gives all six; any other member leaves the
        /// list empty.
        /// </summary>
        private void FillFiberType()
        {
            // Cleared first so that repeated calls do not duplicate the choices.
            this.FiberTypes.Clear();
            Otdr.FiberTypes selectedFiberType = (Otdr.FiberTypes)Enum.Parse(typeof(Otdr.FiberTypes), this.SelectedFiberType);
            if (OtdrOlmConversionHelper.IsSingleMode(selectedFiberType))
            {
                this.FiberTypes.Add(Otdr.FiberTypes.OS1.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OS2.ToString());
            }
            else if (OlmFileProcessing.IsMultiMode(selectedFiberType))
            {
                this.FiberTypes.Add(Otdr.FiberTypes.OM1.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OM2.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OM3.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OM4.ToString());
            }
            else if (selectedFiberType == Otdr.FiberTypes.BiDirectional)
            {
                this.FiberTypes.Add(Otdr.FiberTypes.OS1.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OS2.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OM1.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OM2.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OM3.ToString());
                this.FiberTypes.Add(Otdr.FiberTypes.OM4.ToString());
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Entry point that reloads thresholds from whichever source is available, tried in order:
        /// the test file if one is given, otherwise the stored template node, otherwise defaults
        /// only. setDefault makes the first fiber-type choice the selection and skips reusing
        /// already loaded thresholds in LoadThresholds.
        /// </summary>
        public void UpdateThresholds(List<Wavelength> wavelengthsList, ITestFile testfile, bool setDefault = false)
        {
            this.testFile = testfile;
            this.wavelengthsList = wavelengthsList;
            // Built with whatever selectedMeasurement is still held from the previous call. On the
            // test-file path, LoadStandards rebuilds it after the new measurements are stored.
            this.StandardInfoDetails = this.GetStandardInfoDetails(wavelengthsList);

            if (testfile != null)
            {
                // The first measurement decides the measurement type and, at the next steps, the
                // configured thresholds, so the file must contain at least one measurement.
                this.MeasurementType = this.testFile.Measurements[0].MeasurementType;
                this.selectedMeasurement = this.testFile.Measurements;
                // Custom element thresholds and measurement thresholds are reset here, because
                // LoadStandards appends to MeasurementThresholds and would otherwise pile up items
                // across calls.
                this.CustomElementThresholds = new Dictionary<Otdr.FiberTypes, Dictionary<double, List<CustomElementThresholdInfo>>>();
                this.MeasurementThresholds.Clear();
                this.LoadStandards(wavelengthsList);

                IMeasurement iMeasurement = this.testFile.Measurements[0];
                Olm.Thresholds configThresholdList = OlmThresholdProcessing.GetThresholds(iMeasurement);

                if (configThresholdList.Otdr != null)
                {
                    // If custom thresholds are enabled but neither dynamic nor fixed link loss is
                    // on, fixed link loss is switched on and the file is marked modified. Minimum
                    // and maximum link loss are then flagged as applied in MeasurementThresholds,
                    // which LoadStandards has just filled.
                    if (configThresholdList.Enabled && !configThresholdList.Otdr.DynamicBudgetLossStatus && !configThresholdList.Otdr.FixedLinkLossStatus)
                    {
                        configThresholdList.Otdr.FixedLinkLossStatus = true;
                        iMeasurement.TestFile.IsModified = true;

                        this.UpdateMeasurementThresholds();
                    }

                    // The check states mirror the measurement configuration. The unidir/bidir
                    // state is checked only when a Bidir section exists and applies element
                    // thresholds.
                    this.ApplyDynamicThresholds = configThresholdList.Otdr.DynamicBudgetLossStatus ? CheckState.Checked : CheckState.Unchecked;
                    this.ApplyCustomThresholds = configThresholdList.Enabled ? CheckState.Checked : CheckState.Unchecked;
                    this.ApplyFixedThresholds = configThresholdList.Otdr.FixedLinkLossStatus ? CheckState.Checked : CheckState.Unchecked;
                    this.ApplyElementThresholds = configThresholdList.Otdr.ApplyThresholdsOnElementsStatus ? CheckState.Checked : CheckState.Unchecked;
                    this.ApplyUnidirBidirThresholdsCheckBoxState = configThresholdList.Bidir != null && configThresholdList.Bidir.ApplyThresholdsOnElementsStatus ? CheckState.Checked : CheckState.Unchecked;

                    // Only bidirectional measurements carry the unidir flags. For any other
                    // measurement these two check states keep their previous values.
                    var bdrMeasurement = iMeasurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                    if (bdrMeasurement != null)
                    {
                        this.ApplyUnidirCheckState = bdrMeasurement.Thresholds.ApplyUnidirThreshold ? CheckState.Checked : CheckState.Unchecked;
                        this.IgnoreUnidirCheckState = bdrMeasurement.Thresholds.IgnoreUnidirElements ? CheckState.Checked : CheckState.Unchecked;
                    }
                }

                // Runs after the standards and measurement thresholds are loaded, because the
                // merge in LoadThresholds reads MeasurementThresholds through
                // GetWavelengthDictionary.
                this.UpdateThresholdsForFiberType(wavelengthsList, setDefault);
            }
            else if (this.thresholdNode != null)
            {
                List<double> wavelengthListFromTemplate;
                // Reloads the template node, which replaces CurrentOlmThresholds and restructures
                // the views for the current wavelengths.
                this.UpdateThresholds(this.thresholdNode, out wavelengthListFromTemplate);

                List<Wavelength> lstWavelengths = new List<Wavelength>();
                // Collects the file wavelengths that the template has no thresholds for. For
                // example, with template wavelengths 1310 and 1550 and file wavelengths 1310 and
                // 1625, only 1625 is collected, and that triggers a merge that fills it in.
                foreach (var wavelength in wavelengthsList)
                {
                    // check if raw file wavelengths is present in template wavelengths
                    if (!wavelengthListFromTemplate.Contains(Convert.ToDouble(wavelength.WavelengthValue)))
                    {
                        lstWavelengths.Add(wavelength);
                    }
                }
                // If the template covers every wavelength, the views built by the template reload
                // are kept as they are.
                if (lstWavelengths.Count > 0)
                {
                    this.UpdateThresholdsForFiberType(wavelengthsList, setDefault);
                }
            }
            else
            {
                // With no file and no template, selectedMeasurement is cleared so that the
                // standards are built from the wavelength list alone.
                this.selectedMeasurement = null;
                this.UpdateThresholdsForFiberType(wavelengthsList, setDefault);
            }
        }

        /// <summary>
        /// Flags the minimum and maximum link loss items in MeasurementThresholds as applied. Other
        /// items are left unchanged.
        /// </summary>
        private void UpdateMeasurementThresholds()
        {
            IEnumerable<Ralsanex.FastReporter.ContractLayer.ThresholdItem> minMaxLinkLossThreshold = this.MeasurementThresholds.Where(a => a.Name == Resources.MINIMUM_LINK_LOSS || a.Name == Resources.MAXIMUM_LINK_LOSS);

            foreach (Ralsanex.FastReporter.ContractLayer.ThresholdItem threshold in minMaxLinkLossThreshold)
            {
                threshold.IsApply.Value = true;
            }
        }

        /// <summary>
        /// Rebuilds the standards info and, through the out overload, appends measurement
        /// thresholds and the distinct applicable standards. The standards list is then shared by
        /// both properties.
        /// </summary>
        private void LoadStandards(List<Wavelength> wavelengthsList)
        {
            StandardInfoDetails standardsDetails;
            List<string> standardsPresentInMeasurements;

            this.GetStandardInfoDetails(out standardsDetails, out standardsPresentInMeasurements, wavelengthsList);

            this.StandardInfoDetails = standardsDetails;

            this.ApplicationStandards = this.StandardsPresentInMeasurements = standardsPresentInMeasurements;
        }

        /// <summary>
        /// Keeps the fiber-type choices in line with the wavelengths' fiber mode, merges thresholds
        /// for every choice, and sets the unidir/bidir visibility from the selected type.
        /// </summary>
        internal void UpdateThresholdsForFiberType(List<Wavelength> wavelengthList, bool setDefault)
        {
            this.wavelengthsList = wavelengthList;

            // A mode change means the old selection and standards no longer fit. The selection is
            // reset to OS1 or OM1 from the first wavelength, the choices are rebuilt, and both
            // standards lists are cleared, which may be one shared list.
            if (this.CheckIfFiberTypeUpdateRequired(this.wavelengthsList))
            {
                // update fiber types based on wavelength available
                try
                {
                    this.SelectedFiberType = Otdr.Helper.Wavelength.IsSingleMode(this.wavelengthsList[0].WavelengthValue) ? Otdr.FiberTypes.OS1.ToString() : Otdr.FiberTypes.OM1.ToString();
                }
                catch
                {
                    // An empty wavelength list or an unrecognized value falls back to OS1.
                    this.SelectedFiberType = Otdr.FiberTypes.OS1.ToString();
                }

                this.FillFiberType();

                // if file option is changed then clear measurementstandard list and applicationStandardlist
                if (this.StandardsPresentInMeasurements != null)
                {
                    this.StandardsPresentInMeasurements.Clear();
                }

                if (this.ApplicationStandards != null)
                {
                    this.ApplicationStandards.Clear();
                }
            }

            // setDefault overrides any kept selection with the first choice. For example, with
            // choices OM1 to OM4 the selection becomes OM1.
            if (setDefault && this.FiberTypes.Count > 0)
            {
                this.SelectedFiberType = this.FiberTypes[0];
            }

            // The standards info is rebuilt after LoadThresholds because it depends on
            // SelectedFiberType, which may have changed above.
            this.LoadThresholds(wavelengthsList, setDefault);
            this.StandardInfoDetails = this.GetStandardInfoDetails(wavelengthList);

            // The four multimode names hide the unidir/bidir option and uncheck it. OS1, OS2 and
            // any other name show it.
            if (this.SelectedFiberType.Equals("OM1") || this.SelectedFiberType.Equals("OM2") || this.SelectedFiberType.Equals("OM3") || this.SelectedFiberType.Equals("OM4"))
            {
                this.ApplyUnidirBidirThresholdsVisible = false;
                this.ApplyUnidirBidirThresholdsCheckBoxState = CheckState.Unchecked;
            }
            else
            {
                this.ApplyUnidirBidirThresholdsVisible = true;
            }
        }

        /// <summary>
        /// Returns true when the first wavelength's mode does not match the choice list. A
        /// single-mode wavelength with OM1 among the choices, or a multimode wavelength with OS1
        /// among them, needs an update. The BiDirectional list holds both OS1 and OM1, so it always
        /// needs one, while an empty list never does.
        /// </summary>
        internal bool CheckIfFiberTypeUpdateRequired(List<Wavelength> wavelengthsList)
        {
            bool updateRequired = false;
            bool isSingleMode = false;
            try
            {
               isSingleMode = Otdr.Helper.Wavelength.IsSingleMode(wavelengthsList[0].WavelengthValue);
            }
            catch
            {
                // An empty list or an unparseable value is treated as single mode.
                isSingleMode = true;
            }

            // fiber type only have to update when wavelength is updated
            // if selected fiber type is not singlemode but wavelength in file selected is singlemode or vice versa
            if ((isSingleMode && this.FiberTypes.Contains(Otdr.FiberTypes.OM1.ToString())) || (!isSingleMode && this.FiberTypes.Contains(Otdr.FiberTypes.OS1.ToString())))
            {
                updateRequired = true;
            }

            return updateRequired;
        }

        /// <summary>
        /// For every fiber-type choice and every wavelength, fills CurrentOlmThresholds from the
        /// first source that applies. Existing thresholds are reused unless setDefault is set; the
        /// template is read when there is no test file; otherwise file and property defaults are
        /// used. Custom element thresholds are applied afterwards, and the views are then rebuilt.
        /// </summary>
        private void LoadThresholds(List<Wavelength> wavelengthLst, bool setDefault)
        {
            //clear Thresholds
            this.UpdateCurrentThresholds(wavelengthLst);

            foreach (string fibertype in this.FiberTypes)
            {
                // Resets for each fiber type. After the template has been read for one wavelength,
                // the remaining wavelengths of that fiber type take the default path in the final
                // branch.
                bool defaultThresholdsLoaded = false;
                // These collections are created once per fiber type and build up across its
                // wavelengths. UpdateThresholdFromFile stores them whole, so element items from
                // earlier wavelengths carry over.
                ThresholdItemCollection waveLengthDependentLinkThresholds = new ThresholdItemCollection();
                ThresholdItemCollection waveLengthIndependentLinkThresholds = new ThresholdItemCollection();
                ThresholdItemCollection waveLengthDependentElementsThresholds = new ThresholdItemCollection();
                foreach (Wavelength wavelength in wavelengthLst)
                {
                    double wavelengthDouble = Convert.ToDouble(wavelength.WavelengthValue);

                    // Reuse requires a stored, non-empty set for this fiber type and wavelength.
                    // setDefault bypasses reuse so that defaults are reloaded.
                    if (!setDefault && this.CurrentOlmThresholds.ContainsKey(fibertype)
                        && this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds.ContainsKey(Convert.ToDouble(wavelength.WavelengthValue))
                            && this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds[Convert.ToDouble(wavelength.WavelengthValue)].Count() > 0)
                    {
                        // since thresholds are loaded, now just populate the collections from fiber, to load newly added data in properties.
                        foreach (ThresholdItem wavethresholds in this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds[Convert.ToDouble(wavelength.WavelengthValue)])
                        {
                            waveLengthDependentLinkThresholds.Add(wavethresholds.Clone());
                        }

                        foreach (var wavethresholds in this.CurrentOlmThresholds[fibertype].WavelengthIndependentThresholds)
                        {
                            waveLengthIndependentLinkThresholds.Add(wavethresholds.Clone());
                        }

                        foreach (var eachitem in this.CurrentOlmThresholds[fibertype].ElementsThresholds.Where(a => a.WaveLength.Value == wavelengthDouble))
                        {
                            waveLengthDependentElementsThresholds.Add(eachitem.Clone());
                        }
                    }
                    else if (this.thresholdNode != null && this.testFile == null && !defaultThresholdsLoaded)
                    {
                        // The template's per-fiber-type children sit under ApplicationThresholds,
                        // in the same layout SaveThresholds writes.
                        XmlNode node = this.thresholdNode.SelectSingleNode("ApplicationThresholds");
                        bool wavelengthThresholdsLoaded = false;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            // Reset for each child, so custom element info is gathered per fiber
                            // type.
                            this.CustomElementThresholdInfo = new Dictionary<double, List<CustomElementThresholdInfo>>();
                            Otdr.FiberTypes childNodeFibertype;
                            // Child elements whose names are not Otdr.FiberTypes members are
                            // skipped.
                            if (Enum.TryParse(childNode.Name, out childNodeFibertype))
                            {
                                var defaultThreshold = new OlmThresholds(childNode, childNodeFibertype);
                                var elementNode = childNode.SelectSingleNode("ElementThresdhols");
                                // Only the child for the fiber type being processed is used, and
                                // only if it has thresholds for this wavelength.
                                if (childNodeFibertype.ToString() == fibertype && defaultThreshold.WavelengthDependentThresholds.ContainsKey(wavelengthDouble))
                                {
                                    var tmp = defaultThreshold.WavelengthDependentThresholds[wavelengthDouble].Clone() as ThresholdItemCollection;
                                    // Template values are merged only into an existing entry for
                                    // the fiber type. Without one, wavelengthThresholdsLoaded
                                    // stays false and the default path below runs.
                                    if (tmp != null && this.CurrentOlmThresholds.Count > 0 && this.CurrentOlmThresholds.ContainsKey(fibertype) && this.CurrentOlmThresholds[fibertype] != null)
                                    {
                                        if (this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds != null)
                                        {
                                            foreach (ThresholdItem thresholdItem in tmp)
                                            {
                                                waveLengthDependentLinkThresholds.Add(thresholdItem.Clone());
                                            }

                                            //Loading wavelength dependent thresholds from template if thresholds are not present in the current file
                                            if (!this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds.ContainsKey(Convert.ToDouble(wavelength.WavelengthValue)))
                                            {
                                                // Template link thresholds are stored for this
                                                // wavelength only when the entry lacks it, so stored
                                                // values win over the template.
                                                this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds.Add(Convert.ToDouble(wavelength.WavelengthValue), waveLengthDependentLinkThresholds);
                                            }

                                            wavelengthThresholdsLoaded = true;
                                        }
                                        if (this.CurrentOlmThresholds[fibertype].ElementsThresholds != null)
                                        {
                                            foreach (ThresholdItem threshold in defaultThreshold.ElementsThresholds.Where(a => a.WaveLength.Value == wavelengthDouble))
                                            {
                                                waveLengthDependentElementsThresholds.Add(threshold.Clone());

                                                // Template element names are mapped to the names the
                                                // current file uses. A template item is added only
                                                // if no current item with the mapped name exists at
                                                // that wavelength, which keeps values already
                                                // customized in the file.
                                                string thresholdName = this.GetUpdateThresholdName(threshold.Name);

                                                // if current file is-custom updated threshold
                                                if (this.CurrentOlmThresholds[fibertype].ElementsThresholds.Where(a => a.WaveLength.Value == threshold.WaveLength.Value
                                                                && a.Name == thresholdName).Count() == 0)
                                                {
                                                    this.CurrentOlmThresholds[fibertype].ElementsThresholds.Add(threshold.Clone());
                                                }
                                            }
                                        }

                                        if (this.CurrentOlmThresholds[fibertype].WavelengthIndependentThresholds != null)
                                        {
                                            // Wavelength-independent thresholds are replaced
                                            // wholesale by the template's.
                                            this.CurrentOlmThresholds[fibertype].WavelengthIndependentThresholds = defaultThreshold.WavelengthIndependentThresholds;
                                        }
                                    }
                                }
                            }
                        }
                        // Falls back to file and property defaults when the template gave no link
                        // thresholds for this fiber type and wavelength.
                        if (!wavelengthThresholdsLoaded)
                        {
                            this.UpdateDefaultThresholds(fibertype, wavelength, waveLengthDependentLinkThresholds, waveLengthIndependentLinkThresholds,
                                             waveLengthDependentElementsThresholds, wavelengthDouble);
                        }

                        defaultThresholdsLoaded = true;
                    }
                    else
                    {
                        this.UpdateDefaultThresholds(fibertype, wavelength, waveLengthDependentLinkThresholds, waveLengthIndependentLinkThresholds,
                                             waveLengthDependentElementsThresholds, wavelengthDouble);
                    }
                }
            }
            this.SetCustomElementThresholds();
            this.RestructureThresholds();
        }

        /// <summary>
        /// Maps element threshold names to their config equivalents. Plain and bidir connector or
        /// splice loss become the config loss names, and their ";"-joined first/last variants keep
        /// the suffix. For example, MAXIMUM_BIDIR_SPLICE_LOSS becomes MAXIMUM_CONFIG_SPLICE_LOSS.
        /// The first/last reflectance names map to themselves, and any other name is returned
        /// unchanged.
        /// </summary>
        private string GetUpdateThresholdName(string name)
        {
            if (name == Resources.MAXIMUM_CONNECTOR_LOSS || name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS)
            {
                name = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS;
            }
            else if (name == Resources.MAXIMUM_SPLICE_LOSS || name == Resources.MAXIMUM_BIDIR_SPLICE_LOSS)
            {
                name = Resources.MAXIMUM_CONFIG_SPLICE_LOSS;
            }
            else if (name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS)
            {
                name = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS;
            }
            else if (name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS)
            {
                name = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS;
            }
            else if (name == Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS)
            {
                name = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + Resources.FIRST_CONNECTOR_LOSS;
            }
            else if (name == Resources.MAXIMUM_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS)
            {
                name = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + Resources.LAST_CONNECTOR_LOSS;
            }
            else if (name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE)
            {
                name = Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE;
            }
            else if (name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.LAST_CONNECTOR_REFLECTANCE)
            {
                name = Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.LAST_CONNECTOR_REFLECTANCE;
            }

            return name;
        }

        /// <summary>
        /// GetWavelengthDictionary sorts the measurement thresholds into the three collections and
        /// returns the wavelengths that had link thresholds. A non-empty result means the file
        /// supplies link thresholds for this wavelength, and they are stored through
        /// UpdateThresholdFromFile.
        /// </summary>
        private void UpdateDefaultThresholds(string fibertype, Wavelength wavelength, ThresholdItemCollection waveLengthDependentLinkThresholds, ThresholdItemCollection waveLengthIndependentLinkThresholds,
                                             ThresholdItemCollection waveLengthDependentElementsThresholds, double wavelengthDouble)
        {
            SortedDictionary<double, string> wavelengthDictionary = this.GetWavelengthDictionary(waveLengthDependentLinkThresholds, waveLengthIndependentLinkThresholds, waveLengthDependentElementsThresholds, wavelength.WavelengthValue);

            if (wavelengthDictionary.Count > 0)
            {
                this.UpdateThresholdFromFile(waveLengthDependentLinkThresholds, waveLengthIndependentLinkThresholds, waveLengthDependentElementsThresholds, wavelengthDouble, fibertype);
            }

            // loading default thresholds from properties file if no standard is present in loaded measurements
            if (!((this.testFile != null) && wavelengthDictionary.Count > 0))
            {
                this.LoadDefaultThresholdsFromProperties(waveLengthDependentLinkThresholds, waveLengthIndependentLinkThresholds, waveLengthDependentElementsThresholds, wavelength, fibertype);
            }
        }

        /// <summary>
        /// This method restructures thresholds according to wavelength
        /// </summary>
        private void RestructureThresholds()
        {
            // Throws if CurrentOlmThresholds has no entry for SelectedFiberType. Wavelength
            // matching compares strings, so WavelengthValue "1310" matches the key 1310, whose
            // ToString is "1310", but "1310.0" would not.
            this.WaveLengthDependentLinkThresholds.Clear();
            /// Wavelength Dependent Thresholds Collection
            foreach (var item in this.CurrentOlmThresholds[this.SelectedFiberType].WavelengthDependentThresholds)
            {
                if (this.wavelengthsList.Any(a => a.WavelengthValue == item.Key.ToString()))
                {
                    foreach (ThresholdItem element in item.Value)
                    {
                        this.WaveLengthDependentLinkThresholds.Add(element);
                    }
                }
            }

            this.WaveLengthIndependentLinkThresholds.Clear();

            /// Wavelength Independent Thresholds Collection
            foreach (ThresholdItem item in this.CurrentOlmThresholds[this.SelectedFiberType].WavelengthIndependentThresholds)
            {
                this.WaveLengthIndependentLinkThresholds.Add(item);
            }

            this.ElementThresholds.Clear();
            /// Elements Thresholds Collection
            foreach (ThresholdItem item in this.CurrentOlmThresholds[this.SelectedFiberType].ElementsThresholds)
            {
                if (this.wavelengthsList.Any(a => a.WavelengthValue == item.WaveLength.Value.ToString()))
                {
                    this.ElementThresholds.Add(item);
                }
            }

            // The filtered and renamed copy replaces the view. Every stored fiber type is then
            // filtered to the current wavelengths as well, but without the 2:N splitter check.
            this.ElementThresholds = this.SetUpdatedElementThresholdCollection(this.ElementThresholds);

            foreach (KeyValuePair<string, OlmThresholds> keyValuePair in this.CurrentOlmThresholds)
            {
                keyValuePair.Value.ElementsThresholds = this.SetUpdatedElementThresholdCollection(keyValuePair.Value.ElementsThresholds, false);
            }

            // Custom element info for wavelengths not in the list is removed. The index steps back
            // after each removal so that the key that moves into the freed slot is not skipped.
            if (this.CustomElementThresholds != null)
            {
                foreach (Dictionary<double, List<CustomElementThresholdInfo>> item in this.CustomElementThresholds.Values)
                {
                    for (int i = 0; i < item.Keys.Count; i++)
                    {
                        if (this.wavelengthsList.Any(a => a.WavelengthValue == item.Keys.ElementAt(i).ToString()) == false)
                        {
                            item.Remove(item.Keys.ElementAt(i));
                            i--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes wavelength-dependent entries whose wavelength string is not in the list. For
        /// example, keys 1310 and 1550 with the list {1310} leave only 1310. Element and
        /// wavelength-independent thresholds are not touched, and the index steps back after each
        /// removal.
        /// </summary>
        private void UpdateCurrentThresholds(List<Wavelength> wavelengthLst)
        {
            //check wave Length Dependent Link Thresholds
            foreach (KeyValuePair<string, OlmThresholds> keyValuePair in this.CurrentOlmThresholds)
            {
                for (int i = 0; i < keyValuePair.Value.WavelengthDependentThresholds.Count; i++)
                {
                    double _wavelength = keyValuePair.Value.WavelengthDependentThresholds.Keys.ElementAt(i);
                    if (wavelengthLst.Where(a => a.WavelengthValue == _wavelength.ToString()).Count() == 0)
                    {
                        keyValuePair.Value.WavelengthDependentThresholds.Remove(_wavelength);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// This method Modifies elementThreshold Collection
        /// 1. Remove not applicable wavelength dependent thresholds
        /// 2. Removes 2NSplitter Thresholds if they are not used
        /// 3. Removes splitter thresholds for multimode fiber types
        /// </summary>
        /// <param name="thresholdCollectionToModify">Collection to be modified</param>
        /// <param name="checkfor2NSplitter">Flag to check for 2NSplitter</param>
        /// <returns></returns>
        private ThresholdItemCollection SetUpdatedElementThresholdCollection(ThresholdItemCollection thresholdCollectionToModify, bool checkfor2NSplitter = true)
        {
            // Builds a new collection of new items. Items at unlisted wavelengths are dropped,
            // splitter loss and reflectance are dropped for multimode types, and 2:N splitter loss
            // is dropped when checked for and unused. The first/last connector reflectance items
            // get indented display names.
            ThresholdItemCollection modifiedThresholdCollection = new ThresholdItemCollection();
            foreach (ThresholdItem item in thresholdCollectionToModify)
            {
                if (this.wavelengthsList.Any(a => a.WavelengthValue == item.WaveLength.Value.ToString()))
                {
                    ThresholdItem modifieditem = item;

                    //if single mode then add original thresholds else update names of thresholds
                    if (!OtdrOlmConversionHelper.IsSingleMode((Ralsanex.Otdr.FiberTypes)Enum.Parse(typeof(Ralsanex.Otdr.FiberTypes), this.SelectedFiberType)) && (modifieditem.Name.StartsWith(Resources.MAXIMUM_SPLITTER_LOSS)
                        || modifieditem.Name.Equals(Resources.MAXIMUM_SPLITTER_REFLECTANCE)))
                    {
                        continue;
                    }

                    if (checkfor2NSplitter && !this.Use2NSplitter && (modifieditem.Name.StartsWith(Resources.MAXIMUM_SPLITTER_LOSS + " 2:")))
                    {
                        continue;
                    }

                    string lookUpName = modifieditem.Name;
                    string propertyName = modifieditem.DisplayName;
                    // The lookup name is kept and only the display name changes to three spaces
                    // plus the first or last label, which indents it under its parent item in a
                    // property list.
                    if (lookUpName == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE)
                    {
                        propertyName = "   " + Resources.FIRST_CONNECTOR_REFLECTANCE;
                        lookUpName = Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.FIRST_CONNECTOR_REFLECTANCE;
                    }
                    else if (lookUpName == Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.LAST_CONNECTOR_REFLECTANCE)
                    {
                        propertyName = "   " + Resources.LAST_CONNECTOR_REFLECTANCE;
                        lookUpName = Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + Resources.LAST_CONNECTOR_REFLECTANCE;
                    }

                    // The rebuilt item takes its name, fields and wavelength from the original,
                    // with an empty wavelength suffix. ThresholdsTypeLoss is not a constructor
                    // argument, so it is copied separately below.
                    var tempThreshold = new ThresholdItem(lookUpName, modifieditem.PredefinedThresholdName, modifieditem.IsApply,
                                                          modifieditem.FailValue, modifieditem.WarningValue, modifieditem.WaveLength,
                                                          modifieditem.ComparisonOperator, modifieditem.ThresholdType, modifieditem.IsAbsoluteComparision, string.Empty, propertyName);

                    tempThreshold.ThresholdsTypeLoss = modifieditem.ThresholdsTypeLoss;

                    modifiedThresholdCollection.Add(tempThreshold);
                }
            }

            return modifiedThresholdCollection;
        }

        /// <summary>
        /// This method manages the curTrace thresholds
        /// </summary>
        private void UpdateThresholdFromFile(ThresholdItemCollection waveLengthDependentLinkThresholds, ThresholdItemCollection waveLengthIndependentLinkThresholds,
                                             ThresholdItemCollection waveLengthDependentElementsThresholds, double wavelengthDouble, string fibertype)
        {
            if (this.CurrentOlmThresholds.Count == 0 || !this.CurrentOlmThresholds.ContainsKey(fibertype))
            {
                this.CurrentOlmThresholds.Add(fibertype, new OlmThresholds());
            }

            if (this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds.ContainsKey(wavelengthDouble))
            {
                this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds[wavelengthDouble] = waveLengthDependentLinkThresholds.Clone() as ThresholdItemCollection;
            }
            else
            {
                this.CurrentOlmThresholds[fibertype].WavelengthDependentThresholds.Add(wavelengthDouble, waveLengthDependentLinkThresholds.Clone() as ThresholdItemCollection);
            }

            this.CurrentOlmThresholds[fibertype].WavelengthIndependentThresholds = waveLengthIndependentLinkThresholds.Clone() as ThresholdItemCollection;
            this.CurrentOlmThresholds[fibertype].ElementsThresholds = waveLengthDependentElementsThresholds.Clone() as ThresholdItemCollection;

            // With no test file, or when the stored elements have no 2:N splitter loss, the
            // default 2:N items for SelectedFiberType are added, or they overwrite items with the
            // same name.
            if (this.testFile == null || this.CurrentOlmThresholds[fibertype].ElementsThresholds.Where(a => a.Name.StartsWith(Resources.MAXIMUM_SPLITTER_LOSS + " 2:")).Count() == 0)
            {
                IEnumerator<Ralsanex.FastReporter.ContractLayer.ThresholdItem> enumtwoNSplitterThreshold = this.GetDefaultTwoNSplitterThresholds().GetEnumerator();
                while (enumtwoNSplitterThreshold.MoveNext())
                {
                    var twoNSplitterThreshold = enumtwoNSplitterThreshold.Current;
                    if (this.CurrentOlmThresholds[fibertype].ElementsThresholds.Where(a => a.Name == twoNSplitterThreshold.Name).Count() == 0)
                    {
                        this.CurrentOlmThresholds[fibertype].ElementsThresholds.Add(twoNSplitterThreshold);
                    }
                    else
                    {
                        this.CurrentOlmThresholds[fibertype].ElementsThresholds[twoNSplitterThreshold.Name] = twoNSplitterThreshold;
                    }
                }
            }
        }

        /// <summary>
        /// Returns clones of the property default element items for SelectedFiberType whose names
        /// start with MAXIMUM_SPLITTER_LOSS + " 2:". The result is empty when there is no matching
        /// key.
        /// </summary>
        private ThresholdItemCollection GetDefaultTwoNSplitterThresholds()
        {
            ThresholdItemCollection twoNSplitterThresholds = new ThresholdItemCollection();
            foreach (var keyValuePair in this.iOlmProperties.ApplicationThresholds)
            {
                if (keyValuePair.Key == this.SelectedFiberType)
                {
                    foreach (ThresholdItem item in keyValuePair.Value.ElementsThresholds)
                    {
                        if (item.Name.StartsWith(Resources.MAXIMUM_SPLITTER_LOSS + " 2:"))
                        {
                            twoNSplitterThresholds.Add(item.Clone());
                        }
                    }
                }
            }
            return twoNSplitterThresholds;
        }

        /// <summary>
        /// Update thresholds from properties file if thresholds are not loaded from OLM/RAW File.
        /// </summary>
        private void LoadDefaultThresholdsFromProperties(ThresholdItemCollection waveLengthDependentLinkThresholds, ThresholdItemCollection waveLengthIndependentLinkThresholds,
                                                         ThresholdItemCollection waveLengthDependentElementsThresholds, Wavelength wavelength, string fiberTypes)
        {
            //get default thresholds
            foreach (KeyValuePair<string, OlmThresholds> keyValuePair in this.iOlmProperties.ApplicationThresholds)
            {
                // An entry is created only when none exists yet. When the properties have this
                // exact wavelength, its items are cloned with FailValue and IsApply reset to their
                // defaults.
                if (!this.CurrentOlmThresholds.ContainsKey(keyValuePair.Key) && fiberTypes == keyValuePair.Key)
                {
                    if (keyValuePair.Value.WavelengthDependentThresholds.ContainsKey(Convert.ToDouble(wavelength.WavelengthValue)))
                    {
                        var tmpthreshold = new OlmThresholds();
                        ThresholdItemCollection t1 = new ThresholdItemCollection();
                        foreach (var threshold in keyValuePair.Value.WavelengthDependentThresholds[Convert.ToDouble(wavelength.WavelengthValue)])
                        {
                            var item = threshold.Clone();
                            item.FailValue.Value = item.FailValue.DefaultValue;
                            item.IsApply.Value = item.IsApply.DefaultValue;
                            t1.Add(item);
                        }
                        tmpthreshold.WavelengthDependentThresholds.Add(Convert.ToDouble(wavelength.WavelengthValue), t1);
                        ThresholdItemCollection t2 = new ThresholdItemCollection();
                        foreach (var threshold in keyValuePair.Value.WavelengthIndependentThresholds)
                        {
                            var item = threshold.Clone();
                            item.FailValue.Value = item.FailValue.DefaultValue;
                            item.IsApply.Value = item.IsApply.DefaultValue;
                            t2.Add(item);
                        }
                        tmpthreshold.WavelengthIndependentThresholds = t2;
                        ThresholdItemCollection t3 = new ThresholdItemCollection();
                        foreach (var threshold in keyValuePair.Value.ElementsThresholds.Where(a => a.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue)))
                        {
                            var item = threshold.Clone();
                            item.FailValue.Value = item.FailValue.DefaultValue;
                            item.IsApply.Value = item.IsApply.DefaultValue;
                            t3.Add(item);
                        }
                        tmpthreshold.ElementsThresholds = t3;
                        this.CurrentOlmThresholds.Add(keyValuePair.Key, tmpthreshold);
                    }
                    else
                    {
                        // Without that wavelength in the properties, the entry is built from the
                        // reference-wavelength defaults relabeled to this wavelength. The method
                        // then returns, because that entry already covers the wavelength and
                        // leaves the caller's collections unchanged.
                        var tempOlmThreshold = this.GetDefaultThresholds(wavelength, fiberTypes);
                        this.CurrentOlmThresholds.Add(keyValuePair.Key, tempOlmThreshold);
                        return;
                    }
                }
            }

            // Merges the stored entry into the caller's collections. Link items are added if
            // absent, except MaxDynamicLoss; wavelength-independent and element items are added,
            // or replace same-named ones.
            var upData = this.CurrentOlmThresholds[fiberTypes];
            foreach (var d in upData.WavelengthDependentThresholds.Keys.Where(a => a.ToString() == wavelength.WavelengthValue))
            {
                foreach (var th in upData.WavelengthDependentThresholds[d])
                {
                    if (!waveLengthDependentLinkThresholds.Contains(th) && (th.Name != CommonResourceManager.GetString("MaxDynamicLoss")))
                    {
                        waveLengthDependentLinkThresholds.Add(th);
                    }
                }
            }

            foreach (var item in upData.WavelengthIndependentThresholds)
            {
                var w = waveLengthIndependentLinkThresholds.Where(a => a.Name == item.Name).Count();
                if (w == 0)
                {
                    waveLengthIndependentLinkThresholds.Add(item);
                }
                else
                {
                    waveLengthIndependentLinkThresholds[item.Name] = item;
                }
            }

            foreach (var item in upData.ElementsThresholds.Where(a => a.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue)))
            {
                var w = waveLengthDependentElementsThresholds.Where(a => a.Name == item.Name).Count();
                if (w == 0)
                {
                    waveLengthDependentElementsThresholds.Add(item);
                }
                else
                {
                    waveLengthDependentElementsThresholds[item.Name] = item;
                }
            }

            var fibtype = (Ralsanex.Otdr.FiberTypes)Enum.Parse(typeof(Ralsanex.Otdr.FiberTypes), fiberTypes);
            var thrList = AppThresholdHelperClass.CreateInstance().CreateNewThresholdForWavelengthDependentThresholds(0, fibtype);
            ThresholdItemCollection itemCollection = new ThresholdItemCollection();
            foreach (var _threads in thrList)
            {
                itemCollection.Add(_threads);
            }

            // If no link items were gathered, or the entry lacks this wavelength, defaults are
            // generated. Element items at this wavelength are swapped for the generated ones, and
            // the wavelength-independent set is replaced.
            if (waveLengthDependentLinkThresholds.Count == 0 || !this.CurrentOlmThresholds[fiberTypes].WavelengthDependentThresholds.ContainsKey(Convert.ToDouble(wavelength.WavelengthValue)))
            {
                var oltTemp = this.GetDefaultThresholds(wavelength, fiberTypes);
                this.CurrentOlmThresholds[fiberTypes].WavelengthDependentThresholds.Add(Convert.ToDouble(wavelength.WavelengthValue), oltTemp.WavelengthDependentThresholds[Convert.ToDouble(
                                                                                    wavelength.WavelengthValue)]);
                if (this.CurrentOlmThresholds[fiberTypes].ElementsThresholds.Where(w => w.WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue)).Count() != 0)
                {
                    // The index steps back after each RemoveAt so that the item that moves into
                    // the freed slot is still checked.
                    for (int thresholdRemoveCount = 0; thresholdRemoveCount < this.CurrentOlmThresholds[fiberTypes].ElementsThresholds.Count(); thresholdRemoveCount++)
                    {
                        if (this.CurrentOlmThresholds[fiberTypes].ElementsThresholds[thresholdRemoveCount].WaveLength.Value == Convert.ToDouble(wavelength.WavelengthValue))
                        {
                            this.CurrentOlmThresholds[fiberTypes].ElementsThresholds.RemoveAt(thresholdRemoveCount);
                            thresholdRemoveCount--;
                        }
                    }
                }

                for (int elementThresholdCount = 0; elementThresholdCount < oltTemp.ElementsThresholds.Count();
                    elementThresholdCount++)
                {
                    this.CurrentOlmThresholds[fiberTypes].ElementsThresholds.Add(oltTemp.ElementsThresholds[elementThresholdCount]);
                }

                this.CurrentOlmThresholds[fiberTypes].WavelengthIndependentThresholds = oltTemp.WavelengthIndependentThresholds;
            }
        }

        /// <summary>
        /// Returns the defualt threshold for the given wavelength
        /// </summary>
        /// <param name="wavelength"></param>
        /// <param name="fiberTypes"></param>
        /// <returns></returns>
        private OlmThresholds GetDefaultThresholds(Wavelength wavelength, string fiberTypes)
        {
            Otdr.FiberTypes fiber = (Otdr.FiberTypes)Enum.Parse(typeof(Otdr.FiberTypes), fiberTypes);
            double waveLengthVal = 0;
            waveLengthVal = OtdrOlmConversionHelper.IsSingleMode(fiber) ? 1310 : 850;
            var oltThresholds = (this.iOlmProperties.ApplicationThresholds[fiberTypes].Clone() as OlmThresholds);
            ThresholdItemCollection allrp = oltThresholds.WavelengthDependentThresholds[waveLengthVal].Clone() as ThresholdItemCollection;
            // Keeps the wavelength-independent values already stored for this fiber type when
            // there are any, so that edits survive. Otherwise the property defaults are used.
            ThresholdItemCollection waveLengthIndependentvalues = this.CurrentOlmThresholds.ContainsKey(fiberTypes) && this.CurrentOlmThresholds[fiberTypes] != null ? this.CurrentOlmThresholds[fiberTypes].WavelengthIndependentThresholds.Clone() as ThresholdItemCollection : oltThresholds.WavelengthIndependentThresholds.Clone() as ThresholdItemCollection;
            ThresholdItemCollection allar = new ThresholdItemCollection();
            foreach (ThresholdItem threshold in oltThresholds.ElementsThresholds.Where(a => a.WaveLength.Value == waveLengthVal))
            {
                ThresholdItem updatedthreshold = threshold.Clone();
                updatedthreshold.WaveLength = Convert.ToDouble(wavelength.WavelengthValue);
                updatedthreshold.FormattedWavelength = wavelength.WavelengthValue + " " + OtdrOlmConstants.WavelengthUnit;

                allar.Add(updatedthreshold);
            }

            // The link items come from a cloned collection, so relabeling them in place does not
            // change the property defaults.
            foreach (ThresholdItem r in allrp.Where(a => a.WaveLength.Value == waveLengthVal))
            {
                r.WaveLength = Convert.ToDouble(wavelength.WavelengthValue);
                r.FormattedWavelength = wavelength.WavelengthValue + " " + OtdrOlmConstants.WavelengthUnit;
            }

            return new OlmThresholds
            {
                WavelengthDependentThresholds = { { Convert.ToDouble(wavelength.WavelengthValue), allrp } },
                WavelengthIndependentThresholds = waveLengthIndependentvalues,
                ElementsThresholds = allar,
            };
        }

        /// <summary>
        /// get Standard list PredefinedStandards from selectedMeasurement
        /// </summary>
        /// <returns></returns>
        private List<string> GetPredefinedStandardList()
        {
            var predefinedStandards = new List<string>();
            if (this.selectedMeasurement != null)
            {
                predefinedStandards = OlmThresholdOperations.GetListOfCommonStandards(this.selectedMeasurement);
            }

            return predefinedStandards;
        }

        /// <summary>
        /// Wavelengths are passed to the standards builder only when there are no measurements.
        /// They are converted from nanometres to metres, so 1550 becomes 1.55e-6. Each standard's
        /// Applied flag is then set from the measurements' common standards.
        /// </summary>
        private StandardInfoDetails GetStandardInfoDetails(List<Wavelength> wavelengthLst)
        {
            Ralsanex.Otdr.Value.Wavelength[] waveLengths = null;
            if (wavelengthLst != null && this.selectedMeasurement == null)
            {
                waveLengths = wavelengthLst.Select(item => new Ralsanex.Otdr.Value.Wavelength { Value = Convert.ToDouble(item.WavelengthValue) * Math.Pow(10, -9) }).ToArray();
            }

            StandardInfoDetails standardInfoDetails = new StandardInfoDetails();
            this.thresholdInfoGenerator.BuildPredefinedStandardsInfo(this.selectedMeasurement, standardInfoDetails.Standards, standardInfoDetails.CommitteeExampleSummary, waveLengths, this.SelectedFiberType);
            List<string> predefinedStandards = this.GetPredefinedStandardList();
            foreach (var standard in standardInfoDetails.Standards)
            {
                standard.Applied = predefinedStandards.Contains(standard.StandardKey);
            }

            return standardInfoDetails;
        }

        /// <summary>
        /// Returns the standards info and also appends matching measurement thresholds to
        /// MeasurementThresholds, so the caller clears that collection first. It also gathers the
        /// distinct standards applicable to any measurement.
        /// </summary>
        private void GetStandardInfoDetails(out StandardInfoDetails standardInfoDetails, out List<string> standardsPresentInMeasurements, List<Wavelength> wavelengthLst)
        {
            standardInfoDetails = this.GetStandardInfoDetails(wavelengthLst);
            standardsPresentInMeasurements = new List<string>();
            if (this.selectedMeasurement != null)
            {
                foreach (Wavelength wavelength in wavelengthLst)
                {
                    foreach (IMeasurement testprocessorfile in this.selectedMeasurement)
                    {
                        foreach (Ralsanex.FastReporter.ContractLayer.ThresholdItem threshold in testprocessorfile.MeasurementThresholds)
                        {
                            if (!threshold.WaveLength.HasValue)
                            {
                                this.MeasurementThresholds.Add(threshold.Clone());
                            }
                            else if (threshold.WaveLength.HasValue)
                            {
                                // Compares the stored double's text with the wavelength string, so
                                // 1310 matches "1310".
                                if (threshold.WaveLength.Value.ToString() == wavelength.WavelengthValue)
                                {
                                    this.MeasurementThresholds.Add(threshold.Clone());
                                }
                            }
                        }


                        // Standards are checked for each measurement and each wavelength, and the
                        // Contains test keeps every name once.
                        foreach (string standard in this.thresholdInfoGenerator.GetApplicableStandards(testprocessorfile))
                        {
                            if (!standardsPresentInMeasurements.Contains(standard))
                            {
                                standardsPresentInMeasurements.Add(standard);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts MeasurementThresholds for one wavelength. Items without a wavelength go to the
        /// element or wavelength-independent collections. Element items at this wavelength go to
        /// the element collection, and link items are grouped under a formatted label. Only minimum
        /// and maximum link loss, maximum attenuation and fiber section attenuation reach the
        /// wavelength-dependent link collection.
        /// </summary>
        private SortedDictionary<double, string> GetWavelengthDictionary(ThresholdItemCollection waveLengthDependentLinkThresholds, ThresholdItemCollection waveLengthIndependentLinkThresholds,
                                                                         ThresholdItemCollection waveLengthDependentElementsThresholds, string wavelength)
        {
            var wavelengthProperitesDict = new Dictionary<string, List<ThresholdItem>>();
            var sortedWavelengthDict = new SortedDictionary<double, string>();
            foreach (Ralsanex.FastReporter.ContractLayer.ThresholdItem threshold in this.MeasurementThresholds)
            {
                if (threshold.WaveLength.HasValue == false)
                {
                    if (OlmThresholdProcessing.IsElementThreshold(threshold))
                    {
                        if (!waveLengthDependentElementsThresholds.Contains(threshold))
                        {
                            waveLengthDependentElementsThresholds.Add(threshold);
                        }
                    }
                    else
                    {
                        if (!waveLengthIndependentLinkThresholds.Contains(threshold))
                        {
                            waveLengthIndependentLinkThresholds.Add(threshold);
                        }
                    }
                    // Items without a wavelength apply to every wavelength, so the Contains checks
                    // keep each one from being added twice across the per-wavelength calls.
                    continue;
                }

                if (threshold.WaveLength.ToString() != wavelength)
                {
                    continue;
                }

                if (OlmThresholdProcessing.IsElementThreshold(threshold))
                {
                    if (!waveLengthDependentElementsThresholds.Contains(threshold))
                    {
                        waveLengthDependentElementsThresholds.Add(threshold);
                    }
                }
                else
                {
                    // The label is the wavelength formatted with the wavelength formatter's
                    // significant digits, followed by the unit. With 0 digits, 1550 gives "1550"
                    // plus the unit.
                    if (!sortedWavelengthDict.ContainsKey(threshold.WaveLength.Value))
                    {
                        sortedWavelengthDict.Add(threshold.WaveLength.Value, threshold.WaveLength.Value.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Wavelength).ToString()) + " " + OtdrOlmConstants.WavelengthUnit);
                        var thresholdsList = new List<ThresholdItem> { threshold };
                        wavelengthProperitesDict.Add(threshold.WaveLength.Value.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Wavelength).ToString()) + " " + OtdrOlmConstants.WavelengthUnit, thresholdsList);
                    }
                    else
                    {
                        if (wavelengthProperitesDict.ContainsKey(threshold.WaveLength.Value.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Wavelength).ToString()) + " " + OtdrOlmConstants.WavelengthUnit))
                        {
                            wavelengthProperitesDict[threshold.WaveLength.Value.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Wavelength).ToString()) + " " + OtdrOlmConstants.WavelengthUnit].Add(threshold);
                        }
                        else
                        {
                            var thresholdList = new List<ThresholdItem> { threshold };
                            wavelengthProperitesDict.Add(threshold.WaveLength.Value.ToString("F" + OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Wavelength).ToString()) + " " + OtdrOlmConstants.WavelengthUnit, thresholdList);
                        }
                    }
                }
            }

            foreach (var keyValuePairDict in wavelengthProperitesDict)
            {
                foreach (ThresholdItem item in keyValuePairDict.Value)
                {
                    if (item.Name == Resources.MINIMUM_LINK_LOSS || item.Name == Resources.MAXIMUM_LINK_LOSS || item.Name == Resources.MAXIMUM_ATTENUATION || item.Name == Resources.FiberSectionAttenuation)
                    {
                        waveLengthDependentLinkThresholds.Add(item);
                    }
                }
            }

            // A non-empty result means link thresholds exist for the wavelength, which
            // UpdateDefaultThresholds uses to choose the file path.
            return sortedWavelengthDict;
        }
        /// <summary>
        /// Writes the threshold settings under a new Thresholds element. The decimal separator is
        /// forced to "." while writing so that numbers do not depend on the user's culture, and it
        /// is restored at the end.
        /// </summary>
        internal void SaveThresholds(XmlDocument olmDoc, XmlElement olmElement)
        {
            string currentCultureNumberDecimalSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            XmlElement thresholdElement = olmDoc.CreateElement("Thresholds");
            olmElement.AppendChild(thresholdElement);

            XmlNode valElement = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            valElement.InnerText = this.ValidateThresholds ? "True" : "False";
            thresholdElement.AppendChild(valElement);

            XmlNode customThreshold = olmDoc.CreateNode(XmlNodeType.Element, "CustomThresholds", "");
            customThreshold.InnerText = this.ApplyCustomThresholds == CheckState.Checked ? "True" : "False";
            thresholdElement.AppendChild(customThreshold);

            XmlNode fixThreshold = olmDoc.CreateNode(XmlNodeType.Element, "FixedThresholds", "");
            fixThreshold.InnerText = this.ApplyFixedThresholds == CheckState.Checked ? "True" : "False";
            thresholdElement.AppendChild(fixThreshold);

            XmlNode dynamicThreshold = olmDoc.CreateNode(XmlNodeType.Element, "DynamicThresholds", "");
            dynamicThreshold.InnerText = this.ApplyDynamicThresholds == CheckState.Checked ? "True" : "False";
            thresholdElement.AppendChild(dynamicThreshold);

            // The element name ElementThresdhols must stay as written, because
            // UpdateThresholds(XmlNode, ...) and LoadThresholds read that exact name.
            XmlNode elementThreshold = olmDoc.CreateNode(XmlNodeType.Element, "ElementThresdhols", "");
            elementThreshold.InnerText = this.ApplyElementThresholds == CheckState.Checked ? "True" : "False";
            thresholdElement.AppendChild(elementThreshold);

            XmlNode applyUnidirBidirThresholds = olmDoc.CreateNode(XmlNodeType.Element, "ApplyUnidirBidirThresholds", "");
            applyUnidirBidirThresholds.InnerText = this.ApplyUnidirBidirThresholdsCheckBoxState == CheckState.Checked ? "True" : "False";
            thresholdElement.AppendChild(applyUnidirBidirThresholds);

            XmlNode applyUnidirThreshold = olmDoc.CreateNode(XmlNodeType.Element, "ApplyUnidirThreshold", "");
            applyUnidirThreshold.InnerText = this.ApplyUnidirCheckState == CheckState.Checked ? "True" : "False";
            thresholdElement.AppendChild(applyUnidirThreshold);

            var ignoreUnidirElement = olmDoc.CreateNode(XmlNodeType.Element, "IgnoreUnidirElements", "");
            ignoreUnidirElement.InnerText = this.IgnoreUnidirCheckState == CheckState.Checked ? "True" : "False";
            thresholdElement.AppendChild(ignoreUnidirElement);

            XmlNode fiberType = olmDoc.CreateNode(XmlNodeType.Element, "SelectedFiberType", "");
            fiberType.InnerText = this.SelectedFiberType;
            thresholdElement.AppendChild(fiberType);

            XmlNode nameThreshold = olmDoc.CreateNode(XmlNodeType.Element, "ThresholdName", "");
            // Non-empty standard names are joined with "|" and the trailing separator is removed,
            // so ["A", "", "B"] becomes "A|B". GetThresholdName splits this text on "|" when
            // reading.
            string applicationStandards = string.Empty;
            foreach (string pStandard in this.ApplicationStandards)
            {
                if (!string.IsNullOrEmpty(pStandard))
                {
                    applicationStandards += pStandard + "|";
                }
            }
            nameThreshold.InnerText = applicationStandards.TrimEnd('|');
            thresholdElement.AppendChild(nameThreshold);

            XmlNode tempNode = olmDoc.CreateNode(XmlNodeType.Element, "ApplicationThresholds", "");
            thresholdElement.AppendChild(tempNode);

            // A copy, so removing fiber types for saving leaves CurrentOlmThresholds unchanged.
            var saveThresholds = new Dictionary<string, OlmThresholds>(this.CurrentOlmThresholds);

            // A first wavelength of "850" or "1300" is treated as multimode and OS1/OS2 entries
            // are dropped. Any other value drops OM1 to OM4. This reads the first wavelength, so
            // wavelengthsList must be non-empty.
            if ("850,1300".Contains(this.wavelengthsList[0].WavelengthValue))
            {
                saveThresholds.Remove(Otdr.FiberTypes.OS1.ToString());
                saveThresholds.Remove(Otdr.FiberTypes.OS2.ToString());
            }
            else
            {
                saveThresholds.Remove(Otdr.FiberTypes.OM1.ToString());
                saveThresholds.Remove(Otdr.FiberTypes.OM2.ToString());
                saveThresholds.Remove(Otdr.FiberTypes.OM3.ToString());
                saveThresholds.Remove(Otdr.FiberTypes.OM4.ToString());
            }

            foreach (KeyValuePair<string, OlmThresholds> pair in saveThresholds)
            {
                XmlNode appThresholds = olmDoc.CreateNode(XmlNodeType.Element, pair.Key, "");
                tempNode.AppendChild(appThresholds);

                // Each remaining fiber type becomes a child element named by its key, and the
                // element names are parsed back as Otdr.FiberTypes on load.
                pair.Value.CreateXml(olmDoc, appThresholds);
            }

            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = currentCultureNumberDecimalSeparator;
        }
        #region Read Thresholds from template

        /// <summary>
        /// Scratch map from wavelength to named element info, filled by GetConnectorLoss and reset
        /// for each fiber-type child.
        /// </summary>
        private Dictionary<double, List<CustomElementThresholdInfo>> CustomElementThresholdInfo { get; set; }

        /// <summary>
        /// Loads a saved Thresholds node, in the layout SaveThresholds writes, and keeps it for
        /// later updates. It replaces CurrentOlmThresholds, reads the check states and selected
        /// fiber type, and lists the template's wavelengths, which can repeat across fiber types.
        /// wavelengthsList must already be set because RestructureThresholds filters by it.
        /// </summary>
        internal void UpdateThresholds(XmlNode xmlNode, out List<double> wavelengthPresentInTemplate)
        {
            string currentCultureNumberDecimalSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";

            wavelengthPresentInTemplate = new List<double>();
            this.thresholdNode = xmlNode;
            this.CurrentOlmThresholds = new Dictionary<string, OlmThresholds>();
            this.ApplicationStandards = this.StandardsPresentInMeasurements = this.GetThresholdName(xmlNode);

            // Marks template standards as applied in the standards info that is already built.
            // Standards not named in the template keep their current Applied values.
            if (this.StandardsPresentInMeasurements.Count > 0 && this.StandardInfoDetails != null && this.StandardInfoDetails.Standards != null)
            {
                this.StandardInfoDetails.Standards
                   .Where(x => this.StandardsPresentInMeasurements.Contains(x.StandardKey))
                   .ToList()
                   .ForEach(x =>
                   {
                       x.Applied = true;
                   });
            }

            // A missing or unparseable element falls back to the given default, which is unchecked
            // only for dynamic thresholds among these five.
            var tempValidateThresholds = this.InitUseThresholdsFromFile(xmlNode, "Validate", CheckState.Checked);
            this.ValidateThresholds = tempValidateThresholds == CheckState.Checked;

            this.ApplyCustomThresholds = this.InitUseThresholdsFromFile(xmlNode, "CustomThresholds", CheckState.Checked);
            this.ApplyFixedThresholds = this.InitUseThresholdsFromFile(xmlNode, "FixedThresholds", CheckState.Checked);
            this.ApplyDynamicThresholds = this.InitUseThresholdsFromFile(xmlNode, "DynamicThresholds", CheckState.Unchecked);
            this.ApplyElementThresholds = this.InitUseThresholdsFromFile(xmlNode, "ElementThresdhols", CheckState.Checked);

            // Older templates without this element hide the unidir/bidir option.
            if (xmlNode.SelectSingleNode("ApplyUnidirBidirThresholds") != null)
            {
                this.ApplyUnidirBidirThresholdsCheckBoxState = this.InitUseThresholdsFromFile(xmlNode, "ApplyUnidirBidirThresholds", CheckState.Unchecked);
                this.ApplyUnidirBidirThresholdsVisible = true;
            }
            else
            {
                this.ApplyUnidirBidirThresholdsCheckBoxState = CheckState.Unchecked;
                this.ApplyUnidirBidirThresholdsVisible = false;
            }

            if (xmlNode.SelectSingleNode("ApplyUnidirThreshold") != null)
            {
                this.ApplyUnidirCheckState = this.InitUseThresholdsFromFile(xmlNode, "ApplyUnidirThreshold", CheckState.Unchecked);
            }
            else
            {
                this.ApplyUnidirCheckState = CheckState.Unchecked;
            }

            if (xmlNode.SelectSingleNode("IgnoreUnidirElements") != null)
            {
                this.IgnoreUnidirCheckState = this.InitUseThresholdsFromFile(xmlNode, "IgnoreUnidirElements", CheckState.Checked);
            }
            else
            {
                // A missing element gives Unchecked, unlike the Checked default that is used when
                // the element is present but its text is not a boolean.
                this.IgnoreUnidirCheckState = CheckState.Unchecked;
            }

            this.CustomElementThresholds = new Dictionary<Otdr.FiberTypes, Dictionary<double, List<CustomElementThresholdInfo>>>();

            foreach (XmlNode childNode in xmlNode.SelectSingleNode("ApplicationThresholds").ChildNodes)
            {
                this.CustomElementThresholdInfo = new Dictionary<double, List<CustomElementThresholdInfo>>();
                Otdr.FiberTypes childNodeFibertype;
                // Children whose names are not fiber-type enum names are ignored.
                if (Enum.TryParse(childNode.Name, out childNodeFibertype))
                {
                    var olmThresholds1 = new OlmThresholds(childNode, childNodeFibertype);
                    wavelengthPresentInTemplate.AddRange(olmThresholds1.WavelengthDependentThresholds.Keys);

                    this.CurrentOlmThresholds.Add(childNode.Name, olmThresholds1);
                }
            }

            string fiberType = this.GetFiberType(xmlNode);

            // An empty or missing SelectedFiberType falls back to the first loaded fiber type. The
            // template therefore needs one of the two, because FillFiberType parses the value.
            this.SelectedFiberType = !string.IsNullOrEmpty(fiberType) ? fiberType : this.CurrentOlmThresholds.Keys.FirstOrDefault();
            this.FillFiberType();

            this.RestructureThresholds();
            this.SetCustomElementThresholds();

            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = currentCultureNumberDecimalSeparator;
        }

        /// <summary>
        /// Returns the trimmed SelectedFiberType text, or an empty string when the element is
        /// missing and the access throws.
        /// </summary>
        private string GetFiberType(XmlNode xmlNode)
        {
            string fiberType = string.Empty;

            try
            {
                fiberType = xmlNode.SelectSingleNode("SelectedFiberType").InnerText.Trim();
            }
            catch
            {
            }

            return fiberType;
        }

        /// <summary>
        /// For each fiber type that has custom element info and a stored entry, builds a named item
        /// per wavelength and replaces any item with the same name and wavelength. Any exception is
        /// swallowed, and the items processed before it remain.
        /// </summary>
        private void SetCustomElementThresholds()
        {
            try
            {
                if (this.CustomElementThresholds != null)
                {
                    foreach (Otdr.FiberTypes fiberType in this.CustomElementThresholds.Keys)
                    {
                        if (this.CurrentOlmThresholds.Keys.Contains(fiberType.ToString()))
                        {
                            foreach (KeyValuePair<double, List<CustomElementThresholdInfo>> pairElementThresholdInfo in this.CustomElementThresholds[fiberType])
                            {
                                foreach (CustomElementThresholdInfo customelementThresholdInformation in pairElementThresholdInfo.Value)
                                {
                                    ThresholdItem thresholdItem = null;
                                    thresholdItem = GetCustomThresholdItem(this.CurrentOlmThresholds[fiberType.ToString()], customelementThresholdInformation);
                                    // The item's wavelength and label come from the dictionary
                                    // key, not from the base item it was cloned from.
                                    thresholdItem.WaveLength = pairElementThresholdInfo.Key;
                                    thresholdItem.FormattedWavelength = pairElementThresholdInfo.Key + " " + OtdrOlmConstants.WavelengthUnit;

                                    if (this.CurrentOlmThresholds[fiberType.ToString()].ElementsThresholds.Any(a => (a.Name == thresholdItem.Name && a.WaveLength.Value == thresholdItem.WaveLength)))
                                    {
                                        this.CurrentOlmThresholds[fiberType.ToString()].ElementsThresholds.Remove(this.CurrentOlmThresholds[fiberType.ToString()].ElementsThresholds.FirstOrDefault(a => (a.Name == thresholdItem.Name && a.WaveLength.Value == thresholdItem.WaveLength)));
                                    }

                                    this.CurrentOlmThresholds[fiberType.ToString()].ElementsThresholds.Add(thresholdItem);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks a base element item by element type and threshold type, clones it, and renames it
        /// "&lt;base name&gt;;&lt;element name&gt;". Fail and apply values come from the custom
        /// info. Coupler items reuse the connector loss and reflectance items as their base under
        /// coupler names, and splitter loss falls back to a built item when the 1:2 splitter item
        /// is missing.
        /// </summary>
        private static ThresholdItem GetCustomThresholdItem(OlmThresholds olmThresholds1, CustomElementThresholdInfo customelementThresholdInformation)
        {
            ThresholdItem thresholdItemTemp = null;
            string name = string.Empty;
            string propertyName = string.Empty;
            if (customelementThresholdInformation.Type == LinkElementType.Connector)
            {
                if (customelementThresholdInformation.ThresholdType == "NamedConnectorLoss")
                {
                    thresholdItemTemp = olmThresholds1.ElementsThresholds[Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS].Clone();
                    name = Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";" + customelementThresholdInformation.Name;
                }
                else if (customelementThresholdInformation.ThresholdType == "NamedReflectance")
                {
                    thresholdItemTemp = olmThresholds1.ElementsThresholds[Resources.MAXIMUM_CONNECTOR_REFLECTANCE].Clone();
                    name = Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";" + customelementThresholdInformation.Name;
                }
            }
            else if (customelementThresholdInformation.Type == LinkElementType.Coupler)
            {
                if (customelementThresholdInformation.ThresholdType == "NamedCouplerLoss")
                {
                    thresholdItemTemp = olmThresholds1.ElementsThresholds[Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS].Clone();
                    name = Resources.MAXIMUM_COUPLER_LOSS + ";" + customelementThresholdInformation.Name;
                }
                else if (customelementThresholdInformation.ThresholdType == "NamedCouplerReflectance")
                {
                    thresholdItemTemp = olmThresholds1.ElementsThresholds[Resources.MAXIMUM_CONNECTOR_REFLECTANCE].Clone();
                    name = Resources.MAXIMUM_COUPLER_REFLECTANCE + ";" + customelementThresholdInformation.Name;
                }
            }
            else if (customelementThresholdInformation.Type == LinkElementType.Splice)
            {
                if (customelementThresholdInformation.ThresholdType == "NamedSpliceLoss")
                {
                    thresholdItemTemp = olmThresholds1.ElementsThresholds[Resources.MAXIMUM_CONFIG_SPLICE_LOSS].Clone();
                    name = Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";" + customelementThresholdInformation.Name;
                }
            }
            else if (customelementThresholdInformation.Type == LinkElementType.Splitter)
            {
                if (customelementThresholdInformation.ThresholdType == "NamedSplitterLoss")
                {
                    ThresholdItem tempAbsoluteSplitterLossThreshold = olmThresholds1.ElementsThresholds[Resources.MAXIMUM_SPLITTER_LOSS + " 1:2"];
                    if (tempAbsoluteSplitterLossThreshold != null)
                    {
                        thresholdItemTemp = tempAbsoluteSplitterLossThreshold.Clone();
                    }
                    else
                    {
                        thresholdItemTemp = GeThresholdItemNotPresentInMeasurement(customelementThresholdInformation.Name);
                    }

                    // Splitters get display names such as "<name> Loss". Every other element type
                    // gets three spaces before its name, which GetCustomThresholdItem sets below.
                    name = Resources.MAXIMUM_SPLITTER_LOSS + ";" + customelementThresholdInformation.Name;
                    propertyName = customelementThresholdInformation.Name + " Loss";
                }
                else if (customelementThresholdInformation.ThresholdType == "NamedSplitterReflectance")
                {
                    ThresholdItem tempAbsoluteSplitterRflThreshold = olmThresholds1.ElementsThresholds[Resources.MAXIMUM_SPLITTER_REFLECTANCE];
                    if (tempAbsoluteSplitterRflThreshold != null)
                    {
                        thresholdItemTemp = tempAbsoluteSplitterRflThreshold.Clone();
                    }

                    name = Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";" + customelementThresholdInformation.Name;
                    propertyName = customelementThresholdInformation.Name + " Reflectance";
                }
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                propertyName = "   " + customelementThresholdInformation.Name;
            }

            if (thresholdItemTemp.FailValue != null)
            {
                thresholdItemTemp.FailValue.Value = customelementThresholdInformation.FailValue;
            }

            if (thresholdItemTemp.IsApply != null)
            {
                thresholdItemTemp.IsApply.Value = customelementThresholdInformation.IsApply;
            }

            // A new item is built so that the name and display name can be set. The wavelength
            // still comes from the base item, and SetCustomElementThresholds overwrites it.
            thresholdItemTemp = new ThresholdItem(name, thresholdItemTemp.PredefinedThresholdName, thresholdItemTemp.IsApply, thresholdItemTemp.FailValue, thresholdItemTemp.WarningValue, thresholdItemTemp.WaveLength, thresholdItemTemp.ComparisonOperator, thresholdItemTemp.ThresholdType, thresholdItemTemp.IsAbsoluteComparision, thresholdItemTemp.WaveLengthSuffix, propertyName);
            return thresholdItemTemp;
        }

        /// <summary>
        /// Builds a splitter loss item from the default settings. The fail value is a range with
        /// the default, minimum and maximum splitter loss in dB, with decimals taken from the loss
        /// formatter. The item has no warning value, no comparator and no type, and its wavelength
        /// is NaN until the caller sets one.
        /// </summary>
        private static ThresholdItem GeThresholdItemNotPresentInMeasurement(string thresholdName)
        {
            var isApplyField = new Field(string.Empty, false, OtdrOlmValueRange.MaximumSplitterLossApplyDefaultValue);
            var decimalPlaces = OlmFileProcessing.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            var defaultSettingValue = new Ralsanex.Olm.Settings.DefaultValues();
            var failField = new RangeField(string.Empty, string.Empty, defaultSettingValue.DefaultSplitterLoss, "dB", decimalPlaces, defaultSettingValue.MinimumSplitterLoss, defaultSettingValue.MaximumSplitterLoss, defaultSettingValue.DefaultSplitterLoss);
            var thresholdItemTemp = new ThresholdItem(Resources.MAXIMUM_SPLITTER_LOSS + ";" + thresholdName, string.Empty, isApplyField, failField, null, double.NaN, ThresholdComparator.None, ThresholdType.None, true, "   " + thresholdName, "Splitter Loss");
            return thresholdItemTemp;
        }

        /// <summary>
        /// Returns the standards listed in ThresholdName. An empty value or either custom-threshold
        /// label gives an empty list; otherwise the text is split on "|", so "A|B" gives ["A",
        /// "B"], and the parts are not trimmed.
        /// </summary>
        private List<string> GetThresholdName(XmlNode olmNode)
        {
            var pName = new List<string>();
            XmlNode p = olmNode.SelectSingleNode("ThresholdName");
            if (p != null)
            {
                string xmlInnerText = p.InnerText.Trim();
                if (!(xmlInnerText == "Custom thresholds" || xmlInnerText == "Custom Threshold" || string.IsNullOrEmpty(xmlInnerText)))
                {
                    pName = xmlInnerText.Split("|".ToCharArray()).ToList<string>();
                }
            }

            return pName;
        }

        /// <summary>
        /// bool.TryParse accepts "True" or "False" in any letter case after trimming. For example,
        /// "true" gives Checked, while "yes" or a missing element gives the default.
        /// </summary>
        private CheckState InitUseThresholdsFromFile(XmlNode olmNode, string xmlNode, CheckState defaultValue)
        {
            var tempBool = defaultValue;
            XmlNode v = olmNode.SelectSingleNode(xmlNode);
            bool tempValidateThresholds;
            if (v != null && bool.TryParse(v.InnerText.Trim(), out tempValidateThresholds))
            {
                if (tempValidateThresholds)
                {
                    tempBool = CheckState.Checked;
                }
                else
                {
                    tempBool = CheckState.Unchecked;
                }
            }

            return tempBool;
        }

        /// <summary>
        /// Reads named element thresholds for one element kind from a template node into
        /// CustomElementThresholdInfo, keyed by wavelength. Each NamedThreshold supplies a Name and
        /// a Value with Fail and Applicable attributes, and each entry is tagged with the element
        /// type and with typeNode as its threshold type.
        /// </summary>
        private void GetConnectorLoss(XmlNode node, string typeNode, LinkElementType typeValue)
        {
            Double wavelength = Double.NaN;
            foreach (XmlNode nwavelength in node.ChildNodes)
            {
                var customElementThresholdInfoList = new List<CustomElementThresholdInfo>();
                if (nwavelength.HasChildNodes && nwavelength.Name == "Wavelength" && nwavelength.FirstChild != null)
                {
                    // The wavelength carries over to children that are not Wavelength nodes, and
                    // unparseable text gives 0 because TryParse sets its out value to 0 on
                    // failure.
                    Double.TryParse(nwavelength.FirstChild.InnerText.Trim(), out wavelength);
                }

                foreach (XmlNode s in nwavelength.ChildNodes)
                {
                    XmlNode type = s.NextSibling;
                    if (type != null && type.Name == typeNode)
                    {
                        XmlNodeList nodeList = type.SelectNodes("NamedThreshold");
                        if (nodeList != null)
                        {
                            foreach (XmlNode t in nodeList)
                            {
                                XmlNode valNode = t.SelectSingleNode("Value");

                                double fail;
                                bool active;
                                // Without a Fail attribute, the fail value is NaN and the
                                // threshold is inactive. Applicable is read only when Fail is
                                // present.
                                if (valNode.Attributes != null && valNode.Attributes["Fail"] != null)
                                {
                                    Double.TryParse(valNode.Attributes["Fail"].Value.Trim(), out fail);
                                    Boolean.TryParse(valNode.Attributes["Applicable"].Value.Trim(), out active);
                                }
                                else
                                {
                                    fail = double.NaN;
                                    active = false;
                                }

                                var customElementThresholdInformation = new CustomElementThresholdInfo();
                                customElementThresholdInformation.Name = t.SelectSingleNode("Name").InnerText.Trim();
                                customElementThresholdInformation.Type = typeValue;
                                customElementThresholdInformation.ThresholdType = typeNode;
                                customElementThresholdInformation.FailValue = fail;
                                customElementThresholdInformation.IsApply = active;
                                // Duplicates of name, type and threshold type are checked only
                                // within the current child's list, which is created anew for each
                                // child of the node.
                                if (customElementThresholdInfoList.Where(a => a.Name == customElementThresholdInformation.Name && a.Type == customElementThresholdInformation.Type && a.ThresholdType == customElementThresholdInformation.ThresholdType).Count() == 0)
                                {

                                    customElementThresholdInfoList.Add(customElementThresholdInformation);
                                    if (customElementThresholdInfoList.Count > 0)
                                    {
                                        if (this.CustomElementThresholdInfo.ContainsKey(wavelength))
                                        {
                                            this.CustomElementThresholdInfo[wavelength].Add(customElementThresholdInformation);
                                        }
                                        else
                                        {
                                            // The first entry stores a new list under the
                                            // wavelength. Later entries for that wavelength
                                            // are appended to it.
                                            this.CustomElementThresholdInfo.Add(wavelength, new List<CustomElementThresholdInfo> { customElementThresholdInformation });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the stored custom fail and apply values into the item for the selected fiber
        /// type, the item's wavelength and the element name. isConnectorLoss chooses between the
        /// loss and reflectance kinds, and splice lookups ignore it. When nothing matches, the item
        /// is left unchanged.
        /// </summary>
        internal void UpdateThresholdItem(ThresholdItem thresholdItem, string name, LinkElementType type, bool isConnectorLoss = true)
        {
            CustomElementThresholdInfo modifiedThreshold = null;
            if (type == LinkElementType.Connector)
            {
                var eltType = isConnectorLoss ? "NamedConnectorLoss" : "NamedReflectance";
                // FirstOrDefault on the dictionary gives a default pair with a null Value when the
                // fiber type is missing, and the null-conditional calls then give null instead of
                // throwing.
                modifiedThreshold = this.CustomElementThresholds.FirstOrDefault(x => x.Key.ToString() == this.SelectedFiberType).Value?.FirstOrDefault(y => y.Key == thresholdItem.WaveLength.Value).Value?.FirstOrDefault(a => a.Name == name && a.Type == type && a.ThresholdType == eltType);
            }
            else if (type == LinkElementType.Splice)
            {
                modifiedThreshold = this.CustomElementThresholds.FirstOrDefault(x => x.Key.ToString() == this.SelectedFiberType).Value?.FirstOrDefault(y => y.Key == thresholdItem.WaveLength.Value).Value?.FirstOrDefault(a => a.Name == name && a.Type == type);
            }
            else if (type == LinkElementType.Coupler)
            {
                var eltType = isConnectorLoss ? "NamedCouplerLoss" : "NamedCouplerReflectance";
                modifiedThreshold = this.CustomElementThresholds.FirstOrDefault(x => x.Key.ToString() == this.SelectedFiberType).Value?.FirstOrDefault(y => y.Key == thresholdItem.WaveLength.Value).Value?.FirstOrDefault(a => a.Name == name && a.Type == type && a.ThresholdType == eltType);
            }
            else if (type == LinkElementType.Splitter)
            {
                var eltType = isConnectorLoss ? "NamedSplitterLoss" : "NamedSplitterReflectance";
                modifiedThreshold = this.CustomElementThresholds.FirstOrDefault(x => x.Key.ToString() == this.SelectedFiberType).Value?.FirstOrDefault(y => y.Key == thresholdItem.WaveLength.Value).Value?.FirstOrDefault(a => a.Name == name && a.Type == type && a.ThresholdType == eltType);
            }

            if (modifiedThreshold != null)
            {
                thresholdItem.FailValue.Value = modifiedThreshold.FailValue;
                thresholdItem.IsApply.Value = modifiedThreshold.IsApply;
            }
        }
        #endregion
        #endregion
    }
}
