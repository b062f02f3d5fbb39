/*
 * Presents and edits the pass/fail thresholds of the selected loss measurements as a result-window
 * tab page. UpdateTabPage takes the selection. InitTabPage clones every measurement's threshold
 * items, GetWavelengthDictionary splits them into per-wavelength lists and wavelength-free items,
 * and SetThresholdAsPerWaveLength loads the two grids from the wavelengths picked in the sorted
 * list. Grid edits flow through ModifyThresholds into ModifyOltsThresholds or ModifyOpmThresholds,
 * which write back into each measurement, after which UpdateThresholdItems rebuilds the page and
 * RefreshOtherWindows flags sibling pages. The checkboxes, standards dialogs, polarity combo and
 * fiber-layout button follow the same pattern: change every selected measurement, then reload the
 * page from it.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Com.Dorlerex.Models.Opm.Results.ResultParameters;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.OPM;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using StandardInfo = Ralsanex.FastReporter.Common.UI.Controls.StandardInfo;
using Wavelength = Ralsanex.Oltsx.Wavelength;


#endregion

namespace Ralsanex.FastReporter.OltsPlug.UserInterface.Pages
{
	/// <summary>
	/// Implements ITabPage so the result window can find the page by TabPageId and place it by
	/// TabPagePosition; UpdateTabPage is the entry point that loads a new selection.
	/// </summary>
	internal sealed class iOltsThresholdsTabPage : TabPage, ITabPage
	{
		private const int TO_DISPLAY_ACTIVITY_BAR = 5;
		/// <summary>
		/// Static so the static refresh helpers can reach it; every constructor call overwrites it
		/// with the service repository's current instance.
		/// </summary>
		private static IFastReporterServicesProvider fastReporterHaServices;
		/// <summary>
		/// When true, ModifyOltsThresholds skips the min/max link-loss pairing; ModifyThresholds
		/// resets it to false after each edit.
		/// </summary>
		private bool isDefaultButtonClick;
		/// <summary>
		/// Current selection, set by UpdateTabPage; every handler iterates it, and InitTabPage
		/// reads its first entry, so it must hold at least one measurement when the page loads.
		/// </summary>
		private List<IMeasurement> measurements;
		/// <summary>
		/// Items shown in the wavelength-independent grid, rebuilt by SetThresholdAsPerWaveLength
		/// from waveLengthIndependentLinkThresholds on each selection change.
		/// </summary>
		private readonly ThresholdItemCollection dynamicThresholds = new ThresholdItemCollection();
		/// <summary>
		/// Items shown in the wavelength-dependent grid, rebuilt from the per-wavelength lists of
		/// the wavelengths currently selected in the sorted list.
		/// </summary>
		private readonly ThresholdItemCollection fixedThresholds = new ThresholdItemCollection();
		/// <summary>
		/// Flat list of threshold items from all selected measurements; InitTabPage fills it with
		/// clones, so a grid edit reaches a measurement only when ModifyThresholds copies it
		/// across.
		/// </summary>
		private readonly ThresholdItemCollection measurementThresholds = new ThresholdItemCollection();
		/// <summary>
		/// Used for linked-measurement lookup, the standards list and the fixed, dynamic and custom
		/// toggles.
		/// </summary>
		private readonly OltsThresholdOperations thresholdInfo = new OltsThresholdOperations();
		/// <summary>
		/// Separate instance used to build, list and apply predefined standards.
		/// </summary>
		private readonly OltsThresholdOperations thresholdInfoGenerator = new OltsThresholdOperations();
		/// <summary>
		/// Groups measurementThresholds by positive wavelength; items from several measurements at
		/// the same wavelength share one list.
		/// </summary>
		private readonly Dictionary<double, List<ThresholdItem>> waveLengthDependentThresholdsDictionary = new Dictionary<double, List<ThresholdItem>>();
		/// <summary>
		/// Items whose wavelength is null or not positive.
		/// </summary>
		private readonly ThresholdItemCollection waveLengthIndependentLinkThresholds = new ThresholdItemCollection();
		/// <summary>
		/// Distinct ActiveCertification values of the selection: {true}, {false}, both, or empty.
		/// SetPredefinedButtonState and EnabledDisableCustom decide from it.
		/// </summary>
		private HashSet<bool> certificationApplied = new HashSet<bool>();
		/// <summary>
		/// Starts true so the first display loads; UpdateTabPage clears it, and RefreshOtherWindows
		/// sets the same kind of flag on sibling pages.
		/// </summary>
		public bool IsUpdateRequired { get; set; } = true;

		internal iOltsThresholdsTabPage()
		{
			InitializeComponent();
			UseVisualStyleBackColor = true;
			Text = Resource.ThresholdTabName;
			Name = "Thresholds";
			AutoScroll = true;

			// Stored before the grid messages below, which read the feature controller through it.
			fastReporterHaServices = ServiceRepository.FastReporterHaService;
			thresholdGridWavelengthIndependent.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
			thresholdGridWavelengthDependent.OutOfRangeMessage = Resource.Invalid_ThresholdMessage;
			thresholdGridWavelengthIndependent.IsReadOnly = false;
			thresholdGridWavelengthDependent.IsReadOnly = false;
			thresholdGridWavelengthIndependent.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();
			thresholdGridWavelengthDependent.EditNotAllowedMessage = fastReporterHaServices.GetService<FeatureController>().IstrialExpired.ToString();

			// Reads the layout of this page's controls, then writes it back through the DPI
			// settings object.
			var dpiSettings = new DpiSettings();
			dpiSettings.GetControlSettings(this);
			dpiSettings.SetControlSettings(this);
			// Fills the polarity combo once; its entries do not depend on the selection.
			BuildPolarityValueList();
			ToolTip = new ToolTip();
		}

		public ToolTip ToolTip { get; set; }

		/// <summary>
		/// Must match the string passed to GetTabPage when the page refreshes itself after a
		/// standard is applied.
		/// </summary>
		public string TabPageId
		{
			get { return "iOltsThresholdTabPage"; }
		}


		public int TabPagePosition
		{
			get { return 2; }
		}

		/// <summary>
		/// Order matters: InitTabPage rebuilds the data and checkbox states before
		/// EnableDisableGrids reads those states, and UpdateControlVisibility runs last so the
		/// layout follows the final data.
		/// </summary>
		public void UpdateTabPage(List<IMeasurement> selectedMeasurements)
		{
			measurements = selectedMeasurements;
			InitTabPage();
			EnableDisableGrids();
			IsUpdateRequired = false;
			// Runs after EnableDisableGrids so its fixed rows end up disabled even if that call
			// just enabled them.
			UpdateMaxLinkOrlRow();
			UpdateControlVisibility(selectedMeasurements);
		}

		/// <summary>
		/// The list order fixes the combo indices: the unspecified entry first, then the polarity
		/// types.
		/// </summary>
		private void BuildPolarityValueList()
		{
			List<string> polarityList = new List<string> { Ralsanex.FastReporter.Olts.Properties.Resource.Unspecified, Ralsanex.FastReporter.Olts.Properties.Resource.PolarityTypeA, Ralsanex.FastReporter.Olts.Properties.Resource.PolarityTypeB, Ralsanex.FastReporter.Olts.Properties.Resource.PolarityTypeC, Ralsanex.FastReporter.Olts.Properties.Resource.PolarityNorrazoPnP };

			polarityValue.DataSource = polarityList;
		}


		/// <summary>
		/// Rebuilds every cached collection and checkbox state from the current selection; runs on
		/// each UpdateTabPage.
		/// </summary>
		private void InitTabPage()
		{
			// In trial mode with more than one selected measurement both grids become
			// non-editable; otherwise the dependent grid follows the batch-processing setting and
			// the independent grid stays editable.
			if (ServiceRepository.FeatureController.Mode == ProductManagement.FeatureController.Trial && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
			{
				thresholdGridWavelengthDependent.AllowEdit = false;
				thresholdGridWavelengthIndependent.AllowEdit = false;
			}
			else
			{
				thresholdGridWavelengthDependent.AllowEdit = OltsProjectPropertiesSetting.IsBatchProcessingSupported();
				thresholdGridWavelengthIndependent.AllowEdit = true;
			}
			lblMeasurementType.Text = measurements[0] != null ? measurements[0].MeasurementType : null;
			AutoScroll = true;
			waveLengthDependentThresholdsDictionary.Clear();
			waveLengthIndependentLinkThresholds.Clear();
			measurementThresholds.Clear();
			fixedThresholds.Clear();
			dynamicThresholds.Clear();
			// SetCheckedState later maps each of these sets to a checkbox state, and
			// SetPredefinedButtonState reads certificationApplied.
			HashSet<bool> certificationState = new HashSet<bool>();
			HashSet<bool> fixThreshold = new HashSet<bool>();
			HashSet<bool> applyCustom = new HashSet<bool>();
			certificationApplied = new HashSet<bool>();
			foreach (IMeasurement measurement in measurements)
			{
				if (measurement is OltsxMeasurement)
				{
					if (measurement.MeasurementReaderObject is OltsMeasurement oltsMeasurement)
					{
						// A measurement counts as dynamic only when both custom dynamic link loss
						// and active certification are set. When either is off, fixed is forced on.
						// The sets collect one bool per distinct state, so a mixed selection ends up
						// holding both true and false.
						certificationState.Add(oltsMeasurement.TestConfiguration.CustomDynamicLinkLoss && oltsMeasurement.TestConfiguration.ActiveCertification);
						if ((!oltsMeasurement.TestConfiguration.CustomDynamicLinkLoss || !oltsMeasurement.TestConfiguration.ActiveCertification))
						{
							fixThreshold.Add(true);
						}
						else
						{
							fixThreshold.Add(oltsMeasurement.TestConfiguration.CustomFixedLinkLoss);
						}

						applyCustom.Add(oltsMeasurement.TestConfiguration.ApplyCustomThresholds);
						certificationApplied.Add(oltsMeasurement.TestConfiguration.ActiveCertification);
					}
				}
				else if (measurement is OpmLossMeasurement || measurement is OpmLossBidirMeasurement)
				{
					// Power-meter loss measurements are recorded as uncertified, fixed and custom,
					// so mixing them with certified measurements makes the boxes indeterminate.
					certificationState.Add(false);
					fixThreshold.Add(true);
					applyCustom.Add(true);
					certificationApplied.Add(false);
				}
				// Items of every measurement type are collected; cloning keeps grid edits from
				// touching the measurement until ModifyThresholds copies them back.
				foreach (ThresholdItem measurementThreshold in measurement.MeasurementThresholds)
				{
					measurementThresholds.Add(measurementThreshold.Clone());
				}
			}
			// Must run after the clones are collected, because it groups measurementThresholds by
			// wavelength.
			FillWavelengthBox();

			// Detaching before attaching leaves exactly one subscription however many times the
			// page loads.
			sortedList.WavelengthChanged -= SortedList_WavelengthChanged;
			sortedList.WavelengthChanged += SortedList_WavelengthChanged;
			// Selects every wavelength; the grids themselves are filled by
			// SetThresholdAsPerWaveLength through the WavelengthChanged handler.
			sortedList.SelectAll();
			FillPredefinedStandards();
			SetCheckedState(chk_Custom, applyCustom);
			SetCheckedState(chkDynamic, certificationState);
			SetCheckedState(chkFixed, fixThreshold);
			SetPredefinedButtonState(certificationApplied);
			EnabledDisableCustom();
			EnableDisableGrids();
			UpdateMaxLinkOrlRow();
		}

		private void SortedList_WavelengthChanged(object sender, WavelengthChangedEventArgs e)
		{
			SetThresholdAsPerWaveLength();
		}

		private void SetThresholdGridTitleColumnWidth(ThresholdGrid grid)
		{
			// Each row uses DisplayName, falling back to Name when DisplayName is empty; with no
			// items the column gets just the 30-pixel padding.
			int width = 0;
			if (grid.ThresholdItems != null)
				foreach (ThresholdItem th in grid.ThresholdItems)
				{
					int tempWidth = TextRenderer.MeasureText(string.IsNullOrEmpty(th.DisplayName) ? th.Name : th.DisplayName, Font).Width;
					if (tempWidth > width)
						width = tempWidth;
				}
			// The column is as wide as the widest row name, scaled by the DPI factor, plus 30
			// pixels of padding.
			width = (int)(width * DpiSetter.DpiFactor) + 30;
			// For a widest name of 120 pixels and DpiFactor 1.25 the column becomes 150 + 30 = 180
			// pixels.
			grid.SetColumnWidth(0, width);
		}

		/// <summary>
		/// Measures only the six recognized dependent-grid names. An unrecognized name reuses the
		/// last recognized one, or the empty string if none came before. Example: a 100-pixel name
		/// at DpiFactor 1.5 gives 150 plus the resource padding.
		/// </summary>
		private int GetThresholdsItemsWidthForWavelengthDependent()
		{
			using Graphics graphics = thresholdGridWavelengthDependent.CreateGraphics();
			int width = 0;
			string grdItemName = string.Empty;
			// No items gives width 0, which the caller still applies to the column.
			if (thresholdGridWavelengthDependent.ThresholdItems == null) return width;
			foreach (ThresholdItem thItem in thresholdGridWavelengthDependent.ThresholdItems)
			{
				if (thItem.Name == Resource.MaximumLinkLoss)
				{
					grdItemName = Resource.MaximumLinkLoss;
				}
				else if (thItem.Name == Resource.MinimumLinkLoss)
				{
					grdItemName = Resource.MinimumLinkLoss;
				}
				else if (thItem.Name == Resource.FiberAttenuation)
				{
					grdItemName = Resource.FiberAttenuation;
				}
				else if (thItem.Name == Resource.MaximumLoss)
				{
					grdItemName = Resource.MaximumLoss;
				}
				else if (thItem.Name == Resource.MinimumLoss)
				{
					grdItemName = Resource.MinimumLoss;
				}
				else if (thItem.Name == OltsProjectPropertiesSetting.CommonResourceManager.GetString("MaxDynamicLoss"))
				{
					grdItemName = OltsProjectPropertiesSetting.CommonResourceManager.GetString("MaxDynamicLoss");
				}

				if (thresholdGridWavelengthDependent != null)
				{
					// The padding is read from resources for every item, scaled by nothing, and
					// added after the DPI scaling.
					int extraWidth = Convert.ToInt32(Resource.ExtraColumnWidth);
					width = Math.Max(width, (int)(graphics.MeasureString(grdItemName, Font).Width * DpiSetter.DpiFactor) + extraWidth);
				}
			}

			return width;
		}

		/// <summary>
		/// Method to set the state of the checkbox(this is a common method for Certification, Fix Threshold & Apply custom threshold).
		/// </summary>
		/// <param name="checkbox"></param>
		/// <param name="selection"></param>
		private void SetCheckedState(CheckBox checkbox, HashSet<bool> selection)
		{
			// Handlers are detached while the state is set, because a changed Checked value raises
			// CheckedChanged and those handlers would write the state back into every measurement
			// and reload the page.
			chkFixed.CheckedChanged -= chkFixed_CheckedChanged;
			chkDynamic.CheckedChanged -= chkDynamic_CheckedChanged;
			chk_Custom.CheckedChanged -= chk_Custom_CheckedChanged;
			// An empty set, when no measurement matched either type branch, leaves the box
			// unchecked.
			if (selection.Count > 0)
			{
				if (selection.Contains(true) && selection.Contains(false))
				{
					checkbox.CheckState = CheckState.Indeterminate;
				}
				else
				{
					if (selection.Contains(true))
					{
						checkbox.CheckState = CheckState.Checked;
					}
					else
					{
						checkbox.CheckState = CheckState.Unchecked;
					}
				}
			}
			else
			{
				checkbox.CheckState = CheckState.Unchecked;
			}
			chkFixed.CheckedChanged += chkFixed_CheckedChanged;
			chkDynamic.CheckedChanged += chkDynamic_CheckedChanged;
			chk_Custom.CheckedChanged += chk_Custom_CheckedChanged;
		}

		private void SetPredefinedButtonState(HashSet<bool> selection)
		{
			// Enabled only when every measurement agrees certification is active, so the set is
			// exactly {true}; mixed, all-false or empty sets disable the button.
			if (selection.Count == 1)
			{
				if (selection.Contains(true))
				{
					btnSelectStandards.Enabled = true;
					return;
				}
			}
			btnSelectStandards.Enabled = false;
		}

		/// <summary>
		/// Builds the sorted list's source from the distinct positive wavelengths;
		/// GetWavelengthDictionary refills both grouping collections as a side effect.
		/// </summary>
		private void FillWavelengthBox()
		{
			
			SortedDictionary<double, string> wavelengths = GetWavelengthDictionary();
			WavelengthDataTable wavelengthDataTable = new WavelengthDataTable();
			foreach (var wavelength in wavelengths)
				wavelengthDataTable.AddWavelength(wavelength.Key, wavelength.Value);
			sortedList.DataSource = wavelengthDataTable;
		}

		/// <summary>
		/// Items with a positive wavelength go into the list for that wavelength, others into
		/// waveLengthIndependentLinkThresholds. Example: items at 1310, 1550 and 1310 plus one
		/// without wavelength give key 1310 with two items, key 1550 with one, and one independent
		/// item.
		/// </summary>
		private SortedDictionary<double, string> GetWavelengthDictionary()
		{
			// Both are cleared here so a rebuild never appends to the previous grouping.
			waveLengthDependentThresholdsDictionary.Clear();
			waveLengthIndependentLinkThresholds.Clear();
			SortedDictionary<double, string> wavelengths = new SortedDictionary<double, string>();

			foreach (ThresholdItem threshold in measurementThresholds)
			{
				if (threshold.WaveLength != null && threshold.WaveLength > 0)
				{
					// The display text is the value followed by " nm", so 1310 shows as "1310 nm";
					// the appended form uses the current culture.
					string displayName = !threshold.WaveLength.Value.ToString(CultureInfo.InvariantCulture).Contains("nm") ?
						string.Concat(threshold.WaveLength.Value.ToString(), " nm") :
						threshold.WaveLength.Value.ToString(CultureInfo.InvariantCulture);

					//SortedDictionary cannot contain duplicate values, hence checking if the value is already added
					if (!wavelengths.ContainsKey(threshold.WaveLength.Value))
					{
						wavelengths.Add(threshold.WaveLength.Value, displayName);
						waveLengthDependentThresholdsDictionary.Add(threshold.WaveLength.Value, new List<ThresholdItem> { threshold });
					}
					else
					{
						if (waveLengthDependentThresholdsDictionary.ContainsKey(threshold.WaveLength.Value))
						{
							waveLengthDependentThresholdsDictionary[threshold.WaveLength.Value].Add(threshold);
						}
						else
						{
							waveLengthDependentThresholdsDictionary.Add(threshold.WaveLength.Value, new List<ThresholdItem> { threshold });

						}
					}
				}
				else
					waveLengthIndependentLinkThresholds.Add(threshold); //To Assign wavelength independent link thresholds.
			}

			return wavelengths;
		}

		/// <summary>
		/// Repopulates both grids for the wavelengths now selected; runs whenever the sorted list's
		/// selection changes.
		/// </summary>
		private void SetThresholdAsPerWaveLength()
		{
			// With no selection object the grids keep their current items.
			if (sortedList.SelectedItems == null) return;
			thresholdGridWavelengthDependent.SelectedWavelengths = sortedList.SelectedItems;
			dynamicThresholds.Clear();
			fixedThresholds.Clear();
			// The group title describes the selection: an all-wavelengths text, a
			// multiple-selection text, or the single wavelength, so 1550 appears as "1550 nm" in
			// the grid title format.
			if (sortedList.IsAllOptionSelected)
			{
				gbThresholdsByWavelength.Text = Common.Properties.Resources.ThresholdForAllSelected;
			}
			else if (sortedList.SelectedItems.Count > 1)
			{
				gbThresholdsByWavelength.Text = Common.Properties.Resources.ThresholdForSelected;
			}
			else if (sortedList.SelectedItems.Count > 0)
			{
				var selectedWavelength = sortedList.SelectedItems[0];
				gbThresholdsByWavelength.Text = string.Format(Resource.ThresholdGridTitle, selectedWavelength + " nm");
			}

			// Only the six loss and attenuation names pass into the dependent grid; other
			// per-wavelength items stay cached but hidden. Selecting 1310 and 1550 adds the items
			// of both wavelengths.
			foreach (double selectedWavelength in sortedList.SelectedItems)
			{
				foreach (var thresholdItems in waveLengthDependentThresholdsDictionary)
				{
					if (thresholdItems.Key == selectedWavelength)
						foreach (ThresholdItem td in thresholdItems.Value)
						{
							if (td.Name == Resource.MaximumLinkLoss || td.Name == Resource.MinimumLinkLoss || td.Name == Resource.FiberAttenuation || td.Name == Common.Properties.Resources.MaxDynamicLoss || td.Name == Resource.MinimumLoss || td.Name == Resource.MaximumLoss)
							{
								fixedThresholds.Add(td);
							}
						}
				}
			}
			//some threshold needs to add like Minimum and Maximum Link length. As these two should not be wavelength dependent
			foreach (ThresholdItem threshold in waveLengthIndependentLinkThresholds)
			{
				if (threshold.Name == Resource.MaximumLinkLength || threshold.Name == Resource.MinimumLinkLength ||
					threshold.Name == Resource.ConnectorLoss || threshold.Name == Resource.SpliceLoss ||
					threshold.Name == Resource.Connector_First || threshold.Name == Resource.Connector_Last || threshold.Name == Resource.MINIMUM_LINK_ORL)
					dynamicThresholds.Add(threshold);
			}

			// Column widths are recalculated after each assignment because the set of names can
			// change.
			thresholdGridWavelengthDependent.ThresholdItems = fixedThresholds;
			SetThresholdGridTitleColumnWidth(thresholdGridWavelengthDependent);
			thresholdGridWavelengthIndependent.ThresholdItems = dynamicThresholds;
			SetThresholdGridTitleColumnWidth(thresholdGridWavelengthIndependent);

			EnableDisableGrids();
			UpdateMaxLinkOrlRow();
		}

		/// <summary>
		/// Same measuring scheme as the dependent variant, over the seven independent names, with a
		/// fixed 45-pixel padding. Example: 80 pixels at DpiFactor 1.25 gives 100 + 45 = 145.
		/// </summary>
		private int GetThresholdsItemsWidthForWavelengthIndependent()
		{
			using Graphics graphics = thresholdGridWavelengthIndependent.CreateGraphics();
			int width = 0;
			string grdItemName = string.Empty;
			if (thresholdGridWavelengthIndependent.ThresholdItems == null) return width;
			foreach (ThresholdItem thItem in thresholdGridWavelengthIndependent.ThresholdItems)
			{
				if (thItem.Name == Resource.ConnectorLoss)
				{
					grdItemName = Resource.ConnectorLoss;
				}
				else if (thItem.Name == Resource.SpliceLoss)
				{
					grdItemName = Resource.SpliceLoss;
				}
				else if (thItem.Name == Resource.Connector_First)
				{
					grdItemName = Resource.Connector_First;
				}
				else if (thItem.Name == Resource.Connector_Last)
				{
					grdItemName = Resource.Connector_Last;
				}
				else if (thItem.Name == Resource.FiberAttenuation)
				{
					grdItemName = Resource.FiberAttenuation;
				}
				else if (thItem.Name == Resource.MINIMUM_LINK_ORL)
				{
					grdItemName = Resource.MINIMUM_LINK_ORL;
				}
				else if (thItem.Name == Resource.MaximumLinkLength)
				{
					grdItemName = Resource.MaximumLinkLength;
				}

				if (thresholdGridWavelengthIndependent != null)
				{
					width = Math.Max(width, (int)(graphics.MeasureString(grdItemName, Font).Width * DpiSetter.DpiFactor) + 45);
				}
			}

			return width;
		}

		/// <summary>
		/// OPM mode applies when every measurement is a unidirectional OPM loss measurement or
		/// every one is bidirectional; a mix of the two, or any OLTS measurement, keeps the OLTS
		/// layout.
		/// </summary>
		private void UpdateControlVisibility(List<IMeasurement> selectedMeasurements)
		{
			bool isOpmFile = (selectedMeasurements.All(m => m is OpmLossMeasurement) || selectedMeasurements.All(m => m is OpmLossBidirMeasurement));
			// The scroll is reset before moving controls so the Top values below apply to an
			// unscrolled page.
			VerticalScroll.Value = 0;
            chk_Custom.Visible = !isOpmFile;
            chkFixed.Visible = !isOpmFile;
			chkDynamic.Visible = !isOpmFile;
			btnSelectStandards.Visible = !isOpmFile;
			gbStandards.Visible = !isOpmFile;
			pnlWavelengthIndependent.Visible = !isOpmFile;

			polarityValue.Visible = isOpmFile;
			displayLabel.Visible = isOpmFile;
			expectedPolarityGroupBox.Visible = isOpmFile;
			fibersNotEvaluatedValue.Visible = isOpmFile;
			fibersNotEvaluatedGroupBox.Visible = isOpmFile;
			btnSelect.Visible = isOpmFile;

			// In OPM mode the dependent panel sits higher and the default-settings button takes
			// its position from resource values; the polarity label and selection button are
			// brought forward over the group boxes that share their area.
			if (isOpmFile)
			{
				groupBox1.Text = string.Empty;
				pnlWavelengthDependent.Top = 22;
				gbWavelength.Height = 121;
				groupBox1.Height = 180;
				btnDefaultSettings.BringToFront();
				btnDefaultSettings.Top = Resource.defaultSettingsButtonTop;
				btnDefaultSettings.Left = Resource.defaultSettingsButtonLeft;
				displayLabel.BringToFront();
				btnSelect.BringToFront();
				DisplayPolarityValue(selectedMeasurements);
				fibersNotEvaluatedValue.Text = OpmFileProcessing.DisplayFibersNotEvaluatedValue(selectedMeasurements);
			}
			else
			{
				// On the physical platform variant the OLTS layout uses its own taller set of
				// positions.
				if (Ralsanex.FastReporter.HostApplication.PlatformDetectionService.GetInstance().OnPhysicalFtb1V2)
				{
					pnlWavelengthDependent.Top = 80;
					groupBox1.Height = 485;
					btnDefaultSettings.Top = 483;
					btnDefaultSettings.Left = 457;
				}
				else
				{
					pnlWavelengthDependent.Top = 71;
					groupBox1.Height = 380;
					btnDefaultSettings.Top = 386;
					btnDefaultSettings.Left = 371;
				}
				groupBox1.Text = Resource.CustomPassFailThresholdsTitle;
				gbWavelength.Height = 329;
				btnDefaultSettings.BringToFront();
			}
		}

		/// <summary>
		/// With several measurements, distinct polarity texts are joined with "; " in selection
		/// order, so texts P1, P1, P2 give "P1; P2". Reader objects that are not optical
		/// measurements are skipped.
		/// </summary>
		private void DisplayPolarityValue(List<IMeasurement> selectedMeasurements)
		{
			string polarityMarking = string.Empty;
			if (selectedMeasurements.Count > 1)
			{
				foreach (var measurement in selectedMeasurements)
				{
					if (measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
					{
						string polarityValue = OpmFileProcessing.ConvertPolarityToString(((OpmResult)opticalMeasurement.Measurement).OpmResultData.Connectors.ExpectedConnectors.PolarityType);

						// The first text seeds the label without a separator.
						if (string.IsNullOrEmpty(polarityMarking))
						{
							polarityMarking = polarityValue;
							continue;
						}

						if (!polarityMarking.Contains(polarityValue))
						{
							polarityMarking += "; " + polarityValue;
						}
					}
				}
				displayLabel.Text = polarityMarking;
			}
			else
			{

				// For a single selection, a reader object that is not an optical measurement
				// leaves the label unchanged.
				var singleMeasurement = selectedMeasurements[0].MeasurementReaderObject as OpticalMeasurement;
				if (singleMeasurement != null)
				{
					var result = (OpmResult)singleMeasurement.Measurement;
					displayLabel.Text = OpmFileProcessing.ConvertPolarityToString(result.OpmResultData.Connectors.ExpectedConnectors.PolarityType);
				}
			}
		}

		/// <summary>
		/// Row 1 of the independent grid is disabled only when the selection is not a valid ORL
		/// measurement set; row 4 of the dependent grid is disabled on every call.
		/// </summary>
		private void UpdateMaxLinkOrlRow()
		{
			if (!OltsFileProcessing.IsValidOrlMeasurement(measurements))
			{
				thresholdGridWavelengthIndependent.SetRowDisabled(1);
			}
			thresholdGridWavelengthDependent.SetRowDisabled(4);
		}

		/// <summary>
		/// Populates the predefined standards list in the UI.
		/// </summary>
		private void FillPredefinedStandards()
		{
			// Cleared first so a mixed or OPM selection leaves the list empty; configuration names
			// are added only when all measurements are OLTS.
			lstBoxStandards.Items.Clear();
			if (measurements.All(m => m is OltsxMeasurement))
			{
				Dictionary<string, string> standardsDictionary = thresholdInfo.GetConfigurationList(measurements);
				lstBoxStandards.Items.AddRange(standardsDictionary.Values.ToArray());
			}
			else
				return;
		}

		/// <summary>
		/// Rows follow the checkboxes: max and min link loss need fixed checked, fiber attenuation
		/// needs dynamic, link-length rows need either, the ORL row is always enabled, and every
		/// other independent row needs dynamic. An indeterminate box counts as unchecked.
		/// </summary>
		private void EnableDisableGrids()
		{
			chkFixed.CheckedChanged -= chkFixed_CheckedChanged;
			chkDynamic.CheckedChanged -= chkDynamic_CheckedChanged;
			bool isDynamic = chkDynamic.CheckState == CheckState.Checked;
			bool isFixedThreshold = chkFixed.CheckState == CheckState.Checked;
			chkFixed.CheckedChanged += chkFixed_CheckedChanged;
			chkDynamic.CheckedChanged += chkDynamic_CheckedChanged;

			// Grid row indices are the item index plus one, so item 0 maps to row 1.
			for (int i = 0; i < thresholdGridWavelengthDependent.ThresholdItems.Count; i++)
			{
				if (thresholdGridWavelengthDependent.ThresholdItems[i].Name == Resource.MaximumLinkLoss
					|| thresholdGridWavelengthDependent.ThresholdItems[i].Name == Resource.MinimumLinkLoss)
				{
					if (isFixedThreshold)
					{
						thresholdGridWavelengthDependent.SetRowEnabled(i + 1);
					}
					else
					{
						thresholdGridWavelengthDependent.SetRowDisabled(i + 1);
					}
				}
				else if (thresholdGridWavelengthDependent.ThresholdItems[i].Name == Resource.FiberAttenuation)
				{
					if (isDynamic)
					{
						thresholdGridWavelengthDependent.SetRowEnabled(i + 1);
					}
					else
					{
						thresholdGridWavelengthDependent.SetRowDisabled(i + 1);
					}
				}
			}

			for (int i = 0; i < thresholdGridWavelengthIndependent.ThresholdItems.Count; i++)
			{
				if (thresholdGridWavelengthIndependent.ThresholdItems[i].Name == Resource.MaximumLinkLength
					|| thresholdGridWavelengthIndependent.ThresholdItems[i].Name == Resource.MinimumLinkLength)
				{
					if (isFixedThreshold || isDynamic)
					{
						thresholdGridWavelengthIndependent.SetRowEnabled(i + 1);
					}
					else
					{
						thresholdGridWavelengthIndependent.SetRowDisabled(i + 1);
					}
				}
				else if (thresholdGridWavelengthIndependent.ThresholdItems[i].Name == Resource.MINIMUM_LINK_ORL)
				{
					thresholdGridWavelengthIndependent.SetRowEnabled(i + 1);
				}
				else
				{
					if (isDynamic)
					{
						thresholdGridWavelengthIndependent.SetRowEnabled(i + 1);
					}
					else
					{
						thresholdGridWavelengthIndependent.SetRowDisabled(i + 1);
					}
				}
			}
		}

		/// <summary>
		/// Returns the standard keys that every selected measurement has; any measurement with none
		/// empties the result. Example: keys {A, B} and {B, C} give {B}.
		/// </summary>
		private List<string> GetPredefinedStandardList()
		{
			List<string> commonStandards = new List<string>();
			bool firstIteration = true;

			foreach (IMeasurement measurement in measurements)
			{
				Dictionary<string, string> standardsDictionary =
					thresholdInfoGenerator.GetConfigurationList(measurement as OltsxMeasurement);

				if (standardsDictionary == null || standardsDictionary.Count == 0)
				{
					commonStandards.Clear();
					break;
				}

				if (firstIteration)
				{
					commonStandards.AddRange(standardsDictionary.Keys);
				}
				else
				{
					// ToList copies the difference first, so removing from commonStandards does
					// not disturb the enumeration.
					foreach (string s in commonStandards.Except(standardsDictionary.Keys).ToList())
					{
						commonStandards.Remove(s);
					}
				}

				if (firstIteration)
				{
					firstIteration = false;
				}
			}
			return commonStandards;
		}

		/// <summary>
		/// Checks basic-mode rules, builds the standards list, marks those common to all
		/// measurements as applied, and on OK reloads the page from the service's selection.
		/// </summary>
		private void btnEditStandards_Click(object sender, EventArgs e)
		{
			if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
				return;
			var info = new StandardInfoDetails();
			thresholdInfoGenerator.BuildPredefinedStandardsInfo(measurements, info.Standards, info.CommitteeExampleSummary);
			//is existing list of standards marked as "Applied"
			List<string> commonStandardsList = GetPredefinedStandardList();
			foreach (StandardInfo standardInfo in info.Standards)
			{
				standardInfo.Applied = commonStandardsList.Contains(standardInfo.StandardKey);
			}

			using (var dialog = new PredifinedThresholdsDialog(info, false))
			{
				// Apply and details requests are handled while the dialog is still open, through
				// the two handlers below.
				dialog.ApplyThreshold += PredefinedThresholdsDialog_ApplyThreshold;
				dialog.ShowThresholdsDetailsDialog += PredefinedThresholdsDialog_ShowThresholdsDetailsDialog;

				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				FillPredefinedStandards();
				UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
			}
		}

		/// <summary>
		/// Opens a modal details view of one standard over the current measurements.
		/// </summary>
		private void PredefinedThresholdsDialog_ShowThresholdsDetailsDialog(StandardInfo info)
		{
			var thresholdDetails = new ThresholdsDetailsDialog(info, measurements);
			thresholdDetails.ShowDialog(this);
		}

		/// <summary>
		/// A null or empty list applies nothing. On OK the click handler reloads the page once the
		/// dialog closes, so only a non-OK apply refreshes here, through the page registered under
		/// this page's id.
		/// </summary>
		private void PredefinedThresholdsDialog_ApplyThreshold(List<StandardInfo> standards, bool isOkButtonClicked)
		{
			if (standards == null || standards.Count <= 0)
			{
				return;
			}
			thresholdInfoGenerator.ApplyStandards(measurements, standards);
			if (isOkButtonClicked)
			{
				return;
			}
			var iOlTsThresholdsTabPage = (iOltsThresholdsTabPage)ServiceRepository.FastReporterHaService.GetService<IResultWindowServices>().GetTabPage("iOltsThresholdTabPage");
			if (iOlTsThresholdsTabPage != null)
			{
				iOlTsThresholdsTabPage.UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
			}
		}

		/// <summary>
		/// Shared handler for both grids. The wavelength selection is saved first because
		/// UpdateThresholdItems reloads the page, which selects every wavelength again; the saved
		/// list is put back afterwards.
		/// </summary>
		private void ModifyThresholds(ThresholdItemChangedEventArgs e)
		{
			int width = GetThresholdsItemsWidthForWavelengthDependent();
			thresholdGridWavelengthDependent.SetColumnWidth(0, width);
			List<double> selectedWaveLength = sortedList.SelectedItems;
			ActivityBar activityBar = null;
			// Five or more measurements show an activity bar during the update.
			if (measurements.Count >= 5)
			{
				activityBar = new ActivityBar(Resource.ActivityBarMsg);
			}
			bool isDynamicThreshold = false;
			// The dynamic flag comes from the first changed item only and applies to every item of
			// the event.
			if (e.ThresholdItems.Count > 0)
				if (e.ThresholdItems[0].Name == Resource.FiberAttenuation || e.ThresholdItems[0].Name == Resource.ConnectorLoss ||
					e.ThresholdItems[0].Name == Resource.SpliceLoss || e.ThresholdItems[0].Name == Resource.Connector_First ||
					e.ThresholdItems[0].Name == Resource.Connector_Last)
				{
					isDynamicThreshold = true;
				}
			try
			{
				// Each changed item is offered to every measurement; ModifyOltsThresholds ignores
				// items whose identifier belongs to another measurement, and reader objects of
				// other types are left untouched.
				foreach (var thItem in e.ThresholdItems)
				{
					foreach (IMeasurement measurement in measurements)
					{
						switch (measurement.MeasurementReaderObject)
						{
							case OltsMeasurement mt:
								ModifyOltsThresholds(e, mt, isDynamicThreshold, thItem, measurement, width);
								break;
							case OpticalMeasurement opticalMeasurement:
								ModifyOpmThresholds(e, opticalMeasurement, thItem, measurement);
								break;
						}
					}
				}
				UpdateThresholdItems();
				RefreshOtherWindows();
				sortedList.SelectedItems = selectedWaveLength;
			}
			finally
			{
				// Runs even when an update throws, so the activity bar never stays open.
				CloseActivityBar(activityBar);
			}
			isDefaultButtonClick = false;
		}

		/// <summary>
		/// Edits the OPM result's threshold set: length items go to the length helper, minimum and
		/// maximum loss to the loss helper, and any other name changes nothing.
		/// </summary>
		private static void ModifyOpmThresholds(ThresholdItemChangedEventArgs e, OpticalMeasurement opticalMeasurement, ThresholdItem thresholdItem, IMeasurement measurement)
		{
			var opmResultData = (opticalMeasurement.Measurement as OpmResult)?.OpmResultData;
			if (opmResultData == null)
				return;
			//Store only if user modifies the thresholds
			if (opmResultData.ThresholdSet == null)
				opmResultData.ThresholdSet = new ThresholdSet();

			if (thresholdItem.Name.Equals(Resource.MinimumLinkLength) || thresholdItem.Name.Equals(Resource.MaximumLinkLength)) //For OPM Length thresholds
			{
				OpmLossThresholdInformation.ModifyOpmLengthThresholds(e, opmResultData.ThresholdSet, thresholdItem);
			}
			if (thresholdItem.Name.Equals(Resource.MinimumLoss) || thresholdItem.Name.Equals(Resource.MaximumLoss)) //For OPM Loss thresholds
			{
				OpmPpm1ThresholdInformation.UpdateOpmPpm1Thresholds(e, thresholdItem, measurement, out _, opmResultData.ThresholdSet);
			}
		}

		/// <summary>
		/// Copies one edited grid item into the matching items of one OLTS measurement, into its
		/// test configuration, and into its linked measurement.
		/// </summary>
		private void ModifyOltsThresholds(ThresholdItemChangedEventArgs e, OltsMeasurement measure, bool isDynamicThreshold, ThresholdItem threshold, IMeasurement measurement, int width)
		{
			bool isCertificationApplied = measure.TestConfiguration.ActiveCertification;
			// Dynamic items (attenuation, connector and splice) are not written to measurements
			// without active certification.
			if ((isDynamicThreshold && !isCertificationApplied))
			{
				return;
			}
			// A grid item belongs to the measurement whose id display value followed by its file
			// name equals the item's identifier; all other measurements are skipped.
			if (threshold.Identifier == null || !((string)threshold.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName))
			{
				return;
			}
			// Several items can share a name, such as one per direction, and each of them receives
			// the edit.
			foreach (ThresholdItem thresholds in measurement.MeasurementThresholds)
			{

				if (threshold.Name != thresholds.Name)
					continue; // to handle threshold item for different Direction
				// The min/max pairing below is skipped when applying was just switched off or
				// while isDefaultButtonClick is set.
				bool fetchLinkedThreshold = true;
				if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
				{
					thresholds.IsApply.Value = threshold.IsApply.Value;
					if (!(bool)threshold.IsApply.Value)
						fetchLinkedThreshold = false;
				}
				if (isDefaultButtonClick)
				{
					fetchLinkedThreshold = false;
				}
				if (fetchLinkedThreshold)
				{
					// Check for MAX and MIN threshold value is valid, If Max<Min then make Max and Min are equal.
					ThresholdItem linkThreshold = null;
					foreach (ThresholdItem thItem in measurement.MeasurementThresholds)
					{
						if (threshold.Name == Resource.MinimumLinkLoss)
						{
							if (thItem.Name == Resource.MaximumLinkLoss && thItem.WaveLength == threshold.WaveLength)
							{
								linkThreshold = thItem;
								break;
							}
						}
						else if (threshold.Name == Resource.MaximumLinkLoss)
						{
							if (thItem.Name == Resource.MinimumLinkLoss && thItem.WaveLength == threshold.WaveLength)
							{
								linkThreshold = thItem;
								break;
							}

						}
					}

					// Minimum above an applied maximum: a changed fail value lifts the maximum to
					// it, while re-enabling pulls the minimum down to the maximum. Example: with
					// max 3.0, entering min 5.0 makes max 5.0; re-enabling a min of 5.0 makes it
					// 3.0.
					if (threshold.Name == Resource.MinimumLinkLoss &&
						(bool)linkThreshold.IsApply.Value &&
						Convert.ToDouble(threshold.FailValue.Value) > Convert.ToDouble(linkThreshold.FailValue.Value))
					{
						if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
						{
							threshold.FailValue.Value = linkThreshold.FailValue.Value;
							thresholds.FailValue.Value = linkThreshold.FailValue.Value;
							foreach (ThresholdItem thItem in thresholdGridWavelengthDependent.ThresholdItems)
							{
								if (thItem.Name == Resource.MinimumLinkLoss && thItem.WaveLength == linkThreshold.WaveLength &&
									thItem.Identifier != null && ((string)thItem.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName))
								{
									thItem.FailValue.Value = (double)threshold.FailValue.Value;
									break;
								}
							}
						}
						else if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
						{
							thresholds.FailValue.Value = (double)threshold.FailValue.Value;
							linkThreshold.FailValue.Value = (double)threshold.FailValue.Value;
							foreach (ThresholdItem thItem in thresholdGridWavelengthDependent.ThresholdItems)
							{
								if (thItem.Name == Resource.MaximumLinkLoss && thItem.WaveLength == linkThreshold.WaveLength &&
									thItem.Identifier != null && ((string)thItem.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName))
								{
									thItem.FailValue.Value = (double)threshold.FailValue.Value;
									break;
								}
							}
						}

						// Assigning the same collection runs the grid's setter again so the
						// adjusted values show; the column width is set again after it.
						thresholdGridWavelengthDependent.ThresholdItems = thresholdGridWavelengthDependent.ThresholdItems;
						thresholdGridWavelengthDependent.SetColumnWidth(0, width);
						UpdateThresholds(threshold, measurement as OltsxMeasurement);
						UpdateThresholds(linkThreshold, measurement as OltsxMeasurement);
						// Both items are already written to the configuration, so the generic copy
						// below is skipped for this item.
						continue;
					}
					// Mirror case for a maximum below an applied minimum: entering max 2.0 under
					// min 4.0 lowers min to 2.0, while re-enabling a max of 2.0 raises it to 4.0.
					if (threshold.Name == Resource.MaximumLinkLoss &&
						(bool)linkThreshold.IsApply.Value &&
						Convert.ToDouble(threshold.FailValue.Value) < Convert.ToDouble(linkThreshold.FailValue.Value))
					{
						if (e.FieldChanged == ThresholdItemFieldChanged.IsApplyOrIsApplyMin)
						{
							threshold.FailValue.Value = linkThreshold.FailValue.Value;
							thresholds.FailValue.Value = linkThreshold.FailValue.Value;
							foreach (ThresholdItem thItem in thresholdGridWavelengthDependent.ThresholdItems)
							{
								if (thItem.Name == Resource.MaximumLinkLoss && thItem.WaveLength == linkThreshold.WaveLength
									&& thItem.Identifier != null && ((string)thItem.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName))
								{
									thItem.FailValue.Value = (double)threshold.FailValue.Value;
									break;
								}
							}
						}
						else if (e.FieldChanged == ThresholdItemFieldChanged.FailOrFailMin)
						{
							thresholds.FailValue.Value = (double)threshold.FailValue.Value;
							linkThreshold.FailValue.Value = (double)threshold.FailValue.Value;
							foreach (ThresholdItem thItem in thresholdGridWavelengthDependent.ThresholdItems)
							{
								if (thItem.Name == Resource.MinimumLinkLoss && thItem.WaveLength == linkThreshold.WaveLength &&
									thItem.Identifier != null && ((string)thItem.Identifier).Equals(measurement.MeasurementWindowInfo.MeasurementId.DisplayValue + measurement.TestFile.FileName))
								{
									thItem.FailValue.Value = (double)threshold.FailValue.Value;
									break;
								}
							}
						}

						thresholdGridWavelengthDependent.ThresholdItems = thresholdGridWavelengthDependent.ThresholdItems;
						thresholdGridWavelengthDependent.SetColumnWidth(0, width);
						UpdateThresholds(threshold, measurement as OltsxMeasurement);
						UpdateThresholds(linkThreshold, measurement as OltsxMeasurement);
						continue;
					}
				}
				// Copies only the changed field; All copies both fields.
				switch (e.FieldChanged)
				{
					case ThresholdItemFieldChanged.All:
						thresholds.FailValue.Value = threshold.FailValue.Value;
						thresholds.IsApply.Value = threshold.IsApply.Value;
						break;
					case ThresholdItemFieldChanged.FailOrFailMin:
						thresholds.FailValue.Value = threshold.FailValue.Value;
						break;
					case ThresholdItemFieldChanged.IsApplyOrIsApplyMin:
						thresholds.IsApply.Value = threshold.IsApply.Value;
						break;
				}

				UpdateThresholds(threshold, measurement as OltsxMeasurement);

				// The linked measurement gets the same configuration change unless it is also
				// selected, since then its own pass through the loop handles it.
				OltsxMeasurement linkedMeasure = thresholdInfo.GetLinkedMeasurement(measurement as OltsxMeasurement);
				if (linkedMeasure != null && !measurements.Contains(linkedMeasure))
				{
					UpdateThresholds(threshold, linkedMeasure);
				}
			}
		}

		/// <summary>
		/// Only a selection made entirely of OLTS measurements or entirely of unidirectional OPM
		/// loss measurements refreshes other windows; any other mix refreshes nothing.
		/// </summary>
		private void RefreshOtherWindows()
		{
			if (measurements.All(m => m is OltsxMeasurement))
			{
				RefreshOtherWindowsForOltsxMeasurements();
			}
			else if (measurements.All(m => m is OpmLossMeasurement))
			{
				RefreshOtherWindowsForOpmLossMeasurement();
			}
		}

		/// <summary>
		/// Flags the table page for reload, updates the files and measurement windows, recomputes
		/// the OPM selection and titles the table page from its first entry.
		/// </summary>
		private static void RefreshOtherWindowsForOpmLossMeasurement()
		{
			var tablePage = (OltsTablePage)fastReporterHaServices.GetService<IResultWindowServices>().GetTabPage("TablePage");

			if (tablePage != null)
			{
				tablePage.IsUpdateRequired = true;
			}

			ServiceRepository.FilesWindowServices.UpdateFileWindowInfo(ServiceRepository.FilesWindowServices.SelectedFiles);
			ServiceRepository.MeasurementWindowService.UpdateMeasurementWindowInfo(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
			OpmFileProcessing.SelectedOpmMeasurements = OltsFileProcessing.GetOpmLossMfBidirMeasurement(ServiceRepository.MeasurementWindowService.SelectedMeasurements.ToList(), out _, true);

			tablePage?.SetTabPageText(OpmFileProcessing.SelectedOpmMeasurements[0].MeasurementType);
		}

		/// <summary>
		/// Flags the summary and table pages for reload, then updates the file and measurement
		/// windows and redraws the graph.
		/// </summary>
		private static void RefreshOtherWindowsForOltsxMeasurements()
		{
			var resultWindowServices = fastReporterHaServices.GetService<IResultWindowServices>();

			var olTsSummaryTabPage = (iOltsSummaryTabPage)resultWindowServices.GetTabPage("OltsSummaryTabPage");
			if (olTsSummaryTabPage != null)
			{
				olTsSummaryTabPage.IsUpdateRequired = true;
			}

			var olTsTablePage = (iOltsTablePage)resultWindowServices.GetTabPage("iOltsTablePage");
			if (olTsTablePage != null)
			{
				olTsTablePage.IsUpdateRequired = true;
			}

			OltsFileProcessing.UpdateFilesAndMeasurementsWindow();
			ServiceRepository.HaViewControllerService.UpdateGraph(false);
		}

		/// <summary>
		/// Pushes a threshold field update to each measurement and to linked measurements outside
		/// the selection, marks every file modified, regroups the live items, then reloads the
		/// page.
		/// </summary>
		private void UpdateThresholdItems()
		{
			measurementThresholds.Clear();
			Field item = new Field("Threshold", "Threshold");
			foreach (IMeasurement measurement in measurements)
			{
				measurement.UpdateMeasurements(item);
				if (measurement is OltsxMeasurement oltsxMeasurement)
				{
					UpdateOltsLinkedMeasurements(oltsxMeasurement, item);
				}
			}
			foreach (IMeasurement measurement in measurements)
			{
				measurement.TestFile.IsModified = true;
				foreach (ThresholdItem measuremetThreshold in measurement.MeasurementThresholds)
				{
					measurementThresholds.Add(measuremetThreshold);
				}
			}
			UpdateWavelengthListBox();
			// UpdateTabPage clears measurementThresholds again and refills it with clones, so the
			// live items gathered above only feed the interim regrouping.
			UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
		}

		/// <summary>
		/// A linked measurement inside the selection is skipped because the caller's loop already
		/// updated it.
		/// </summary>
		private void UpdateOltsLinkedMeasurements(OltsxMeasurement oltsxMeasurement, Field threshold)
		{
			OltsxMeasurement linkedMeasure = thresholdInfo.GetLinkedMeasurement(oltsxMeasurement);
			if (linkedMeasure == null || measurements.Contains(linkedMeasure))
			{
				return;
			}
			linkedMeasure.UpdateMeasurements(threshold);
		}

		private void UpdateWavelengthListBox()
		{
			GetWavelengthDictionary();
		}

		/// <summary>
		/// Maps the item name to a threshold kind and writes the fail value and enabled flag into
		/// the measurement's custom thresholds, then mirrors them into cached grid items and
		/// commits the configuration.
		/// </summary>
		private void UpdateThresholds(ThresholdItem threshold, OltsxMeasurement measurement)
		{
			OltsTestConfiguration testConfig = measurement.TestConfiguration;
			bool isApply = Convert.ToBoolean(threshold.IsApply.Value);
			double failValue = Convert.ToDouble(threshold.FailValue.Value);
			// Requires a non-null Identifier, since ToString is called on it.
			string identifier = threshold.Identifier.ToString();
			OltsThresholds thresholds = testConfig.CustomThresholds;

			// Link length passes through a unit conversion keyed on the application's distance
			// unit and is stored for any wavelength.
			if (threshold.Name == Resource.MaximumLinkLength)
			{
				OltsFormatter pmFormatter = OltsFormatter.CurrentFormatter;
				pmFormatter.AutoFormatDistance = true;
				pmFormatter.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;
				double fValue = Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(threshold.FailValue.Value), (int)ServiceRepository.ApplicationSetting.DistanceUnit, 10000);
				GetThresholdForAnyWavelength(measurement, testConfig, isApply, thresholds, fValue, ValueKind.LinkLength);
			}
			else if (threshold.Name == Resource.MaximumLinkLoss)
			{
				// Loss and attenuation items without a wavelength are not stored.
				if (threshold.WaveLength != null)
				{
					GetThresholdForSpecificWavelength(measurement, testConfig, isApply, thresholds, failValue, ValueKind.LinkLoss, threshold.WaveLength.Value);
				}
			}
			else if (threshold.Name == Resource.MinimumLinkLoss)
			{
				if (threshold.WaveLength != null)
				{
					GetThresholdForSpecificWavelength(measurement, testConfig, isApply, thresholds, failValue, ValueKind.MinLinkLoss, threshold.WaveLength.Value);
				}
			}
			else if (threshold.Name == Resource.FiberAttenuation)
			{
				// Attenuation is stored at one thousandth of the grid value, so 0.35 becomes
				// 0.00035; zero stays zero.
				double attenuationValue = Convert.ToDouble(threshold.FailValue.Value);
				if (attenuationValue != 0)
					attenuationValue = attenuationValue / 1000;

				if (threshold.WaveLength != null)
				{
					GetThresholdForSpecificWavelength(measurement, testConfig, isApply, thresholds, attenuationValue, ValueKind.Attenuation, threshold.WaveLength.Value);
				}
			}
			else if (threshold.Name == Resource.SpliceLoss)
			{
				GetThresholdForAnyWavelength(measurement, testConfig, isApply, thresholds, failValue, ValueKind.SpliceLoss);
			}
			else if (threshold.Name == Resource.ConnectorLoss)
			{
				GetThresholdForAnyWavelength(measurement, testConfig, isApply, thresholds, failValue, ValueKind.ConnectorLoss);
			}
			else if (threshold.Name == Resource.Connector_First)
			{
				// The first-connector item shares the plain connector-loss kind, while the
				// last-connector item has its own kind.
				GetThresholdForAnyWavelength(measurement, testConfig, isApply, thresholds, failValue, ValueKind.ConnectorLoss);
			}
			else if (threshold.Name == Resource.Connector_Last)
			{
				GetThresholdForAnyWavelength(measurement, testConfig, isApply, thresholds, failValue, ValueKind.DynamicLastConnectorLoss);
			}
			else if (threshold.Name == Resource.MINIMUM_LINK_ORL)
			{
				GetThresholdForAnyWavelength(measurement, testConfig, isApply, thresholds, failValue, ValueKind.LinkOrl);
			}

			HashSet<string> validThresholdNames = new HashSet<string> { Resource.MaximumLinkLoss, Resource.MinimumLinkLoss, Resource.ConnectorLoss, Resource.SpliceLoss, Resource.Connector_First, Resource.Connector_Last };
			// Copies the values into every cached per-wavelength item with the same identifier;
			// this happens only when the edited item's name is one of the six listed.
			var matchingThresholdItems = waveLengthDependentThresholdsDictionary.Values.SelectMany(thresholdList =>thresholdList.Where(item =>item.Identifier.ToString() == identifier && validThresholdNames.Contains(threshold.Name)));
			foreach (var thresholdItem in matchingThresholdItems)
			{
				thresholdItem.IsApply.Value = isApply;
				thresholdItem.FailValue.Value = failValue;
			}

			// Commits the changed configuration to the measurement.
			measurement.SetTestConfiguration();
		}

		/// <summary>
		/// Update or insert: the first value with the measurement's fiber types, the requested kind
		/// and a wavelength that is Any or used by the measurement gets the new fail value and
		/// state; if none exists, a new Any-wavelength value is appended.
		/// </summary>
		private static void GetThresholdForAnyWavelength(OltsxMeasurement measurement, OltsTestConfiguration testConfig, bool isApply, OltsThresholds thresholds, double failValue, ValueKind valueKind)
		{
			ThresholdValue threshValue = thresholds.Values.FirstOrDefault(
			 t => t.FiberTypes == testConfig.FiberTypes &&
					(t.Wavelength.IsAny() || measurement.WavelengthsUsed.Contains(t.Wavelength.Value)) &&
						 t.Kind == valueKind);
			if (threshValue == null)
			{
				threshValue = new ThresholdValue(valueKind, testConfig.FiberTypes, Wavelength.Any, failValue)
				{
					IsEnabled = isApply
				};
				thresholds.Values.Add(threshValue);
			}
			else
			{
				threshValue.Fail = failValue;
				threshValue.IsEnabled = isApply;
			}
		}

		/// <summary>
		/// Like the any-wavelength variant, but the stored wavelength multiplied by 10^9 must also
		/// print in invariant culture exactly as the requested wavelength; otherwise a value for
		/// that wavelength, truncated to an integer, is appended.
		/// </summary>
		private static void GetThresholdForSpecificWavelength(OltsxMeasurement measurement, OltsTestConfiguration testConfig, bool isApply, OltsThresholds thresholds, double failValue, ValueKind valueKind, double wavelength)
		{
			ThresholdValue threshValue = thresholds.Values.FirstOrDefault(
				t => t.FiberTypes == testConfig.FiberTypes &&
					 (t.Wavelength.IsAny() || measurement.WavelengthsUsed.Contains(t.Wavelength.Value)) &&
						  (t.Kind == valueKind &&
							(t.Wavelength.Value * Math.Pow(10, 9)).ToString(CultureInfo.InvariantCulture).Equals(wavelength.ToString(CultureInfo.InvariantCulture))));
			if (threshValue == null)
			{
				threshValue = new ThresholdValue(valueKind, testConfig.FiberTypes, (int)wavelength, failValue)
				{
					IsEnabled = isApply
				};
				thresholds.Values.Add(threshValue);
			}
			else
			{
				threshValue.Fail = failValue;
				threshValue.IsEnabled = isApply;
			}
		}

		private void thresholdGridWavelengthDependent_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
		{
			ModifyThresholds(e);
		}

		private void thresholdGridWavelengthIndependent_ThresholdItemChanged(object sender, ThresholdItemChangedEventArgs e)
		{
			ModifyThresholds(e);
		}

		/// <summary>
		/// Null when fewer than five measurements were processed, and then nothing is closed.
		/// </summary>
		private static void CloseActivityBar(ActivityBar activityBar)
		{
			if (activityBar != null)
			{
				// Discard close activity and dispose memory.
				activityBar.Close();
				activityBar.Dispose();
			}
		}

		/// <summary>
		/// Resets both grids, clears applied standards, updates certification across all opened
		/// measurements rather than only the selection, refreshes other windows and recomputes both
		/// name columns.
		/// </summary>
		private void btnDefaultSettings_Click(object sender, EventArgs e)
		{
			if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
				return;

			thresholdGridWavelengthIndependent.SetToDefault();
			thresholdGridWavelengthDependent.SetToDefault();
			thresholdInfo.ClearPredefinedStandards(measurements);
			FillPredefinedStandards();
			OltsFileProcessing.UpdateCertificationInformation(ServiceRepository.MeasurementWindowService.OpenedMeasurements, true);
			EnableDisableGrids();
			RefreshOtherWindows();
			int width = GetThresholdsItemsWidthForWavelengthDependent();
			thresholdGridWavelengthDependent.SetColumnWidth(0, width);
			width = GetThresholdsItemsWidthForWavelengthIndependent();
			thresholdGridWavelengthIndependent.SetColumnWidth(0, width);
			UpdateMaxLinkOrlRow();
		}

		/// <summary>
		/// In trial mode with several measurements the page reloads first to undo the click, then
		/// the feature message shows.
		/// </summary>
		private void chkFixed_CheckedChanged(object sender, EventArgs e)
		{
			if (ServiceRepository.FeatureController.Mode == ProductManagement.FeatureController.Trial && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
			{
				var dialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
				UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
				dialog.ShowMessage();
				return;
			}
			chkFixed.CheckedChanged -= chkFixed_CheckedChanged;
			bool isApply = true;
			// Fixed and dynamic cannot both be off: clearing the last one re-checks fixed and
			// skips applying, though the page still reloads.
			if (!chkFixed.Checked && !chkDynamic.Checked)
			{
				chkFixed.Checked = true;
				isApply = false;
			}
			chkFixed.CheckedChanged += chkFixed_CheckedChanged;

			if (isApply)
			{
				EnableDisableGrids();

				foreach (IMeasurement measurement in measurements)
				{
					OltsxMeasurement linkedMeasure = thresholdInfo.GetLinkedMeasurement(measurement as OltsxMeasurement);
					UpdateMeasurementForFixed(measurement);
					if (linkedMeasure != null && !measurements.Contains(linkedMeasure))
					{
						UpdateMeasurementForFixed(linkedMeasure);
					}
				}

				RefreshOtherWindows();
				UpdateMaxLinkOrlRow();
			}
            UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
		}

		/// <summary>
		/// Applies the fixed state to an OLTS measurement, then asks it to refresh its threshold
		/// field.
		/// </summary>
		private void UpdateMeasurementForFixed(IMeasurement measurement)
		{
			thresholdInfo.UpdateFixedThresholds(measurement as OltsxMeasurement, chkFixed.Checked);
			Field threshItem = new Field("Threshold", "Threshold");
			measurement.UpdateMeasurements(threshItem);
		}

		private void chkDynamic_CheckedChanged(object sender, EventArgs e)
		{
			if (ServiceRepository.FeatureController.Mode == ProductManagement.FeatureController.Trial && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
			{
				var dialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
				UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
				dialog.ShowMessage();
				return;
			}
			chkDynamic.CheckedChanged -= chkDynamic_CheckedChanged;
			bool isApply = true;
			// Same rule from the dynamic side: clearing both boxes re-checks dynamic.
			if (!chkDynamic.Checked && !chkFixed.Checked)
			{
				chkDynamic.Checked = true;
				isApply = false;
			}
			chkDynamic.CheckedChanged += chkDynamic_CheckedChanged;

			if (isApply)
			{
				EnableDisableGrids();

				foreach (IMeasurement measurement in measurements)
				{
					OltsxMeasurement linkedMeasure = thresholdInfo.GetLinkedMeasurement(measurement as OltsxMeasurement);
					UpdateMeasurementForDynamic(measurement);
					if (linkedMeasure != null && !measurements.Contains(linkedMeasure))
					{
						UpdateMeasurementForDynamic(linkedMeasure);
					}
				}
				RefreshOtherWindows();
				UpdateMaxLinkOrlRow();
			}
            UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
		}

		private void UpdateMeasurementForDynamic(IMeasurement measurement)
		{
			thresholdInfo.UpdateDynamicThresholds(measurement as OltsxMeasurement, chkDynamic.Checked);
			Field threshItem = new Field("Threshold", "Threshold");
			measurement.UpdateMeasurements(threshItem);
		}

		/// <summary>
		/// Unlike fixed and dynamic, the custom box can be cleared; EnabledDisableCustom then makes
		/// the grids read-only and disables wavelength selection.
		/// </summary>
		private void chk_Custom_CheckedChanged(object sender, EventArgs e)
		{
			if (ServiceRepository.FeatureController.Mode == ProductManagement.FeatureController.Trial && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
			{
				var dialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
				UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
				dialog.ShowMessage();
				return;
			}
			EnabledDisableCustom();
			foreach (IMeasurement measurement in measurements)
			{
				OltsxMeasurement linkedMeasure = thresholdInfo.GetLinkedMeasurement(measurement as OltsxMeasurement);
				UpdateMeasurementForCustom(measurement);
				if (linkedMeasure != null && !measurements.Contains(linkedMeasure))
				{
					UpdateMeasurementForCustom(linkedMeasure);
				}
			}
			RefreshOtherWindows();
			UpdateMaxLinkOrlRow();
			UpdateTabPage(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
		}

		private void UpdateMeasurementForCustom(IMeasurement measurement)
		{
			thresholdInfo.UpdateCustomThresholds(measurement as OltsxMeasurement, chk_Custom.Checked);
			Field threshItem = new Field("Threshold", "Threshold");
			measurement.UpdateMeasurements(threshItem);
		}

		/// <summary>
		/// Dynamic stays enabled only if some selected measurement has active certification and
		/// custom is fully checked; an indeterminate custom box disables everything and makes both
		/// grids read-only.
		/// </summary>
		private void EnabledDisableCustom()
		{
			bool isCustom = chk_Custom.CheckState == CheckState.Checked;
			gbWavelength.Enabled = isCustom;
			chkDynamic.Enabled = certificationApplied.Contains(true) & isCustom;
			chkFixed.Enabled = isCustom;
			thresholdGridWavelengthDependent.IsReadOnly = !isCustom;
			thresholdGridWavelengthIndependent.IsReadOnly = !isCustom;
		}

        /// <summary>
        /// Writes the chosen polarity into every selected measurement, marks each file modified and
        /// refreshes other windows; in trial mode with several measurements only the message shows.
        /// </summary>
        private void polarityValue_SelectedIndexChanged(object sender, EventArgs e)
        {
			List<IMeasurement> selectedMeasurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
			if (fastReporterHaServices.GetService<FeatureController>().Mode == ProductManagement.FeatureController.Trial && ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1)
			{
				var dialog = new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired);
				dialog.ShowMessage();
                return;
			}

            displayLabel.Text = polarityValue.Text;
            Field threshItem = new Field("Polarity", "Polarity", polarityValue.SelectedItem);

            foreach (IMeasurement measurement in selectedMeasurements)
			{
				measurement.TestFile.IsModified = true;
				measurement.UpdateMeasurements(threshItem);
			}

			RefreshOtherWindows();
		}

		/// <summary>
		/// Clicking the label opens the combo beneath it.
		/// </summary>
		private void displayLabel_Click(object sender, EventArgs e)
		{
			polarityValue.DroppedDown = true;
		}

		/// <summary>
		/// The tooltip repeats the full label text.
		/// </summary>
		private void displayLabel_MouseHover(object sender, EventArgs e)
		{
			ToolTip.SetToolTip(displayLabel, displayLabel.Text);
		}

		private void fibersNotEvaluatedValue_MouseHover(object sender, EventArgs e)
		{
			ToolTip.SetToolTip(fibersNotEvaluatedValue, fibersNotEvaluatedValue.Text);
		}

		/// <summary>
		/// Opens the fiber-layout dialog seeded with the current row layout; on OK each selected
		/// measurement gets the new layout and is marked modified.
		/// </summary>
		private void btnSelect_Click(object sender, EventArgs e)
		{
			if (!BasicModeSettings.OperationAllowedInBasicMode(ServiceRepository.FeatureController, ServiceRepository.MeasurementWindowService.SelectedMeasurements.Count > 1))
				return;

			var form = ServiceRepository.FastReporterHaService.GetService<IHaViewControllerServices>().MainForm;

			string rowLayout = OpmFileProcessing.GetRowLayoutValue(ServiceRepository.MeasurementWindowService.SelectedMeasurements);

			using (SelectFibers selectFiber = new SelectFibers(rowLayout))
			{
				selectFiber.ShowDialog(form);

				if (selectFiber.DialogResult == DialogResult.OK)
				{
					string selectedRowLayout = selectFiber.SelectedRowLayout;
					List<IMeasurement> selectedMeasurements = ServiceRepository.MeasurementWindowService.SelectedMeasurements;
					Field threshItem = new Field("Rowlayout", "Rowlayout", selectedRowLayout);

					foreach (IMeasurement measurement in selectedMeasurements)
					{
						measurement.TestFile.IsModified = true;
						measurement.UpdateMeasurements(threshItem);
					}
					RefreshOtherWindows();
				}
			}
			// Recomputed however the dialog was closed.
			fibersNotEvaluatedValue.Text = OpmFileProcessing.DisplayFibersNotEvaluatedValue(ServiceRepository.MeasurementWindowService.SelectedMeasurements);
		}

		#region Component Designer generated code

		private IContainer components;
		private GroupBox gbWavelength;
		private Ralsanex.FastReporter.Common.UI.Controls.SortedList sortedList;
		private ThresholdGrid thresholdGridWavelengthDependent;
		private ThresholdGrid thresholdGridWavelengthIndependent;
		private ListBox lstBoxStandards;
		private Panel pnlWavelengthDependent;
		private Panel pnlWavelengthIndependent;
		private GroupBox gbThresholdsByWavelength;
		private GroupBox gbThresholdsWithoutWavelength;
		private Button btnDefaultSettings;
		private GroupBox gbStandards;
		private Button btnSelectStandards;
		private Label lblMeasurementType;
		private CheckBox chkFixed;
		private CheckBox chkDynamic;
		private GroupBox groupBox1;
		private CheckBox chk_Custom;
		private ComboBox polarityValue;
		private Label displayLabel;
		private Label fibersNotEvaluatedValue;
		private GroupBox fibersNotEvaluatedGroupBox;
		private GroupBox expectedPolarityGroupBox;
		private Button btnSelect;

		/// <summary>
		/// Disposes the designer components when called from Dispose, then lets the base class
		/// release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and wires the controls; the grids' ThresholdItemChanged events and the button,
		/// combo and label events are hooked here, and the constructor later overrides the grid
		/// messages set here.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(iOltsThresholdsTabPage));
			ThresholdItemCollection thresholdItemCollection1 = new ThresholdItemCollection();
			ThresholdItemCollection thresholdItemCollection2 = new ThresholdItemCollection();
			gbWavelength = new GroupBox();
			sortedList = new Ralsanex.FastReporter.Common.UI.Controls.SortedList();
			thresholdGridWavelengthDependent = new ThresholdGrid();
			thresholdGridWavelengthIndependent = new ThresholdGrid();
			lstBoxStandards = new ListBox();
			btnSelectStandards = new Button();
			pnlWavelengthDependent = new Panel();
			gbThresholdsByWavelength = new GroupBox();
			pnlWavelengthIndependent = new Panel();
			gbThresholdsWithoutWavelength = new GroupBox();
			gbStandards = new GroupBox();
			btnDefaultSettings = new Button();
			lblMeasurementType = new Label();
			chkFixed = new CheckBox();
			chkDynamic = new CheckBox();
			groupBox1 = new GroupBox();
			chk_Custom = new CheckBox();
			polarityValue = new ComboBox();
			displayLabel = new Label();
			fibersNotEvaluatedValue = new Label();
			fibersNotEvaluatedGroupBox = new GroupBox();
			expectedPolarityGroupBox = new GroupBox();
			btnSelect = new Button();
			gbWavelength.SuspendLayout();
			pnlWavelengthDependent.SuspendLayout();
			gbThresholdsByWavelength.SuspendLayout();
			pnlWavelengthIndependent.SuspendLayout();
			gbThresholdsWithoutWavelength.SuspendLayout();
			gbStandards.SuspendLayout();
			groupBox1.SuspendLayout();
			fibersNotEvaluatedGroupBox.SuspendLayout();
			expectedPolarityGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// gbWavelength
			// 
			gbWavelength.Controls.Add(sortedList);
			resources.ApplyResources(gbWavelength, "gbWavelength");
			gbWavelength.Name = "gbWavelength";
			gbWavelength.TabStop = false;
			// 
			// sortedList
			// 
			sortedList.AllowDeletingAllRows = true;
			sortedList.AllowSingleModeMultiModeSelection = true;
			sortedList.Cursor = Cursors.Default;
			sortedList.DisplayAllOption = true;
			resources.ApplyResources(sortedList, "sortedList");
			sortedList.EnableAddButton = false;
			sortedList.EnableRemoveButton = false;
			sortedList.FixedWavelengths = (List<double>)resources.GetObject("sortedList.FixedWavelengths");
			sortedList.MaxAllowedSelection = 100;
			sortedList.MaximumWavelength = 0D;
			sortedList.MinimumWavelength = 0D;
			sortedList.Name = "sortedList";
			sortedList.SelectedItems = (List<double>)resources.GetObject("sortedList.SelectedItems");
			sortedList.ShowAddButton = false;
			sortedList.ShowRemoveButton = false;
			sortedList.ThresholdWaveLengthUnit = "";
			sortedList.Title = null;
			// 
			// thresholdGridWavelengthDependent
			// 
			thresholdGridWavelengthDependent.AllowEdit = true;
			thresholdGridWavelengthDependent.DefaultWavelengthThresholdCollection = thresholdItemCollection1;
			thresholdGridWavelengthDependent.DisplayAllWavelengthsOption = false;
			thresholdGridWavelengthDependent.DisplayMultipleWavelength = true;
			resources.ApplyResources(thresholdGridWavelengthDependent, "thresholdGridWavelengthDependent");
			thresholdGridWavelengthDependent.EditNotAllowedMessage = "Edit operation is not Allowed";
			thresholdGridWavelengthDependent.EnableAddButton = false;
			thresholdGridWavelengthDependent.EnableRemoveButton = false;
			thresholdGridWavelengthDependent.FixedWavelengths = (List<double>)resources.GetObject("thresholdGridWavelengthDependent.FixedWavelengths");
			thresholdGridWavelengthDependent.IsReadOnly = false;
			thresholdGridWavelengthDependent.MaximumWavelength = 0D;
			thresholdGridWavelengthDependent.MinimumWavelength = 0D;
			thresholdGridWavelengthDependent.Name = "thresholdGridWavelengthDependent";
			thresholdGridWavelengthDependent.OutOfRangeMessage = "Out of Range";
			thresholdGridWavelengthDependent.SelectedWavelengths = (List<double>)resources.GetObject("thresholdGridWavelengthDependent.SelectedWavelengths");
			thresholdGridWavelengthDependent.ShouldShowDefaultSettingButton = false;
			thresholdGridWavelengthDependent.ShowAddButton = false;
			thresholdGridWavelengthDependent.ShowMinimumSectionLengthGrid = false;
			thresholdGridWavelengthDependent.ShowRemoveButton = false;
			thresholdGridWavelengthDependent.ShowSortedList = false;
			thresholdGridWavelengthDependent.ShowWarningColumn = false;
			thresholdGridWavelengthDependent.SortedListWidth = 0;
			thresholdGridWavelengthDependent.ThresholdGridGroupBoxTitle = "Threshold for                                                                                                                                       ";
			thresholdGridWavelengthDependent.ThresholdItems = null;
			thresholdGridWavelengthDependent.ThresholdTitle = "Description";
			thresholdGridWavelengthDependent.UseDifferentRangeForWarningField = false;
			thresholdGridWavelengthDependent.WavelengthUnit = "";
			thresholdGridWavelengthDependent.ThresholdItemChanged += thresholdGridWavelengthDependent_ThresholdItemChanged;
			// 
			// thresholdGridWavelengthIndependent
			// 
			thresholdGridWavelengthIndependent.AllowEdit = true;
			thresholdGridWavelengthIndependent.DefaultWavelengthThresholdCollection = thresholdItemCollection2;
			thresholdGridWavelengthIndependent.DisplayAllWavelengthsOption = false;
			thresholdGridWavelengthIndependent.DisplayMultipleWavelength = false;
			resources.ApplyResources(thresholdGridWavelengthIndependent, "thresholdGridWavelengthIndependent");
			thresholdGridWavelengthIndependent.EditNotAllowedMessage = "Edit operation is not Allowed";
			thresholdGridWavelengthIndependent.EnableAddButton = false;
			thresholdGridWavelengthIndependent.EnableRemoveButton = false;
			thresholdGridWavelengthIndependent.FixedWavelengths = (List<double>)resources.GetObject("thresholdGridWavelengthIndependent.FixedWavelengths");
			thresholdGridWavelengthIndependent.IsReadOnly = false;
			thresholdGridWavelengthIndependent.MaximumWavelength = 0D;
			thresholdGridWavelengthIndependent.MinimumWavelength = 0D;
			thresholdGridWavelengthIndependent.Name = "thresholdGridWavelengthIndependent";
			thresholdGridWavelengthIndependent.OutOfRangeMessage = "Out of Range";
			thresholdGridWavelengthIndependent.SelectedWavelengths = (List<double>)resources.GetObject("thresholdGridWavelengthIndependent.SelectedWavelengths");
			thresholdGridWavelengthIndependent.ShouldShowDefaultSettingButton = false;
			thresholdGridWavelengthIndependent.ShowAddButton = false;
			thresholdGridWavelengthIndependent.ShowMinimumSectionLengthGrid = false;
			thresholdGridWavelengthIndependent.ShowRemoveButton = false;
			thresholdGridWavelengthIndependent.ShowSortedList = false;
			thresholdGridWavelengthIndependent.ShowWarningColumn = false;
			thresholdGridWavelengthIndependent.SortedListWidth = 0;
			thresholdGridWavelengthIndependent.ThresholdGridGroupBoxTitle = "Threshold for                                                                                                                                       ";
			thresholdGridWavelengthIndependent.ThresholdItems = null;
			thresholdGridWavelengthIndependent.ThresholdTitle = "Description";
			thresholdGridWavelengthIndependent.UseDifferentRangeForWarningField = false;
			thresholdGridWavelengthIndependent.WavelengthUnit = "";
			thresholdGridWavelengthIndependent.ThresholdItemChanged += thresholdGridWavelengthIndependent_ThresholdItemChanged;
			// 
			// lstBoxStandards
			// 
			resources.ApplyResources(lstBoxStandards, "lstBoxStandards");
			lstBoxStandards.FormattingEnabled = true;
			lstBoxStandards.Name = "lstBoxStandards";
			// 
			// btnSelectStandards
			// 
			resources.ApplyResources(btnSelectStandards, "btnSelectStandards");
			btnSelectStandards.Name = "btnSelectStandards";
			btnSelectStandards.UseVisualStyleBackColor = true;
			btnSelectStandards.Click += btnEditStandards_Click;
			// 
			// pnlWavelengthDependent
			// 
			pnlWavelengthDependent.Controls.Add(gbThresholdsByWavelength);
			resources.ApplyResources(pnlWavelengthDependent, "pnlWavelengthDependent");
			pnlWavelengthDependent.Name = "pnlWavelengthDependent";
			// 
			// gbThresholdsByWavelength
			// 
			gbThresholdsByWavelength.Controls.Add(thresholdGridWavelengthDependent);
			resources.ApplyResources(gbThresholdsByWavelength, "gbThresholdsByWavelength");
			gbThresholdsByWavelength.Name = "gbThresholdsByWavelength";
			gbThresholdsByWavelength.TabStop = false;
			// 
			// pnlWavelengthIndependent
			// 
			pnlWavelengthIndependent.Controls.Add(gbThresholdsWithoutWavelength);
			resources.ApplyResources(pnlWavelengthIndependent, "pnlWavelengthIndependent");
			pnlWavelengthIndependent.Name = "pnlWavelengthIndependent";
			// 
			// gbThresholdsWithoutWavelength
			// 
			gbThresholdsWithoutWavelength.Controls.Add(thresholdGridWavelengthIndependent);
			resources.ApplyResources(gbThresholdsWithoutWavelength, "gbThresholdsWithoutWavelength");
			gbThresholdsWithoutWavelength.Name = "gbThresholdsWithoutWavelength";
			gbThresholdsWithoutWavelength.TabStop = false;
			// 
			// gbStandards
			// 
			gbStandards.Controls.Add(lstBoxStandards);
			resources.ApplyResources(gbStandards, "gbStandards");
			gbStandards.Name = "gbStandards";
			gbStandards.TabStop = false;
			// 
			// btnDefaultSettings
			// 
			resources.ApplyResources(btnDefaultSettings, "btnDefaultSettings");
			btnDefaultSettings.Name = "btnDefaultSettings";
			btnDefaultSettings.UseVisualStyleBackColor = true;
			btnDefaultSettings.Click += btnDefaultSettings_Click;
			// 
			// lblMeasurementType
			// 
			resources.ApplyResources(lblMeasurementType, "lblMeasurementType");
			lblMeasurementType.Name = "lblMeasurementType";
			// 
			// chkFixed
			// 
			resources.ApplyResources(chkFixed, "chkFixed");
			chkFixed.Name = "chkFixed";
			chkFixed.UseVisualStyleBackColor = true;
			// 
			// chkDynamic
			// 
			resources.ApplyResources(chkDynamic, "chkDynamic");
			chkDynamic.Name = "chkDynamic";
			chkDynamic.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(chk_Custom);
			groupBox1.Controls.Add(chkDynamic);
			groupBox1.Controls.Add(gbWavelength);
			groupBox1.Controls.Add(pnlWavelengthIndependent);
			groupBox1.Controls.Add(pnlWavelengthDependent);
			groupBox1.Controls.Add(chkFixed);
			resources.ApplyResources(groupBox1, "groupBox1");
			groupBox1.Name = "groupBox1";
			groupBox1.TabStop = false;
			// 
			// chk_Custom
			// 
			resources.ApplyResources(chk_Custom, "chk_Custom");
			chk_Custom.Name = "chk_Custom";
			chk_Custom.UseVisualStyleBackColor = true;
			// 
			// polarityValue
			// 
			polarityValue.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(polarityValue, "polarityValue");
			polarityValue.Location = new System.Drawing.Point(225, 235);
			polarityValue.Size = new System.Drawing.Size(175, 22);
			polarityValue.Name = "polarityValue";
			polarityValue.SelectedIndexChanged += polarityValue_SelectedIndexChanged;
			// 
			// displayLabel
			// 
			displayLabel.BackColor = SystemColors.ControlLight;
			resources.ApplyResources(displayLabel, "displayLabel");
			displayLabel.Name = "displayLabel";
			displayLabel.Location = new System.Drawing.Point(227, 237);
			displayLabel.Size = new System.Drawing.Size(159, 17);
			displayLabel.Click += displayLabel_Click;
			displayLabel.MouseHover += displayLabel_MouseHover;
			// 
			// fibersNotEvaluatedValue
			// 
			resources.ApplyResources(fibersNotEvaluatedValue, "fibersNotEvaluatedValue");
			fibersNotEvaluatedValue.Name = "fibersNotEvaluatedValue";
			fibersNotEvaluatedValue.Location = new System.Drawing.Point(15, 235);
			fibersNotEvaluatedValue.Size = new System.Drawing.Size(185, 21);
			fibersNotEvaluatedValue.MouseHover += fibersNotEvaluatedValue_MouseHover;
			// 
			// fibersNotEvaluatedGroupBox
			// 
			fibersNotEvaluatedGroupBox.Name = "fibersNotEvaluatedGroupBox";
			fibersNotEvaluatedGroupBox.Text = Common.Properties.Resources.FibersLayout;
			fibersNotEvaluatedGroupBox.Parent = this;
			fibersNotEvaluatedGroupBox.Location = new System.Drawing.Point(10, 220);
			fibersNotEvaluatedGroupBox.Size = new System.Drawing.Size(195, 40);
			// 
			// expectedPolarityGroupBox
			// 
			expectedPolarityGroupBox.Name = "expectedPolarityGroupBox";
			expectedPolarityGroupBox.Text = Common.Properties.Resources.ExpectedPolarity;
			expectedPolarityGroupBox.Parent = this;
			expectedPolarityGroupBox.Location = new System.Drawing.Point(220, 220);
			expectedPolarityGroupBox.Size = new System.Drawing.Size(185, 40);
			// 
			// btnSelect
			// 
			resources.ApplyResources(btnSelect, "btnSelect");
			btnSelect.Name = "btnSelect";
			btnSelect.Location = new System.Drawing.Point(150, 230);
			btnSelect.Size = new System.Drawing.Size(50, 27);
			btnSelect.Click += btnSelect_Click;
			// 
			// iOltsThresholdsTabPage
			// 
			BackColor = SystemColors.Control;
			Controls.Add(groupBox1);
			Controls.Add(lblMeasurementType);
			Controls.Add(btnSelectStandards);
			Controls.Add(gbStandards);
			Controls.Add(btnDefaultSettings);
			Controls.Add(polarityValue);
			Controls.Add(displayLabel);
			Controls.Add(fibersNotEvaluatedValue);
			Controls.Add(fibersNotEvaluatedGroupBox);
			Controls.Add(expectedPolarityGroupBox);
			Controls.Add(btnSelect);
			resources.ApplyResources(this, "$this");
			gbWavelength.ResumeLayout(false);
			pnlWavelengthDependent.ResumeLayout(false);
			gbThresholdsByWavelength.ResumeLayout(false);
			pnlWavelengthIndependent.ResumeLayout(false);
			gbThresholdsWithoutWavelength.ResumeLayout(false);
			gbStandards.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			fibersNotEvaluatedGroupBox.ResumeLayout();
			expectedPolarityGroupBox.ResumeLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
