/*
 * Wizard step control that gathers the identifier captions and values recorded in the loaded
 * measurement pairs, proposes a caption and value for each of up to five identifier boxes, and
 * writes the user's choices into commonData.AutoDocumentationData. Initialize drives the flow: it
 * rebuilds measureIdentifiers through GetIdentifiers and FillIdentifier, then AssignValuesToUI
 * fills the drop-downs through FillComboBox and pushes the proposals into the boxes while their
 * change handlers are detached. After that, the box event handlers keep the data object in step
 * with the boxes, lock or unlock identifiers 4 and 5 depending on identifier 3, and enable or
 * disable the invert-by-pair checkbox. Most handlers end in SetNextStepSupported, which decides
 * from the data object, not from the controls, whether the wizard may advance, and raises
 * NextSupportedChanged. A host can add its own controls with AddControl and block advancing
 * through NextSupportedByCustomControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Loopback.Classes;
using Ralsanex.FastReporter.Loopback.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.HostApplication;

namespace Ralsanex.FastReporter.Loopback.UI
{

    /// <summary>
    /// Implements IStep so the host can drive it as a step, and ICustomControls so extra controls
    /// can be placed in pnlApplyConfig. Nearly all of the state it edits lives in the shared
    /// commonData object, not in fields of this control.
    /// </summary>
    public sealed class AutoDocumentation : UserControl, IStep, ICustomControls
    {
        /// <summary>
        /// Backing field for NextSupported; it is written only through the property so that
        /// NextSupportedChanged is raised on each write.
        /// </summary>
        private bool nextSupported;
        /// <summary>
        /// Shared state handed in by the host. MeasurementPairCollection supplies the identifiers
        /// found in the files, and AutoDocumentationData holds the captions, values, file-name
        /// flags, documentation mode and identifier 3 split that this step edits.
        /// </summary>
        private readonly ProcessCommonData commonData = null;
        #region Variable Declarations

        /// <summary>
        /// Identifier slots keyed by the 1-based position of a field within each file's Identifiers
        /// group. Each list holds the distinct captions (compared ignoring case) seen at that
        /// position, with the number of files that used each one. Initialize replaces the
        /// dictionary before every rebuild.
        /// </summary>
        private Dictionary<int, List<MeasurementIdentifiers>> measureIdentifiers = new Dictionary<int, List<MeasurementIdentifiers>>();
        /// <summary>
        /// Light background applied in the constructor to identifier boxes 1, 3 and 5; boxes 2 and
        /// 4 keep the designer default.
        /// </summary>
        private readonly Color firstBackColor = Color.FromArgb(204, 236, 255);
        public bool PreviousSupported { get; set; } = true;

        /// <summary>
        /// Starts empty, so this step lists no prerequisite steps unless the host adds some.
        /// </summary>
        public List<IStep> RequiredSteps { get; set; } = new List<IStep>();

        #endregion
        /// <summary>
        /// Block set by an added custom control; while it is false, SetNextStepSupported forces
        /// NextSupported to false whatever the identifiers hold.
        /// </summary>
        private bool nextSupportedByCustomControl = true;
        /// <summary>
        /// Sets up the fixed parts of the layout only. No identifiers are read here; Initialize
        /// reads the measurement pairs and fills the boxes later.
        /// </summary>
        public AutoDocumentation(ProcessCommonData commonData)
        {
            this.commonData = commonData;
            InitializeComponent();

            // The configuration area stays collapsed at zero height until AddControl adds a
            // control and opens it to 100 pixels.
            this.pnlConfiguration.Visible = false;
            this.pnlConfiguration.Height = 0;
           

            // When PlatformDetectionService reports OnPhysicalFtb1, both the minimum and the
            // current size are set to 584 x 355, so the control cannot be made smaller than that.
            if (PlatformDetectionService.GetInstance().OnPhysicalFtb1)
            {
                this.MinimumSize = new Size(584, 355);
                this.Size = new Size(584, 355);
            }
            // The group box takes the same resource text that StepCaption returns.
            this.grpBoxAutoDocumentation.Text = this.ControlCaption;
            // Auto-increment settings for identifier 2: suffix 1 and 4 digits. FillComboBox,
            // AssignValuesToUI and the change handler copy these into Identifier2Suffix and
            // Identifier2NumberOfDigits, so the data values come from here and not from the files.
            this.baseIdentifier2.Suffix = 1;
            this.baseIdentifier2.NoOfDigits = 4;

            // Identifiers 3 to 5 may be left without a caption; identifiers 1 and 2 keep the
            // designer setting of false.
            this.baseIdentifier4.IsEmptyCaptionAllowed = baseIdentifier5.IsEmptyCaptionAllowed = baseIdentifier3.IsEmptyCaptionAllowed =  true;
            // Box titles come from the resource keys Identifier1 to Identifier5.
            this.baseIdentifier1.GroupBoxText = ServiceRepository.CommonResourceManager.GetString("Identifier1");
            this.baseIdentifier2.GroupBoxText = ServiceRepository.CommonResourceManager.GetString("Identifier2");
            this.baseIdentifier3.GroupBoxText = ServiceRepository.CommonResourceManager.GetString("Identifier3");
            this.baseIdentifier4.GroupBoxText = ServiceRepository.CommonResourceManager.GetString("Identifier4");
            this.baseIdentifier5.GroupBoxText = ServiceRepository.CommonResourceManager.GetString("Identifier5");

            this.baseIdentifier1.GroupBoxColor = firstBackColor;
            this.baseIdentifier3.GroupBoxColor = firstBackColor;
            this.baseIdentifier5.GroupBoxColor = firstBackColor;

            // Bidirectional creation switches off paired values and inversion, both in the data
            // and on identifier 3's box, and hides the invert panel. Any other creation type shows
            // the panel and leaves the data flags as they were.
            if (commonData.CreationType == LoopbackCreationType.Bidirectional)
            {
                this.pnlInvertByPair.Visible = false;
                // Clearing these data flags here means later calls to SetIdentifier3Filename1And2
                // and EnableDisableInvertByFileName take their non-paired branches for this
                // creation type.
                commonData.AutoDocumentationData.InvertByFileName = false;
                commonData.AutoDocumentationData.IsPairedValueSupported = false;
                baseIdentifier3.IsPairedValueSupported = false;
            }
            else
            {
                this.pnlInvertByPair.Visible = true;
            }

            //// set the window focus accordingly
            if (this.Parent is ContainerControl)
            {
                ((ContainerControl)this.Parent).ActiveControl = this;
            }
            
            this.mainPanel.AutoScroll = true;
            this.mainPanel.HorizontalScroll.Visible = true;
        }

        /// <summary>
        /// Collects the identifiers of both measurements of every pair into measureIdentifiers
        /// through FillIdentifier, then gives each entry with a blank (after trimming) value its
        /// own caption as value. Example: caption X whose value is two spaces in every file ends
        /// with value X. Entries captioned None, in any case, keep their blank value. Counts add up
        /// across calls, which is why Initialize replaces the dictionary before calling this.
        /// </summary>
        private void GetIdentifiers()
        {
            foreach (var measureinetPair in commonData.MeasurementPairCollection)
            {
                if (measureinetPair.Measurement1 != null)
                {
                    // The section and the group are looked up by resource strings for
                    // Identification and Identifiers. A measurement that is null is skipped, so a
                    // pair with one measurement contributes that measurement alone.
                    Group identifiersGroup = measureinetPair.Measurement1.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
                    FillIdentifier(identifiersGroup);  
                }

                if (measureinetPair.Measurement2 != null)
                {
                    Group identifiersGroup = measureinetPair.Measurement2.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")];
                    FillIdentifier(identifiersGroup);
                }
            }

            foreach (var measurementIdentifiers in this.measureIdentifiers.Values)
            {
                foreach (var measurementIdentifier in measurementIdentifiers)
                {
                    if (string.IsNullOrEmpty(measurementIdentifier.Value.Trim()) 
                        && !measurementIdentifier.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"),StringComparison.OrdinalIgnoreCase))
                    {
                        measurementIdentifier.Value = measurementIdentifier.Caption;
                    }
                }
            }
        }

        /// <summary>
        /// Merges one file's identifier fields into measureIdentifiers by position: field i goes to
        /// slot i + 1. A slot list is created even when the field's caption is empty or None, so
        /// every position seen gets a key, possibly with an empty list. A caption already in the
        /// slot (ignoring case) raises its Count; otherwise a new entry starts at 1. Example: three
        /// files with captions X, x and Y in their first field give slot 1 = [X count 2, Y count
        /// 1].
        /// </summary>
        private void FillIdentifier(Group identifiersGroup)
        {
            for (int i = 0; i < identifiersGroup.Fields.Count; i++)
            {
                List<MeasurementIdentifiers> identifiers;
                if (!this.measureIdentifiers.ContainsKey(i + 1))
                {
                    identifiers = new List<MeasurementIdentifiers>();
                    this.measureIdentifiers.Add(i + 1, identifiers);
                }
                else
                {
                    identifiers = this.measureIdentifiers[i + 1];
                }

                string strCaption = identifiersGroup.Fields[i].Caption;
                if (!string.IsNullOrEmpty(strCaption) && !strCaption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    // The first spelling seen is kept; later files with the same caption in
                    // another case only add to its Count.
                    MeasurementIdentifiers measurementIdentifier = identifiers.Find(a => a.Caption.Equals(strCaption, StringComparison.OrdinalIgnoreCase));
                    if (measurementIdentifier != null)
                    {
                        measurementIdentifier.Count += 1;
                        // A later file supplies the value only when the entry still has none.
                        // Values stored here are not trimmed, unlike those of new entries below.
                        if (string.IsNullOrEmpty(measurementIdentifier.Value))
                        {
                            measurementIdentifier.Value = identifiersGroup.Fields[i].DisplayValue;
                        }
                    }
                    else
                    {
                        measurementIdentifier = new MeasurementIdentifiers();
                        measurementIdentifier.Caption = strCaption;
                        measurementIdentifier.Value = identifiersGroup.Fields[i].DisplayValue.Trim();                        
                        measurementIdentifier.Count = 1;
                        identifiers.Add(measurementIdentifier);
                    }
                }
            }
        }

        #region IStep Properties

        /// <summary>
        /// Both captions read the same resource key, so the step title and the group box title
        /// match.
        /// </summary>
        public string StepCaption => ServiceRepository.CommonResourceManager.GetString(@"AutoDocStepCaption");

        public string ControlCaption => 
            ServiceRepository.CommonResourceManager.GetString(@"AutoDocStepCaption");

        public StepStatus StepStatus { get; set; }

        /// <summary>
        /// Each write raises NextSupportedChanged when there are subscribers, even if the value is
        /// unchanged, and passes null as the event args.
        /// </summary>
        public bool NextSupported
        {
            get { return this.nextSupported; }
            set
            {
                this.nextSupported = value;
                if (this.NextSupportedChanged != null)
                {
                    this.NextSupportedChanged(this, null);
                }
            }
        }
        #endregion IStep Properties

        #region IStep members

        /// <summary>
        /// Called through IStep to prepare the step. It rebuilds the identifier statistics from the
        /// files, loads proposals into the boxes (only on the first initialization, see
        /// AssignValuesToUI), recomputes Next, mirrors ApplyNewDocumentation into the two radio
        /// buttons and applies the matching edit state. Any exception disables Next and is shown in
        /// an error message box instead of propagating to the host.
        /// </summary>
        public void Initialize()
        {
            // Identifier 3's box follows the data flag, which the constructor clears for
            // bidirectional creation.
            this.baseIdentifier3.IsPairedValueSupported = commonData.AutoDocumentationData.IsPairedValueSupported;
            var orderedMeasurements = new List<MeasurementIdentifiers>();
            try
            {
                //reset the dict
                this.measureIdentifiers = new Dictionary<int, List<MeasurementIdentifiers>>();
                // Fills the new dictionary from every measurement in the pair collection.
                GetIdentifiers();

                foreach (var measurementIdentifiers in this.measureIdentifiers.Values)
                {
                    orderedMeasurements = measurementIdentifiers.Where(m => m.Caption != ServiceRepository.CommonResourceManager.GetString("None")).OrderByDescending(a => a.Count).ToList();
                }

                // Proposals reach the boxes only while StepStatus is Initialized; on a later call
                // this does nothing and the user's entries stay.
                AssignValuesToUI(orderedMeasurements);
                // Recomputed before the radio buttons are touched, then again at the end of
                // EnableDisableIdentifierDetails.
                this.SetNextStepSupported();
                // Runs only for a Started or Completed step, so the selection made by
                // AssignValuesToUI on a first initialization is kept.
                this.DeselectComboboxText();
                
                // Any documentation type other than New or FromFile leaves both radio buttons
                // unchecked, and EnableDisableIdentifierDetails then takes its last branch.
                if(commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
                {
                    this.rdbUseNewDocumentation.Checked = true;
                    this.rdbUseExistingDocumentation.Checked = false;
                }
                else if(commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.FromFile)
                {
                    this.rdbUseNewDocumentation.Checked = false;
                    this.rdbUseExistingDocumentation.Checked = true;
                }
                else
                {
                    this.rdbUseNewDocumentation.Checked = false;
                    this.rdbUseExistingDocumentation.Checked = false;
                }

                // Applies the edit state for the current mode, copies captions (and in some modes
                // values) into the data, and recomputes Next.
                this.EnableDisableIdentifierDetails();

                this.baseIdentifier1.cmbIdentifier.Focus();
            }
            catch (Exception ex)
            {
                // Setting this raises NextSupportedChanged, so the host learns that the step
                // cannot advance before the message is shown.
                this.NextSupported = false;
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Decides NextSupported from the data object alone. The custom-control block wins over
        /// everything. In New mode identifier 1 needs a real caption (not empty, not None) and a
        /// value, identifier 2 needs a real caption, and at least one identifier must be used in
        /// the file name. In any other mode any UseInFileName flag is enough. Example: New mode,
        /// identifier 1 = X with value 001, identifier 2 = Y, only identifier 4 flagged but with an
        /// empty value gives false.
        /// </summary>
        private void SetNextStepSupported()
        {
            // Identifiers 1 and 2 count by their flag alone; identifiers 3 to 5 count only when
            // they also hold a value. Identifier 2 is judged by caption only, since its text is
            // kept in Identifier2Prefix.
            bool isIdentifier12UsedInFileName = commonData.AutoDocumentationData.Identifier1.UseInFileName || commonData.AutoDocumentationData.Identifier2.UseInFileName;
            bool isIdentifier3UsedInFileName = commonData.AutoDocumentationData.Identifier3.UseInFileName
                                                && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Value);

            bool isIdentifier4UsedInFileName = commonData.AutoDocumentationData.Identifier4.UseInFileName
                                                && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier4.Value);
            bool isIdentifier5UsedInFileName = commonData.AutoDocumentationData.Identifier5.UseInFileName
                                                && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier5.Value);

            if (NextSupportedByCustomControl)
            {
                if (commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
                {
                    if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier1.Caption)
                    && !commonData.AutoDocumentationData.Identifier1.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase)
                    && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier1.Value)
                    && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier2.Caption)
                    && !commonData.AutoDocumentationData.Identifier2.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                    {
                        if (isIdentifier12UsedInFileName || isIdentifier3UsedInFileName 
                                                    || isIdentifier4UsedInFileName 
                                                    || isIdentifier5UsedInFileName)
                        {
                            this.NextSupported = true;
                        }
                        else
                        {
                            this.NextSupported = false;
                        }
                    }
                    else
                    {
                        this.NextSupported = false;
                    }
                }
                else
                {
                    // Outside New mode the values are not checked; a flag on any of the five
                    // identifiers allows Next.
                    if (commonData.AutoDocumentationData.Identifier1.UseInFileName
                        || commonData.AutoDocumentationData.Identifier2.UseInFileName
                        || commonData.AutoDocumentationData.Identifier3.UseInFileName
                        || commonData.AutoDocumentationData.Identifier4.UseInFileName
                        || commonData.AutoDocumentationData.Identifier5.UseInFileName)
                    {
                        NextSupported = true;
                    }
                    else
                    {
                        NextSupported = false;
                    }
                }
            }
            else
            {
                this.NextSupported = false;
            }
        }

        /// <summary>
        /// Clears highlighted text in the caption drop-downs when the step is Started or Completed,
        /// by placing the caret at position 0 with no selection. Identifier 1 is reset whenever its
        /// caption is not editable; identifiers 2 to 5 only when they actually hold a selection.
        /// </summary>
        private void DeselectComboboxText()
        {
            if (this.StepStatus == StepStatus.Completed || this.StepStatus == StepStatus.Started)
            {
                if (!commonData.AutoDocumentationData.Identifier1.IsCaptionEditable)
                {
                    this.baseIdentifier1.cmbIdentifier.Select(0, 0);
                }

                if (this.baseIdentifier2.cmbIdentifier.SelectionLength > 0)
                {
                    this.baseIdentifier2.cmbIdentifier.Select(0, 0);
                }

                if (this.baseIdentifier3.cmbIdentifier.SelectionLength > 0)
                {
                    this.baseIdentifier3.cmbIdentifier.Select(0, 0);
                }

                if (this.baseIdentifier4.cmbIdentifier.SelectionLength > 0)
                {
                    this.baseIdentifier4.cmbIdentifier.Select(0, 0);
                }

                if (this.baseIdentifier5.cmbIdentifier.SelectionLength > 0)
                {
                    this.baseIdentifier5.cmbIdentifier.Select(0, 0);
                }
            }
        }
        /// <summary>
        /// Turns measureIdentifiers into proposals. For each slot it picks the most frequent
        /// caption through GetIdentifierNameAndValue, writes caption and value into the matching
        /// IdentifierN data, loads the slot's captions into that box's drop-down and enables the
        /// drop-down only if the caption is editable. Keys above 5 match no case and are ignored.
        /// Afterwards identifiers 3 to 5 get a None entry in their lists, or default labels with
        /// caption None when no file supplied captions for them.
        /// </summary>
        private void FillComboBox()
        {
            foreach (var measurementIdentifierValue in this.measureIdentifiers.ToList())
            {
                string name;
                string value;
                GetIdentifierNameAndValue(measurementIdentifierValue.Value, out name, out value);
                switch (measurementIdentifierValue.Key)
                {
                    case 1:
                        commonData.AutoDocumentationData.Identifier1.Caption = name;
                        commonData.AutoDocumentationData.Identifier1.Value = value;
                        this.baseIdentifier1.IdentifierList = measurementIdentifierValue.Value.Select(m=>m.Caption).ToList();
                        this.baseIdentifier1.cmbIdentifier.Enabled = commonData.AutoDocumentationData.Identifier1.IsCaptionEditable;
                        break;
                    case 2:
                        // Identifier 2 keeps only a prefix: scanning from the end, trailing digits
                        // are dropped and everything from the last non-digit leftwards is kept,
                        // then trimmed. Examples: ABC-0012 gives ABC-, AB 12 gives AB, 1234 gives
                        // an empty prefix. An empty value leaves Identifier2Prefix as it was, and
                        // the value is not written to Identifier2.Value.
                        if (!string.IsNullOrEmpty(value))
                        {
                            var str = value;
                            var number = string.Empty;
                            var numberStarted = false;
                            for (int index = str.Length - 1; index >= 0 ; index --)
                            {
                                if (!numberStarted)
                                {
                                    // Digits are skipped until the first non-digit is met; that
                                    // character and every one to its left are then prepended.
                                    if (!char.IsDigit(str[index]))
                                    {
                                        numberStarted = true;
                                        number = str[index].ToString() + number;  
                                    }
                                }
                                else
                                {
                                    number = str[index].ToString() + number;
                                }
                            }

                            commonData.AutoDocumentationData.Identifier2Prefix = number.Trim();  
                        }
                       
                        commonData.AutoDocumentationData.Identifier2.Caption = name;                        
                        // Suffix and digit count come from the box (set in the constructor), not
                        // from the files.
                        commonData.AutoDocumentationData.Identifier2Suffix = this.baseIdentifier2.Suffix;
                        commonData.AutoDocumentationData.Identifier2NumberOfDigits = this.baseIdentifier2.NoOfDigits;                        
                        this.baseIdentifier2.IdentifierList = measurementIdentifierValue.Value.Select(m => m.Caption).ToList();
                        this.baseIdentifier2.cmbIdentifier.Enabled = commonData.AutoDocumentationData.Identifier2.IsCaptionEditable;
                        break;
                    case 3:
                        commonData.AutoDocumentationData.Identifier3.Value = value;
                        commonData.AutoDocumentationData.Identifier3.Caption = name;
                        this.baseIdentifier3.IdentifierList = measurementIdentifierValue.Value.Select(m => m.Caption).ToList();
                        this.baseIdentifier3.cmbIdentifier.Enabled = commonData.AutoDocumentationData.Identifier3.IsCaptionEditable;
                        break;
                    case 4:
                        commonData.AutoDocumentationData.Identifier4.Value = value;
                        commonData.AutoDocumentationData.Identifier4.Caption = name;
                        this.baseIdentifier4.IdentifierList = measurementIdentifierValue.Value.Select(m => m.Caption).ToList();
                        this.baseIdentifier4.cmbIdentifier.Enabled = commonData.AutoDocumentationData.Identifier4.IsCaptionEditable;
                        break;
                    case 5:
                        commonData.AutoDocumentationData.Identifier5.Value = value;
                        commonData.AutoDocumentationData.Identifier5.Caption = name;
                        this.baseIdentifier5.IdentifierList = measurementIdentifierValue.Value.Select(m => m.Caption).ToList();
                        this.baseIdentifier5.cmbIdentifier.Enabled = commonData.AutoDocumentationData.Identifier5.IsCaptionEditable;
                        break;
                }
            }

            var identifierList = new List<string>();
            if (this.baseIdentifier3.IdentifierList.Count == 0 || this.baseIdentifier4.IdentifierList.Count == 0 || this.baseIdentifier5.IdentifierList.Count == 0)
            {
                identifierList = GetUniqueIdentifierList();
            }

            // No file had a caption at position 3: the drop-down gets the default labels and the
            // data caption becomes None. Otherwise None is inserted first, so it can be chosen
            // alongside the captions from the files. Identifiers 4 and 5 below follow the same
            // rule.
            if (this.baseIdentifier3.IdentifierList.Count == 0)
            {
                this.baseIdentifier3.IdentifierList.AddRange(CommonConstants.DefaultCustomIdentifiersLables);
                commonData.AutoDocumentationData.Identifier3.Caption = ServiceRepository.CommonResourceManager.GetString("None");
            }
            else
            {
                this.baseIdentifier3.IdentifierList.Insert(0, ServiceRepository.CommonResourceManager.GetString("None"));
            }
            if (this.baseIdentifier4.IdentifierList.Count == 0)
            {
                this.baseIdentifier4.IdentifierList.AddRange(CommonConstants.DefaultCustomIdentifiersLables);
                commonData.AutoDocumentationData.Identifier4.Caption = ServiceRepository.CommonResourceManager.GetString("None");
            }
            else
            {
                this.baseIdentifier4.IdentifierList.Insert(0, ServiceRepository.CommonResourceManager.GetString("None"));
            }

            if (this.baseIdentifier5.IdentifierList.Count == 0)
            {
                this.baseIdentifier5.IdentifierList.AddRange(CommonConstants.DefaultCustomIdentifiersLables);
                commonData.AutoDocumentationData.Identifier5.Caption = ServiceRepository.CommonResourceManager.GetString("None");
            }
            else
            {
                this.baseIdentifier5.IdentifierList.Insert(0, ServiceRepository.CommonResourceManager.GetString("None"));
            }
        }

        /// <summary>
        /// Returns the caption and value of the entry with the highest Count, or two empty strings
        /// when the list is empty or holds only None. OrderByDescending is a stable sort, so on a
        /// tie the entry added first, from the earliest file, wins. Example: [X 1, Y 2, Z 2] yields
        /// Y.
        /// </summary>
        private void GetIdentifierNameAndValue(List<MeasurementIdentifiers> identifiers, out string name, out string value)
        {
            name = value = string.Empty;
            var measurementIdentifier = identifiers.Where(m => m.Caption != ServiceRepository.CommonResourceManager.GetString("None")).OrderByDescending(a => a.Count).FirstOrDefault();
            if (measurementIdentifier != null)
            {
                value = measurementIdentifier.Value;
                name = measurementIdentifier.Caption;
            }
        }

        /// <summary>
        /// Builds a single list of captions across all slots in dictionary order. The first slot's
        /// captions are taken as they are; later slots add only captions not already present,
        /// ignoring case. Example: slot 1 [X, Y] and slot 2 [x, Z] give [X, Y, Z].
        /// </summary>
        private List<string> GetUniqueIdentifierList()
        {
            var identifierList = new List<string>();

            for (int i = 0; i < this.measureIdentifiers.Count; i++)
            {
                if (i == 0)
                {
                    if (this.measureIdentifiers.ElementAt(i).Value.Count > 0)
                    {
                        identifierList.AddRange(this.measureIdentifiers.ElementAt(i).Value.Select(m => m.Caption).ToList());
                    }                        
                    continue;
                }

                var measurementIdentifierList = this.measureIdentifiers.ElementAt(i).Value;
                for (int j = 0; j < measurementIdentifierList.Count; j++)
                {
                    if (identifierList.Find(a => a.Equals(measurementIdentifierList[j].Caption, StringComparison.OrdinalIgnoreCase)) == null)
                    {
                        identifierList.Add(measurementIdentifierList[j].Caption);
                    }
                }
            }
            return identifierList;
        }

        /// <summary>
        /// Pushes the proposals into the five boxes, but only while StepStatus is Initialized, so
        /// returning to a Started or Completed step keeps the user's input. Both change handlers
        /// are detached first, so any change events raised by the assignments below are not handled
        /// here and cannot trigger duplicate-caption messages or rewrite the data; they are
        /// attached again at the end.
        /// </summary>
        private void AssignValuesToUI(List<MeasurementIdentifiers> orderedMeasurements)
        {
            if (this.StepStatus == StepStatus.Initialized)
            {
                // Removing before the later additions also drops the subscriptions made in
                // InitializeComponent, so each box ends with exactly one handler of each kind.
                // Identifier 2 and the UseInFileNameChanged events get theirs only at the end of
                // this method.
                this.baseIdentifier1.CaptionOrValueChanged -= this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier2.CaptionOrValueChanged -= this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier3.CaptionOrValueChanged -= this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier4.CaptionOrValueChanged -= this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier5.CaptionOrValueChanged -= this.baseIdentifier_CaptionOrValueChanged;

                this.baseIdentifier1.UseInFileNameChanged -= this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier2.UseInFileNameChanged -= this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier3.UseInFileNameChanged -= this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier4.UseInFileNameChanged -= this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier5.UseInFileNameChanged -= this.baseIdentifier_UseInFileNameChanged;

                // Identifier 5 is shown only when the data reports it as supported.
                this.baseIdentifier5.Visible = commonData.AutoDocumentationData.Identifier5.IsSupported; 
                // Must run before the blocks below, which read the captions and values it writes
                // into the data.
                this.FillComboBox();

                #region identifier 1
                // Identifier 1 uses the caption and value found in the files when the caption is
                // real; otherwise both caption and value become the CABLE_ID resource text. Either
                // way it starts flagged for use in the file name.
                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier1.Caption) && !commonData.AutoDocumentationData.Identifier1.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"),StringComparison.OrdinalIgnoreCase))
                {
                    this.baseIdentifier1.Caption = commonData.AutoDocumentationData.Identifier1.Caption;
                    this.baseIdentifier1.Value = commonData.AutoDocumentationData.Identifier1.Value;
                    this.baseIdentifier1.UseInFileName = true;
                }
                else
                {
                    string fallbackText;
                    this.baseIdentifier1.Value = commonData.AutoDocumentationData.Identifier1.Value = fallbackText = ServiceRepository.CommonResourceManager.GetString("CABLE_ID");
                    this.baseIdentifier1.Caption = commonData.AutoDocumentationData.Identifier1.Caption = fallbackText;
                    this.baseIdentifier1.UseInFileName = true;
                }

                // An editable caption gets its drop-down text selected; otherwise the value text
                // box is selected and focused.
                if (commonData.AutoDocumentationData.Identifier1.IsCaptionEditable)
                {
                    this.baseIdentifier1.cmbIdentifier.SelectAll();
                }
                else
                {
                    this.baseIdentifier1.txtIdentifier.SelectAll();
                    this.baseIdentifier1.txtIdentifier.Focus();
                }
                #endregion
                
                #region identifier 2
                // With a real caption, the box shows the prefix derived in FillComboBox as its
                // value, and its file-name flag is copied from identifier 1's data flag.
                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier2.Caption) && !commonData.AutoDocumentationData.Identifier2.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    this.baseIdentifier2.Caption = commonData.AutoDocumentationData.Identifier2.Caption;
                    this.baseIdentifier2.Value = commonData.AutoDocumentationData.Identifier2Prefix;
                    this.baseIdentifier2.UseInFileName = commonData.AutoDocumentationData.Identifier1.UseInFileName;
                }
                else
                {
                    // The fallback keeps identifier 2's caption different from identifier 1's:
                    // FiberId unless identifier 1 already shows it (ignoring case), in which case
                    // CABLE_ID. Example: identifier 1 fell back to CABLE_ID, so identifier 2
                    // becomes FiberId.
                    if (!this.baseIdentifier1.Caption.ToLower().Equals(Resources.FiberId.ToLower()))
                    {
                        string fallbackText;
                        this.baseIdentifier2.Value = commonData.AutoDocumentationData.Identifier2Prefix = fallbackText = Resources.FiberId;
                        this.baseIdentifier2.Caption = commonData.AutoDocumentationData.Identifier2.Caption = fallbackText;
                    }
                    else
                    {
                        string fallbackText;
                        this.baseIdentifier2.Value = commonData.AutoDocumentationData.Identifier2Prefix = fallbackText = ServiceRepository.CommonResourceManager.GetString("CABLE_ID");
                        this.baseIdentifier2.Caption = commonData.AutoDocumentationData.Identifier2.Caption = fallbackText;
                    }

                    // In the fallback case the flag comes from identifier 2's own data, and suffix
                    // and digit count are copied from the box as in FillComboBox.
                    this.baseIdentifier2.UseInFileName = commonData.AutoDocumentationData.Identifier2.UseInFileName;
                    commonData.AutoDocumentationData.Identifier2Suffix = this.baseIdentifier2.Suffix;
                    commonData.AutoDocumentationData.Identifier2NumberOfDigits = this.baseIdentifier2.NoOfDigits;
                }

                #endregion

                #region identifier 3

                // Unidirectional only: a stored identifier 3 value containing ';' is passed to
                // Utils.IsValidPairedIdentifierValue. If accepted, the value it returns replaces
                // the stored one; if not, the value is cleared.
                if (commonData.CreationType == LoopbackCreationType.Unidirectional)
                {
                    if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Value) && commonData.AutoDocumentationData.Identifier3.Value.Contains(';'))
                    {
                        string identifier3Value;
                        bool isValidpairedValue = Utils.IsValidPairedIdentifierValue(commonData.AutoDocumentationData.Identifier3.Value, out identifier3Value);
                        if (isValidpairedValue)
                        {
                            commonData.AutoDocumentationData.Identifier3.Value = identifier3Value;
                        }
                        else
                        {
                            commonData.AutoDocumentationData.Identifier3.Value = string.Empty;
                        }
                    }
                }
                this.baseIdentifier3.Caption = commonData.AutoDocumentationData.Identifier3.Caption;
                this.baseIdentifier3.UseInFileName = commonData.AutoDocumentationData.Identifier3.UseInFileName;
                this.baseIdentifier3.Value = commonData.AutoDocumentationData.Identifier3.Value;
                // Splits identifier 3's value into the per-file values before the change handlers
                // are attached again.
                this.SetIdentifier3Filename1And2(baseIdentifier3);

                #endregion

                #region identifier 4
                this.baseIdentifier4.Caption = commonData.AutoDocumentationData.Identifier4.Caption;
                this.baseIdentifier4.Value = commonData.AutoDocumentationData.Identifier4.Value;
                this.baseIdentifier4.UseInFileName = commonData.AutoDocumentationData.Identifier4.UseInFileName;

                #endregion

                #region identifier 5
                this.baseIdentifier5.Caption = commonData.AutoDocumentationData.Identifier5.Caption;
                this.baseIdentifier5.Value = commonData.AutoDocumentationData.Identifier5.Value;
                this.baseIdentifier5.UseInFileName = commonData.AutoDocumentationData.Identifier5.UseInFileName;

                #endregion

                // Sets the invert checkbox from the identifiers 3 and 4 just loaded.
                this.EnableDisableInvertByFileName();

                this.baseIdentifier1.CaptionOrValueChanged += this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier2.CaptionOrValueChanged += this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier3.CaptionOrValueChanged += this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier4.CaptionOrValueChanged += this.baseIdentifier_CaptionOrValueChanged;
                this.baseIdentifier5.CaptionOrValueChanged += this.baseIdentifier_CaptionOrValueChanged;

                this.baseIdentifier1.UseInFileNameChanged += this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier2.UseInFileNameChanged += this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier3.UseInFileNameChanged += this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier4.UseInFileNameChanged += this.baseIdentifier_UseInFileNameChanged;
                this.baseIdentifier5.UseInFileNameChanged += this.baseIdentifier_UseInFileNameChanged;
            }
        }

        /// <summary>
        /// Keeps identifiers 4 and 5 usable only in order after identifier 3: a box is opened only
        /// when the one before it has a real caption (not empty, not None) and a value. A blocked
        /// box is locked and reset, in both box and data, to caption None, empty value and no
        /// file-name use. Example: clearing identifier 3's value locks and resets 4 and 5; filling
        /// 3 but clearing 4 opens 4 and locks and resets 5. Otherwise both are made editable.
        /// </summary>
        private void EnableDisableIdentifier4And5()
        {
            if (string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Caption) || commonData.AutoDocumentationData.Identifier3.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase)
                || string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Value))
            {
                // The reset happens only when both captions are editable; otherwise the method
                // falls through to the identifier 4 check.
                if (commonData.AutoDocumentationData.Identifier4.IsCaptionEditable && commonData.AutoDocumentationData.Identifier5.IsCaptionEditable)
                {
                    this.baseIdentifier4.SetEditable(false, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier4.IsCaptionEditable);
                    this.baseIdentifier5.SetEditable(false, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier5.IsCaptionEditable);
                    this.baseIdentifier4.Caption = commonData.AutoDocumentationData.Identifier4.Caption = ServiceRepository.CommonResourceManager.GetString("None");
                    this.baseIdentifier4.Value = commonData.AutoDocumentationData.Identifier4.Value = string.Empty;
                    this.baseIdentifier4.UseInFileName = commonData.AutoDocumentationData.Identifier4.UseInFileName = false;
                    this.baseIdentifier5.Caption = commonData.AutoDocumentationData.Identifier5.Caption = ServiceRepository.CommonResourceManager.GetString("None");
                    this.baseIdentifier5.Value = commonData.AutoDocumentationData.Identifier5.Value = string.Empty;
                    this.baseIdentifier5.UseInFileName = commonData.AutoDocumentationData.Identifier5.UseInFileName = false;
                    return;
                }
                
            }

            if (string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier4.Caption) || commonData.AutoDocumentationData.Identifier4.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase)
                || string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier4.Value))
            {
                // Same rule one level down: a blank identifier 4 locks and resets identifier 5,
                // but only when identifier 5's caption is editable.
                if (commonData.AutoDocumentationData.Identifier5.IsCaptionEditable)
                {
                    this.baseIdentifier4.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier4.IsCaptionEditable);
                    this.baseIdentifier5.SetEditable(false, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier5.IsCaptionEditable);                    
                    this.baseIdentifier5.Caption = commonData.AutoDocumentationData.Identifier5.Caption = ServiceRepository.CommonResourceManager.GetString("None");
                    this.baseIdentifier5.Value = commonData.AutoDocumentationData.Identifier5.Value = string.Empty;
                    this.baseIdentifier5.UseInFileName = commonData.AutoDocumentationData.Identifier5.UseInFileName = false;
                    return;
                }
            }

            this.baseIdentifier4.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier4.IsCaptionEditable);
            this.baseIdentifier5.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier5.IsCaptionEditable);
        }
        public void BuildResult()
        {
        }

        public bool IsUserInputRequiredToComplete { get; set; }

        public bool IsActiveStep { get; set; }

        public bool ResetNextSupportedIfPreviousStepSelected { get; set; }

        public event EventHandler NextSupportedChanged;

        public bool DisplayKeepOriginalFilesInCurrentProject { get; set; }

        public void ReleaseResources()
        {
        }

        public bool DisplayLabelForLink2Selection { get; set; }

        public event EventHandler DisplayLabelForLink2SelectionSelectionChanged;

        #endregion IStep members

        #region Event Handling
        
        /// <summary>
        /// Stores the checkbox state in the data, then recomputes the per-file identifier 3 values
        /// from the box's current value. It also runs when EnableDisableInvertByFileName unchecks
        /// the box.
        /// </summary>
        private void chkBoxInvertedByPair_CheckedChanged(object sender, EventArgs e)
        {
            commonData.AutoDocumentationData.InvertByFileName = chkBoxInvertedByPair.Checked;
            this.SetIdentifier3Filename1And2(baseIdentifier3);
        }

        /// <summary>
        /// With paired values supported, inversion is offered only when identifiers 3 and 4 both
        /// have a real caption and value and identifier 3's value holds no ';' list. Without paired
        /// support, the check applies only when neither caption is editable, and then needs both
        /// values; if either caption is editable the checkbox is left as it is. Each disable also
        /// unchecks it, which raises CheckedChanged if it was checked and so resets
        /// InvertByFileName in the data.
        /// </summary>
        private void EnableDisableInvertByFileName()
        {
            if (commonData.AutoDocumentationData.IsPairedValueSupported)
            {
                if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Caption)
                    && !commonData.AutoDocumentationData.Identifier3.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase)
                    && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Value)
                    && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier4.Caption)
                    && !commonData.AutoDocumentationData.Identifier4.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase)
                    && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier4.Value)
                    && !commonData.AutoDocumentationData.Identifier3.Value.Contains(';'))
                {
                    this.chkBoxInvertedByPair.Enabled = true;
                }
                else
                {
                    this.chkBoxInvertedByPair.Checked = this.chkBoxInvertedByPair.Enabled = false;
                }
            }
            else
            {
                if (!commonData.AutoDocumentationData.Identifier3.IsCaptionEditable &&
                    !commonData.AutoDocumentationData.Identifier4.IsCaptionEditable)
                {
                    if (!string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier3.Value)
                        && !string.IsNullOrEmpty(commonData.AutoDocumentationData.Identifier4.Value))
                    {
                        this.chkBoxInvertedByPair.Enabled = true;
                    }
                    else
                    {
                        this.chkBoxInvertedByPair.Checked = this.chkBoxInvertedByPair.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies a box's file-name flag into the matching IdentifierN data and recomputes Next.
        /// The auto-increment type is tested first because it is also accepted where a
        /// BaseIdentifier is expected (see IsValidCaption), so it must be matched before the
        /// general case. The other boxes are told apart by Name.
        /// </summary>
        private void baseIdentifier_UseInFileNameChanged(object sender, EventArgs e)
        {
            if (sender is BaseIdentifierWithAutoIncrement)
            {
                BaseIdentifierWithAutoIncrement identifierWithAutoIncrement = sender as BaseIdentifierWithAutoIncrement;
                commonData.AutoDocumentationData.Identifier2.UseInFileName = identifierWithAutoIncrement.UseInFileName;
            }
            else if (sender is BaseIdentifier)
            {
                BaseIdentifier baseIdentifier = sender as BaseIdentifier;
                if (baseIdentifier.Name == this.baseIdentifier1.Name)
                {
                    commonData.AutoDocumentationData.Identifier1.UseInFileName = baseIdentifier.UseInFileName;
                }
                else if (baseIdentifier.Name == this.baseIdentifier3.Name)
                {
                    commonData.AutoDocumentationData.Identifier3.UseInFileName = baseIdentifier.UseInFileName;
                }
                else if (baseIdentifier.Name == this.baseIdentifier4.Name)
                {
                    commonData.AutoDocumentationData.Identifier4.UseInFileName = baseIdentifier.UseInFileName;
                }
                else if (baseIdentifier.Name == this.baseIdentifier5.Name)
                {
                    commonData.AutoDocumentationData.Identifier5.UseInFileName = baseIdentifier.UseInFileName;
                }
            }

            this.SetNextStepSupported();
        }

        /// <summary>
        /// In New mode, checks a changed caption against the other four data captions and stores
        /// caption and value in the data. A duplicate is refused by putting the last stored caption
        /// back into the box and selecting it. In other modes the data is left alone and only Next
        /// is recomputed.
        /// </summary>
        private void baseIdentifier_CaptionOrValueChanged(object sender, EventArgs e)
        {
            if (commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
            {
                if (sender is BaseIdentifierWithAutoIncrement)
                {
                    BaseIdentifierWithAutoIncrement identifierWithAutoIncrement = sender as BaseIdentifierWithAutoIncrement;
                    if (this.IsValidCaption(identifierWithAutoIncrement))
                    {
                        commonData.AutoDocumentationData.Identifier2.Caption = identifierWithAutoIncrement.Caption;
                    }
                    else
                    {
                        this.baseIdentifier2.Caption = identifierWithAutoIncrement.Caption = commonData.AutoDocumentationData.Identifier2.Caption;
                        this.baseIdentifier2.cmbIdentifier.SelectAll();
                    }
                    
                    // Identifier 2's text goes into Identifier2Prefix together with the box's
                    // suffix and digit count, not into Identifier2.Value.
                    commonData.AutoDocumentationData.Identifier2Prefix = identifierWithAutoIncrement.Value;
                    commonData.AutoDocumentationData.Identifier2Suffix = identifierWithAutoIncrement.Suffix;
                    commonData.AutoDocumentationData.Identifier2NumberOfDigits = identifierWithAutoIncrement.NoOfDigits;
                }
                else if (sender is BaseIdentifier)
                {
                    BaseIdentifier baseIdentifier = sender as BaseIdentifier;
                    if (baseIdentifier.Name == this.baseIdentifier1.Name)
                    {
                        if (this.IsValidCaption(baseIdentifier))
                        {
                            commonData.AutoDocumentationData.Identifier1.Caption = baseIdentifier.Caption;
                        }
                        else
                        {
                            this.baseIdentifier1.Caption = baseIdentifier.Caption = commonData.AutoDocumentationData.Identifier1.Caption;
                            this.baseIdentifier1.cmbIdentifier.SelectAll();
                        }
                        
                        commonData.AutoDocumentationData.Identifier1.Value = baseIdentifier.Value;
                    }
                    else if (baseIdentifier.Name == this.baseIdentifier3.Name)
                    {
                        if (this.IsValidCaption(baseIdentifier))
                        {
                            commonData.AutoDocumentationData.Identifier3.Caption = baseIdentifier.Caption;
                        }
                        else
                        {
                            baseIdentifier.Caption = commonData.AutoDocumentationData.Identifier3.Caption;
                            this.baseIdentifier3.cmbIdentifier.SelectAll();
                        }

                        // Identifier 3 is split per file from the box's value. The checks for
                        // identifiers 4 and 5 and for the invert checkbox then run against the
                        // updated data.
                        this.SetIdentifier3Filename1And2(baseIdentifier);
                        commonData.AutoDocumentationData.Identifier3.Value = baseIdentifier.Value;
                        this.EnableDisableIdentifier4And5();
                        this.EnableDisableInvertByFileName();

                    }
                    else if (baseIdentifier.Name == this.baseIdentifier4.Name)
                    {
                        if (this.IsValidCaption(baseIdentifier))
                        {
                            commonData.AutoDocumentationData.Identifier4.Caption = baseIdentifier.Caption;
                        }
                        else
                        {
                            this.baseIdentifier4.Caption = baseIdentifier.Caption = commonData.AutoDocumentationData.Identifier4.Caption;
                            this.baseIdentifier4.cmbIdentifier.SelectAll();
                        }
                        commonData.AutoDocumentationData.Identifier4.Value = baseIdentifier.Value;
                        // A change to identifier 4 can lock or unlock identifier 5 and change
                        // whether inversion is possible.
                        this.EnableDisableIdentifier4And5();
                        this.EnableDisableInvertByFileName();
                    }
                    else if (baseIdentifier.Name == this.baseIdentifier5.Name)
                    {
                        if (this.IsValidCaption(baseIdentifier))
                        {
                            commonData.AutoDocumentationData.Identifier5.Caption = baseIdentifier.Caption;
                        }
                        else
                        {
                            this.baseIdentifier5.Caption = baseIdentifier.Caption = commonData.AutoDocumentationData.Identifier5.Caption;
                            this.baseIdentifier5.cmbIdentifier.SelectAll();
                        }
                        commonData.AutoDocumentationData.Identifier5.Value = baseIdentifier.Value;
                    }
                }
            }
            
            this.SetNextStepSupported();
        }

        /// <summary>
        /// Derives the per-file identifier 3 values from a box's value. Without paired support,
        /// files 1 and 2 both get the value and the pair type is left unchanged. With it, a value
        /// without ';' (or an empty one) gives PairType.None and the same value for files 1 and 2.
        /// A ';' list sets files 1 and 2 from its first two parts, and with four or more parts
        /// becomes Double and also sets files 3 and 4; otherwise it is Single. Examples: A;B gives
        /// Single; A;B;C gives Single and drops C; A;B;C;D gives Double.
        /// </summary>
        private void SetIdentifier3Filename1And2(BaseIdentifier bi)
        {
            if (commonData.AutoDocumentationData.IsPairedValueSupported)
            {
                if (!string.IsNullOrEmpty(bi.Value))
                {
                    if (bi.Value.Contains(';'))
                    {
                        string[] values = bi.Value.Split(new char[] { ';' });
                        // A value containing ';' always splits into at least two parts, so
                        // values[1] exists; A; gives an empty second part.
                        if (values.Length < 4)
                        {
                            commonData.AutoDocumentationData.Identifier3ValuePairType = PairType.Single;
                        }
                        else
                        {
                            commonData.AutoDocumentationData.Identifier3ValuePairType = PairType.Double;
                            commonData.AutoDocumentationData.Identifier3ValueForFile3 = values[2];
                            commonData.AutoDocumentationData.Identifier3ValueForFile4 = values[3];
                        }

                        commonData.AutoDocumentationData.Identifier3ValueForFile1 = values[0];
                        commonData.AutoDocumentationData.Identifier3ValueForFile2 = values[1];
                        return;
                    }

                    commonData.AutoDocumentationData.Identifier3ValuePairType = PairType.None;
                    commonData.AutoDocumentationData.Identifier3ValueForFile1 = commonData.AutoDocumentationData.Identifier3ValueForFile2 = bi.Value;
                    return;
                }

                commonData.AutoDocumentationData.Identifier3ValuePairType = PairType.None;
                commonData.AutoDocumentationData.Identifier3ValueForFile1 = commonData.AutoDocumentationData.Identifier3ValueForFile2 = bi.Value;
                return;
            }
            commonData.AutoDocumentationData.Identifier3ValueForFile1 = commonData.AutoDocumentationData.Identifier3ValueForFile2 = bi.Value;
        }

        /// <summary>
        /// A caption is valid when it differs, ignoring case, from the data captions of the other
        /// four identifiers, or when it is None: &amp;&amp; binds tighter than ||, so the None test
        /// alone accepts it and several boxes may all be None. The comparison is with the stored
        /// data, not with the other boxes. A box whose Name matches none of the five is rejected.
        /// Each rejection shows the Same_Caption message before returning false.
        /// </summary>
        private bool IsValidCaption(BaseIdentifier bi)
        {
            bool isValid = false;
            if (bi.Name == this.baseIdentifier1.Name)
            {
                if (!bi.Caption.Equals(commonData.AutoDocumentationData.Identifier2.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier3.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier4.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier5.Caption, StringComparison.OrdinalIgnoreCase) ||
                    bi.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    isValid = true;
                }
            }
            else if (bi.Name == this.baseIdentifier2.Name)
            {
                if (!bi.Caption.Equals(commonData.AutoDocumentationData.Identifier1.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier3.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier4.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier5.Caption, StringComparison.OrdinalIgnoreCase) ||
                    bi.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    isValid = true;
                }
            }
            else if (bi.Name == this.baseIdentifier3.Name)
            {
                if (!bi.Caption.Equals(commonData.AutoDocumentationData.Identifier1.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier2.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier4.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier5.Caption, StringComparison.OrdinalIgnoreCase) ||
                    bi.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    isValid = true;
                }
            }
            else if (bi.Name == this.baseIdentifier4.Name)
            {
                if (!bi.Caption.Equals(commonData.AutoDocumentationData.Identifier1.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier2.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier3.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier5.Caption, StringComparison.OrdinalIgnoreCase) ||
                    bi.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    isValid = true;
                }
            }
            else if (bi.Name == this.baseIdentifier5.Name)
            {
                if (!bi.Caption.Equals(commonData.AutoDocumentationData.Identifier1.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier2.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier3.Caption, StringComparison.OrdinalIgnoreCase) &&
                    !bi.Caption.Equals(commonData.AutoDocumentationData.Identifier4.Caption, StringComparison.OrdinalIgnoreCase) ||
                    bi.Caption.Equals(ServiceRepository.CommonResourceManager.GetString("None"), StringComparison.OrdinalIgnoreCase))
                {
                    isValid = true;
                }
            }

            if (!isValid)
            {
                MessageBox.Show(ServiceRepository.CommonResourceManager.GetString("Same_Caption"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return isValid;
        }

        /// <summary>
        /// Both radio buttons share this Click handler, which unchecks the other button itself.
        /// Choosing New re-evaluates the invert checkbox; choosing the other sets FromFile. In both
        /// cases the edit state and data captions are then refreshed.
        /// </summary>
        private void DocumentationType_Click(object sender, EventArgs e)
        {
            if (sender == this.rdbUseNewDocumentation)
            {
                this.rdbUseExistingDocumentation.Checked = false;
                commonData.AutoDocumentationData.ApplyNewDocumentation = DocumentationType.New;
                this.EnableDisableInvertByFileName();
            }
            else
            {
                this.rdbUseNewDocumentation.Checked = false;
                commonData.AutoDocumentationData.ApplyNewDocumentation = DocumentationType.FromFile;
            }

            this.EnableDisableIdentifierDetails();
        }

        /// <summary>
        /// Applies the current documentation mode to the boxes and the data. Identifiers 1 to 3
        /// always get SetEditable with the mode. New runs the checks for identifiers 4 and 5 and
        /// copies the box captions into the data. FromFile re-enables the invert checkbox, opens 4
        /// and 5 and takes captions from the first measurement of the first pair. Any other mode
        /// copies captions from the boxes and values from that same measurement. Ends by
        /// recomputing Next.
        /// </summary>
        private void EnableDisableIdentifierDetails()
        {
            this.baseIdentifier1.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier1.IsCaptionEditable);
            this.baseIdentifier2.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier2.IsCaptionEditable);
            this.baseIdentifier3.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier3.IsCaptionEditable);
            if (commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.New)
            {
                this.EnableDisableIdentifier4And5();
                commonData.AutoDocumentationData.Identifier1.Caption = this.baseIdentifier1.Caption;
                commonData.AutoDocumentationData.Identifier2.Caption = this.baseIdentifier2.Caption;
                commonData.AutoDocumentationData.Identifier3.Caption = this.baseIdentifier3.Caption;
                commonData.AutoDocumentationData.Identifier4.Caption = this.baseIdentifier4.Caption;
                commonData.AutoDocumentationData.Identifier5.Caption = this.baseIdentifier5.Caption;
            }
            else if (commonData.AutoDocumentationData.ApplyNewDocumentation == DocumentationType.FromFile)
            {
                if (!this.chkBoxInvertedByPair.Enabled)
                {
                    this.chkBoxInvertedByPair.Enabled = true;
                }
                this.baseIdentifier4.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier4.IsCaptionEditable);
                this.baseIdentifier5.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier5.IsCaptionEditable);

                // Only the first pair's Measurement1Identifiers is read; the other files do not
                // take part here.
                var identifiersFromFile = commonData.MeasurementPairCollection[0].Measurement1Identifiers;
                commonData.AutoDocumentationData.Identifier1.Caption = identifiersFromFile.Identifier1Caption;
                commonData.AutoDocumentationData.Identifier2.Caption = identifiersFromFile.Identifier2Caption;
                commonData.AutoDocumentationData.Identifier3.Caption = identifiersFromFile.Identifier3Caption;
                commonData.AutoDocumentationData.Identifier4.Caption = identifiersFromFile.Identifier4Caption;
                commonData.AutoDocumentationData.Identifier5.Caption = identifiersFromFile.Identifier5Caption;
            }
            else
            {
                if (!this.chkBoxInvertedByPair.Enabled)
                {
                    this.chkBoxInvertedByPair.Enabled = true;
                }
                this.baseIdentifier4.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier4.IsCaptionEditable);
                this.baseIdentifier5.SetEditable(true, commonData.AutoDocumentationData.ApplyNewDocumentation, commonData.AutoDocumentationData.Identifier5.IsCaptionEditable);

                commonData.AutoDocumentationData.Identifier1.Caption = this.baseIdentifier1.Caption;
                commonData.AutoDocumentationData.Identifier2.Caption = this.baseIdentifier2.Caption;
                commonData.AutoDocumentationData.Identifier3.Caption = this.baseIdentifier3.Caption;
                commonData.AutoDocumentationData.Identifier4.Caption = this.baseIdentifier4.Caption;
                commonData.AutoDocumentationData.Identifier5.Caption = this.baseIdentifier5.Caption;

                var identifiersFromFile = commonData.MeasurementPairCollection[0].Measurement1Identifiers;
                commonData.AutoDocumentationData.Identifier1.Value = identifiersFromFile.Identifier1Value;
                commonData.AutoDocumentationData.Identifier2.Value = identifiersFromFile.Identifier2Value;
                commonData.AutoDocumentationData.Identifier3.Value = identifiersFromFile.Identifier3Value;
                commonData.AutoDocumentationData.Identifier4.Value = identifiersFromFile.Identifier4Value;
                commonData.AutoDocumentationData.Identifier5.Value = identifiersFromFile.Identifier5Value;
            }

            this.SetNextStepSupported();
        }
        #endregion Event Handling

        /// <summary>
        /// Opens the configuration area to 100 pixels and adds the control to pnlApplyConfig. Each
        /// call adds one more control while the height stays at 100.
        /// </summary>
        public void AddControl(Control control)
        {
            this.pnlApplyConfig.Enabled = true;
            this.pnlConfiguration.Height = 100;
            this.pnlConfiguration.Visible = true;
            this.pnlApplyConfig.Controls.Add(control);
        }

        /// <summary>
        /// Setting it recomputes NextSupported at once, so an added control can block or release
        /// Next without waiting for another identifier change.
        /// </summary>
        public bool NextSupportedByCustomControl
        {
            get { return  this.nextSupportedByCustomControl;}

            set
            {
                this.nextSupportedByCustomControl = value;
                this.SetNextStepSupported();
            }
        }

        #region Components Declaration
        private IContainer components;
        private GroupBox grpBoxAutoDocumentation;
        private CheckBox chkBoxInvertedByPair;
        private Panel pnlInvertByPair;
        private Label lblInvertByPair;
        private BaseIdentifier baseIdentifier1;
        private BaseIdentifier baseIdentifier3;
        private BaseIdentifier baseIdentifier4;
        private BaseIdentifier baseIdentifier5;
        private Panel mainPanel;
        /// <summary>
        /// Identifier 2's box is the auto-increment type; its text is handled as a prefix with a
        /// separate suffix and digit count.
        /// </summary>
        private BaseIdentifierWithAutoIncrement baseIdentifier2;
        private RadioButton rdbUseNewDocumentation;
        private RadioButton rdbUseExistingDocumentation;
        private Panel pnlApplyConfig;
        private Panel pnlExistingOptions;
        private Panel pnlConfiguration;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Components Declaration
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoDocumentation));
            this.grpBoxAutoDocumentation = new System.Windows.Forms.GroupBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pnlConfiguration = new System.Windows.Forms.Panel();
            this.pnlApplyConfig = new System.Windows.Forms.Panel();
            this.pnlExistingOptions = new System.Windows.Forms.Panel();
            this.pnlInvertByPair = new System.Windows.Forms.Panel();
            this.lblInvertByPair = new System.Windows.Forms.Label();
            this.chkBoxInvertedByPair = new System.Windows.Forms.CheckBox();
            this.rdbUseExistingDocumentation = new System.Windows.Forms.RadioButton();
            this.rdbUseNewDocumentation = new System.Windows.Forms.RadioButton();
            this.baseIdentifier1 = new Ralsanex.FastReporter.Loopback.UI.BaseIdentifier();
            this.baseIdentifier3 = new Ralsanex.FastReporter.Loopback.UI.BaseIdentifier();
            this.baseIdentifier2 = new Ralsanex.FastReporter.Loopback.UI.BaseIdentifierWithAutoIncrement();
            this.baseIdentifier4 = new Ralsanex.FastReporter.Loopback.UI.BaseIdentifier();
            this.baseIdentifier5 = new Ralsanex.FastReporter.Loopback.UI.BaseIdentifier();
            this.grpBoxAutoDocumentation.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.pnlConfiguration.SuspendLayout();
            this.pnlExistingOptions.SuspendLayout();
            this.pnlInvertByPair.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxAutoDocumentation
            // 
            this.grpBoxAutoDocumentation.Controls.Add(this.mainPanel);
            resources.ApplyResources(this.grpBoxAutoDocumentation, "grpBoxAutoDocumentation");
            this.grpBoxAutoDocumentation.Name = "grpBoxAutoDocumentation";
            this.grpBoxAutoDocumentation.TabStop = false;
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Controls.Add(this.pnlConfiguration);
            this.mainPanel.Controls.Add(this.pnlExistingOptions);
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlConfiguration
            // 
            this.pnlConfiguration.Controls.Add(this.pnlApplyConfig);
            resources.ApplyResources(this.pnlConfiguration, "pnlConfiguration");
            this.pnlConfiguration.Name = "pnlConfiguration";
            // 
            // pnlApplyConfig
            // 
            resources.ApplyResources(this.pnlApplyConfig, "pnlApplyConfig");
            this.pnlApplyConfig.Name = "pnlApplyConfig";
            // 
            // pnlExistingOptions
            // 
            this.pnlExistingOptions.Controls.Add(this.pnlInvertByPair);
            this.pnlExistingOptions.Controls.Add(this.rdbUseExistingDocumentation);
            this.pnlExistingOptions.Controls.Add(this.rdbUseNewDocumentation);
            this.pnlExistingOptions.Controls.Add(this.baseIdentifier1);
            this.pnlExistingOptions.Controls.Add(this.baseIdentifier3);
            this.pnlExistingOptions.Controls.Add(this.baseIdentifier2);
            this.pnlExistingOptions.Controls.Add(this.baseIdentifier4);
            this.pnlExistingOptions.Controls.Add(this.baseIdentifier5);
            resources.ApplyResources(this.pnlExistingOptions, "pnlExistingOptions");
            this.pnlExistingOptions.Name = "pnlExistingOptions";
            // 
            // pnlInvertByPair
            // 
            this.pnlInvertByPair.BackColor = System.Drawing.Color.LightGray;
            this.pnlInvertByPair.Controls.Add(this.lblInvertByPair);
            this.pnlInvertByPair.Controls.Add(this.chkBoxInvertedByPair);
            resources.ApplyResources(this.pnlInvertByPair, "pnlInvertByPair");
            this.pnlInvertByPair.Name = "pnlInvertByPair";
            // 
            // lblInvertByPair
            // 
            resources.ApplyResources(this.lblInvertByPair, "lblInvertByPair");
            this.lblInvertByPair.Name = "lblInvertByPair";
            // 
            // chkBoxInvertedByPair
            // 
            resources.ApplyResources(this.chkBoxInvertedByPair, "chkBoxInvertedByPair");
            this.chkBoxInvertedByPair.BackColor = System.Drawing.Color.LightGray;
            this.chkBoxInvertedByPair.Name = "chkBoxInvertedByPair";
            this.chkBoxInvertedByPair.UseVisualStyleBackColor = false;
            this.chkBoxInvertedByPair.CheckedChanged += new System.EventHandler(this.chkBoxInvertedByPair_CheckedChanged);
            // 
            // rdbUseExistingDocumentation
            // 
            resources.ApplyResources(this.rdbUseExistingDocumentation, "rdbUseExistingDocumentation");
            this.rdbUseExistingDocumentation.Name = "rdbUseExistingDocumentation";
            this.rdbUseExistingDocumentation.UseVisualStyleBackColor = true;
            this.rdbUseExistingDocumentation.Click += new System.EventHandler(this.DocumentationType_Click);
            // 
            // rdbUseNewDocumentation
            // 
            resources.ApplyResources(this.rdbUseNewDocumentation, "rdbUseNewDocumentation");
            this.rdbUseNewDocumentation.Checked = true;
            this.rdbUseNewDocumentation.Name = "rdbUseNewDocumentation";
            this.rdbUseNewDocumentation.TabStop = true;
            this.rdbUseNewDocumentation.UseVisualStyleBackColor = true;
            this.rdbUseNewDocumentation.Click += new System.EventHandler(this.DocumentationType_Click);
            // 
            // baseIdentifier1
            // 
            this.baseIdentifier1.BackColor = System.Drawing.SystemColors.Control;
            this.baseIdentifier1.Caption = null;
            this.baseIdentifier1.GroupBoxColor = System.Drawing.Color.Empty;
            this.baseIdentifier1.GroupBoxText = null;
            this.baseIdentifier1.IdentifierList = ((System.Collections.Generic.List<string>)(resources.GetObject("baseIdentifier1.IdentifierList")));
            this.baseIdentifier1.IsEmptyCaptionAllowed = false;
            this.baseIdentifier1.IsPairedValueSupported = false;
            resources.ApplyResources(this.baseIdentifier1, "baseIdentifier1");
            this.baseIdentifier1.Name = "baseIdentifier1";
            this.baseIdentifier1.UseInFileName = false;
            this.baseIdentifier1.Value = null;
            this.baseIdentifier1.CaptionOrValueChanged += new System.EventHandler(this.baseIdentifier_CaptionOrValueChanged);
            // 
            // baseIdentifier3
            // 
            this.baseIdentifier3.Caption = null;
            this.baseIdentifier3.GroupBoxColor = System.Drawing.Color.Empty;
            this.baseIdentifier3.GroupBoxText = null;
            this.baseIdentifier3.IdentifierList = ((System.Collections.Generic.List<string>)(resources.GetObject("baseIdentifier3.IdentifierList")));
            this.baseIdentifier3.IsEmptyCaptionAllowed = false;
            this.baseIdentifier3.IsPairedValueSupported = false;
            resources.ApplyResources(this.baseIdentifier3, "baseIdentifier3");
            this.baseIdentifier3.Name = "baseIdentifier3";
            this.baseIdentifier3.UseInFileName = false;
            this.baseIdentifier3.Value = null;
            this.baseIdentifier3.CaptionOrValueChanged += new System.EventHandler(this.baseIdentifier_CaptionOrValueChanged);
            // 
            // baseIdentifier2
            // 
            this.baseIdentifier2.Caption = null;
            this.baseIdentifier2.GroupBoxColor = System.Drawing.Color.Empty;
            this.baseIdentifier2.GroupBoxText = null;
            this.baseIdentifier2.IdentifierList = ((System.Collections.Generic.List<string>)(resources.GetObject("baseIdentifier2.IdentifierList")));
            this.baseIdentifier2.IsEmptyCaptionAllowed = false;
            this.baseIdentifier2.IsPairedValueSupported = false;
            resources.ApplyResources(this.baseIdentifier2, "baseIdentifier2");
            this.baseIdentifier2.Name = "baseIdentifier2";
            this.baseIdentifier2.NoOfDigits = 0;
            this.baseIdentifier2.Suffix = 1;
            this.baseIdentifier2.UseInFileName = false;
            this.baseIdentifier2.Value = null;
            // 
            // baseIdentifier4
            // 
            this.baseIdentifier4.Caption = null;
            this.baseIdentifier4.GroupBoxColor = System.Drawing.Color.Empty;
            this.baseIdentifier4.GroupBoxText = null;
            this.baseIdentifier4.IdentifierList = ((System.Collections.Generic.List<string>)(resources.GetObject("baseIdentifier4.IdentifierList")));
            this.baseIdentifier4.IsEmptyCaptionAllowed = false;
            this.baseIdentifier4.IsPairedValueSupported = false;
            resources.ApplyResources(this.baseIdentifier4, "baseIdentifier4");
            this.baseIdentifier4.Name = "baseIdentifier4";
            this.baseIdentifier4.UseInFileName = false;
            this.baseIdentifier4.Value = null;
            this.baseIdentifier4.CaptionOrValueChanged += new System.EventHandler(this.baseIdentifier_CaptionOrValueChanged);
            // 
            // baseIdentifier5
            // 
            this.baseIdentifier5.Caption = null;
            this.baseIdentifier5.GroupBoxColor = System.Drawing.Color.Empty;
            this.baseIdentifier5.GroupBoxText = null;
            this.baseIdentifier5.IdentifierList = ((System.Collections.Generic.List<string>)(resources.GetObject("baseIdentifier5.IdentifierList")));
            this.baseIdentifier5.IsEmptyCaptionAllowed = false;
            this.baseIdentifier5.IsPairedValueSupported = false;
            resources.ApplyResources(this.baseIdentifier5, "baseIdentifier5");
            this.baseIdentifier5.Name = "baseIdentifier5";
            this.baseIdentifier5.UseInFileName = false;
            this.baseIdentifier5.Value = null;
            this.baseIdentifier5.CaptionOrValueChanged += new System.EventHandler(this.baseIdentifier_CaptionOrValueChanged);
            // 
            // AutoDocumentation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxAutoDocumentation);
            this.Name = "AutoDocumentation";
            this.grpBoxAutoDocumentation.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.pnlConfiguration.ResumeLayout(false);
            this.pnlExistingOptions.ResumeLayout(false);
            this.pnlExistingOptions.PerformLayout();
            this.pnlInvertByPair.ResumeLayout(false);
            this.pnlInvertByPair.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

    }
}
