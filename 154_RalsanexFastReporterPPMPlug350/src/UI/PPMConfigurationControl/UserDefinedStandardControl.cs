/*
 * Lets the user either pick a predefined PPM standard or edit their own downstream power,
 * downstream loss and upstream power thresholds, plus a downstream wavelength chosen from a combo.
 * Callers load layers through SetData, hook child notifications with RegisterModifiedEvent and set
 * the measurement context with UpdateControl; the radio choice then decides whether the standard
 * picker or the threshold editors are enabled. Changes in the child controls bubble up as
 * IsModified or StopClosing and, in standard mode, reload thresholds from the layer that best
 * matches the current selection. The wavelength combo is bound to a list of "N nm" strings, and
 * its handler is detached around most programmatic rebinding so that rebinding alone does not push
 * a wavelength into the thresholds or raise events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Ralsanex.FastReporter.PPMPlug350.UI.PPMConfigurationControl
{
    using Ralsanex.Ppm.Common;
    using Ralsanex.Ppm.Data;
    using PPMPlug350.Properties;
    using System.Collections.Generic;

    using Ralsanex.Ppm.Standards;


    public partial class UserDefinedStandardControl : UserControl
    {
        private Location location;
        /// <summary>
        /// Together with upstreamStatus, decides through the Is* properties which threshold editors
        /// may be enabled in user-defined mode.
        /// </summary>
        private MeasurementType measurementType;
        private UpstreamStatus upstreamStatus;
        /// <summary>
        /// Entries have the form "N nm"; they start as a copy of Constants.DownstreamWavelengths
        /// and are rebuilt by UpdateWavelengthCombo, so removals never touch the shared constant
        /// list.
        /// </summary>
        private List<string> comboBoxWavelengths;
        private string defaultStandardName;
        /// <summary>
        /// Text of the last combo item that parsed as a wavelength, e.g. "1550 nm"; used to restore
        /// the selection after rebinding and parsed again by UpdateThreshold.
        /// </summary>
        private string selectedDownStreamWavelength;
        /// <summary>
        /// Filled only through the DownstreamPowerThreshold setter and updated in place by
        /// UpdateThreshold; the getter reads the child control instead.
        /// </summary>
        private Thresholds downstreamPowerThreshold;
        private Thresholds downstreamLossThreshold;
        /// <summary>
        /// Private copy of the list given to SetData; ShowSelectedStandardValues and GetWavelength
        /// search it, and both do nothing useful while it is null or empty.
        /// </summary>
        private List<Layer> availableLayers;

        #region event and related methods
        public event EventHandler StopClosing;

        public event EventHandler IsModified;

        public event EventHandler UpstreamPowerWavelengthChanged;

        public event EventHandler DownstreamPowerWavelengthChanged;

        public event EventHandler ThresholdOptionChanged;

        /// <summary>
        /// Raised by the radio handlers only when a radio has focus, i.e. the user changed the
        /// option.
        /// </summary>
        public void OnThresholdOptionChanged(EventArgs eventArgs)
        {
            EventHandler handler = this.ThresholdOptionChanged;
            if (handler != null) handler(this, eventArgs);
        }

        public void OnUpstremPowerWavelengthChanged(EventArgs eventArgs)
        {
            EventHandler handler = this.UpstreamPowerWavelengthChanged;
            if (handler != null) handler(this, eventArgs);
        }

        private void OnDownstreamPowerWavelengthChanged(EventArgs eventArgs)
        {
            EventHandler handler = this.DownstreamPowerWavelengthChanged;
            if (handler != null) handler(this, eventArgs);
        }

        private void OnFieldModified(EventArgs eventArgs)
        {
            EventHandler handler = this.IsModified;
            if (handler != null) handler(this, eventArgs);
        }

        private void OnStopClosingModified(EventArgs eventArgs)
        {
            EventHandler handler = this.StopClosing;
            if (handler != null) handler(this, eventArgs);
        }

        internal string SelectedClass
        {
            get { return this.ppmStandardControl1.SelectedClass; }
        }

        internal string SelectedBitRate
        {
            get { return this.ppmStandardControl1.SelectedBitRate; }
        }

        internal string SelectedParticularity
        {
            get { return this.ppmStandardControl1.SelectedParticularity; }
        }

        internal string SelectedStandardFullName
        {
            get { return this.ppmStandardControl1.StandardFullName; }
        }

        internal LayerStandard SelectedStandard
        {
            get { return this.ppmStandardControl1.SelectedStandard; }
        }

        internal bool UserDefinedThresholdFlag { get; set; }

        /// <summary>
        /// Reads the thresholds currently held by the upstream editor.
        /// </summary>
        internal Thresholds UpstreamPowerThreshold
        {
            get { return this.userDefineUpstreamPowerThreshold.Thresholds; }
            set { }
        }

        /// <summary>
        /// The getter returns the child editor's thresholds, while the setter stores into a
        /// separate field that UpdateThreshold adjusts; the two need not be the same object.
        /// </summary>
        internal Thresholds DownstreamPowerThreshold
        {
            get { return this.userDefineDownstreamPowerThreshold.Thresholds; }
            set { this.downstreamPowerThreshold = value; }
        }

        internal Thresholds DownstreamLossThreshold
        {
            get { return this.userDefineDownstreamLossThreshold.Thresholds; }
            set { this.downstreamLossThreshold = value; }
        }

        /// <summary>
        /// True unless the measurement is LossAndReflectance or upstream is disabled; e.g.
        /// PowerAndReflectance with upstream enabled gives true.
        /// </summary>
        private bool IsUpStremPowerThreshold
        {
            get { return this.measurementType.Equals(MeasurementType.LossAndReflectance) == false && upstreamStatus.Equals(UpstreamStatus.Disabled) == false; }
        }

        private bool IsDownstremPowerThreshold
        {
            // Downstream power applies to every measurement type except LossAndReflectance.
            get { return this.measurementType.Equals(MeasurementType.LossAndReflectance) == false; }
        }

        /// <summary>
        /// Downstream loss applies to every measurement type except PowerAndReflectance.
        /// </summary>
        private bool IsDownStremLossThreshold
        {
            get { return this.measurementType.Equals(MeasurementType.PowerAndReflectance) == false; }
        }
        #endregion

        internal UserDefinedStandardControl()
        {
            // Must run first: it creates the child controls that the following subscriptions
            // attach to.
            this.InitializeComponent();
            this.userDefineDownstreamPowerThreshold.WavelengthChanged += new System.EventHandler(this.UserDefineDownstreamPowerThreshold_WavelengthChanged);
            this.userDefineUpstreamPowerThreshold.WavelengthChanged += new System.EventHandler(this.UserDefineUpstreamPowerThreshold_WavelengthChanged);
            this.comboBoxWavelengths = new List<string>(Constants.DownstreamWavelengths);
            this.lblWavelegth.Text = Resource.Wavelength + ":";
        }

        #region Event Handler
        private void UserDefineUpstreamPowerThreshold_WavelengthChanged(object sender, EventArgs e)
        {
            this.OnUpstremPowerWavelengthChanged(e);
        }

        /// <summary>
        /// Copies the last chosen combo wavelength into the stored downstream thresholds before
        /// telling listeners, so they see the updated objects.
        /// </summary>
        private void UserDefineDownstreamPowerThreshold_WavelengthChanged(object sender, EventArgs e)
        {
            this.UpdateThreshold(this.downstreamLossThreshold);
            this.UpdateThreshold(this.downstreamPowerThreshold);
            this.OnDownstreamPowerWavelengthChanged(e);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Strips "nm" and surrounding spaces from the stored combo text and parses it, e.g. "1550
        /// nm" becomes 1550; a null threshold, empty text or unparsable text leaves the threshold
        /// untouched.
        /// </summary>
        private void UpdateThreshold(Thresholds threshold)
        {
            if (threshold != null && !string.IsNullOrEmpty(this.selectedDownStreamWavelength))
            {
                int wavelength = 0;
                if (int.TryParse(this.selectedDownStreamWavelength.Replace("nm", string.Empty).Trim(), out wavelength))
                {
                    threshold.Wavelength = wavelength;
                }
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// A layer with blank class, bit rates and particularities is treated as user-defined;
        /// otherwise it is shown as a standard. A null layer changes nothing.
        /// </summary>
        internal void SetData(Layer layer)
        {
            if (layer != null)
            {
                if (string.IsNullOrWhiteSpace(layer.Class) && string.IsNullOrWhiteSpace(layer.BitRates) && string.IsNullOrWhiteSpace(layer.Particularities))
                {
                    // The radio is set before SetThresholds because SetThresholds reads
                    // radUserDefined.Checked to decide which editors are editable.
                    this.radUserDefined.Checked = true;
                    this.SetThresholds(layer);
                }
                else
                {
                    this.radStandard.Checked = true;
                    // Fills the standard picker first so that SetThresholds sees the right
                    // SelectedStandard when choosing how to load the wavelength combo.
                    this.ppmStandardControl1.SetData(layer);
                    this.SetThresholds(layer);
                }
            }
        }

        /// <summary>
        /// Keeps a copy of the layers for later matching, switches to standard mode and loads the
        /// layer whose standard and full name both match the given pair; if none matches, the
        /// threshold editors keep what they had. A null list throws from the List constructor.
        /// </summary>
        internal void SetData(List<Layer> layers, KeyValuePair<LayerStandard, string> standard)
        {
            this.availableLayers = new List<Layer>(layers);
            this.radStandard.Checked = true;
            if (this.ppmStandardControl1 != null && this.userDefineDownstreamPowerThreshold != null
                && this.userDefineDownstreamLossThreshold != null && this.userDefineUpstreamPowerThreshold != null)
            {
                this.ppmStandardControl1.SetData(layers, standard);
                // The first layer matching both the standard key and the full name wins when
                // several qualify.
                Layer layer = this.availableLayers.FirstOrDefault(x => x.Standard.Equals(standard.Key) && x.FullName.Equals(standard.Value));
                if (layer != null)
                {
                    // The editors receive the result of layer.Copy() rather than the entry kept in
                    // availableLayers.
                    var cloned = layer.Copy();
                    if (this.radUserDefined.Checked)
                    {
                        this.SetDefaultThresholds(cloned);
                    }
                    else
                    {
                        this.SetThresholds(cloned);
                    }
                }
            }
        }

        /// <summary>
        /// Each editor gets its thresholds and an editable flag that is true only in user-defined
        /// mode and when the measurement type uses that threshold; then the combo is emptied for a
        /// Custom standard or bound and pointed at the layer's downstream power wavelength.
        /// </summary>
        private void SetThresholds(Layer layer, bool userDefinedChecked=false)
        {
            // Cached description of the standard, passed to each editor as its default standard
            // name.
            this.defaultStandardName = layer.Standard.GetDescription();
            this.userDefineDownstreamPowerThreshold.SetData(layer.DownstreamPowerThresholds, (this.radUserDefined.Checked && this.IsDownstremPowerThreshold), this.defaultStandardName, userDefinedChecked);
            this.userDefineDownstreamLossThreshold.SetData(layer.DownstreamLossThresholds, (this.radUserDefined.Checked && this.IsDownStremLossThreshold), this.defaultStandardName, userDefinedChecked);
            this.userDefineUpstreamPowerThreshold.SetData(layer.UpstreamPowerThresholds, (this.radUserDefined.Checked && this.IsUpStremPowerThreshold), this.defaultStandardName, userDefinedChecked);
            if (this.SelectedStandard.Equals(LayerStandard.Custom))
            {
                // Detached so that clearing the data source does not run the wavelength handler.
                this.cmbWavelegth.SelectedIndexChanged -= this.cmbWavelegth_SelectedIndexChanged;
                this.cmbWavelegth.DataSource = null;
                this.cmbWavelegth.SelectedIndexChanged += this.cmbWavelegth_SelectedIndexChanged;
            }
            else
            {
                if(this.cmbWavelegth.DataSource==null)
                {
                    this.cmbWavelegth.SelectedIndexChanged -= this.cmbWavelegth_SelectedIndexChanged;
                    this.cmbWavelegth.DataSource = this.comboBoxWavelengths;
                    this.cmbWavelegth.SelectedIndexChanged += this.cmbWavelegth_SelectedIndexChanged;
                }

                // The layer wavelength is formatted like the combo entries, e.g. 1310 becomes
                // "1310 nm"; the index is taken from comboBoxWavelengths, the list the combo is
                // bound to. These selections run with the handler attached, so they also update
                // the downstream editors and raise DownstreamPowerWavelengthChanged.
                if (this.cmbWavelegth.Items.Contains(layer.DownstreamPowerThresholds.Wavelength.ToString() + " nm"))
                {
                    this.cmbWavelegth.SelectedIndex = this.comboBoxWavelengths.IndexOf(layer.DownstreamPowerThresholds.Wavelength.ToString() + " nm");
                }
                else
                {
                    // Falls back to the first entry when the layer's wavelength is not offered,
                    // e.g. after UpdateWavelengthCombo removed it.
                    this.cmbWavelegth.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Loads default thresholds into the editors with the same editable rules as SetThresholds.
        /// For the combo it prefers the downstream loss wavelength over the power one, and leaves
        /// the current selection alone when that wavelength is missing from the list.
        /// </summary>
        private void SetDefaultThresholds(Layer layer)
        {
            this.userDefineDownstreamPowerThreshold.SetDefaultThreshold(layer.DownstreamPowerThresholds, (this.radUserDefined.Checked && this.IsDownstremPowerThreshold));
            this.userDefineDownstreamLossThreshold.SetDefaultThreshold(layer.DownstreamLossThresholds, (this.radUserDefined.Checked && this.IsDownStremLossThreshold));
            this.userDefineUpstreamPowerThreshold.SetDefaultThreshold(layer.UpstreamPowerThresholds, (this.radUserDefined.Checked && this.IsUpStremPowerThreshold));
            var standardIndex = this.SelectedStandard;
            if (standardIndex.Equals(LayerStandard.Custom))
            {
                this.cmbWavelegth.DataSource = null;
            }
            else
            {
                var wavelength = string.Empty;
                if (layer.DownstreamLossThresholds != null)
                {
                    wavelength = layer.DownstreamLossThresholds.Wavelength.ToString() + " nm";
                }
                else if (layer.DownstreamPowerThresholds != null)
                {
                    wavelength = layer.DownstreamPowerThresholds.Wavelength.ToString() + " nm";
                }

                if (!string.IsNullOrEmpty(wavelength))
                {
                    if (this.cmbWavelegth.DataSource == null)
                    {
                        this.cmbWavelegth.DataSource = this.comboBoxWavelengths;
                    }

                    if (this.comboBoxWavelengths.Contains(wavelength))
                    {
                        this.cmbWavelegth.SelectedIndex = this.comboBoxWavelengths.IndexOf(wavelength);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the standard picker and all three editors, then unbinds the combo without
        /// running its handler.
        /// </summary>
        internal void ClearData()
        {
            this.ppmStandardControl1.ClearData();
            this.userDefineDownstreamPowerThreshold.ClearData();
            this.userDefineDownstreamLossThreshold.ClearData();
            this.userDefineUpstreamPowerThreshold.ClearData();
            this.cmbWavelegth.SelectedIndexChanged -= this.cmbWavelegth_SelectedIndexChanged;
            this.cmbWavelegth.DataSource = null;
            this.cmbWavelegth.SelectedIndexChanged += this.cmbWavelegth_SelectedIndexChanged;
        }

        /// <summary>
        /// Stores the measurement context and recomputes which editors are enabled: user-defined
        /// mode, a measurement type that uses the threshold, and thresholds present in the editor.
        /// For example, PowerAndReflectance disables the loss editor even in user-defined mode.
        /// </summary>
        internal void UpdateControl(Location location, MeasurementType measurementType, UpstreamStatus upstreamStatus)
        {
            this.location = location;
            this.measurementType = measurementType;
            this.upstreamStatus= upstreamStatus;
            this.userDefineUpstreamPowerThreshold.Enabled = (this.radUserDefined.Checked && this.IsUpStremPowerThreshold && this.userDefineUpstreamPowerThreshold.Thresholds != null);
            this.userDefineDownstreamPowerThreshold.Enabled = (this.radUserDefined.Checked && this.IsDownstremPowerThreshold && this.userDefineDownstreamPowerThreshold.Thresholds != null);
            this.userDefineDownstreamLossThreshold.Enabled = (this.radUserDefined.Checked && this.IsDownStremLossThreshold && this.userDefineDownstreamLossThreshold.Thresholds != null);
        }

        /// <summary>
        /// Each call adds another subscription to every child event, so handlers run once per call
        /// made.
        /// </summary>
        internal void RegisterModifiedEvent()
        {
            this.ppmStandardControl1.IsModified += new EventHandler(Threshold_isModified);
            this.userDefineDownstreamLossThreshold.IsModified += new EventHandler(Threshold_isModified);
            this.userDefineDownstreamPowerThreshold.IsModified += new EventHandler(Threshold_isModified);
            this.userDefineUpstreamPowerThreshold.IsModified += new EventHandler(Threshold_isModified);

            this.userDefineDownstreamLossThreshold.StopClosing += new EventHandler(this.Threshold_stopClosing);
            this.userDefineDownstreamPowerThreshold.StopClosing += new EventHandler(this.Threshold_stopClosing);
            this.userDefineUpstreamPowerThreshold.StopClosing += new EventHandler(this.Threshold_stopClosing);
            
        }

        /// <summary>
        /// Rebuilds the wavelength list from the constants; with isRemove true each listed
        /// wavelength is dropped, e.g. wvlen {1550} removes "1550 nm", while with isRemove false
        /// wvlen is ignored and the full list returns. The combo is then unbound for Custom or
        /// rebound to the new list.
        /// </summary>
        internal void UpdateWavelengthCombo(bool isRemove, params int[] wvlen)
        {
            this.comboBoxWavelengths = new List<string>(Constants.DownstreamWavelengths);
            if (isRemove)
            {
                foreach (int wave in wvlen)
                {
                    var comboStr = wave.ToString() + " nm";
                    if (this.comboBoxWavelengths.Contains(comboStr))
                    {
                        this.comboBoxWavelengths.Remove(comboStr);
                    }
                }
            }

            if (this.SelectedStandard.Equals(LayerStandard.Custom))
            {
                this.cmbWavelegth.SelectedIndexChanged -= this.cmbWavelegth_SelectedIndexChanged;
                this.cmbWavelegth.DataSource = null;
                this.cmbWavelegth.SelectedIndexChanged += this.cmbWavelegth_SelectedIndexChanged;
            }
            else
            {
                // The handler stays detached while rebinding and restoring the previous text, so
                // neither step rewrites the editors' wavelengths or raises events.
                this.cmbWavelegth.SelectedIndexChanged -= this.cmbWavelegth_SelectedIndexChanged;
                this.cmbWavelegth.DataSource = this.comboBoxWavelengths;
                if (!string.IsNullOrEmpty(this.selectedDownStreamWavelength)) 
                {
                    this.cmbWavelegth.SelectedItem = this.selectedDownStreamWavelength;
                }

                this.cmbWavelegth.SelectedIndexChanged += this.cmbWavelegth_SelectedIndexChanged;
            }
        }
        #endregion

        #region Private Methods
        private void Threshold_stopClosing(object sender, EventArgs e)
        {
            this.OnStopClosingModified(EventArgs.Empty);
        }

        /// <summary>
        /// Besides reporting the change, reapplies the matching standard layer, which only has an
        /// effect in standard mode.
        /// </summary>
        private void Threshold_isModified(object sender, EventArgs e)
        {
            this.OnFieldModified(EventArgs.Empty);
            this.ShowSelectedStandardValues();
        }

        /// <summary>
        /// Narrows the stored layers by standard and full name, then by class, bit rate and
        /// particularity, and loads a copy of the first survivor. Each filter is applied only if at
        /// least one candidate matches it, so a selection that matches nothing, such as a null
        /// class, leaves the candidates as they were instead of emptying them.
        /// </summary>
        private void ShowSelectedStandardValues()
        {
            if (this.radStandard.Checked && this.availableLayers != null && this.availableLayers.Count > 0)
            {
                Layer layer = null;
                // Not null here, because the guard above has already ensured availableLayers has
                // entries.
                var tempLayers = this.GetAvailableLayers();

                if (tempLayers.Any(x => x.Class.Equals(this.SelectedClass))) // class combo values are not consider on change event so not getting the proper selected class correctly.
                {
                    tempLayers = tempLayers.Where(x => x.Class.Equals(this.SelectedClass)).ToList();
                }

                if (tempLayers.Any(x => x.BitRates.Equals(this.SelectedBitRate))) //bitrate combo values are not consider on change event so not getting the proper selected bitrate correctly.
                {
                    tempLayers = tempLayers.Where(x => x.BitRates.Equals(this.SelectedBitRate)).ToList();
                }

                if (tempLayers.Any(x => x.Particularities.Equals(this.SelectedParticularity))) // particularity combo values are not consider on change event so not getting the proper selected particularity correctly.
                {
                    tempLayers = tempLayers.Where(x => x.Particularities.Equals(this.SelectedParticularity)).ToList();
                }

                if (tempLayers.Any())
                {
                    layer = tempLayers.First().Copy();
                }

                if (layer != null)
                {
                    this.SetThresholds(layer);
                }
            }
        }

        /// <summary>
        /// Returns null when no layers are stored; otherwise a new list filtered by the selected
        /// standard and then by the full name, each filter skipped when nothing matches. For
        /// example, an unknown full name keeps every layer of the selected standard.
        /// </summary>
        private List<Layer> GetAvailableLayers()
        {
            List<Layer> layers = null;
            if (this.availableLayers != null && this.availableLayers.Count > 0)
            {
                layers = new List<Layer>(this.availableLayers);
                if (layers.Any(x => x.Standard.Equals(this.SelectedStandard)))
                {
                    layers = layers.Where(x => x.Standard.Equals(this.SelectedStandard)).ToList();
                }

                if (layers.Any(x => x.FullName.Equals(this.SelectedStandardFullName)))
                {
                    layers = layers.Where(x => x.FullName.Equals(this.SelectedStandardFullName)).ToList();
                }
            }

            return layers;
        }

        /// <summary>
        /// Focus separates a user click from programmatic checking in SetData, so only user clicks
        /// raise IsModified and ThresholdOptionChanged; the enabled states, flag, reset button and
        /// combo follow the radio either way.
        /// </summary>
        private void radUserDefined_CheckedChanged(object sender, EventArgs e)
        {
            this.grpDownStreamThreshold.Enabled = this.radUserDefined.Checked;
            this.grpUpStreamThreshold.Enabled = this.radUserDefined.Checked;
            if (radUserDefined.Focused)
            {
                this.OnFieldModified(new EventArgs());
                this.OnThresholdOptionChanged(new EventArgs());
            }

            // Same enabled rule as UpdateControl, reapplied because the mode just changed.
            this.userDefineDownstreamPowerThreshold.Enabled = (this.radUserDefined.Checked && this.IsDownstremPowerThreshold && this.userDefineDownstreamPowerThreshold.Thresholds != null);
            this.userDefineDownstreamLossThreshold.Enabled = (this.radUserDefined.Checked && this.IsDownStremLossThreshold && this.userDefineDownstreamLossThreshold.Thresholds != null);
            this.userDefineUpstreamPowerThreshold.Enabled = (this.radUserDefined.Checked && this.IsUpStremPowerThreshold && this.userDefineUpstreamPowerThreshold.Thresholds != null);
            this.UserDefinedThresholdFlag = this.radUserDefined.Checked;
            this.btnResetThresholds.Enabled = this.radUserDefined.Checked;
            this.cmbWavelegth.Enabled = this.radUserDefined.Checked;
        }

        private void radStandard_CheckedChanged(object sender, EventArgs e)
        {
            // Focus check again separates a user click from a programmatic change.
            if (this.radStandard.Focused)
            {
                this.OnFieldModified(new EventArgs());
                this.OnThresholdOptionChanged(new EventArgs());
            }

            this.ppmStandardControl1.Enabled = this.radStandard.Checked;
            // Thresholds are reloaded from the matching layer only when the user picks standard
            // mode.
            if (this.radStandard.Checked && this.radStandard.Focused)
            {
                this.ShowSelectedStandardValues();
            }
         }

        /// <summary>
        /// Resets each enabled editor to the defaults for the selected standard at that standard's
        /// own wavelength, then moves the combo to the downstream power wavelength, else the loss
        /// wavelength, else the first entry. The combo selection runs the handler, which writes the
        /// chosen wavelength back into the downstream editors.
        /// </summary>
        private void btnResetThresholds_Click(object sender, EventArgs e)
        {
            string standard = this.SelectedStandard.GetDescription();
            int selectedWavelength = 0;
            if (this.userDefineUpstreamPowerThreshold.Enabled)
            {
                selectedWavelength = this.GetWavelength("UpstreamPower");
                this.userDefineUpstreamPowerThreshold.ResetToDefault(standard, selectedWavelength);
            }

            if (this.userDefineDownstreamPowerThreshold.Enabled)
            {
                selectedWavelength = this.GetWavelength("DownstreamPower");
                this.userDefineDownstreamPowerThreshold.ResetToDefault(standard, selectedWavelength);
            }

            if (this.userDefineDownstreamLossThreshold.Enabled)
            {
                selectedWavelength = this.GetWavelength("DownstreamLoss");
                this.userDefineDownstreamLossThreshold.ResetToDefault(standard, selectedWavelength);
            }

            if (this.userDefineDownstreamPowerThreshold.Enabled || this.userDefineDownstreamLossThreshold.Enabled)
            {
                // if downstreamPowerThreshold available combo will load with this powerThreshold wavelength
                // else downstreamLossThreshold wavelength selected
                selectedWavelength = 0;
                if (this.userDefineDownstreamPowerThreshold.Enabled && this.userDefineDownstreamPowerThreshold.Thresholds != null)
                {
                    selectedWavelength = this.userDefineDownstreamPowerThreshold.Thresholds.Wavelength;
                }
                else if (this.userDefineDownstreamLossThreshold.Enabled && this.userDefineDownstreamLossThreshold.Thresholds != null)
                {
                    selectedWavelength = this.userDefineDownstreamLossThreshold.Thresholds.Wavelength;
                }

                // A wavelength of 0 means neither downstream editor was usable, so the first entry
                // is chosen.
                if (selectedWavelength > 0 && this.cmbWavelegth.Items.Contains(selectedWavelength.ToString() + " nm"))
                {
                    this.cmbWavelegth.SelectedIndex = this.comboBoxWavelengths.IndexOf(selectedWavelength.ToString() + " nm");
                }
                else
                {
                    this.cmbWavelegth.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Takes the first stored layer of the selected standard, ignoring the full name, and
        /// returns the wavelength of the requested threshold kind. An unknown type string, no
        /// layers or no matching layer all give 0, which ResetToDefault then receives.
        /// </summary>
        private int GetWavelength(string type)
        {
            int wavelength = 0;
            if (this.availableLayers != null && this.availableLayers.Count > 0)
            {
                Layer layer = this.availableLayers.FirstOrDefault(x => x.Standard.Equals(this.SelectedStandard));
                if (layer != null)
                {
                    switch (type)
                    {
                        case "UpstreamPower":
                            wavelength = layer.UpstreamPowerThresholds.Wavelength;
                            break;
                        case "DownstreamPower":
                            wavelength = layer.DownstreamPowerThresholds.Wavelength;
                            break;
                        case "DownstreamLoss":
                            wavelength = layer.DownstreamLossThresholds.Wavelength;
                            break;
                    }
                }
            }

            return wavelength;
        }

        /// <summary>
        /// Parses the chosen item after removing "nm"; int.TryParse tolerates the remaining spaces,
        /// so "1550 nm" yields 1550. On success the text is remembered, both downstream editors
        /// take the wavelength and DownstreamPowerWavelengthChanged is raised, while IsModified is
        /// raised only when the user has focus on the combo.
        /// </summary>
        private void cmbWavelegth_SelectedIndexChanged(object sender, EventArgs e)
        {
            int waveLen = 0;
            if (!string.IsNullOrEmpty(this.cmbWavelegth.SelectedValue.ToString()) && int.TryParse(this.cmbWavelegth.SelectedItem.ToString().Replace("nm", string.Empty), out waveLen))
            {
                this.selectedDownStreamWavelength = this.cmbWavelegth.SelectedItem.ToString();
                this.UpdateDsThreshold(this.userDefineDownstreamLossThreshold, waveLen);
                this.UpdateDsThreshold(this.userDefineDownstreamPowerThreshold, waveLen);
                this.OnDownstreamPowerWavelengthChanged(e);
                if (this.cmbWavelegth.Focused)
                {
                    this.OnFieldModified(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Changes the wavelength on the thresholds object held by the editor itself; null editors,
        /// null thresholds and wavelengths of zero or less are skipped.
        /// </summary>
        private void UpdateDsThreshold(UserDefinedStandards userDefineThreshold, int waveLen)
        {
            if (userDefineThreshold != null && userDefineThreshold.Thresholds != null && waveLen > 0)
            {
                userDefineThreshold.Thresholds.Wavelength = waveLen;
            }
        }
        #endregion
    }
}
