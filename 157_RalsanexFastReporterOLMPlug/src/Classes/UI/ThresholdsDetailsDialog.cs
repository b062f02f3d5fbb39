/*
 * Shows a read-only dialog with the pass/fail thresholds of one standard, filtered by the fiber
 * type picked in an embedded ThresholdsControl. The constructor loads the standard's
 * BasicThreshold rows once and ORs their fiber types together to fill the control's fiber-type
 * list. It also derives the fixed, dynamic and element check states. Each time a fiber type is
 * selected, the rows are split into wavelength-dependent and wavelength-independent lists and
 * rebuilt into the shared OlmThresholdsCollection. That collection and a state object then go to
 * the control. The control must be created before InitializeComponent, which only lays it out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.UserControls;
using static Ralsanex.FastReporter.OLMPlug.Enums;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal class ThresholdsDetailsDialog : BaseForm
    {
        private System.ComponentModel.IContainer components;

        private Panel pnlTopRight;
        private Label lblSeletedStandard;
        private Label lblStandardThresholdDetails;
        private ThresholdsControl thresholdsControl1;
        /// <summary>
        /// Created once and reused: SetThresholdAsPerWaveLength clears and refills it on every
        /// fiber-type change, and the same instance is handed to the control each time.
        /// </summary>
        private readonly OlmThresholdsCollection olmThresholdsCollection = new OlmThresholdsCollection();
        private Button btnOK;
        /// <summary>
        /// Rows whose Wavelength is 0 and whose fiber types overlap the selected type; rebuilt by
        /// UpdateThresholdControl.
        /// </summary>
        private List<BasicThreshold> waveLengthInDependentThresholds;
        /// <summary>
        /// Rows with a nonzero Wavelength that overlap the selected fiber type; the wavelength list
        /// and per-wavelength items are built from these.
        /// </summary>
        private List<BasicThreshold> waveLengthDependentThresholds;
        /// <summary>
        /// Built once from the standard key; every later filter and check-state computation reads
        /// from it.
        /// </summary>
        private readonly BasicThresholdCollection standardValues;

        internal ThresholdsDetailsDialog(StandardInfo info)
        {
            this.standardValues = BasicThresholdCollection.BuildBasicThresholdCollectionFromStandardByKey(info.StandardKey);

            CheckState fixedApplied;
            CheckState dynamicApplied;
            CheckState elementThresholdsApplied;

            // The OR of all rows' fiber types becomes the list of names the control offers; the
            // three check states come back through the out parameters.
            List<string> fibreType = GetFiberTypes(FetchFiberTypes(out fixedApplied, out dynamicApplied, out elementThresholdsApplied));

            // Must be constructed here, before InitializeComponent, because InitializeComponent
            // sets this control's location, size and anchor but never creates it.
            this.thresholdsControl1 = new ThresholdsControl(fibreType, false, true, false, false, true, ServiceRepository.FastReporterHaService, false);
            this.thresholdsControl1.IsEditable(false, true);
            // Subscribing here means every later fiber-type selection rebuilds the threshold data
            // through thresholdsControl1_FiberTypeChanged.
            this.thresholdsControl1.FiberTypeChanged += this.thresholdsControl1_FiberTypeChanged;
            InitializeComponent();

            // Replaces the literal captions set in InitializeComponent with the resource text, so
            // this must follow that call.
            this.lblStandardThresholdDetails.Text = this.Text = Resources.StandardThresholdDetails;
            this.lblSeletedStandard.Text = info.StandardName;


            // Fills the control for the initial selection; it does nothing if the control has no
            // fiber type selected yet.
            UpdateThresholdControl(fixedApplied, dynamicApplied, elementThresholdsApplied);

            SetDpi(this);
        }

        /// <summary>
        /// Runs DpiSettings over this dialog, gathering control settings and then applying them; it
        /// works on this rather than on the form argument.
        /// </summary>
        public override void SetDpi(Form form)
        {
            var dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
        }

        /// <summary>
        /// Check states depend only on standardValues, so they are recomputed here and the returned
        /// fiber types are discarded; only the selected type changes the result.
        /// </summary>
        private void thresholdsControl1_FiberTypeChanged(object sender, EventArgs e)
        {
            CheckState fixedApplied;
            CheckState dynamicApplied;
            CheckState elementThresholdsApplied;

            FetchFiberTypes(out fixedApplied, out dynamicApplied, out elementThresholdsApplied);
            UpdateThresholdControl(fixedApplied, dynamicApplied, elementThresholdsApplied);
        }

        /// <summary>
        /// Turns the selected fiber-type name back into the enum with Enum.Parse, which throws if
        /// the name is not an enum member. It splits standardValues by whether Wavelength is 0,
        /// keeping rows whose fiber-type flags share any bit with the selection. It then rebuilds
        /// the collection and pushes it to the control with the custom state always Checked.
        /// </summary>
        private void UpdateThresholdControl(CheckState fixedApplied, CheckState dynamicApplied, CheckState elementThresholdsApplied)
        {
            // No selection means nothing to filter by; the previous collection and control
            // contents are left as they are.
            if (this.thresholdsControl1.FiberTypeSelected == null) return;

            FiberTypes fiberType = (FiberTypes)Enum.Parse(typeof(FiberTypes), this.thresholdsControl1.FiberTypeSelected);
            this.waveLengthInDependentThresholds = this.standardValues.Where(row => {
                return row.Wavelength == 0 && (row.FiberTypes & fiberType) != 0;
            }).ToList();
            this.waveLengthDependentThresholds = this.standardValues.Where(row => {
                return row.Wavelength != 0 && (row.FiberTypes & fiberType) != 0;
            }).ToList();
            SetThresholdAsPerWaveLength();

            ThresholdsControlState state = new ThresholdsControlState()
            {
                ApplyCustomState = CheckState.Checked,
                ApplyFixedState = fixedApplied,
                IsIcert = SelectedFileCertificationType.ICert,
                ApplyDynamicState = dynamicApplied,
                ApplyElementsThresholdsState = elementThresholdsApplied
            };

            this.thresholdsControl1.UpdateControl(this.olmThresholdsCollection, state, false);
        }

        /// <summary>
        /// Returns each distinct NominalWavelength of the wavelength-dependent rows once, in
        /// ascending order, because the keys come from a SortedDictionary.
        /// </summary>
        private List<double> GetWavelengthList()
        {
            List<double> wavelengthList = new List<double>();
            SortedDictionary<double, string> sortedDictionary = GetWavelengthDictionary();
            wavelengthList.Clear();
            wavelengthList.AddRange(sortedDictionary.Select(item => item.Key));

            return wavelengthList;
        }
        /// <summary>
        /// Keys on NominalWavelength and keeps only the first row per wavelength, so duplicates
        /// such as two rows at 1310 give one 1310 entry. Each value pairs the number with the
        /// wavelength unit.
        /// </summary>
        private SortedDictionary<double, string> GetWavelengthDictionary()
        {
            SortedDictionary<double, string> wavelengthDictionary = new SortedDictionary<double, string>();
            foreach (BasicThreshold threshold in this.waveLengthDependentThresholds)
            {
                string value = threshold.NominalWavelength.ToString() +" "+ OtdrOlmConstants.WavelengthUnit;
                if (!wavelengthDictionary.ContainsKey(threshold.NominalWavelength))
                {
                    wavelengthDictionary.Add(threshold.NominalWavelength, value);
                }
            }
            return wavelengthDictionary;
        }

        /// <summary>
        /// ORs every non-null row's fiber types into one flag value, which is 0 if the collection
        /// is empty. Fixed and dynamic states come straight from the collection's status flags.
        /// Each element check is marked if any single row yields a connector loss, splice loss or
        /// reflectance for a null argument.
        /// </summary>
        private FiberTypes FetchFiberTypes(out CheckState fixedApplied, out CheckState dynamicApplied, out CheckState elementThresholdsApplied)
        {
            fixedApplied = dynamicApplied = elementThresholdsApplied = CheckState.Unchecked;
            var connectorLossApplied = CheckState.Unchecked;
            var spliceLossApplied = CheckState.Unchecked;
            var connectorReflectanceApplied = CheckState.Unchecked;
            FiberTypes fiberTypes = 0;
            dynamicApplied = standardValues.DynamicBudgetLossStatus ? CheckState.Checked : CheckState.Unchecked;
            fixedApplied = standardValues.FixedLinkLossStatus ? CheckState.Checked : CheckState.Unchecked;

            foreach (BasicThreshold item in standardValues)
            {
                if (item == null) continue;

                fiberTypes = fiberTypes == 0 ? item.FiberTypes : fiberTypes | item.FiberTypes;

                if (item.GetConnectorLoss(null) != null)
                    connectorLossApplied = CheckState.Checked;
                if (item.GetSpliceLoss(null) != null)
                    spliceLossApplied = CheckState.Checked;
                if (item.GetReflectance(null) != null)
                    connectorReflectanceApplied = CheckState.Checked;
            }

            elementThresholdsApplied = GetCheckedState(connectorLossApplied, spliceLossApplied, connectorReflectanceApplied);
            return fiberTypes;
        }
        /// <summary>
        /// The bitwise tests work because callers pass only Unchecked (0) or Checked (1). AND
        /// equals Checked only when all three are Checked. OR equals Checked when at least one is.
        /// For example, Checked, Unchecked, Checked gives AND 0 and OR 1, so the result is
        /// Indeterminate.
        /// </summary>
        private static CheckState GetCheckedState(CheckState connectorLossApplied, CheckState spliceLossApplied, CheckState connectorReflectanceApplied)
        {
            CheckState elementThresholdsApplied;
            elementThresholdsApplied = CheckState.Unchecked;
            if ((connectorLossApplied & spliceLossApplied & connectorReflectanceApplied) == CheckState.Checked)
            {
                elementThresholdsApplied = CheckState.Checked;
            }
            else if ((connectorLossApplied | spliceLossApplied | connectorReflectanceApplied) == CheckState.Checked)
            {
                elementThresholdsApplied = CheckState.Indeterminate;
            }
            return elementThresholdsApplied;
        }

        /// <summary>
        /// Maps the combined flags to the names shown in the fiber-type list, giving an empty list
        /// for 0.
        /// </summary>
        private static List<string> GetFiberTypes(FiberTypes types)
        {
            List<string> fiberTypes = new List<string>();
            // When both full groups or the whole AllFibers mask are present, a fixed list of six
            // names is used in this order and no sort is applied.
            if ((types & FiberTypes.MultiMode) == FiberTypes.MultiMode && (types & FiberTypes.SingleMode) == FiberTypes.SingleMode || (types & FiberTypes.AllFibers) == FiberTypes.AllFibers)
            {
                string[] all = { FiberTypes.Mm9.ToString(), FiberTypes.MultiMode50.ToString(), FiberTypes.OM1.ToString(), FiberTypes.Mm100.ToString(), FiberTypes.SmNdsf.ToString(), FiberTypes.SmDsf.ToString() };
                fiberTypes.AddRange(all);
            }
            else
            {
                // MultiMode takes precedence; the single-mode names are added here only when
                // MultiMode is not fully set, though the loop below can still add overlapping
                // members.
                if ((types & FiberTypes.MultiMode) == FiberTypes.MultiMode)
                {
                    string[] mm = { FiberTypes.Mm9.ToString(), FiberTypes.MultiMode50.ToString(), FiberTypes.OM1.ToString(), FiberTypes.Mm100.ToString() };
                    fiberTypes.AddRange(mm);
                }
                else if ((types & FiberTypes.SingleMode) == FiberTypes.SingleMode)
                {
                    string[] sm = { FiberTypes.SmNdsf.ToString(), FiberTypes.SmDsf.ToString() };
                    fiberTypes.AddRange(sm);
                }

                // Adds any remaining member that shares a bit with the flags. The three group
                // values are excluded because a partial overlap would otherwise list them as
                // selectable types. A member whose value is 0 can never pass the overlap test.
                foreach (FiberTypes ft in Enum.GetValues(typeof(FiberTypes)))
                {
                    if (!fiberTypes.Contains(ft.ToString()) && (types & ft) != 0 && ft != FiberTypes.MultiMode && ft != FiberTypes.SingleMode && ft != FiberTypes.AllFibers)
                        fiberTypes.Add(ft.ToString());
                }

                // Sorting here orders names alphabetically, so the group names added above lose
                // their listed order in this branch.
                if (fiberTypes.Count > 0)
                    fiberTypes.Sort();
            }


            return fiberTypes;
        }

        /// <summary>
        /// Rebuilds the shared collection from the current filtered lists. For each wavelength in
        /// ascending order, only the first matching row is read. It adds four link items (max link
        /// loss, min link loss, fiber section attenuation, max attenuation) and three element items
        /// (splice loss, connector loss, reflectance). A missing value still adds an item with NaN
        /// and applicable false, so every wavelength contributes the same seven entries.
        /// </summary>
        private void SetThresholdAsPerWaveLength()
        {
            List<double> wavelengthList = GetWavelengthList();
            AppThresholdHelperClass appThresholdHelper = AppThresholdHelperClass.CreateInstance();

            if (wavelengthList != null)
            {
                olmThresholdsCollection.ClearThresholds();
                foreach (double wavelength in wavelengthList)
                {
                    double wavelength1 = wavelength;
                    // ToList runs the filter at once, so the lambda reads wavelength1 only during
                    // this iteration.
                    List<BasicThreshold> localValues = this.waveLengthDependentThresholds.Where(threshold => threshold.NominalWavelength == wavelength1).ToList();
                    if (localValues.Count > 0)
                    {
                        ThresholdItem thresholdItem;

                        if (localValues[0].MaximumSpanLoss != null)
                            thresholdItem = appThresholdHelper.GetMaximumLinkLoss(localValues[0].NominalWavelength, localValues[0].MaximumSpanLoss.Fail, localValues[0].MaximumSpanLoss.Applicable, FiberTypes.SmNdsf);
                        else
                            thresholdItem = appThresholdHelper.GetMaximumLinkLoss(wavelength, double.NaN, false, FiberTypes.SmNdsf);

                        olmThresholdsCollection.WavelengthDependentLinkThresholds.Add(thresholdItem);

                        if (localValues[0].MinimumSpanLoss != null)
                            thresholdItem = appThresholdHelper.GetMinimumLinkLoss(localValues[0].NominalWavelength, localValues[0].MinimumSpanLoss.Fail, localValues[0].MinimumSpanLoss.Applicable, FiberTypes.SmNdsf);
                        else
                            thresholdItem = appThresholdHelper.GetMinimumLinkLoss(wavelength, double.NaN, false, FiberTypes.SmNdsf);

                        olmThresholdsCollection.WavelengthDependentLinkThresholds.Add(thresholdItem);

                        // The attenuation fail value is multiplied by 1000 before it reaches the
                        // helper; for example, 0.0004 becomes 0.4. The dynamic-budget attenuation
                        // below is scaled the same way.
                        if (localValues[0].FiberSectionAttenuation != null)
                            thresholdItem = appThresholdHelper.GetFiberSectionAttenuation(localValues[0].NominalWavelength, localValues[0].FiberSectionAttenuation.Fail * 1000, localValues[0].FiberSectionAttenuation.Applicable);
                        else
                            thresholdItem = appThresholdHelper.GetFiberSectionAttenuation(wavelength, double.NaN, false);

                        olmThresholdsCollection.WavelengthDependentLinkThresholds.Add(thresholdItem);

                        // This value is a plain double rather than a threshold object, so absence
                        // is signalled by NaN instead of null. Its applicable flag comes from
                        // IncludeFiberAttenuationInDynamicLossBudget.
                        if (!double.IsNaN(localValues[0].FiberAttenuationDynamicLossBudget))
                            thresholdItem = appThresholdHelper.GetMaximumAttenuation(localValues[0].NominalWavelength, localValues[0].FiberAttenuationDynamicLossBudget * 1000, localValues[0].IncludeFiberAttenuationInDynamicLossBudget);
                        else
                            thresholdItem = appThresholdHelper.GetMaximumAttenuation(wavelength, double.NaN, false);

                        olmThresholdsCollection.WavelengthDependentLinkThresholds.Add(thresholdItem);

                        if (localValues[0].SpliceLoss != null)
                            thresholdItem = appThresholdHelper.GetMaxSpliceLoss(localValues[0].NominalWavelength, localValues[0].SpliceLoss.Fail, localValues[0].SpliceLoss.Applicable, FiberTypes.SmNdsf);
                        else
                            thresholdItem = appThresholdHelper.GetMaxSpliceLoss(wavelength, double.NaN, false, FiberTypes.SmNdsf);

                        olmThresholdsCollection.ElementsThresholds.Add(thresholdItem);

                        if (localValues[0].ConnectorLoss != null)
                            thresholdItem = appThresholdHelper.GetMaxConnectorLoss(localValues[0].NominalWavelength, localValues[0].ConnectorLoss.Fail, localValues[0].ConnectorLoss.Applicable, Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS, FiberTypes.SmNdsf);
                        else
                            thresholdItem = appThresholdHelper.GetMaxConnectorLoss(wavelength, double.NaN, false, Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS, FiberTypes.SmNdsf);

                        olmThresholdsCollection.ElementsThresholds.Add(thresholdItem);

                        if (localValues[0].Reflectance != null)
                            thresholdItem = appThresholdHelper.GetMaxConnectorReflectance(localValues[0].NominalWavelength, localValues[0].Reflectance.Fail, localValues[0].Reflectance.Applicable, Resources.MAXIMUM_CONNECTOR_REFLECTANCE, FiberTypes.SmNdsf);
                        else
                            thresholdItem = appThresholdHelper.GetMaxConnectorReflectance(wavelength, double.NaN, false, Resources.MAXIMUM_CONNECTOR_REFLECTANCE, FiberTypes.SmNdsf);

                        olmThresholdsCollection.ElementsThresholds.Add(thresholdItem);

                    }
                }

                // Only the first wavelength-independent row is used. If there is none, no
                // link-length or ORL entries are added at all, unlike the NaN placeholders used
                // per wavelength.
                if (waveLengthInDependentThresholds != null && waveLengthInDependentThresholds.Count > 0)
                {
                    ThresholdItem thresholdItem;

                    if (waveLengthInDependentThresholds[0].MaximumSpanLength != null)
                        thresholdItem = appThresholdHelper.GetMaxLinkLength(waveLengthInDependentThresholds[0].MaximumSpanLength.Fail, waveLengthInDependentThresholds[0].MaximumSpanLength.Applicable, FiberTypes.SmNdsf);
                    else
                        thresholdItem = appThresholdHelper.GetMaxLinkLength(double.NaN, false, FiberTypes.SmNdsf);

                    olmThresholdsCollection.WavelengthIndependentLinkThresholds.Add(thresholdItem);

                    // ORL takes the row's nominal wavelength when present, otherwise
                    // Wavelength.Any.Value with a NaN limit.
                    if (waveLengthInDependentThresholds[0].SpanOrl != null)
                        thresholdItem = appThresholdHelper.GetMaximumLinkOrl(waveLengthInDependentThresholds[0].NominalWavelength, waveLengthInDependentThresholds[0].SpanOrl.Fail, waveLengthInDependentThresholds[0].SpanOrl.Applicable, FiberTypes.SmNdsf);
                    else
                        thresholdItem = appThresholdHelper.GetMaximumLinkOrl(Wavelength.Any.Value, double.NaN, false, FiberTypes.SmNdsf);

                    olmThresholdsCollection.WavelengthIndependentLinkThresholds.Add(thresholdItem);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when disposing and it exists, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the header panel, the OK button and the externally created thresholdsControl1.
        /// The OK button is also the CancelButton, so Escape closes the dialog with
        /// DialogResult.OK. AutoScaleMode is None because scaling is left to SetDpi.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.lblSeletedStandard = new System.Windows.Forms.Label();
            this.lblStandardThresholdDetails = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();

            this.pnlTopRight.SuspendLayout();
            this.SuspendLayout();

            this.pnlTopRight.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlTopRight.Controls.Add(this.lblSeletedStandard);
            this.pnlTopRight.Controls.Add(this.lblStandardThresholdDetails);
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopRight.Location = new System.Drawing.Point(0, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(817, 36);
            this.pnlTopRight.TabIndex = 2;

            this.lblSeletedStandard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSeletedStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSeletedStandard.Location = new System.Drawing.Point(0, 15);
            this.lblSeletedStandard.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblSeletedStandard.Name = "lblSeletedStandard";
            this.lblSeletedStandard.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblSeletedStandard.Size = new System.Drawing.Size(817, 21);
            this.lblSeletedStandard.TabIndex = 1;
            this.lblSeletedStandard.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblStandardThresholdDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStandardThresholdDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lblStandardThresholdDetails.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStandardThresholdDetails.Location = new System.Drawing.Point(0, 0);
            this.lblStandardThresholdDetails.Name = "lblStandardThresholdDetails";
            this.lblStandardThresholdDetails.Size = new System.Drawing.Size(817, 15);
            this.lblStandardThresholdDetails.TabIndex = 3;
            this.lblStandardThresholdDetails.Text = "Standard Pass/Fail Threshold Details";
            this.lblStandardThresholdDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.thresholdsControl1.Location = new System.Drawing.Point(4, 40);
            this.thresholdsControl1.Name = "thresholdsControl1";
            this.thresholdsControl1.Size = new System.Drawing.Size(808, 350);
            this.thresholdsControl1.TabIndex = 3;
            this.thresholdsControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));

            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(735, 390);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(817, 420);
            this.Controls.Add(this.thresholdsControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlTopRight);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThresholdsDetailsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Standard Pass/Fail Threshold Details";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.CancelButton = btnOK;
            this.pnlTopRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
