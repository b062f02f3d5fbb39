/*
 * Shows and edits the FIP section of a probe job validator in a tabbed Windows Forms panel, and
 * keeps a ProbeJobValidator model in step with the controls. The constructor and UpdateTab copy
 * model values into the equipment, test-parameter and verdict controls, and rebuild the read-only
 * thresholds grid from the model's analysis setup. Going the other way, CheckedChanged, Validated
 * and Click handlers write each user edit back into the model. User-driven changes raise
 * FieldModified so the host can track unsaved edits. The isReadOnly flag and the zoneDiameter map
 * are shared between the fill, grid-build and paint paths.
 */
using C1.Win.C1FlexGrid;

using DevComponents.DotNetBar;

using Ralsanex.Fip.Models;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.JobValidator;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.Classes.JobValidator;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.FastReporter.ProbePlug.UI.Pages;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CommonResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.ProbePlug.UI
{
    /// <summary>
    /// The FIP tab exposes its tab item through GetSuperTab. After the constructor runs, the
    /// control already reflects a fresh default ProbeJobValidator.
    /// </summary>
    public class JobValidatorFipTab : UserControl
    {
        /// <summary>
        /// ResetTabData swaps in a new instance here, so callers should read the field again after
        /// a reset rather than keep the old object.
        /// </summary>
        public ProbeJobValidator ProbeJobValidator = new ProbeJobValidator();
        /// <summary>
        /// This is only a scratch backing value; the property below rebuilds it from zero on every
        /// read.
        /// </summary>
        private int testParameterCheckCount;
        /// <summary>
        /// Counts how many of the six test-parameter fields have their validation checkbox ticked,
        /// from 0 to 6; for example, only fiber type and polishing type ticked gives 2.
        /// </summary>
        public int TestParameterCheckCount
        {
            get
            {
                testParameterCheckCount = 0;
                testParameterCheckCount = TestParamCladdingDiameter.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParamConnectorType.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParameterAnalysismode.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParameterConfigurationName.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParamFiberType.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                testParameterCheckCount = TestParamPolishingType.CheckBoxControlChecked ? testParameterCheckCount + 1 : testParameterCheckCount;
                return testParameterCheckCount;
            }
        }

        /// <summary>
        /// Raised through OnFieldModified when the user changes a field, a section checkbox or the
        /// verdict.
        /// </summary>
        public event EventHandler FieldModified;

        /// <summary>
        /// Locks or unlocks the section checkboxes and the verdict default button, and records the
        /// flag that later grid rebuilds and UpdateTab use.
        /// </summary>
        internal void SetReadOnlyState(bool isReadOnly)
        {
            // The handler is removed and then added again so that repeated calls leave exactly one
            // subscription. Changing Enabled below then cascades to the six parameter fields and
            // their default button.
            chkTestParameter.EnabledChanged -= chkTestParameter_EnabledChanged;
            chkTestParameter.EnabledChanged += chkTestParameter_EnabledChanged;
            chkTestParameter.Enabled = !isReadOnly;
            chkThresholds.Enabled = !isReadOnly;
            chkVerdict.Enabled = !isReadOnly;
            btnVerdictDefault.Enabled = !isReadOnly;
            this.isReadOnly = isReadOnly;
            // Scrolls the main layout back to the top after the state change.
            tableLayoutOTDRMainPanel.VerticalScroll.Value = 0;
        }

        public void OnFieldModified(EventArgs eventArgs)
        {
            // The delegate is copied to a local before the null test, so a handler removed in
            // between cannot leave a null call.
            EventHandler VmsFieldModified = FieldModified;
            if (VmsFieldModified != null)
            {
                VmsFieldModified(this, eventArgs);
            }
        }

        /// <summary>
        /// This is the number of header rows at the top of the thresholds grid. BuildThresholdData
        /// cuts the grid back to this count before refilling it, and ApplyReadonlyStyleToWholeGrid
        /// treats rows from this index on as data rows.
        /// </summary>
        private readonly int grdFixedRow = 4;
        /// <summary>
        /// Maps the keys Zone1 to Zone4 to the diameter strings gathered for each zone. The map is
        /// handed to the grid filler and read back when zone cells are painted.
        /// </summary>
        private readonly Dictionary<string, List<string>> zoneDiameter = new Dictionary<string, List<string>>();

        /// <summary>
        /// Layout adjustments come first, then texts, then model data. The thresholds are refreshed
        /// from the test file before the grid is built so that the grid shows current values.
        /// </summary>
        internal JobValidatorFipTab()
        {
            InitializeComponent();

            // On a machine that is not a physical PC, label and combo sizes are taken from
            // resources and then rescaled by DpiSetter. This must happen before the panels are
            // filled.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                TestParameterConfigurationName.CheckBoxLabelControlSize = Properties.Resources.CheckBoxLabelControlSize;
                TestParamConnectorType.ComboTextBoxJobSize = Properties.Resources.ComboTextBoxJobSize;
                TestParamConnectorType.CheckBoxLabelControlSize = Properties.Resources.CheckBoxLabelControlSize;
                TestParamFiberType.ComboTextBoxJobSize = Properties.Resources.ComboTextBoxJobSize1;
                TestParamFiberType.CheckBoxLabelControlSize = Properties.Resources.CheckBoxLabelControlSize;
                TestParamPolishingType.CheckBoxLabelControlSize = Properties.Resources.CheckBoxLabelControlSize;
                TestParamPolishingType.ComboTextBoxJobSize = Properties.Resources.ComboTextBoxJobSize1;
                TestParamCladdingDiameter.CheckBoxLabelControlSize = Properties.Resources.CheckBoxLabelControlSize;
                TestParamCladdingDiameter.ComboTextBoxJobSize = Properties.Resources.ComboTextBoxJobSize;
                TestParameterAnalysismode.CheckBoxLabelControlSize = Properties.Resources.CheckBoxLabelControlSize;
                TestParameterAnalysismode.ComboTextBoxJobSize = Properties.Resources.ComboTextBoxJobSize1;
                TestParameterConfigurationName.ComboTextBoxJobSize = Properties.Resources.ComboTextBoxJobSize;

                DpiSetter.SetSizeAndLocation(TestParameterConfigurationName);
                DpiSetter.SetSizeAndLocation(TestParamConnectorType);
                DpiSetter.SetSizeAndLocation(TestParamFiberType);
                DpiSetter.SetSizeAndLocation(TestParamPolishingType);
                DpiSetter.SetSizeAndLocation(TestParamCladdingDiameter);
                DpiSetter.SetSizeAndLocation(TestParameterAnalysismode);
                DpiSetter.SetSizeAndLocation(tablePanelTestParameter);
                DpiSetter.SetSizeAndLocation(tableLayoutPanel3);
                DpiSetter.SetSizeAndLocation(jvfcDirectionField);
            }

            SetMultilingualText();
            FillTestEquipmentInformationPanel(this.ProbeJobValidator);
            FillTestParameterPanel(ProbeJobValidator);
            // Sets the numeric range the cladding diameter combo accepts, from 1 to 9999.
            TestParamCladdingDiameter.ComboBoxMinValue = 1;
            TestParamCladdingDiameter.ComboBoxMaxValue = 9999;
            ProbeJobValidator.Thresholds.UpdateThresholds(ProbeJobValidator.TestFile, true);
            BuildThresholdData(ProbeJobValidator.Thresholds);
            // The verdict checkbox simply mirrors the model; no handler is involved at this point.
            chkVerdict.Checked = ProbeJobValidator.PassFailVerdict.Validate;
        }

        /// <summary>
        /// Applies localized label texts and tags from resources and marks each test-parameter
        /// field as not accepting an empty value.
        /// </summary>
        private void SetMultilingualText()
        {
            jvfcDirectionField.CheckBoxLabelControlText = $"{CommonResources.Direction}:";
            TestParamConnectorType.CheckBoxLabelControlText = Resources.ConnectorType + ":";
            TestParamConnectorType.Tag = Resources.ConnectorType;
            TestParamConnectorType.AllowEmptyValue = false;
            TestParamFiberType.CheckBoxLabelControlText = Resources.FiberType + ":";
            TestParamFiberType.Tag = Resources.FiberType;
            TestParamFiberType.AllowEmptyValue = false;
            TestParamPolishingType.CheckBoxLabelControlText = Resources.PolishingType + ":";
            TestParamPolishingType.Tag = Resources.PolishingType;
            TestParamPolishingType.AllowEmptyValue = false;
            TestParameterAnalysismode.CheckBoxLabelControlText = Resources.AnalysisMode + ":";
            TestParameterAnalysismode.Tag = Resources.AnalysisMode;
            TestParameterAnalysismode.AllowEmptyValue = false;
            TestParameterConfigurationName.CheckBoxLabelControlText = Resources.ConfigurationName + ":";
            TestParameterConfigurationName.Tag = Resources.ConfigurationName;
            TestParameterConfigurationName.AllowEmptyValue = false;
        }

        /// <summary>
        /// Rebuilds the thresholds grid from the analysis setup. The threshold checkbox stays
        /// usable only when that setup has at least one zone. Painting is frozen for the whole
        /// rebuild so the grid does not flicker.
        /// </summary>
        private void BuildThresholdData(Thresholds thresholds, bool setFiberType = true)
        {
            grdProbeThresholdTable.ScrollPosition = new System.Drawing.Point(0, 0);
            // Cuts the grid back to its header rows, so data rows from a previous build are
            // dropped before new ones are added.
            grdProbeThresholdTable.Rows.Count = grdFixedRow;
            FreezePainting = true;
            FipZoneProcessing.InitializeThresholdGrid(grdProbeThresholdTable, grdFixedRow, this.Font);
            // Resets the zone map to four empty lists, so diameters from an earlier build cannot
            // show up in the new one.
            InitializeFipZoneDiameter();
            var measurement = thresholds.AnalysisSetup;
            if (measurement != null)
            {
                // When there are zones, the checkbox follows the model's Validate flag but stays
                // disabled in read-only mode. With no setup or no zones, the threshold check is
                // forced off.
                if (measurement.Zones.Count > 0)
                {
                    FipZoneProcessing.AddFipMeasurementDataInResultGrid(grdProbeThresholdTable, measurement, zoneDiameter);
                    chkThresholds.Enabled = !isReadOnly;
                    chkThresholds.Checked = thresholds.Validate;
                }
                else
                {
                    chkThresholds.Enabled = false;
                    chkThresholds.Checked = false;
                }
            }
            else
            {
                chkThresholds.Enabled = false;
                chkThresholds.Checked = false;
            }

            // Styles are captured only after the grid has been filled, so the snapshot matches the
            // final rows.
            SaveGridStyles();
            FreezePainting = false;
        }

        private Dictionary<string, CellStyle> gridStyle;

        /// <summary>
        /// Takes a snapshot of each cell style from row 1 through the last row, for every column
        /// except the last one. Each style is keyed "row,col"; for example, row 5, column 2 becomes
        /// "5,2". A new dictionary is made on each call, so Add never meets a duplicate key.
        /// </summary>
        private void SaveGridStyles()
        {
            gridStyle = new Dictionary<string, CellStyle>();
            for (var rr = 1; rr < grdProbeThresholdTable.Rows.Count; ++rr)
            {
                for (var cc = 0; cc < grdProbeThresholdTable.Cols.Count - 1; ++cc)
                {
                    var rg = grdProbeThresholdTable.GetCellRange(rr, cc);
                    gridStyle.Add(rr.ToString() + ',' + cc, rg.Style);
                }
            }
        }


        /// <summary>
        /// Copies the direction field's checkbox, list values and displayed text from the model.
        /// </summary>
        private void FillTestEquipmentInformationPanel(ProbeJobValidator probeJobValidator)
        {
            jvfcDirectionField.CheckBoxControlChecked = probeJobValidator.TestEquipmentInformation.Direction.Validate;
            jvfcDirectionField.ComboTextBoxJobValues = probeJobValidator.TestEquipmentInformation.Direction.Values;
            jvfcDirectionField.ComboBoxText = probeJobValidator.TestEquipmentInformation.Direction.DisplayValue;
        }

        /// <summary>
        /// Loads all six test-parameter fields from the model. The section checkbox is set first,
        /// and the fields are enabled only when that checkbox is both enabled and checked.
        /// </summary>
        private void FillTestParameterPanel(ProbeJobValidator probeJobValidator)
        {
            // Test parameters UI
            chkTestParameter.Checked = probeJobValidator.TestParameters.Validate;
            var cladding = TestParamCladdingDiameter;
            var connector = TestParamConnectorType;
            var analysis = TestParameterAnalysismode;
            var config = TestParameterConfigurationName;
            var fiber = TestParamFiberType;
            cladding.Enabled =
            connector.Enabled =
                analysis.Enabled =
                    config.Enabled =
                        fiber.Enabled =
                            TestParamPolishingType.Enabled =
                                chkTestParameter.Enabled && chkTestParameter.Checked;

            // For each field, the list source is set before the displayed text, so the text is
            // applied to a combo that already has its items.
            TestParameterConfigurationName.ComboBoxJobDataSource =
                probeJobValidator.TestParameters.ConfigurationName.Values;
            TestParameterConfigurationName.CheckBoxControlChecked =
                probeJobValidator.TestParameters.ConfigurationName.Validate;
            TestParameterConfigurationName.ComboBoxText = probeJobValidator.TestParameters.ConfigurationName.DisplayValue;

            TestParamConnectorType.ComboBoxJobDataSource =
                 probeJobValidator.TestParameters.ConnectorType.Values;
            TestParamConnectorType.CheckBoxControlChecked =
                probeJobValidator.TestParameters.ConnectorType.Validate;
            TestParamConnectorType.ComboBoxText = probeJobValidator.TestParameters.ConnectorType.DisplayValue;

            TestParamCladdingDiameter.ComboBoxJobDataSource =
                probeJobValidator.TestParameters.CladdingDiameter.Values;
            TestParamCladdingDiameter.CheckBoxControlChecked =
                probeJobValidator.TestParameters.CladdingDiameter.Validate;

            TestParamCladdingDiameter.ComboBoxText = probeJobValidator.TestParameters.CladdingDiameter.DisplayValue;

            TestParameterAnalysismode.ComboBoxJobDataSource =
                probeJobValidator.TestParameters.AnalysisMode.Values;
            TestParameterAnalysismode.CheckBoxControlChecked =
                probeJobValidator.TestParameters.AnalysisMode.Validate;
            TestParameterAnalysismode.ComboBoxText = probeJobValidator.TestParameters.AnalysisMode.DisplayValue;
            // When a field has no display text, its selected item is cleared, so no list entry is
            // left selected next to an empty text.
            IfEmptySetNull(TestParameterAnalysismode);

            TestParamPolishingType.ComboBoxJobDataSource =
                probeJobValidator.TestParameters.PolishingType.Values;
            TestParamPolishingType.CheckBoxControlChecked =
                probeJobValidator.TestParameters.PolishingType.Validate;
            TestParamPolishingType.ComboBoxText = probeJobValidator.TestParameters.PolishingType.DisplayValue;
            IfEmptySetNull(TestParamPolishingType);

            TestParamFiberType.ComboBoxJobDataSource = probeJobValidator.TestParameters.FiberType.Values;
            TestParamFiberType.CheckBoxControlChecked =
                probeJobValidator.TestParameters.FiberType.Validate;
            TestParamFiberType.ComboBoxText = probeJobValidator.TestParameters.FiberType.DisplayValue;
            IfEmptySetNull(TestParamFiberType);
        }

        /// <summary>
        /// Used after filling analysis mode, polishing type and fiber type.
        /// </summary>
        private void IfEmptySetNull(JobValidatorFieldControl jobValidatorFieldControl)
        {
            if (string.IsNullOrEmpty(jobValidatorFieldControl.ComboBoxText))
            {
                jobValidatorFieldControl.ComboBoxJobSelectedItem = null;
            }
        }

        /// <summary>
        /// Keeps at least one test parameter under validation. If unticking leaves none checked,
        /// the user is told, and the control that raised the event is ticked again with
        /// ValueModified cleared. The calling handler then reads the checkbox back, so the model
        /// ends up with true.
        /// </summary>
        private void CheckUncheckValidation(object sender)
        {
            if (TestParameterCheckCount < 1)
            {
                MessageBox.Show($"{Resources.Message_JobValidatorTestParameter}",
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                var control = sender as JobValidatorFieldControl;
                if (control != null)
                {
                    control.ValueModified = false;
                    control.CheckBoxControlChecked = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds the map with the keys Zone1, Zone2, Zone3 and Zone4, each holding an empty
        /// list.
        /// </summary>
        private void InitializeFipZoneDiameter()
        {
            zoneDiameter.Clear();
            const int maxZone = 4;
            for (var index = 1; index <= maxZone; index++)
            {
                zoneDiameter.Add($"Zone{index}", new List<string>());
            }
        }

        /// <summary>
        /// Attaches the shared context menu to this control and refreshes it whenever the mouse
        /// enters the grid.
        /// </summary>
        private void InitializeContextMenu()
        {
            ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
            grdProbeThresholdTable.MouseEnter += grdProbeThresholdTable_MouseEnter;
        }

        /// <summary>
        /// If the attached menu has no items, it is fetched again from the shared source.
        /// </summary>
        private void grdProbeThresholdTable_MouseEnter(object sender, EventArgs e)
        {
            if ((ContextMenuStrip != null) && ContextMenuStrip.Items.Count == 0)
            {
                ContextMenuStrip = ManageContextMenuAndColumns.ContextMenu;
            }
        }

        /// <summary>
        /// Replaces the text of any cell containing "Zone" with that zone's diameter, looked up by
        /// the full cell text. The diameter shows only when exactly one value was collected. For
        /// example, a Zone2 cell with ["125"] shows 125, while ["125","250"] or an empty list shows
        /// a blank cell.
        /// </summary>
        private void grdProbeThresholdTable_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            if (e.Text.Contains("Zone"))
            {
                if (zoneDiameter[e.Text].Count > 0)
                {
                    e.Text = zoneDiameter[e.Text].Count > 1 ? string.Empty : zoneDiameter[e.Text][0];
                }
                else
                {
                    e.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Before handing out the tab item, the threshold check is adjusted to whether a test file
        /// exists. The tab is enabled only when the model's overall Validate flag is set.
        /// </summary>
        internal SuperTabItem GetSuperTab()
        {
            if (ProbeJobValidator.TestFile == null)
            {
                chkThresholds.Enabled = false;
                chkThresholds.Checked = false;
            }
            else
            {
                chkThresholds.Checked = true;
            }

            stiFIP.Enabled = ProbeJobValidator.Validate;
            return stiFIP;
        }

        /// <summary>
        /// Replaces the model with a new one set to default values, unlocks editing and redraws the
        /// tab. Because UpdateTab is called with no argument, the tab item ends up disabled.
        /// </summary>
        public void ResetTabData()
        {
            ProbeJobValidator = new ProbeJobValidator();
            ProbeJobValidator.UpdateToDefaultValues();
            SetReadOnlyState(false);
            UpdateTab();
        }

        /// <summary>
        /// With a test file, thresholds are checked and enabled unless read-only. With neither a
        /// test file nor a FIP node, they are turned off. With only a FIP node, the checkbox is
        /// left as it was. BuildThresholdData runs last and can still turn the checkbox off when
        /// there are no zones.
        /// </summary>
        public void UpdateTab(bool isChecked = false)
        {
            if (ProbeJobValidator.TestFile != null)
            {
                chkThresholds.Enabled = !isReadOnly;
                chkThresholds.Checked = true;
            }
            else if (ProbeJobValidator.FipNode == null)
            {
                chkThresholds.Enabled = false;
                chkThresholds.Checked = false;
            }

            stiFIP.Enabled = isChecked;
            FillObjectDataToFormControl(ProbeJobValidator);
            BuildThresholdData(ProbeJobValidator.Thresholds);
        }

        /// <summary>
        /// Subscribes every field control under the FIP panel so that its value changes raise
        /// FieldModified. Existing handlers are not removed first, so each call adds one more
        /// subscription per control.
        /// </summary>
        public void AddValueChangedHandlers()
        {
            var controls = GetAllJobValidatorFieldControls(superTabControlPanelFIP);
            foreach (var ctrl in controls)
            {
                var valCtrl = (JobValidatorFieldControl)ctrl;
                valCtrl.ValueChanged += jobValidatoField_Modified;
            }
        }

        /// <summary>
        /// Walks the control tree depth-first and returns descendants before direct children.
        /// Matching is by exact type, so subclasses of JobValidatorFieldControl are left out.
        /// </summary>
        public IEnumerable<Control> GetAllJobValidatorFieldControls(Control control)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAllJobValidatorFieldControls(ctrl))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == typeof(JobValidatorFieldControl));
        }

        private void jobValidatoField_Modified(object sender, EventArgs e)
        {
            OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// Refills the equipment section, the test parameters and the verdict checkbox, in that
        /// order, from the given model.
        /// </summary>
        private void FillObjectDataToFormControl(ProbeJobValidator probeJobValidator)
        {
            // Equipment Information
            FillTestEquipmentInformationPanel(probeJobValidator);
            FillTestParameterPanel(probeJobValidator);
            // PASS/FAIL VERDICT
            chkVerdict.Checked = probeJobValidator.PassFailVerdict.Validate;
        }

        /// <summary>
        /// This is the Win32 SendMessage API, used here only to switch redrawing of this control
        /// off and on.
        /// </summary>
        [DllImport("User32")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// This is the Win32 WM_SETREDRAW message: a wParam of 0 stops repainting and 1 resumes it.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        // Freeze grid update and screen painting during complete grid data refresh from measurement data
        private bool FreezePainting
        {
            // Freezing nests through a counter. Setting true twice gives a count of 2, with redraw
            // stopped only on the first call. The first false lowers the count to 1 and the tab
            // stays frozen; the second brings it to 0, turns redraw back on and invalidates the
            // control and its children.
            get { return paintFrozen > 0; }
            set
            {
                // A freeze request is ignored when the handle does not exist yet or the control is
                // hidden. The matching unfreeze then finds a count of 0 and returns.
                if (value && IsHandleCreated && Visible)
                {
                    if (paintFrozen++ == 0)
                    { // stop redrawing
                        SendMessage(Handle, WM_SETREDRAW, 0, 0);
                    }
                }

                if (!value) // not frozen, resume updating
                {
                    if (paintFrozen == 0) return;
                    if (--paintFrozen == 0)
                    { // start redrawing
                        SendMessage(Handle, WM_SETREDRAW, 1, 0);
                        Invalidate(true);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the nesting depth for FreezePainting; zero means painting is live.
        /// </summary>
        private int paintFrozen = 0;

        /// <summary>
        /// Enables the six fields to match the section checkbox and stores the choice in the model.
        /// FieldModified is raised only when the checkbox has focus, so changes made in code, such
        /// as in FillTestParameterPanel, do not count as user edits.
        /// </summary>
        private void chkTestParameter_CheckedChanged(object sender, EventArgs e)
        {
            var cladding = TestParamCladdingDiameter;
            var connector = TestParamConnectorType;
            var analysis = TestParameterAnalysismode;
            var config = TestParameterConfigurationName;
            var fiber = TestParamFiberType;
            cladding.Enabled =
            connector.Enabled =
            analysis.Enabled =
            config.Enabled =
            fiber.Enabled =
            TestParamPolishingType.Enabled = chkTestParameter.Checked;
            ProbeJobValidator.TestParameters.Validate = chkTestParameter.Checked;
            if (chkTestParameter.Focused)
            {
                this.OnFieldModified(new EventArgs());
            }
        }

        /// <summary>
        /// Makes the six fields and the default button follow the section checkbox's Enabled state;
        /// SetReadOnlyState drives this.
        /// </summary>
        private void chkTestParameter_EnabledChanged(object sender, EventArgs e)
        {
            var cladding = TestParamCladdingDiameter;
            var connector = TestParamConnectorType;
            var analysis = TestParameterAnalysismode;
            var config = TestParameterConfigurationName;
            var fiber = TestParamFiberType;
            cladding.Enabled =
            connector.Enabled =
            analysis.Enabled =
            config.Enabled =
            fiber.Enabled =
            TestParamPolishingType.Enabled =
            btntestParamDefault.Enabled = chkTestParameter.Enabled;
        }

        /// <summary>
        /// Each per-field handler below first applies the at-least-one rule and then copies the
        /// possibly restored checkbox state into the model.
        /// </summary>
        private void TestParameterConfigurationName_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            ProbeJobValidator.TestParameters.ConfigurationName.Validate =
                TestParameterConfigurationName.CheckBoxControlChecked;
        }

        private void TestParamConnectorType_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            ProbeJobValidator.TestParameters.ConnectorType.Validate =
                TestParamConnectorType.CheckBoxControlChecked;
        }

        private void TestParamFiberType_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            ProbeJobValidator.TestParameters.FiberType.Validate =
                TestParamFiberType.CheckBoxControlChecked;
        }

        private void TestParamPolishingType_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            ProbeJobValidator.TestParameters.PolishingType.Validate =
                TestParamPolishingType.CheckBoxControlChecked;
        }

        private void TestParamCladdingDiameter_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            ProbeJobValidator.TestParameters.CladdingDiameter.Validate =
                TestParamCladdingDiameter.CheckBoxControlChecked;
        }

        private void TestParameterAnalysismode_CheckedChanged(object sender, EventArgs e)
        {
            CheckUncheckValidation(sender);
            ProbeJobValidator.TestParameters.AnalysisMode.Validate =
                TestParameterAnalysismode.CheckBoxControlChecked;
        }

        /// <summary>
        /// The same focus test as for the test-parameter checkbox decides whether FieldModified is
        /// raised; the model flag is updated either way.
        /// </summary>
        private void chkThresholds_CheckedChanged(object sender, EventArgs e)
        {
            if (chkThresholds.Focused)
            {
                this.OnFieldModified(new EventArgs());
            }
            ProbeJobValidator.Thresholds.Validate = chkThresholds.Checked;
        }

        /// <summary>
        /// Colours the grid cells from row 1 on, for every column except the last, and sets
        /// AllowEditing on every column. When true, data rows turn white and the header rows keep
        /// their colour. When false, data rows turn gray and header rows 1 to 3 turn white. Row 0
        /// is never touched.
        /// </summary>
        private void ApplyReadonlyStyleToWholeGrid(bool state)
        {
            for (var rr = 1; rr < grdProbeThresholdTable.Rows.Count; ++rr)
            {
                for (var cc = 0; cc < grdProbeThresholdTable.Cols.Count - 1; ++cc)
                {
                    var rg = grdProbeThresholdTable.GetCellRange(rr, cc);

                    if (state)
                    {
                        // to un freez columns
                        if (rr >= grdFixedRow)
                        {
                            rg.Style.BackColor = System.Drawing.Color.White;
                        }
                    }
                    else
                    {
                        if (rr >= grdFixedRow)
                        {
                            rg.Style.BackColor = System.Drawing.Color.Gray;
                        }
                        else
                        {
                            rg.Style.BackColor = System.Drawing.Color.White;
                        }
                    }
                }
            }

            foreach (Column col in grdProbeThresholdTable.Cols)
            {
                col.AllowEditing = state;
            }
        }

        /// <summary>
        /// Resets the model's test parameters to their defaults and then shows them again.
        /// Refilling the panel also sets the section checkbox from the model.
        /// </summary>
        private void btntestParamDefault_Click(object sender, EventArgs e)
        {
            ProbeJobValidator.SetDefaultTestParameter(true);
            FillTestParameterPanel(ProbeJobValidator);
        }

        private void TestParameterConfigurationName_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// The Validated handlers copy a field's text into the model when the field passes
        /// validation, typically as focus leaves it.
        /// </summary>
        private void TestParameterConfigurationName_Validated(object sender, EventArgs e)
        {
            ProbeJobValidator.TestParameters.ConfigurationName.DisplayValue =
                TestParameterConfigurationName.ComboBoxText;
        }

        private void TestParamPolishingType_Validated(object sender, EventArgs e)
        {
            ProbeJobValidator.TestParameters.PolishingType.DisplayValue =
                TestParamPolishingType.ComboBoxText;
        }

        private void TestParamConnectorType_Validated(object sender, EventArgs e)
        {
            ProbeJobValidator.TestParameters.ConnectorType.DisplayValue = TestParamConnectorType.ComboBoxText;
        }

        private void TestParamCladdingDiameter_Validated(object sender, EventArgs e)
        {
            ProbeJobValidator.TestParameters.CladdingDiameter.DisplayValue =
                    TestParamCladdingDiameter.ComboBoxText;
        }

        private void TestParamFiberType_Validated(object sender, EventArgs e)
        {
            ProbeJobValidator.TestParameters.FiberType.DisplayValue = TestParamFiberType.ComboBoxText;
        }

        private void TestParameterAnalysismode_Validated(object sender, EventArgs e)
        {
            ProbeJobValidator.TestParameters.AnalysisMode.DisplayValue =
                TestParameterAnalysismode.ComboBoxText;
        }

        /// <summary>
        /// Reloads the verdict setting from the Verdict child of the FIP node when there is one.
        /// Otherwise verdict validation is switched off in both the checkbox and the model.
        /// </summary>
        private void btnVerdictDefault_Click(object sender, EventArgs e)
        {
            if (ProbeJobValidator.FipNode != null)
            {
                var verdictNode = ProbeJobValidator.FipNode.SelectSingleNode("Verdict");
                if (verdictNode != null)
                {
                    ProbeJobValidator.PassFailVerdict.UpdatePassFailVerdict(verdictNode);
                    chkVerdict.Checked = ProbeJobValidator.PassFailVerdict.Validate;
                }
                else
                {
                    chkVerdict.Checked = false;
                    ProbeJobValidator.PassFailVerdict.Validate = chkVerdict.Checked;
                }
            }
            else
            {
                chkVerdict.Checked = false;
                ProbeJobValidator.PassFailVerdict.Validate = chkVerdict.Checked;
            }
        }

        /// <summary>
        /// Treats the opposite of Checked, as seen when the click handler runs, as the new state.
        /// FieldModified is raised only when that state differs from the model, and the model then
        /// takes the new state.
        /// </summary>
        private void chkVerdict_Click(object sender, EventArgs e)
        {
            var state = !chkVerdict.Checked;
            if (ProbeJobValidator.PassFailVerdict.Validate != state)
            {
                this.OnFieldModified(new EventArgs());
            }

            ProbeJobValidator.PassFailVerdict.Validate = state;
        }

        /// <summary>
        /// Direction text goes back to the model on every value change, not on validation as the
        /// test-parameter fields do.
        /// </summary>
        private void jvfcDirectionField_ValueChanged(object sender, EventArgs e)
        {
            ProbeJobValidator.TestEquipmentInformation.Direction.DisplayValue = jvfcDirectionField.ComboBoxText;
        }

        /// <summary>
        /// Resets the equipment information to its defaults and refills the direction field.
        /// </summary>
        private void btnDefaultTestEquipmentInformation_Click(object sender, EventArgs e)
        {
            ProbeJobValidator.SetDefaultTestEquipmentInformation(true);
            FillTestEquipmentInformationPanel(ProbeJobValidator);
        }

        /// <summary>
        /// Copies the direction checkbox into the model's Direction Validate flag.
        /// </summary>
        private void JvfcDirectionField_CheckedChanged(object sender, EventArgs e)
        {
            ProbeJobValidator.TestEquipmentInformation.Direction.Validate =
                jvfcDirectionField.CheckBoxControlChecked;
        }

        /// <summary>
        /// Disposes the designer components container when present, then the base control.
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
        /// Builds the control tree and the designer layout. The tab control holds a single FIP tab
        /// whose panel stacks the title, equipment, test-parameter, thresholds and verdict
        /// sections. It also wires the event handlers defined above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobValidatorFipTab));
            this.controlContainerItem3 = new DevComponents.DotNetBar.ControlContainerItem();
            this.stiFIP = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanelFIP = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.panelEx1 = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutOTDRMainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.btnVerdictDefault = new DevComponents.DotNetBar.ButtonX();
            this.chkVerdict = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tablePanelTestParameter = new System.Windows.Forms.TableLayoutPanel();
            this.testParamFieldsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.TestParameterAnalysismode = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamCladdingDiameter = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamPolishingType = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamConnectorType = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParameterConfigurationName = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.TestParamFiberType = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.btntestParamDefault = new DevComponents.DotNetBar.ButtonX();
            this.chkTestParameter = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.itemPanelThresholds = new DevComponents.DotNetBar.ItemPanel();
            this.tableLayoutPanelThresholds = new System.Windows.Forms.TableLayoutPanel();
            this.chkThresholds = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grdProbeThresholdTable = new Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid();
            this.tlpTestEquipmentInformation = new System.Windows.Forms.TableLayoutPanel();
            this.lblTestEquipmentInformation = new System.Windows.Forms.Label();
            this.tlpTestEquipmentInformatinoFields = new System.Windows.Forms.TableLayoutPanel();
            this.jvfcDirectionField = new Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl();
            this.btnDefaultTestEquipmentInformation = new DevComponents.DotNetBar.ButtonX();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.checkBoxItem7 = new DevComponents.DotNetBar.CheckBoxItem();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.stcJobValidator = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanelFIP.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.tableLayoutOTDRMainPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tablePanelTestParameter.SuspendLayout();
            this.testParamFieldsPanel.SuspendLayout();
            this.itemPanelThresholds.SuspendLayout();
            this.tableLayoutPanelThresholds.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProbeThresholdTable)).BeginInit();
            this.tlpTestEquipmentInformation.SuspendLayout();
            this.tlpTestEquipmentInformatinoFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).BeginInit();
            this.stcJobValidator.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlContainerItem3
            // 
            this.controlContainerItem3.AllowItemResize = false;
            this.controlContainerItem3.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem3.Name = "controlContainerItem3";
            // 
            // stiFIP
            // 
            this.stiFIP.AttachedControl = this.superTabControlPanelFIP;
            this.stiFIP.GlobalItem = false;
            this.stiFIP.Name = "stiFIP";
            resources.ApplyResources(this.stiFIP, "stiFIP");
            // 
            // superTabControlPanelFIP
            // 
            this.superTabControlPanelFIP.ColorSchemeStyle = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.superTabControlPanelFIP.Controls.Add(this.panelEx1);
            resources.ApplyResources(this.superTabControlPanelFIP, "superTabControlPanelFIP");
            this.superTabControlPanelFIP.Name = "superTabControlPanelFIP";
            this.superTabControlPanelFIP.TabItem = this.stiFIP;
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.panelEx1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderBottomWidth = 1;
            this.panelEx1.BackgroundStyle.BorderColor = System.Drawing.Color.DodgerBlue;
            this.panelEx1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderLeftWidth = 1;
            this.panelEx1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderRightWidth = 1;
            this.panelEx1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelEx1.BackgroundStyle.BorderTopWidth = 1;
            this.panelEx1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelEx1.ContainerControlProcessDialogKey = true;
            this.panelEx1.Controls.Add(this.tableLayoutOTDRMainPanel);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.DragDropSupport = true;
            this.panelEx1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.ReserveLeftSpace = false;
            // 
            // tableLayoutOTDRMainPanel
            // 
            resources.ApplyResources(this.tableLayoutOTDRMainPanel, "tableLayoutOTDRMainPanel");
            this.tableLayoutOTDRMainPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tableLayoutPanel3, 0, 4);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tablePanelTestParameter, 0, 2);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.label3, 0, 0);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.itemPanelThresholds, 0, 3);
            this.tableLayoutOTDRMainPanel.Controls.Add(this.tlpTestEquipmentInformation, 0, 1);
            this.tableLayoutOTDRMainPanel.Name = "tableLayoutOTDRMainPanel";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel8, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Silver;
            this.label4.Name = "label4";
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.btnVerdictDefault, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.chkVerdict, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // btnVerdictDefault
            // 
            this.btnVerdictDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnVerdictDefault, "btnVerdictDefault");
            this.btnVerdictDefault.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btnVerdictDefault.Name = "btnVerdictDefault";
            this.btnVerdictDefault.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.btnVerdictDefault.Click += new System.EventHandler(this.btnVerdictDefault_Click);
            // 
            // chkVerdict
            // 
            resources.ApplyResources(this.chkVerdict, "chkVerdict");
            // 
            // 
            // 
            this.chkVerdict.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkVerdict.Name = "chkVerdict";
            this.chkVerdict.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.chkVerdict.TextColor = System.Drawing.Color.Black;
            this.chkVerdict.Click += new System.EventHandler(this.chkVerdict_Click);
            // 
            // tablePanelTestParameter
            // 
            this.tablePanelTestParameter.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.tablePanelTestParameter, "tablePanelTestParameter");
            this.tablePanelTestParameter.Controls.Add(this.testParamFieldsPanel, 1, 1);
            this.tablePanelTestParameter.Controls.Add(this.chkTestParameter, 0, 0);
            this.tablePanelTestParameter.Name = "tablePanelTestParameter";
            // 
            // testParamFieldsPanel
            // 
            this.testParamFieldsPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.testParamFieldsPanel, "testParamFieldsPanel");
            this.testParamFieldsPanel.Controls.Add(this.TestParameterAnalysismode, 1, 2);
            this.testParamFieldsPanel.Controls.Add(this.TestParamCladdingDiameter, 0, 2);
            this.testParamFieldsPanel.Controls.Add(this.TestParamPolishingType, 1, 0);
            this.testParamFieldsPanel.Controls.Add(this.TestParamConnectorType, 0, 1);
            this.testParamFieldsPanel.Controls.Add(this.TestParameterConfigurationName, 0, 0);
            this.testParamFieldsPanel.Controls.Add(this.TestParamFiberType, 1, 1);
            this.testParamFieldsPanel.Controls.Add(this.btntestParamDefault, 1, 3);
            this.testParamFieldsPanel.Name = "testParamFieldsPanel";
            // 
            // TestParameterAnalysismode
            // 
            this.TestParameterAnalysismode.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParameterAnalysismode.CheckBoxControlChecked = true;
            this.TestParameterAnalysismode.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.TestParameterAnalysismode.CheckBoxLabelControlText = "Analysis mode:";
            this.TestParameterAnalysismode.CheckBoxLabelControlVisible = true;
            this.TestParameterAnalysismode.ComboBoxApplyValidation = true;
            this.TestParameterAnalysismode.ComboBoxJobDataSource = null;
            this.TestParameterAnalysismode.ComboBoxJobDisplayMember = "";
            this.TestParameterAnalysismode.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParameterAnalysismode.ComboBoxJobMaxLength = 256;
            this.TestParameterAnalysismode.ComboBoxJobSelectedItem = null;
            this.TestParameterAnalysismode.ComboBoxJobValueMember = "";
            this.TestParameterAnalysismode.ComboBoxMaxValue = null;
            this.TestParameterAnalysismode.ComboBoxMinValue = null;
            this.TestParameterAnalysismode.ComboBoxMultipleValueVisible = true;
            this.TestParameterAnalysismode.ComboBoxText = "";
            this.TestParameterAnalysismode.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParameterAnalysismode.ComboTextBoxJobSize = new System.Drawing.Size(210, 23);
            this.TestParameterAnalysismode.ComboTextBoxJobValues = null;
            this.TestParameterAnalysismode.ComboTextBoxJobVisible = true;
            this.TestParameterAnalysismode.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParameterAnalysismode, "TestParameterAnalysismode");
            this.TestParameterAnalysismode.FieldModified = false;
            this.TestParameterAnalysismode.IsComboboxEnableByCheckbox = true;
            this.TestParameterAnalysismode.IsComboBoxEnabled = true;
            this.TestParameterAnalysismode.IsReadOnly = false;
            this.TestParameterAnalysismode.KeyCharInvalid = null;
            this.TestParameterAnalysismode.LabelRequiredFieldText = "";
            this.TestParameterAnalysismode.LabelRequiredFieldVisible = false;
            this.TestParameterAnalysismode.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParameterAnalysismode.LabelUnitControlText = "";
            this.TestParameterAnalysismode.LabelUnitControlVisible = true;
            this.TestParameterAnalysismode.Name = "TestParameterAnalysismode";
            this.TestParameterAnalysismode.SupportSemiColon = false;
            this.TestParameterAnalysismode.Tag = "Analysis mode";
            this.TestParameterAnalysismode.ValidateKeyPressEvent = false;
            this.TestParameterAnalysismode.ValueModified = true;
            this.TestParameterAnalysismode.CheckedChanged += new System.EventHandler(this.TestParameterAnalysismode_CheckedChanged);
            this.TestParameterAnalysismode.Validated += new System.EventHandler(this.TestParameterAnalysismode_Validated);
            // 
            // TestParamCladdingDiameter
            // 
            this.TestParamCladdingDiameter.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamCladdingDiameter.CheckBoxControlChecked = true;
            this.TestParamCladdingDiameter.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.TestParamCladdingDiameter.CheckBoxLabelControlText = "Cladding diameter:";
            this.TestParamCladdingDiameter.CheckBoxLabelControlVisible = true;
            this.TestParamCladdingDiameter.ComboBoxApplyValidation = true;
            this.TestParamCladdingDiameter.ComboBoxJobDataSource = null;
            this.TestParamCladdingDiameter.ComboBoxJobDisplayMember = "";
            this.TestParamCladdingDiameter.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamCladdingDiameter.ComboBoxJobMaxLength = 10;
            this.TestParamCladdingDiameter.ComboBoxJobSelectedItem = null;
            this.TestParamCladdingDiameter.ComboBoxJobValueMember = "";
            this.TestParamCladdingDiameter.ComboBoxMaxValue = null;
            this.TestParamCladdingDiameter.ComboBoxMinValue = null;
            this.TestParamCladdingDiameter.ComboBoxMultipleValueVisible = false;
            this.TestParamCladdingDiameter.ComboBoxText = "";
            this.TestParamCladdingDiameter.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.Double;
            this.TestParamCladdingDiameter.ComboTextBoxJobSize = new System.Drawing.Size(155, 23);
            this.TestParamCladdingDiameter.ComboTextBoxJobValues = null;
            this.TestParamCladdingDiameter.ComboTextBoxJobVisible = true;
            this.TestParamCladdingDiameter.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamCladdingDiameter, "TestParamCladdingDiameter");
            this.TestParamCladdingDiameter.FieldModified = false;
            this.TestParamCladdingDiameter.IsComboboxEnableByCheckbox = true;
            this.TestParamCladdingDiameter.IsComboBoxEnabled = true;
            this.TestParamCladdingDiameter.IsReadOnly = false;
            this.TestParamCladdingDiameter.KeyCharInvalid = null;
            this.TestParamCladdingDiameter.LabelRequiredFieldText = "";
            this.TestParamCladdingDiameter.LabelRequiredFieldVisible = false;
            this.TestParamCladdingDiameter.LabelUnitControlSize = new System.Drawing.Size(25, 10);
            this.TestParamCladdingDiameter.LabelUnitControlText = "µm";
            this.TestParamCladdingDiameter.LabelUnitControlVisible = true;
            this.TestParamCladdingDiameter.Name = "TestParamCladdingDiameter";
            this.TestParamCladdingDiameter.SupportSemiColon = false;
            this.TestParamCladdingDiameter.Tag = "Cladding diameter";
            this.TestParamCladdingDiameter.ValidateKeyPressEvent = true;
            this.TestParamCladdingDiameter.ValueModified = true;
            this.TestParamCladdingDiameter.CheckedChanged += new System.EventHandler(this.TestParamCladdingDiameter_CheckedChanged);
            this.TestParamCladdingDiameter.Validated += new System.EventHandler(this.TestParamCladdingDiameter_Validated);
            // 
            // TestParamPolishingType
            // 
            this.TestParamPolishingType.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamPolishingType.CheckBoxControlChecked = true;
            this.TestParamPolishingType.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.TestParamPolishingType.CheckBoxLabelControlText = "Polishing type:";
            this.TestParamPolishingType.CheckBoxLabelControlVisible = true;
            this.TestParamPolishingType.ComboBoxApplyValidation = true;
            this.TestParamPolishingType.ComboBoxJobDataSource = null;
            this.TestParamPolishingType.ComboBoxJobDisplayMember = "";
            this.TestParamPolishingType.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamPolishingType.ComboBoxJobMaxLength = 256;
            this.TestParamPolishingType.ComboBoxJobSelectedItem = null;
            this.TestParamPolishingType.ComboBoxJobValueMember = "";
            this.TestParamPolishingType.ComboBoxMaxValue = null;
            this.TestParamPolishingType.ComboBoxMinValue = null;
            this.TestParamPolishingType.ComboBoxMultipleValueVisible = true;
            this.TestParamPolishingType.ComboBoxText = "";
            this.TestParamPolishingType.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParamPolishingType.ComboTextBoxJobSize = new System.Drawing.Size(210, 23);
            this.TestParamPolishingType.ComboTextBoxJobValues = null;
            this.TestParamPolishingType.ComboTextBoxJobVisible = true;
            this.TestParamPolishingType.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamPolishingType, "TestParamPolishingType");
            this.TestParamPolishingType.FieldModified = false;
            this.TestParamPolishingType.IsComboboxEnableByCheckbox = true;
            this.TestParamPolishingType.IsComboBoxEnabled = true;
            this.TestParamPolishingType.IsReadOnly = false;
            this.TestParamPolishingType.KeyCharInvalid = null;
            this.TestParamPolishingType.LabelRequiredFieldText = "";
            this.TestParamPolishingType.LabelRequiredFieldVisible = false;
            this.TestParamPolishingType.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamPolishingType.LabelUnitControlText = "";
            this.TestParamPolishingType.LabelUnitControlVisible = false;
            this.TestParamPolishingType.Name = "TestParamPolishingType";
            this.TestParamPolishingType.SupportSemiColon = false;
            this.TestParamPolishingType.Tag = "Polishing type";
            this.TestParamPolishingType.ValidateKeyPressEvent = false;
            this.TestParamPolishingType.ValueModified = true;
            this.TestParamPolishingType.CheckedChanged += new System.EventHandler(this.TestParamPolishingType_CheckedChanged);
            this.TestParamPolishingType.Validated += new System.EventHandler(this.TestParamPolishingType_Validated);
            // 
            // TestParamConnectorType
            // 
            this.TestParamConnectorType.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamConnectorType.CheckBoxControlChecked = true;
            this.TestParamConnectorType.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.TestParamConnectorType.CheckBoxLabelControlText = "Connector type:";
            this.TestParamConnectorType.CheckBoxLabelControlVisible = true;
            this.TestParamConnectorType.ComboBoxApplyValidation = true;
            this.TestParamConnectorType.ComboBoxJobDataSource = null;
            this.TestParamConnectorType.ComboBoxJobDisplayMember = "";
            this.TestParamConnectorType.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamConnectorType.ComboBoxJobMaxLength = 256;
            this.TestParamConnectorType.ComboBoxJobSelectedItem = null;
            this.TestParamConnectorType.ComboBoxJobValueMember = "";
            this.TestParamConnectorType.ComboBoxMaxValue = 400;
            this.TestParamConnectorType.ComboBoxMinValue = 0;
            this.TestParamConnectorType.ComboBoxMultipleValueVisible = true;
            this.TestParamConnectorType.ComboBoxText = "";
            this.TestParamConnectorType.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParamConnectorType.ComboTextBoxJobSize = new System.Drawing.Size(155, 23);
            this.TestParamConnectorType.ComboTextBoxJobValues = null;
            this.TestParamConnectorType.ComboTextBoxJobVisible = true;
            this.TestParamConnectorType.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamConnectorType, "TestParamConnectorType");
            this.TestParamConnectorType.FieldModified = false;
            this.TestParamConnectorType.IsComboboxEnableByCheckbox = true;
            this.TestParamConnectorType.IsComboBoxEnabled = true;
            this.TestParamConnectorType.IsReadOnly = false;
            this.TestParamConnectorType.KeyCharInvalid = null;
            this.TestParamConnectorType.LabelRequiredFieldText = "*";
            this.TestParamConnectorType.LabelRequiredFieldVisible = false;
            this.TestParamConnectorType.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamConnectorType.LabelUnitControlText = "";
            this.TestParamConnectorType.LabelUnitControlVisible = true;
            this.TestParamConnectorType.Name = "TestParamConnectorType";
            this.TestParamConnectorType.SupportSemiColon = false;
            this.TestParamConnectorType.Tag = "Connector type";
            this.TestParamConnectorType.ValidateKeyPressEvent = false;
            this.TestParamConnectorType.ValueModified = true;
            this.TestParamConnectorType.CheckedChanged += new System.EventHandler(this.TestParamConnectorType_CheckedChanged);
            this.TestParamConnectorType.Validated += new System.EventHandler(this.TestParamConnectorType_Validated);
            // 
            // TestParameterConfigurationName
            // 
            this.TestParameterConfigurationName.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParameterConfigurationName.CheckBoxControlChecked = true;
            this.TestParameterConfigurationName.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.TestParameterConfigurationName.CheckBoxLabelControlText = "Configuration name:";
            this.TestParameterConfigurationName.CheckBoxLabelControlVisible = true;
            this.TestParameterConfigurationName.ComboBoxApplyValidation = true;
            this.TestParameterConfigurationName.ComboBoxJobDataSource = null;
            this.TestParameterConfigurationName.ComboBoxJobDisplayMember = "";
            this.TestParameterConfigurationName.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParameterConfigurationName.ComboBoxJobMaxLength = 170;
            this.TestParameterConfigurationName.ComboBoxJobSelectedItem = null;
            this.TestParameterConfigurationName.ComboBoxJobValueMember = "";
            this.TestParameterConfigurationName.ComboBoxMaxValue = null;
            this.TestParameterConfigurationName.ComboBoxMinValue = null;
            this.TestParameterConfigurationName.ComboBoxMultipleValueVisible = true;
            this.TestParameterConfigurationName.ComboBoxText = "";
            this.TestParameterConfigurationName.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParameterConfigurationName.ComboTextBoxJobSize = new System.Drawing.Size(155, 23);
            this.TestParameterConfigurationName.ComboTextBoxJobValues = null;
            this.TestParameterConfigurationName.ComboTextBoxJobVisible = true;
            this.TestParameterConfigurationName.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParameterConfigurationName, "TestParameterConfigurationName");
            this.TestParameterConfigurationName.FieldModified = false;
            this.TestParameterConfigurationName.IsComboboxEnableByCheckbox = true;
            this.TestParameterConfigurationName.IsComboBoxEnabled = true;
            this.TestParameterConfigurationName.IsReadOnly = false;
            this.TestParameterConfigurationName.KeyCharInvalid = null;
            this.TestParameterConfigurationName.LabelRequiredFieldText = "";
            this.TestParameterConfigurationName.LabelRequiredFieldVisible = false;
            this.TestParameterConfigurationName.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParameterConfigurationName.LabelUnitControlText = "";
            this.TestParameterConfigurationName.LabelUnitControlVisible = true;
            this.TestParameterConfigurationName.Name = "TestParameterConfigurationName";
            this.TestParameterConfigurationName.SupportSemiColon = false;
            this.TestParameterConfigurationName.Tag = "Configuration name";
            this.TestParameterConfigurationName.ValidateKeyPressEvent = false;
            this.TestParameterConfigurationName.ValueModified = true;
            this.TestParameterConfigurationName.CheckedChanged += new System.EventHandler(this.TestParameterConfigurationName_CheckedChanged);
            this.TestParameterConfigurationName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TestParameterConfigurationName_KeyPress);
            this.TestParameterConfigurationName.Validated += new System.EventHandler(this.TestParameterConfigurationName_Validated);
            // 
            // TestParamFiberType
            // 
            this.TestParamFiberType.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.TestParamFiberType.CheckBoxControlChecked = true;
            this.TestParamFiberType.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.TestParamFiberType.CheckBoxLabelControlText = "Fiber type:";
            this.TestParamFiberType.CheckBoxLabelControlVisible = true;
            this.TestParamFiberType.ComboBoxApplyValidation = true;
            this.TestParamFiberType.ComboBoxJobDataSource = null;
            this.TestParamFiberType.ComboBoxJobDisplayMember = "";
            this.TestParamFiberType.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.TestParamFiberType.ComboBoxJobMaxLength = 256;
            this.TestParamFiberType.ComboBoxJobSelectedItem = null;
            this.TestParamFiberType.ComboBoxJobValueMember = "";
            this.TestParamFiberType.ComboBoxMaxValue = null;
            this.TestParamFiberType.ComboBoxMinValue = null;
            this.TestParamFiberType.ComboBoxMultipleValueVisible = true;
            this.TestParamFiberType.ComboBoxText = "";
            this.TestParamFiberType.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.TestParamFiberType.ComboTextBoxJobSize = new System.Drawing.Size(210, 23);
            this.TestParamFiberType.ComboTextBoxJobValues = null;
            this.TestParamFiberType.ComboTextBoxJobVisible = true;
            this.TestParamFiberType.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.TestParamFiberType, "TestParamFiberType");
            this.TestParamFiberType.FieldModified = false;
            this.TestParamFiberType.IsComboboxEnableByCheckbox = true;
            this.TestParamFiberType.IsComboBoxEnabled = true;
            this.TestParamFiberType.IsReadOnly = false;
            this.TestParamFiberType.KeyCharInvalid = null;
            this.TestParamFiberType.LabelRequiredFieldText = "";
            this.TestParamFiberType.LabelRequiredFieldVisible = false;
            this.TestParamFiberType.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.TestParamFiberType.LabelUnitControlText = "km";
            this.TestParamFiberType.LabelUnitControlVisible = false;
            this.TestParamFiberType.Name = "TestParamFiberType";
            this.TestParamFiberType.SupportSemiColon = false;
            this.TestParamFiberType.Tag = "Fiber type";
            this.TestParamFiberType.ValidateKeyPressEvent = false;
            this.TestParamFiberType.ValueModified = true;
            this.TestParamFiberType.CheckedChanged += new System.EventHandler(this.TestParamFiberType_CheckedChanged);
            this.TestParamFiberType.Validated += new System.EventHandler(this.TestParamFiberType_Validated);
            // 
            // btntestParamDefault
            // 
            this.btntestParamDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btntestParamDefault, "btntestParamDefault");
            this.btntestParamDefault.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btntestParamDefault.Name = "btntestParamDefault";
            this.btntestParamDefault.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.btntestParamDefault.Click += new System.EventHandler(this.btntestParamDefault_Click);
            // 
            // chkTestParameter
            // 
            this.chkTestParameter.BackColor = System.Drawing.Color.Silver;
            this.chkTestParameter.Checked = true;
            this.chkTestParameter.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkTestParameter, "chkTestParameter");
            this.chkTestParameter.Name = "chkTestParameter";
            this.chkTestParameter.UseVisualStyleBackColor = false;
            this.chkTestParameter.CheckedChanged += new System.EventHandler(this.chkTestParameter_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // itemPanelThresholds
            // 
            // 
            // 
            // 
            this.itemPanelThresholds.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.itemPanelThresholds.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanelThresholds.BackgroundStyle.Class = "ItemPanel";
            this.itemPanelThresholds.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanelThresholds.BackgroundStyle.PaddingBottom = 2;
            this.itemPanelThresholds.ContainerControlProcessDialogKey = true;
            this.itemPanelThresholds.Controls.Add(this.tableLayoutPanelThresholds);
            resources.ApplyResources(this.itemPanelThresholds, "itemPanelThresholds");
            this.itemPanelThresholds.DragDropSupport = true;
            this.itemPanelThresholds.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanelThresholds.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.itemPanelThresholds.Name = "itemPanelThresholds";
            this.itemPanelThresholds.ReserveLeftSpace = false;
            // 
            // tableLayoutPanelThresholds
            // 
            resources.ApplyResources(this.tableLayoutPanelThresholds, "tableLayoutPanelThresholds");
            this.tableLayoutPanelThresholds.Controls.Add(this.chkThresholds, 0, 0);
            this.tableLayoutPanelThresholds.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanelThresholds.Name = "tableLayoutPanelThresholds";
            // 
            // chkThresholds
            // 
            this.chkThresholds.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.chkThresholds, "chkThresholds");
            this.chkThresholds.Name = "chkThresholds";
            this.chkThresholds.UseVisualStyleBackColor = false;
            this.chkThresholds.CheckedChanged += new System.EventHandler(this.chkThresholds_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grdProbeThresholdTable, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grdProbeThresholdTable
            // 
            this.grdProbeThresholdTable.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdProbeThresholdTable.AllowEditing = false;
            this.grdProbeThresholdTable.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.grdProbeThresholdTable.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            resources.ApplyResources(this.grdProbeThresholdTable, "grdProbeThresholdTable");
            this.grdProbeThresholdTable.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.grdProbeThresholdTable.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
            this.grdProbeThresholdTable.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.grdProbeThresholdTable.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.grdProbeThresholdTable.Name = "grdProbeThresholdTable";
            this.grdProbeThresholdTable.Rows.DefaultSize = 20;
            this.grdProbeThresholdTable.StyleInfo = resources.GetString("grdProbeThresholdTable.StyleInfo");
            this.grdProbeThresholdTable.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.grdProbeThresholdTable_OwnerDrawCell);
            // 
            // tlpTestEquipmentInformation
            // 
            resources.ApplyResources(this.tlpTestEquipmentInformation, "tlpTestEquipmentInformation");
            this.tlpTestEquipmentInformation.Controls.Add(this.lblTestEquipmentInformation, 0, 0);
            this.tlpTestEquipmentInformation.Controls.Add(this.tlpTestEquipmentInformatinoFields, 0, 1);
            this.tlpTestEquipmentInformation.Name = "tlpTestEquipmentInformation";
            // 
            // lblTestEquipmentInformation
            // 
            resources.ApplyResources(this.lblTestEquipmentInformation, "lblTestEquipmentInformation");
            this.lblTestEquipmentInformation.BackColor = System.Drawing.Color.Silver;
            this.lblTestEquipmentInformation.Name = "lblTestEquipmentInformation";
            // 
            // tlpTestEquipmentInformatinoFields
            // 
            this.tlpTestEquipmentInformatinoFields.Controls.Add(this.jvfcDirectionField, 0, 0);
            this.tlpTestEquipmentInformatinoFields.Controls.Add(this.btnDefaultTestEquipmentInformation, 1, 0);
            resources.ApplyResources(this.tlpTestEquipmentInformatinoFields, "tlpTestEquipmentInformatinoFields");
            this.tlpTestEquipmentInformatinoFields.Name = "tlpTestEquipmentInformatinoFields";
            // 
            // jvfcDirectionField
            // 
            this.jvfcDirectionField.CheckBoxControlCheckBoxStyle = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.CheckBoxStyle.CheckBox;
            this.jvfcDirectionField.CheckBoxControlChecked = true;
            this.jvfcDirectionField.CheckBoxLabelControlSize = new System.Drawing.Size(120, 23);
            this.jvfcDirectionField.CheckBoxLabelControlText = "Direction:";
            this.jvfcDirectionField.CheckBoxLabelControlVisible = true;
            this.jvfcDirectionField.ComboBoxApplyValidation = true;
            this.jvfcDirectionField.ComboBoxJobDataSource = ((System.Collections.Generic.List<string>)(resources.GetObject("jvfcDirectionField.ComboBoxJobDataSource")));
            this.jvfcDirectionField.ComboBoxJobDisplayMember = "";
            this.jvfcDirectionField.ComboBoxJobDropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jvfcDirectionField.ComboBoxJobMaxLength = 170;
            this.jvfcDirectionField.ComboBoxJobSelectedItem = null;
            this.jvfcDirectionField.ComboBoxJobValueMember = "";
            this.jvfcDirectionField.ComboBoxMaxValue = null;
            this.jvfcDirectionField.ComboBoxMinValue = null;
            this.jvfcDirectionField.ComboBoxMultipleValueVisible = true;
            this.jvfcDirectionField.ComboBoxText = "";
            this.jvfcDirectionField.ComboBoxValidationType = Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl.ValidationType.None;
            this.jvfcDirectionField.ComboTextBoxJobSize = new System.Drawing.Size(155, 23);
            this.jvfcDirectionField.ComboTextBoxJobValues = ((System.Collections.Generic.List<string>)(resources.GetObject("jvfcDirectionField.ComboTextBoxJobValues")));
            this.jvfcDirectionField.ComboTextBoxJobVisible = true;
            this.jvfcDirectionField.DistanceAndLengthPrecisionValue = null;
            resources.ApplyResources(this.jvfcDirectionField, "jvfcDirectionField");
            this.jvfcDirectionField.FieldModified = false;
            this.jvfcDirectionField.IsComboboxEnableByCheckbox = true;
            this.jvfcDirectionField.IsComboBoxEnabled = true;
            this.jvfcDirectionField.IsReadOnly = false;
            this.jvfcDirectionField.KeyCharInvalid = null;
            this.jvfcDirectionField.LabelRequiredFieldText = "";
            this.jvfcDirectionField.LabelRequiredFieldVisible = false;
            this.jvfcDirectionField.LabelUnitControlSize = new System.Drawing.Size(20, 10);
            this.jvfcDirectionField.LabelUnitControlText = "";
            this.jvfcDirectionField.LabelUnitControlVisible = false;
            this.jvfcDirectionField.Name = "jvfcDirectionField";
            this.jvfcDirectionField.SupportSemiColon = false;
            this.jvfcDirectionField.ValidateKeyPressEvent = true;
            this.jvfcDirectionField.ValueModified = true;
            this.jvfcDirectionField.CheckedChanged += new System.EventHandler(this.JvfcDirectionField_CheckedChanged);
            this.jvfcDirectionField.ValueChanged += new System.EventHandler(this.jvfcDirectionField_ValueChanged);
            // 
            // btnDefaultTestEquipmentInformation
            // 
            this.btnDefaultTestEquipmentInformation.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDefaultTestEquipmentInformation, "btnDefaultTestEquipmentInformation");
            this.btnDefaultTestEquipmentInformation.ColorTable = (DevComponents.DotNetBar.eButtonColor)3;
            this.btnDefaultTestEquipmentInformation.Name = "btntestParamDefault";
            this.btnDefaultTestEquipmentInformation.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.btnDefaultTestEquipmentInformation.Click += new System.EventHandler(this.btnDefaultTestEquipmentInformation_Click);
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // comboItem3
            // 
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // comboItem4
            // 
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // 
            // comboItem5
            // 
            resources.ApplyResources(this.comboItem5, "comboItem5");
            // 
            // checkBoxItem7
            // 
            this.checkBoxItem7.Checked = true;
            this.checkBoxItem7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItem7.Name = "checkBoxItem7";
            resources.ApplyResources(this.checkBoxItem7, "checkBoxItem7");
            // 
            // controlContainerItem2
            // 
            this.controlContainerItem2.AllowItemResize = false;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            resources.ApplyResources(this.controlContainerItem1, "controlContainerItem1");
            // 
            // stcJobValidator
            // 
            this.stcJobValidator.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.stcJobValidator.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.stcJobValidator.ControlBox.MenuBox.Name = "";
            this.stcJobValidator.ControlBox.Name = "";
            this.stcJobValidator.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stcJobValidator.ControlBox.MenuBox,
            this.stcJobValidator.ControlBox.CloseBox});
            this.stcJobValidator.Controls.Add(this.superTabControlPanelFIP);
            this.stcJobValidator.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.stcJobValidator, "stcJobValidator");
            this.stcJobValidator.Name = "stcJobValidator";
            this.stcJobValidator.ReorderTabsEnabled = true;
            this.stcJobValidator.SelectedTabIndex = 0;
            this.stcJobValidator.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.stcJobValidator.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.stiFIP});
            this.stcJobValidator.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            // 
            // JobValidatorFipTab
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stcJobValidator);
            this.Name = "JobValidatorFipTab";
            this.superTabControlPanelFIP.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.tableLayoutOTDRMainPanel.ResumeLayout(false);
            this.tableLayoutOTDRMainPanel.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tablePanelTestParameter.ResumeLayout(false);
            this.testParamFieldsPanel.ResumeLayout(false);
            this.itemPanelThresholds.ResumeLayout(false);
            this.tableLayoutPanelThresholds.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdProbeThresholdTable)).EndInit();
            this.tlpTestEquipmentInformation.ResumeLayout(false);
            this.tlpTestEquipmentInformation.PerformLayout();
            this.tlpTestEquipmentInformatinoFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stcJobValidator)).EndInit();
            this.stcJobValidator.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This flag is set by SetReadOnlyState and keeps the threshold checkbox disabled during
        /// grid rebuilds and UpdateTab.
        /// </summary>
        private bool isReadOnly;
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem3;
        /// <summary>
        /// This tab item is returned by GetSuperTab; UpdateTab and GetSuperTab switch it on and
        /// off.
        /// </summary>
        private DevComponents.DotNetBar.SuperTabItem stiFIP;
        private DevComponents.DotNetBar.ItemPanel panelEx1;
        private DevComponents.Editors.ComboItem comboItem1;
        private DevComponents.Editors.ComboItem comboItem2;
        private DevComponents.Editors.ComboItem comboItem3;
        private DevComponents.Editors.ComboItem comboItem4;
        private DevComponents.Editors.ComboItem comboItem5;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem7;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.SuperTabControl stcJobValidator;
        private System.Windows.Forms.TableLayoutPanel tableLayoutOTDRMainPanel;
        private System.Windows.Forms.TableLayoutPanel tablePanelTestParameter;
        private System.Windows.Forms.CheckBox chkTestParameter;
        private System.Windows.Forms.Label label3;
        private DevComponents.DotNetBar.ItemPanel itemPanelThresholds;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelThresholds;
        private System.Windows.Forms.CheckBox chkThresholds;
        private System.Windows.Forms.TableLayoutPanel testParamFieldsPanel;
        private Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl TestParamConnectorType;
        private Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl TestParameterConfigurationName;
        private Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl TestParamCladdingDiameter;
        private Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl TestParameterAnalysismode;
        private Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl TestParamPolishingType;
        private Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl TestParamFiberType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.ButtonX btntestParamDefault;
        /// <summary>
        /// This grid is owner-drawn, so zone labels are replaced with diameters in
        /// grdProbeThresholdTable_OwnerDrawCell.
        /// </summary>
        private Ralsanex.FastReporter.Common.UI.Controls.ExtendedGrid grdProbeThresholdTable;
        /// <summary>
        /// This panel is public and serves as the root searched by AddValueChangedHandlers.
        /// </summary>
        public DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanelFIP;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevComponents.DotNetBar.ButtonX btnVerdictDefault;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkVerdict;
        private System.Windows.Forms.TableLayoutPanel tlpTestEquipmentInformation;
        private System.Windows.Forms.Label lblTestEquipmentInformation;
        private System.Windows.Forms.TableLayoutPanel tlpTestEquipmentInformatinoFields;
        private Ralsanex.FastReporter.Common.UI.Controls.JobValidator.JobValidatorFieldControl jvfcDirectionField;
        private DevComponents.DotNetBar.ButtonX btnDefaultTestEquipmentInformation;
    }
}
