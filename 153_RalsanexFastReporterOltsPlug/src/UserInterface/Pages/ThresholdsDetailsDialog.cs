/*
 * Shows the stored threshold values of one measurement standard in two read-only grids, filtered
 * by fiber type and wavelength. The constructor keeps the standard's key and locks the grids. The
 * Load handler looks up the standard in StandardsRepository and fills the fiber-type combo box.
 * Choosing a fiber type splits the standard's values into wavelength-specific and any-wavelength
 * lists and fills the wavelength list box. Selecting wavelengths rebuilds both
 * ThresholdItemCollections and hands them to the grids. Each step only runs after the previous one
 * has filled the fields it reads, so the event order carries the data from the repository to the
 * grids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;

namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
    /// <summary>
    /// Dialog built from a StandardInfo; btnOK is both its accept and cancel button, so Enter and
    /// Esc both close it with DialogResult.OK.
    /// </summary>
    public sealed class ThresholdsDetailsDialog : BaseForm
    {
        /// <summary>
        /// Values of the chosen fiber type whose wavelength IsAny(); assigned in
        /// cbFiberType_SelectedIndexChanged and read for rows 4 to 10 of
        /// SetThresholdAsPerWaveLength, so it is null until a fiber type has been selected.
        /// </summary>
        private List<ThresholdValue> waveLengthInDependentThresholds;
        /// <summary>
        /// Values of the chosen fiber type tied to one wavelength; they supply the list box labels
        /// and the three per-wavelength rows.
        /// </summary>
        private List<ThresholdValue> waveLengthDependentThresholds;
        /// <summary>
        /// Rows for the wavelength grid; the same instance is cleared and refilled on every list
        /// selection and then reassigned to the grid.
        /// </summary>
        private readonly ThresholdItemCollection wavelengthDependentThresholds = new ThresholdItemCollection();
        /// <summary>
        /// Rows for the any-wavelength grid, cleared and refilled together with the per-wavelength
        /// rows.
        /// </summary>
        private readonly ThresholdItemCollection wavelengthIndependentThresholds = new ThresholdItemCollection();
        /// <summary>
        /// Key captured in the constructor and resolved against the repository only when the form
        /// loads.
        /// </summary>
        private readonly string standardKey;
        /// <summary>
        /// Set only when the standard is found and not hidden; FetchFiberTypes iterates it, so it
        /// must be set before FillComboBox runs.
        /// </summary>
        private ThresholdValueCollection standardValues;
        /// <summary>
        /// May stay null. cbFiberType_SelectedIndexChanged dereferences it, which is sound only
        /// because the combo box gets items solely on the branch where it was found.
        /// </summary>
        private Standard standard;
        /// <summary>
        /// Becomes true when FetchFiberTypes meets a LinkLoss value and is never reset; Load copies
        /// it to the disabled chkFixed.
        /// </summary>
        private bool fixedApplied;
        /// <summary>
        /// Becomes true when FetchFiberTypes meets an Attenuation value; Load copies it to the
        /// disabled chkDynamic.
        /// </summary>
        private bool dynamicApplied;

        private IContainer components;
        private Label lblSeletedStandard;
        private Panel pnlTopRight;
        private Label lblStandardThresholdDetails;
        private Panel pnlTop;
        private GroupBox groupBox1;
        private CheckBox chkDynamic;
        private GroupBox gbWavelength;
        private ListBox lstBoxWavelength;
        private Panel pnlWavelengthIndependent;
        private GroupBox gbThresholdsWithoutWavelength;
        private ThresholdGrid thresholdGridWavelengthIndependent;
        private Panel pnlWavelengthDependent;
        private GroupBox gbThresholdsByWavelength;
        private ThresholdGrid thresholdGridWavelengthDependent;
        private CheckBox chkFixed;
        private ComboBox cbFiberType;
        private Label lblFiberType;
        private Button btnOK;

        internal ThresholdsDetailsDialog(StandardInfo info, List<IMeasurement> measurements)
        {
            // Must come first: every control assigned below is created here.
            InitializeComponent();
            standardKey = info.StandardKey;
            // The same resource string titles both the header label and the window caption.
            lblStandardThresholdDetails.Text = Text = Resource.StandardThresholdDetails;
            thresholdGridWavelengthIndependent.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            thresholdGridWavelengthDependent.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
            // InitializeComponent sets IsReadOnly to false, so these lines must stay after it for
            // the grids to reject edits.
            thresholdGridWavelengthIndependent.IsReadOnly = true;
            thresholdGridWavelengthDependent.IsReadOnly = true;
            // Both check boxes only report what the standard contains; Load sets them from the
            // flags and the user cannot change them.
            chkDynamic.Enabled = chkFixed.Enabled = false;
            // Runs after all controls exist and after the text above is set, so the settings are
            // read from and applied to the finished form.
            DpiSettings dpiSettings = new DpiSettings();
            dpiSettings.GetControlSettings(this);
            dpiSettings.SetControlSettings(this);
            lblSeletedStandard.Text = info.StandardName;
        }

        private void ThresholdsDetailsDialog_Load(object sender, EventArgs e)
        {
            // Starts both row collections empty before any selection can refill them.
            wavelengthDependentThresholds.Clear();
            wavelengthIndependentThresholds.Clear();
            StandardsRepository standardsRepository = StandardsRepository.Instance;
            standard = standardsRepository.FindStandardByKey(standardKey);
            // For a missing or hidden standard nothing is loaded: the combo box stays empty, no
            // selection event fires, and both grids keep no rows.
            if (standard != null && (!standard.Hidden))
            {
                standardValues = standard.Values;
                FillComboBox();
            }
            // FillComboBox has already run FetchFiberTypes, which sets these flags. Moving these
            // lines above it would always show both boxes unchecked.
            chkDynamic.Checked = dynamicApplied;
            chkFixed.Checked = fixedApplied;
        }

        /// <summary>
        /// ORs together the FiberTypes of every non-null value, so values for SingleModePC and
        /// MultimodePC yield both bits. As a side effect it raises fixedApplied and dynamicApplied.
        /// </summary>
        private FiberTypes FetchFiberTypes()
        {
            // Zero means no bits. The first branch below is equivalent to ORing into zero, so both
            // branches accumulate the same way.
            FiberTypes fiberTypes = 0;
            foreach (var threshold in standardValues)
            {
                if (threshold != null)
                {
                    if (fiberTypes == 0)
                    {
                        fiberTypes = threshold.FiberTypes;
                    }
                    else
                    {
                        fiberTypes |= threshold.FiberTypes;
                    }
                }
                if (threshold != null && threshold.Kind == ValueKind.LinkLoss)
                {
                    fixedApplied = true;
                }
                if (threshold.Kind == ValueKind.Attenuation)
                {
                    dynamicApplied = true;
                }
            }
            return fiberTypes;
        }

        private void FillComboBox()
        {
            // Items are added by enum name, and cbFiberType_SelectedIndexChanged turns the
            // selected text back into a FiberTypes with Enum.Parse, so every entry must be an
            // exact member name.
            FiberTypes standardFiberTypes = FetchFiberTypes();
            List<string> infoKeys = new List<string>();
            // Full single-mode plus full multimode coverage, or full jumper coverage, gets a fixed
            // list of six types in this order, unsorted, whatever other bits are set.
            if (((standardFiberTypes & FiberTypes.SingleModeAll) == FiberTypes.SingleModeAll &&
                 (standardFiberTypes & FiberTypes.MultimodeAll) == FiberTypes.MultimodeAll) ||
                (standardFiberTypes & FiberTypes.JumpersAll) == FiberTypes.JumpersAll)
            {
                string[] items = new[] { FiberTypes.SingleModePC.ToString(), FiberTypes.SingleModeUPC.ToString(), FiberTypes.SingleModeAPC.ToString(), FiberTypes.SingleModeLensed.ToString(), FiberTypes.MultimodePC.ToString(), FiberTypes.MultimodeAPC.ToString() };
                // Only this branch fills the box here; infoKeys is unused on it.
                cbFiberType.Items.AddRange(items.ToArray());
                // Setting SelectedIndex raises SelectedIndexChanged, which loads the wavelengths
                // for the first type and cascades into the grids.
                cbFiberType.SelectedIndex = 0;
            }
            else
            {
                // Full single-mode coverage lists its four types. Otherwise full multimode
                // coverage lists its two. Both are checked as complete bit groups, not as single
                // bits.
                if ((standardFiberTypes & FiberTypes.SingleModeAll) == FiberTypes.SingleModeAll)
                {
                    string[] itemList = new[] { FiberTypes.SingleModePC.ToString(), FiberTypes.SingleModeUPC.ToString(), FiberTypes.SingleModeAPC.ToString(), FiberTypes.SingleModeLensed.ToString() };
                    infoKeys.AddRange(itemList);
                }
                else if ((standardFiberTypes & FiberTypes.MultimodeAll) == FiberTypes.MultimodeAll)
                {
                    string[] itemList = new[] { FiberTypes.MultimodePC.ToString(), FiberTypes.MultimodeAPC.ToString() };
                    infoKeys.AddRange(itemList);
                }
                // Adds each remaining enum member that shares a bit with the standard. The three
                // All groups are skipped, and Contains prevents a member from being listed twice.
                foreach (FiberTypes fiberType in Enum.GetValues(typeof(FiberTypes)))
                {
                    if (!infoKeys.Contains(fiberType.ToString()) && (standardFiberTypes & fiberType) != 0 &&
                        fiberType != FiberTypes.SingleModeAll && fiberType != FiberTypes.MultimodeAll && fiberType != FiberTypes.JumpersAll)
                    {
                        infoKeys.Add(fiberType.ToString());
                    }
                }

                // With no matching bits the box stays empty and no fiber type, wavelength list or
                // grid is loaded.
                if (infoKeys.Count > 0)
                {
                    // Unlike the fixed six-item list, this list is sorted alphabetically by member
                    // name before display.
                    infoKeys.Sort();
                    cbFiberType.Items.AddRange(infoKeys.ToArray());
                    cbFiberType.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Maps each distinct wavelength to its list label. The SortedDictionary orders the labels
        /// by ascending wavelength and ContainsKey drops repeats, so several values at one
        /// wavelength give a single entry.
        /// </summary>
        private SortedDictionary<double, string> GetWavelengthDictionary()
        {
            SortedDictionary<double, string> info = new SortedDictionary<double, string>();

            foreach (ThresholdValue threshold in waveLengthDependentThresholds)
            {
                // Multiplying by 10^9 turns the stored value into nanometres for display. The same
                // expression is rebuilt in SetThresholdAsPerWaveLength to match values against
                // this label text.
                string displayWanelength = (threshold.Wavelength.Value * Math.Pow(10, 9)) + " nm";
                if (!info.ContainsKey(threshold.Wavelength.Value))
                {
                    info.Add(threshold.Wavelength.Value, displayWanelength);
                }
            }
            return info;
        }

        /// <summary>
        /// Clears and refills the list with the labels in ascending wavelength order.
        /// </summary>
        private void FillWavelengthListBox()
        {
            var wavelengths = GetWavelengthDictionary();
            lstBoxWavelength.Items.Clear();
            foreach (KeyValuePair<double, string> wl in wavelengths)
            {
                lstBoxWavelength.Items.Add(wl.Value);
            }
        }

        private void lstBoxWavelength_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetThresholdAsPerWaveLength(sender);
        }

        /// <summary>
        /// Rebuilds both grids from the current list selection. Each selected wavelength adds three
        /// rows: maximum link loss, minimum link loss and attenuation. Eight any-wavelength rows
        /// are added once per call, so selecting two wavelengths gives six rows in the upper grid
        /// and eight in the lower one.
        /// </summary>
        private void SetThresholdAsPerWaveLength(object sender)
        {
            // With nothing selected the method returns and the grids keep their previous rows.
            if (((ListBox)sender).SelectedItem != null)
            {
                // Both collections are cleared before refilling; without this, rows from earlier
                // selections would accumulate.
                wavelengthIndependentThresholds.Clear();
                wavelengthDependentThresholds.Clear();
                // The list allows multi-selection, so several wavelengths share one generic title,
                // while a single one shows its own label.
                if (((ListBox)sender).SelectedItems.Count > 1)
                {
                    gbThresholdsByWavelength.Text = string.Format(Resource.ThresholdGridTitle, Resource.Selected_Wavelengths);
                }
                else
                {
                    gbThresholdsByWavelength.Text = string.Format(Resource.ThresholdGridTitle, ((ListBox)sender).SelectedItem);
                }

                for (int i = 0; i < ((ListBox)sender).SelectedItems.Count; i++)
                {
                    string strWavelength = ((ListBox)sender).SelectedItems[i].ToString();
                    // Strips the unit and divides by 10^9 to get back to the stored scale for
                    // placeholder rows. Parsing and the label's number formatting both use the
                    // current culture.
                    double selWavelength = Convert.ToDouble(strWavelength.Replace(" nm", "")) / Math.Pow(10, 9);

                    //1. Maximum link loss
                    List<ThresholdValue> foundElementsMaxLLByWavelength =
                        waveLengthDependentThresholds.Where(threshold =>
                                                                threshold.Kind == ValueKind.LinkLoss &&
                                                                ((threshold.Wavelength.Value * Math.Pow(10, 9)) + " nm") ==
                                                                strWavelength).ToList();
                    // Lookup compares the rebuilt label strings, not the doubles. Only the first
                    // match is used, and a missing kind still gets a row with NaN and an unticked
                    // box, so every wavelength shows the same three rows.
                    if (foundElementsMaxLLByWavelength.Count > 0)
                    {
                        AddMaximumLinkLossThresholdItem((double)foundElementsMaxLLByWavelength[0].Wavelength,
                                                        foundElementsMaxLLByWavelength[0].Fail,
                                                        foundElementsMaxLLByWavelength[0].IsEnabled);
                    }
                    else
                    {
                        AddMaximumLinkLossThresholdItem(selWavelength, double.NaN, false);
                    }

                    //2. Minimum link loss
                    List<ThresholdValue> foundElementsMinLLByWavelength =
                        waveLengthDependentThresholds.Where(threshold =>
                                                                threshold.Kind == ValueKind.MinLinkLoss &&
                                                                ((threshold.Wavelength.Value * Math.Pow(10, 9)) + " nm") ==
                                                                strWavelength).ToList();
                    if (foundElementsMinLLByWavelength.Count > 0)
                    {
                        AddMinLinkLossThresholdItem((double)foundElementsMinLLByWavelength[0].Wavelength,
                                                    foundElementsMinLLByWavelength[0].Fail,
                                                    foundElementsMinLLByWavelength[0].IsEnabled);
                    }
                    else
                    {
                        AddMinLinkLossThresholdItem(selWavelength, double.NaN, false);
                    }

                    //3. Fiber attenuation
                    List<ThresholdValue> foundElementsFiberAttByWavelength =
                        waveLengthDependentThresholds.Where(threshold =>
                                                                threshold.Kind == ValueKind.Attenuation &&
                                                                ((threshold.Wavelength.Value * Math.Pow(10, 9)) + " nm") ==
                                                                strWavelength).ToList();
                    if (foundElementsFiberAttByWavelength.Count > 0)
                    {
                        AddAttenuationThresholdItem((double)foundElementsFiberAttByWavelength[0].Wavelength,
                                                    foundElementsFiberAttByWavelength[0].Fail,
                                                    foundElementsFiberAttByWavelength[0].IsEnabled);
                    }
                    else
                    {
                        AddAttenuationThresholdItem(selWavelength, double.NaN, false);
                    }
                }

                //4.Maximum link length
                List<ThresholdValue> foundElementsMaxLLBySpan =
                        waveLengthInDependentThresholds.Where(threshold =>
                                                            threshold.Kind == ValueKind.LinkLength).ToList();
                if (foundElementsMaxLLBySpan.Count > 0)
                {
                    AddLinkLengthThresholdItem(foundElementsMaxLLBySpan[0].Fail,
                                               foundElementsMaxLLBySpan[0].IsEnabled);
                }
                else
                {
                    AddLinkLengthThresholdItem(double.NaN, false);
                }

                //5. Minimum link ORL
                List<ThresholdValue> foundElementsMinLinkORLBySpan =
                        waveLengthInDependentThresholds.Where(threshold =>
                                                            threshold.Kind == ValueKind.LinkOrl).ToList();
                if (foundElementsMinLinkORLBySpan.Count > 0)
                {
                    AddLinkOrlThresholdItem(foundElementsMinLinkORLBySpan[0].Fail, foundElementsMinLinkORLBySpan[0].IsEnabled);
                }
                else
                {
                    AddLinkOrlThresholdItem(double.NaN, false);
                }

                //6. Dynamic splice loss
                List<ThresholdValue> foundElementsDynamicSpliceLossBySpan =
                        waveLengthInDependentThresholds.Where(threshold =>
                                                            threshold.Kind == ValueKind.DynamicSpliceLoss).ToList();
                if (foundElementsDynamicSpliceLossBySpan.Count > 0)
                {
                    AddDynamicSpliceLossThresholdItem(foundElementsDynamicSpliceLossBySpan[0].Fail, foundElementsDynamicSpliceLossBySpan[0].IsEnabled);
                }
                else
                {
                    AddDynamicSpliceLossThresholdItem(double.NaN, false);
                }

                //7. Connector cord
                List<ThresholdValue> foundElementsConnectorCordBySpan =
                        waveLengthInDependentThresholds.Where(threshold =>
                                                            threshold.Kind == ValueKind.ConnectorGrade).ToList();
                if (foundElementsConnectorCordBySpan.Count > 0)
                {
                    AddConnectorLossThresholdItem(foundElementsConnectorCordBySpan[0].Fail, foundElementsConnectorCordBySpan[0].IsEnabled, Resource.ConnectorLoss);
                }
                else
                {
                    AddConnectorLossThresholdItem(double.NaN, false, Resource.ConnectorLoss);
                }

                //8. Jumper cord
                List<ThresholdValue> foundElementsJumperCordBySpan =
                        waveLengthInDependentThresholds.Where(threshold =>
                                                            threshold.Kind == ValueKind.JumperGrade).ToList();
                // Jumper grade feeds two rows, first and last connector, which share one value and
                // one tick state; without a match both show NaN unticked.
                double grade = double.NaN;
                bool check = false;
                if (foundElementsJumperCordBySpan.Count > 0)
                {
                    grade = foundElementsJumperCordBySpan[0].Fail;
                    check = foundElementsJumperCordBySpan[0].IsEnabled;
                }
                AddConnectorLossThresholdItem(grade, check, Resource.Connector_First);
                AddConnectorLossThresholdItem(grade, check, Resource.Connector_Last);

                //9. Three Cord (Ref to Ref Grade)
                List<ThresholdValue> found3CordLoss =
                        waveLengthInDependentThresholds.Where(threshold =>
                                                            threshold.Kind == ValueKind.ThreeCordLoss).ToList();
                // Three-cord grade defaults to NaN and unticked when the standard has no such
                // value.
                double refrefcord = double.NaN;
                bool checkrefref = false;
                if (found3CordLoss.Count > 0)
                {
                    refrefcord = found3CordLoss[0].Fail;
                    checkrefref = found3CordLoss[0].IsEnabled;
                }
                AddConnectorLossRefToRefThresholdItem(refrefcord, checkrefref);

                //10. Dynamic link loss offset
                List<ThresholdValue> foundElementsMinLLOffsetBySpan =
                        waveLengthInDependentThresholds.Where(threshold =>
                                                            threshold.Kind == ValueKind.DynamicLinkLossOffset).ToList();
                if (foundElementsMinLLOffsetBySpan.Count > 0)
                {
                    AddDynamicLinkLossOffsetThresholdItem(foundElementsMinLLOffsetBySpan[0].Fail, foundElementsMinLLOffsetBySpan[0].IsEnabled);
                }
                else
                {
                    AddDynamicLinkLossOffsetThresholdItem(double.NaN, false);
                }

                // The wavelength grid is told to show several wavelengths, since its rows can span
                // more than one.
                thresholdGridWavelengthDependent.DisplayMultipleWavelength = true;
                // Assign the rows before measuring: the width helpers read the grid's
                // ThresholdItems and return zero while it is null.
                thresholdGridWavelengthDependent.ThresholdItems = wavelengthDependentThresholds;
                int width = GetThresholdsItemsWidthForWavelengthDependent();
                thresholdGridWavelengthDependent.SetColumnWidth(0, width);

                thresholdGridWavelengthIndependent.ThresholdItems = wavelengthIndependentThresholds;
                width = GetThresholdsItemsWidthForWavelengthIndependent();
                thresholdGridWavelengthIndependent.SetColumnWidth(0, width);
            }
        }

        /// <summary>
        /// Builds one per-wavelength row. The trailing numbers of RangeField follow the order named
        /// by the min, max and value locals in AddConnectorLossThresholdItem, here 0 to 50 with 1,
        /// shown with two digits in dB.
        /// </summary>
        private void AddMinLinkLossThresholdItem(double wavelength, double displayValue, bool isApplicable)
        {
            string factorUnit = "dB";

            var minLinkLossField = new RangeField(Resource.MinimumLinkLoss, displayValue, factorUnit, (ushort)2, 0, 50, 1);
            // The IsApply field is the row's check box, carrying the enabled flag of the stored
            // value or false for a placeholder.
            Field minLinkLossCheckBox = new Field("IsApply", isApplicable, true);
            ThresholdItem tholdItem = new ThresholdItem(Resource.MinimumLinkLoss,
                                                        Resource.Custom_File,
                                                        minLinkLossCheckBox,
                                                        minLinkLossField,
                                                        null,
                                                        wavelength);
            wavelengthDependentThresholds.Add(tholdItem);
        }

        /// <summary>
        /// Any-wavelength row for minimum link ORL in dB, range 0 to 60 with 50 as the last number.
        /// </summary>
        private void AddLinkOrlThresholdItem(double displayValue, bool isApplicable)
        {
            string factorUnit = "dB";

            var minLinkOrlField = new RangeField(Resource.MINIMUM_LINK_ORL, displayValue, factorUnit, (ushort)2, 0, 60, 50);
            Field minLinkOrlCheckBox = new Field("IsApply", isApplicable, true);
            ThresholdItem tholdItem = new ThresholdItem(Resource.MINIMUM_LINK_ORL,
                                                        Resource.Custom_File,
                                                        minLinkOrlCheckBox,
                                                        minLinkOrlField);
            wavelengthIndependentThresholds.Add(tholdItem);
        }

        /// <summary>
        /// Any-wavelength splice loss row in dB, range -5 to 5 with 0.
        /// </summary>
        private void AddDynamicSpliceLossThresholdItem(double displayValue, bool isApplicable)
        {
            var dynamicSpliceLossField = new RangeField(Resource.SpliceLoss, displayValue, "dB", (ushort)2, -5, 5, 0);
            ThresholdItem tholdItem = new ThresholdItem(Resource.SpliceLoss,
                                                        Resource.Custom_File,
                                                        new Field("IsApply", isApplicable, true),
                                                        dynamicSpliceLossField);
            wavelengthIndependentThresholds.Add(tholdItem);
        }

        /// <summary>
        /// Builds the link length row in the user's distance unit. Each number goes through the
        /// formatter and is parsed back, so the value, the range ends (formatted from 0 and 300000)
        /// and the last number (formatted from 10000) all share one unit.
        /// </summary>
        private void AddLinkLengthThresholdItem(double displayValue, bool isApplicable)
        {
            double maxLinkLengthValue = displayValue;

            OltsFormatter pmFormatter = OltsFormatter.CurrentFormatter;

            double maxValue = Convert.ToDouble(pmFormatter.FormatDistance(10000,false));
            // Digit count comes from the raw value and the current formatter, so it follows the
            // same unit as the displayed number.
            ushort significantDigit = OltsFileProcessing.GetSignificantDigitForLinkLength(displayValue, pmFormatter);
            // NaN is kept as is rather than formatted, so a missing link length stays an empty NaN
            // field.
            if (!Double.IsNaN(displayValue))
            {
                maxLinkLengthValue = Convert.ToDouble(pmFormatter.FormatDistance(displayValue,false));
            }
            Field maxLinklengthCheckBox = new Field("IsApply", isApplicable, true);
            // The unit label is read from the application settings so it matches the unit the
            // formatter produced.
            var maxLinkLengthField = new RangeField(Resource.MaximumLinkLength, maxLinkLengthValue,
                                                    ServiceRepository.ApplicationSetting.DistanceUnit.ToString(), significantDigit,
                                                    Convert.ToDouble(pmFormatter.FormatDistance(0,false)),
                                                    Convert.ToDouble(pmFormatter.FormatDistance(300000,false)), maxValue);
            ThresholdItem tholdItem = new ThresholdItem(Resource.MaximumLinkLength,
                                                        Resource.Custom_File,
                                                        maxLinklengthCheckBox,
                                                        maxLinkLengthField);
            wavelengthIndependentThresholds.Add(tholdItem);
        }
        /// <summary>
        /// Three-cord grade row, same -5 to 5 dB range with 0 as the splice and connector rows.
        /// </summary>
        private void AddConnectorLossRefToRefThresholdItem(double displayValue, bool isApplicable)
        {
            var refrefField = new RangeField(Resource.ThreeCordRefToRefGrade, displayValue, "dB", (ushort)2, -5, 5, 0);
            ThresholdItem tholdItem = new ThresholdItem(Resource.ThreeCordRefToRefGrade,
                                                        Resource.Custom_File,
                                                        new Field("IsApply", isApplicable, true),
                                                        refrefField);
            wavelengthIndependentThresholds.Add(tholdItem);
        }
        /// <summary>
        /// Dynamic link loss offset row, same -5 to 5 dB range with 0.
        /// </summary>
        private void AddDynamicLinkLossOffsetThresholdItem(double displayValue, bool isApplicable)
        {
            var dynamicLinkLossOffset = new RangeField(Resource.DynamicLinkLoss, displayValue, "dB", (ushort)2, -5, 5, 0);
            ThresholdItem tholdItem = new ThresholdItem(Resource.DynamicLinkLoss,
                                                        Resource.Custom_File,
                                                        new Field("IsApply", isApplicable, true),
                                                        dynamicLinkLossOffset);
            wavelengthIndependentThresholds.Add(tholdItem);
        }

        /// <summary>
        /// Per-wavelength maximum link loss row, 0 to 50 dB with 1, tagged with its wavelength like
        /// the other two per-wavelength rows.
        /// </summary>
        private void AddMaximumLinkLossThresholdItem(double wavelength, double displayValue, bool isApplicable)
        {
            string factorUnit = "dB";

            var maxLinkLossField = new RangeField(Resource.MaximumLinkLoss, displayValue, factorUnit, (ushort)2, 0, 50, 1);
            Field maxLinkLossCheckBox = new Field("IsApply", isApplicable, true);
            ThresholdItem tholdItem = new ThresholdItem(Resource.MaximumLinkLoss,
                                                        Resource.Custom_File,
                                                        maxLinkLossCheckBox,
                                                        maxLinkLossField, null,
                                                        wavelength);
            wavelengthDependentThresholds.Add(tholdItem);
        }

        /// <summary>
        /// Attenuation row in dB/km with three digits, range 0 to 5 with 0.4.
        /// </summary>
        private void AddAttenuationThresholdItem(double wavelength, double displayValue, bool isApplicable)
        {
            double fiberAttnValue = 0.4;

            // The stored value is per metre; times 1000 gives dB/km, so 0.00035 becomes 0.35. NaN
            // stays NaN.
            var attnField = new RangeField(Resource.FiberAttenuation, (displayValue * 1000), "dB/km", (ushort)3,
                                           0.0, 5, fiberAttnValue);
            Field attnCheckBox = new Field("IsApply", isApplicable, true);
            ThresholdItem tholdItem = new ThresholdItem(Resource.FiberAttenuation,
                                                        Resource.Custom_File,
                                                        attnCheckBox,
                                                        attnField,
                                                        null,
                                                        wavelength);
            wavelengthDependentThresholds.Add(tholdItem);
        }

        /// <summary>
        /// Shared by the connector, first-connector and last-connector rows, which differ only in
        /// the label passed as fieldName.
        /// </summary>
        private void AddConnectorLossThresholdItem(double displayValue, bool isApplicable, string fieldName)
        {
            double spliceLossValue = 0.0;
            double spliceLossMinValue = -5;
            double spliceLossMaxValue = 5;
            var spliceLossField = new RangeField(fieldName, displayValue, "dB", (ushort)2, spliceLossMinValue,
                                                 spliceLossMaxValue, spliceLossValue);
            Field spliceLossCheckBox = new Field("IsApply", isApplicable, true);
            ThresholdItem tholdItem = new ThresholdItem(fieldName,
                                                        Resource.Custom_File,
                                                        spliceLossCheckBox,
                                                        spliceLossField);
            wavelengthIndependentThresholds.Add(tholdItem);
        }

        /// <summary>
        /// Gives the column width as the widest measured label scaled by the DPI factor, plus 40 px
        /// of padding.
        /// </summary>
        private int GetThresholdsItemsWidthForWavelengthDependent()
        {
            // Measures labels with the grid's own Graphics. For example, a label 100 px wide at a
            // DPI factor of 1.25 gives 125 + 40 = 165, and the widest row wins. With no rows the
            // width is 0.
            Graphics graphics = thresholdGridWavelengthDependent.CreateGraphics();
            int width = 0;
            string maximumString = string.Empty;
            if (thresholdGridWavelengthDependent.ThresholdItems != null)
            {
                foreach (ThresholdItem thresholdItem in thresholdGridWavelengthDependent.ThresholdItems)
                {
                    // Only the three known labels are matched. Any other name re-measures the
                    // previous row's string, or the empty string on the first row.
                    if (thresholdItem.Name == Resource.MaximumLinkLoss)
                    {
                        maximumString = Resource.MaximumLinkLoss;
                    }
                    else if (thresholdItem.Name == Resource.FiberAttenuation)
                    {
                        maximumString = Resource.FiberAttenuation;
                    }
                    else if (thresholdItem.Name == Resource.MinimumLinkLoss)
                    {
                        maximumString = Resource.MinimumLinkLoss;
                    }
                    if (thresholdGridWavelengthDependent != null)
                    {
                        width = Math.Max(width, (int)(graphics.MeasureString(maximumString, this.Font).Width * DpiSetter.DpiFactor) + (2 * 20));
                    }
                }
            }
            graphics.Dispose();
            return width;
        }

        /// <summary>
        /// Same scaling as the dependent grid, over the independent row labels, keeping the widest.
        /// </summary>
        private int GetThresholdsItemsWidthForWavelengthIndependent()
        {
            // Same measuring, but on the any-wavelength grid and its own row labels.
            Graphics graphics = thresholdGridWavelengthIndependent.CreateGraphics();
            int width = 0;
            string maximumString = string.Empty;
            if (thresholdGridWavelengthIndependent.ThresholdItems != null)
            {
                foreach (ThresholdItem thresholdItem in thresholdGridWavelengthIndependent.ThresholdItems)
                {
                    // The three-cord row's label is not matched here, so that row re-measures the
                    // string left by the row before it: the last-connector label in the order
                    // SetThresholdAsPerWaveLength adds rows.
                    if (thresholdItem.Name == Resource.ConnectorLoss)
                    {
                        maximumString = Resource.ConnectorLoss;
                    }
                    else if (thresholdItem.Name == Resource.SpliceLoss)
                    {
                        maximumString = Resource.SpliceLoss;
                    }
                    else if (thresholdItem.Name == Resource.Connector_First)
                    {
                        maximumString = Resource.Connector_First;
                    }
                    else if (thresholdItem.Name == Resource.Connector_Last)
                    {
                        maximumString = Resource.Connector_Last;
                    }
                    else if (thresholdItem.Name == Resource.MINIMUM_LINK_ORL)
                    {
                        maximumString = Resource.MINIMUM_LINK_ORL;
                    }
                    else if (thresholdItem.Name == Resource.MaximumLinkLength)
                    {
                        maximumString = Resource.MaximumLinkLength;
                    }
                    else if (thresholdItem.Name == Resource.DynamicLinkLoss)
                    {
                        maximumString = Resource.DynamicLinkLoss;
                    }

                    if (thresholdGridWavelengthIndependent != null)
                    {
                        width = Math.Max(width, (int)(graphics.MeasureString(maximumString, this.Font).Width * DpiSetter.DpiFactor) + (2 * 20));
                    }
                }
            }
            graphics.Dispose();
            return width;
        }

        private void cbFiberType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Works only because every combo item is an exact FiberTypes member name added by
            // FillComboBox.
            var fiberType =
                (FiberTypes)Enum.Parse(typeof(FiberTypes), cbFiberType.Text);
            // A value belongs to the chosen type when it shares any bit with it, so values marked
            // for a whole group also appear under each member type.
            waveLengthInDependentThresholds =
                    standard.Values.Where(row => row.Wavelength.IsAny() && (row.FiberTypes & fiberType) != 0).ToList();
            waveLengthDependentThresholds =
                standard.Values.Where(row => !row.Wavelength.IsAny() && (row.FiberTypes & fiberType) != 0).ToList();
            // The list is refilled before the selection handler is attached below.
            FillWavelengthListBox();
            // Remove then add, so the handler is attached exactly once however often the fiber
            // type changes. InitializeComponent does not wire it, so list selections before the
            // first fiber type choice do nothing.
            lstBoxWavelength.SelectedIndexChanged -= lstBoxWavelength_SelectedIndexChanged;
            lstBoxWavelength.SelectedIndexChanged += lstBoxWavelength_SelectedIndexChanged;
            // Selecting the first wavelength raises the handler and rebuilds both grids. With no
            // wavelength-specific values the list is empty, the handler does not run, and neither
            // grid is rebuilt.
            if (lstBoxWavelength.Items.Count > 0)
            {
                lstBoxWavelength.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Standard form disposal: the designer container is released before the base form.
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
        /// Designer layout. The grids start editable, with an "Out of Range" message that the
        /// constructor later replaces. The list box allows extended multi-selection, which makes
        /// the several-wavelength title and rows reachable. Only the combo box and Load handlers
        /// are wired here; the list box handler is attached later by the fiber-type handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ThresholdsDetailsDialog));
            ThresholdItemCollection independentDefaultCollection = new ThresholdItemCollection();
            ThresholdItemCollection dependentDefaultCollection = new ThresholdItemCollection();
            this.lblSeletedStandard = new Label();
            this.pnlTopRight = new Panel();
            this.lblStandardThresholdDetails = new Label();
            this.pnlTop = new Panel();
            this.btnOK = new Button();
            this.groupBox1 = new GroupBox();
            this.lblFiberType = new Label();
            this.cbFiberType = new ComboBox();
            this.chkDynamic = new CheckBox();
            this.gbWavelength = new GroupBox();
            this.lstBoxWavelength = new ListBox();
            this.pnlWavelengthIndependent = new Panel();
            this.gbThresholdsWithoutWavelength = new GroupBox();
            this.thresholdGridWavelengthIndependent = new ThresholdGrid();
            this.pnlWavelengthDependent = new Panel();
            this.gbThresholdsByWavelength = new GroupBox();
            this.thresholdGridWavelengthDependent = new ThresholdGrid();
            this.chkFixed = new CheckBox();
            this.pnlTopRight.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWavelength.SuspendLayout();
            this.pnlWavelengthIndependent.SuspendLayout();
            this.gbThresholdsWithoutWavelength.SuspendLayout();
            this.pnlWavelengthDependent.SuspendLayout();
            this.gbThresholdsByWavelength.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSeletedStandard
            // 
            resources.ApplyResources(this.lblSeletedStandard, "lblSeletedStandard");
            this.lblSeletedStandard.Name = "lblSeletedStandard";
            // 
            // pnlTopRight
            // 
            resources.ApplyResources(this.pnlTopRight, "pnlTopRight");
            this.pnlTopRight.BackColor = Color.LightSteelBlue;
            this.pnlTopRight.Controls.Add(this.lblSeletedStandard);
            this.pnlTopRight.Controls.Add(this.lblStandardThresholdDetails);
            this.pnlTopRight.Name = "pnlTopRight";
            // 
            // lblStandardThresholdDetails
            // 
            resources.ApplyResources(this.lblStandardThresholdDetails, "lblStandardThresholdDetails");
            this.lblStandardThresholdDetails.Name = "lblStandardThresholdDetails";
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.btnOK);
            this.pnlTop.Controls.Add(this.groupBox1);
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Name = "pnlTop";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblFiberType);
            this.groupBox1.Controls.Add(this.cbFiberType);
            this.groupBox1.Controls.Add(this.chkDynamic);
            this.groupBox1.Controls.Add(this.gbWavelength);
            this.groupBox1.Controls.Add(this.pnlWavelengthIndependent);
            this.groupBox1.Controls.Add(this.pnlWavelengthDependent);
            this.groupBox1.Controls.Add(this.chkFixed);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblFiberType
            // 
            resources.ApplyResources(this.lblFiberType, "lblFiberType");
            this.lblFiberType.Name = "lblFiberType";
            // 
            // cbFiberType
            // 
            resources.ApplyResources(this.cbFiberType, "cbFiberType");
            this.cbFiberType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFiberType.FormattingEnabled = true;
            this.cbFiberType.Name = "cbFiberType";
            this.cbFiberType.SelectedIndexChanged += new EventHandler(this.cbFiberType_SelectedIndexChanged);
            // 
            // chkDynamic
            // 
            resources.ApplyResources(this.chkDynamic, "chkDynamic");
            this.chkDynamic.Name = "chkDynamic";
            this.chkDynamic.UseVisualStyleBackColor = true;
            // 
            // gbWavelength
            // 
            resources.ApplyResources(this.gbWavelength, "gbWavelength");
            this.gbWavelength.Controls.Add(this.lstBoxWavelength);
            this.gbWavelength.Name = "gbWavelength";
            this.gbWavelength.TabStop = false;
            // 
            // lstBoxWavelength
            // 
            resources.ApplyResources(this.lstBoxWavelength, "lstBoxWavelength");
            this.lstBoxWavelength.Cursor = Cursors.Default;
            this.lstBoxWavelength.Name = "lstBoxWavelength";
            this.lstBoxWavelength.SelectionMode = SelectionMode.MultiExtended;
            // 
            // pnlWavelengthIndependent
            // 
            resources.ApplyResources(this.pnlWavelengthIndependent, "pnlWavelengthIndependent");
            this.pnlWavelengthIndependent.Controls.Add(this.gbThresholdsWithoutWavelength);
            this.pnlWavelengthIndependent.Name = "pnlWavelengthIndependent";
            // 
            // gbThresholdsWithoutWavelength
            // 
            resources.ApplyResources(this.gbThresholdsWithoutWavelength, "gbThresholdsWithoutWavelength");
            this.gbThresholdsWithoutWavelength.Controls.Add(this.thresholdGridWavelengthIndependent);
            this.gbThresholdsWithoutWavelength.Name = "gbThresholdsWithoutWavelength";
            this.gbThresholdsWithoutWavelength.TabStop = false;
            // 
            // thresholdGridWavelengthIndependent
            // 
            resources.ApplyResources(this.thresholdGridWavelengthIndependent, "thresholdGridWavelengthIndependent");
            this.thresholdGridWavelengthIndependent.AllowEdit = true;
            this.thresholdGridWavelengthIndependent.DefaultWavelengthThresholdCollection = independentDefaultCollection;
            this.thresholdGridWavelengthIndependent.DisplayMultipleWavelength = false;
            this.thresholdGridWavelengthIndependent.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.thresholdGridWavelengthIndependent.EnableAddButton = false;
            this.thresholdGridWavelengthIndependent.EnableRemoveButton = false;
            this.thresholdGridWavelengthIndependent.FixedWavelengths = ((List<double>)(resources.GetObject("thresholdGridWavelengthIndependent.FixedWavelengths")));
            this.thresholdGridWavelengthIndependent.IsReadOnly = false;
            this.thresholdGridWavelengthIndependent.MaximumWavelength = 0D;
            this.thresholdGridWavelengthIndependent.MinimumWavelength = 0D;
            this.thresholdGridWavelengthIndependent.Name = "thresholdGridWavelengthIndependent";
            this.thresholdGridWavelengthIndependent.OutOfRangeMessage = "Out of Range";
            this.thresholdGridWavelengthIndependent.ShowAddButton = false;
            this.thresholdGridWavelengthIndependent.ShouldShowDefaultSettingButton = false;
            this.thresholdGridWavelengthIndependent.ShowRemoveButton = false;
            this.thresholdGridWavelengthIndependent.ShowSortedList = false;
            this.thresholdGridWavelengthIndependent.ShowWarningColumn = false;
            this.thresholdGridWavelengthIndependent.SortedListWidth = 0;
            this.thresholdGridWavelengthIndependent.ThresholdGridGroupBoxTitle = "Threshold for                                                                                                                                         ";
            this.thresholdGridWavelengthIndependent.ThresholdItems = null;
            this.thresholdGridWavelengthIndependent.WavelengthUnit = "";
            // 
            // pnlWavelengthDependent
            // 
            resources.ApplyResources(this.pnlWavelengthDependent, "pnlWavelengthDependent");
            this.pnlWavelengthDependent.Controls.Add(this.gbThresholdsByWavelength);
            this.pnlWavelengthDependent.Name = "pnlWavelengthDependent";
            // 
            // gbThresholdsByWavelength
            // 
            resources.ApplyResources(this.gbThresholdsByWavelength, "gbThresholdsByWavelength");
            this.gbThresholdsByWavelength.Controls.Add(this.thresholdGridWavelengthDependent);
            this.gbThresholdsByWavelength.Name = "gbThresholdsByWavelength";
            this.gbThresholdsByWavelength.TabStop = false;
            // 
            // thresholdGridWavelengthDependent
            // 
            resources.ApplyResources(this.thresholdGridWavelengthDependent, "thresholdGridWavelengthDependent");
            this.thresholdGridWavelengthDependent.AllowEdit = true;
            this.thresholdGridWavelengthDependent.DefaultWavelengthThresholdCollection = dependentDefaultCollection;
            this.thresholdGridWavelengthDependent.DisplayMultipleWavelength = false;
            this.thresholdGridWavelengthDependent.EditNotAllowedMessage = "Edit operation is not Allowed";
            this.thresholdGridWavelengthDependent.EnableAddButton = false;
            this.thresholdGridWavelengthDependent.EnableRemoveButton = false;
            this.thresholdGridWavelengthDependent.FixedWavelengths = ((List<double>)(resources.GetObject("thresholdGridWavelengthDependent.FixedWavelengths")));
            this.thresholdGridWavelengthDependent.IsReadOnly = false;
            this.thresholdGridWavelengthDependent.MaximumWavelength = 0D;
            this.thresholdGridWavelengthDependent.MinimumWavelength = 0D;
            this.thresholdGridWavelengthDependent.Name = "thresholdGridWavelengthDependent";
            this.thresholdGridWavelengthDependent.OutOfRangeMessage = "Out of Range";
            this.thresholdGridWavelengthDependent.ShowAddButton = false;
            this.thresholdGridWavelengthDependent.ShouldShowDefaultSettingButton = false;
            this.thresholdGridWavelengthDependent.ShowRemoveButton = false;
            this.thresholdGridWavelengthDependent.ShowSortedList = false;
            this.thresholdGridWavelengthDependent.ShowWarningColumn = false;
            this.thresholdGridWavelengthDependent.SortedListWidth = 0;
            this.thresholdGridWavelengthDependent.ThresholdGridGroupBoxTitle = "Threshold for                                                                                                                                         ";
            this.thresholdGridWavelengthDependent.ThresholdItems = null;
            this.thresholdGridWavelengthDependent.WavelengthUnit = "";
            // 
            // chkFixed
            // 
            resources.ApplyResources(this.chkFixed, "chkFixed");
            this.chkFixed.Name = "chkFixed";
            this.chkFixed.UseVisualStyleBackColor = true;
            // 
            // ThresholdsDetailsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.pnlTop);
            this.Name = "ThresholdsDetailsDialog";
            this.Load += new EventHandler(this.ThresholdsDetailsDialog_Load);
            this.pnlTopRight.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWavelength.ResumeLayout(false);
            this.pnlWavelengthIndependent.ResumeLayout(false);
            this.gbThresholdsWithoutWavelength.ResumeLayout(false);
            this.pnlWavelengthDependent.ResumeLayout(false);
            this.gbThresholdsByWavelength.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
