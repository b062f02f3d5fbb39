/*
 * A WinForms user control that lets the user pick a layer standard from a combobox and passes the
 * detailed settings on to an embedded user-defined standard control. A FillStandards overload
 * loads candidate layers from LayerStorage (all of them, or those compatible with one or two given
 * layers), keeps the ones for the current location, and lists each distinct standard description.
 * Choosing an entry sends the matching layers to the child control and enables it, or clears and
 * disables it for None. The Get...Layer methods later narrow a fresh candidate list to one Layer
 * using the child's current choices, and can overlay user-defined thresholds. Location is Ont
 * until UpdateControl changes it, so UpdateControl must run before FillStandards for the filtering
 * to use the new location, and the child's events are re-raised from this control.
 */
namespace Ralsanex.FastReporter.PPMPlug350.UI
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using Ralsanex.FastReporter.PPMPlug350.Properties;
    using Ralsanex.Ppm.Common;
    using Ralsanex.Ppm.Data;
    using Ralsanex.Ppm.Standards;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Label = DevComponents.DotNetBar.LabelX;


    /// <summary>
    /// The PpmConfigStandardLayer class is a user control used to configure the standard for the test number to be configured. 
    /// </summary>
    public class PpmConfigStandardLayer : UserControl
    {
        #region private members
        /// <summary>
        /// Set by the FillStandards overloads: the layers passed in, plus a copy of the first
        /// candidate for the location in the next free slot (layer3 for two inputs, layer2 for one,
        /// layer1 for none).
        /// </summary>
        private Layer layer1 = null;
        private Layer layer2 = null;
        private Layer layer3 = null;
        /// <summary>
        /// Location used to filter candidate layers; it is Ont until UpdateControl stores another.
        /// </summary>
        private Location location;
        /// <summary>
        /// Candidate layers; replaced by every FillStandards and Get...Layer call, possibly
        /// narrowed by GetLayer, and passed to the child control when the combobox selection
        /// changes.
        /// </summary>
        private List<Layer> layers = null;
        /// <summary>
        /// Descriptions listed in cmbStandard; the one- and two-layer FillStandards overloads start
        /// it with the None text.
        /// </summary>
        private List<string> standards = null;
        /// <summary>
        /// The standard key.
        /// </summary>
        private List<KeyValuePair<LayerStandard, string>> standardKeys = null;

        /// <summary>
        /// Set by UpdateControl so that the next combobox selection change is handled even when the
        /// standard itself is unchanged; the handler clears it after use.
        /// </summary>
        private bool isLocationUpdated;

        private System.ComponentModel.IContainer components = null;
        private GroupPanel panelTypeStandard;
        private ComboBoxEx cmbStandard;
        internal PPMConfigurationControl.UserDefinedStandardControl userDefinedStandardControl1;
        private LabelX lblFullName;
        private LabelX txtStandardFullname;
#endregion private members

        /// <summary>
        /// Get the selected Standard.
        /// </summary>
        private LayerStandard SelectedStandard
        {
            // These properties read the embedded control, not cmbStandard, so they can differ from
            // the combobox text, and IsChange relies on that difference.
            get { return this.userDefinedStandardControl1.SelectedStandard; }
        }
        /// <summary>
        /// Get the selected Standard Full Name.
        /// </summary>
        private string SelectedStandardFullName
        {
            get { return this.userDefinedStandardControl1.SelectedStandardFullName; }
        }
        /// <summary>
        /// Get the selected Class of the Standard selected.
        /// </summary>
        private string SelectedClass
        {
            get
            {
                return this.userDefinedStandardControl1.SelectedClass;

            }
        }
        /// <summary>
        /// Get the selected bit rate of the Standard selected.
        /// </summary>
        private string SelectedBitRate
        {
            get
            {
               return this.userDefinedStandardControl1.SelectedBitRate;

            }
        }

        /// <summary>
        /// Get the selected particularity of the Standard selected.
        /// </summary>
        private string SelectedParticularity
        {
            get { return this.userDefinedStandardControl1.SelectedParticularity; }
        }

        #region  public event Delegates
        /// <summary>
        /// Event called when the UpstreamPowerWavelength changed.
        /// </summary>
        public event EventHandler UpstreamPowerWavelengthChanged;
        /// <summary>
        /// Event called when the DownstreamPowerWavelength changed.
        /// </summary>
        public event EventHandler DownstreamPowerWavelengthChanged;
        /// <summary>
        /// Event called when the DownstreamLossWavelength changed.
        /// </summary>
        public event EventHandler DownstreamLossWavelengthChanged;
        /// <summary>
        /// Event called when the threshold option changed.
        /// </summary>
        public event EventHandler ThresholdOptionChanged;
        /// <summary>
        /// Calls the threshold option changed event.
        /// </summary>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnThresholdOptionchanged(EventArgs eventArgs)
        {
            // Copying the delegate to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation; every raiser below follows the
            // same pattern.
            var handler = this.ThresholdOptionChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        /// <summary>
        /// Calls the UpstreamPowerWavelength changed event.
        /// </summary>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnUpstremPowerWavelengthChanged(EventArgs eventArgs)
        {
            var handler = this.UpstreamPowerWavelengthChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        /// <summary>
        /// Calls the DownstreamPowerWavelength changed event.
        /// </summary>
        /// <param name="eventArgs">The event arguments.</param>
        private void OnDownstreamPowerWavelengthChanged(EventArgs eventArgs)
        {
            var handler = this.DownstreamPowerWavelengthChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        /// <summary>
        /// Calls the DownstreamLossWavelength changed event.
        /// </summary>
        /// <param name="eventArgs">The event args.</param>
        public void OnDownstreamLossWavelengthChanged(EventArgs eventArgs)
        {
            var handler = this.DownstreamLossWavelengthChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
        /// <summary>
        /// Event called when the standard changed.
        /// </summary>
        public event EventHandler StandardChanged;
        /// <summary>
        /// Called when the standard changed.
        /// </summary>
        /// <param name="eventArgs">The event args.</param>
        public void OnStandardChanged(EventArgs eventArgs)
        {
            var handler = this.StandardChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }

        }
        /// <summary>
        /// Event called when the modified changed.
        /// </summary>
        public event EventHandler IsModified;
        /// <summary>
        /// Called when the modified changed.
        /// </summary>
        /// <param name="eventArgs">The event args.</param>
        public void OnFieldModified(EventArgs eventArgs)
        {
            var handler = this.IsModified;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Event called when the stop closing changed.
        /// </summary>
        public event EventHandler StopClosing;
        /// <summary>
        /// Called when the stop closing changed.
        /// </summary>
        /// <param name="eventArgs">The event args.</param>
        public void OnStopClosingModified(EventArgs eventArgs)
        {
            var handler = this.StopClosing;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        #endregion public event Delegates

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PpmConfigStandardLayer"/> class.
        /// </summary>
        public PpmConfigStandardLayer()
        {

            // Must run first, because it creates userDefinedStandardControl1, which the lines
            // below use.
            this.InitializeComponent();
            this.location = Ralsanex.Ppm.Data.Location.Ont;
            // Stays disabled until cmbStandard holds a valid standard; the selection handler turns
            // it on or off.
            this.userDefinedStandardControl1.Enabled = false;

            // Only the two power wavelength events are forwarded here; ThresholdOptionChanged is
            // wired in InitializeComponent and IsModified/StopClosing in RegisterEvents.
            this.userDefinedStandardControl1.UpstreamPowerWavelengthChanged +=
             new System.EventHandler(this.UserDefinedStandardControl1_UpstreamPowerWavelengthChanged);
            this.userDefinedStandardControl1.DownstreamPowerWavelengthChanged +=
             new System.EventHandler(this.UserDefinedStandardControl1_DownstreamPowerWavelengthChanged);
        }
        #endregion constructor
        #region control event handling


        /// <summary>
        /// Handles the DownstreamPowerWavelengthChanged event of the userDefinedStandardControl1 control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UserDefinedStandardControl1_DownstreamPowerWavelengthChanged(object sender, EventArgs e)
        {
            this.OnDownstreamPowerWavelengthChanged(e);
        }

        /// <summary>
        /// Handles the UpstreamPowerWavelengthChanged event of the userDefinedStandardControl1 control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void UserDefinedStandardControl1_UpstreamPowerWavelengthChanged(object sender, EventArgs e)
        {
            this.OnUpstremPowerWavelengthChanged(e);
        }

        /// <summary>
        /// Sets the standards.
        /// </summary>
        /// <param name="layers">The layers.</param>
        private void SetStandards(List<Layer> layers)
        {
            // Keys and descriptions are rebuilt only when both lists exist; the combobox is
            // refilled from standards in either case.
            if (layers != null && this.standards != null)
            {
                this.standardKeys = new List<KeyValuePair<LayerStandard, string>>();
                foreach (Layer layer in layers)
                {
                    // KeyValuePair equality compares both standard and full name, so two layers
                    // with the same standard but different full names give two keys, while exact
                    // repeats give one.
                    if (
                       !this.standardKeys.Contains(new KeyValuePair<LayerStandard, string>(layer.Standard,
                                                                                           layer.FullName)))
                    {
                        this.standardKeys.Add(new KeyValuePair<LayerStandard, string>(layer.Standard, layer.FullName));
                    }
                    // Each layer adds its description, so repeats are expected here; Distinct
                    // below leaves one of each, and a leading None entry is kept because layers
                    // never add it.
                    this.standards.Add
                      (layer.Standard.GetDescription());
                }

                this.standards = this.standards.Distinct().ToList();

            }
            // After the refill, setting index 0 raises SelectedIndexChanged, so the handler runs
            // for None with the layer overloads and for the first real standard with the
            // parameterless one.
            this.cmbStandard.Items.Clear();
            this.cmbStandard.Items.AddRange(this.standards.ToArray());
            if (this.cmbStandard.Items.Count > 0)
            {
                this.cmbStandard.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the cmbStandard control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cmbStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cmbStandard.SelectedItem != null)
                {
                    // Skips the work when the combobox matches the standard the child control
                    // already holds, unless a location update forces a refresh.
                    if (this.IsChange() || isLocationUpdated)
                    {
                        this.isLocationUpdated = false;

                        // Only a focused combobox means the user made the pick; programmatic
                        // selections from SetStandards or SetData do not raise IsModified.
                        if (this.cmbStandard.Focused)
                        {
                            this.OnFieldModified(new EventArgs());
                        }

                        if (IsValidStandard())
                        {
                            // Maps the description back to its enum value and takes the first key
                            // with that standard; with no match FirstOrDefault returns a default
                            // pair whose full name is null.
                            var standardKey = this.standardKeys.FirstOrDefault(x => x.Key.Equals(EnumHelper.GetValueFromDescription<LayerStandard>(this.cmbStandard.SelectedItem.ToString())));
                            // The whole candidate list goes along with the key, so the child can
                            // offer the classes, bit rates and so on of that standard.
                            this.userDefinedStandardControl1.SetData(layers, standardKey);
                            this.userDefinedStandardControl1.Enabled = true;

                            this.txtStandardFullname.Text = SelectedStandardFullName;
                            
                        }
                        else
                        {
                            // None or an empty entry: the child is cleared and disabled and the
                            // full name is blanked.
                            this.userDefinedStandardControl1.Enabled = false;
                            this.userDefinedStandardControl1.ClearData();
                            this.txtStandardFullname.Text = string.Empty;
                        }
                        // Raised after either branch, so listeners see the child control already
                        // updated.
                        this.OnStandardChanged(e);
                    }
                }

            }
            catch (System.Exception exc)
            {
                // Errors are shown in a message box titled with the product name instead of
                // leaving the event handler.
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion control event handling
        /// <summary>
        /// A standard is valid only when an item is selected, its text is not empty and it is not
        /// the None resource text.
        /// </summary>
        private bool IsValidStandard()
        {
            return cmbStandard != null && cmbStandard.SelectedItem != null && !string.IsNullOrEmpty(cmbStandard.SelectedItem.ToString()) && !cmbStandard.SelectedItem.ToString().Equals(Resource.None);
        }

        /// <summary>
        /// Determines whether this instance has changed.
        /// </summary>
        private bool IsChange()
        {
            // The child's current standard is compared with the combobox value, where None or
            // empty counts as ManualEntry.
            LayerStandard selectedStandard = this.SelectedStandard;
            
            var newSelectedStandard = LayerStandard.ManualEntry;

            if (this.cmbStandard != null && this.cmbStandard.SelectedItem != null && !string.IsNullOrEmpty(this.cmbStandard.SelectedItem.ToString()) && !this.cmbStandard.SelectedItem.ToString().Equals(Resource.None))
                newSelectedStandard = EnumHelper.GetValueFromDescription<LayerStandard>(this.cmbStandard.SelectedItem.ToString());

            // Example: child holds ManualEntry and the user picks None, so both sides are
            // ManualEntry and the result is false; picking a real standard then gives true.
            return !newSelectedStandard.Equals(selectedStandard);
        }

        private Layer GetLayer()
        {
            Layer finalLayer = null; 
            // Keeps only layers whose Location equals the location's description, but only if any
            // match; otherwise the list is left as is. The narrowed list replaces the field.
            if(layers.Any(x => x.Location.Equals(location.GetDescription())))
            {
                layers = layers.Where(x => x.Location.Equals(location.GetDescription())).ToList();
            }
            if (layers != null && layers.Count > 0)
            {
                // Each filter below (standard, full name, class, bit rates, particularities) is
                // applied only if it keeps at least one layer, so a criterion that matches nothing
                // is skipped instead of emptying the list. Example: three layers, two with the
                // selected standard, neither with the selected class: the standard filter leaves
                // two, the class filter is skipped.
                var selectedStandardPreferredLayers = new List<Layer>(layers);
                if (selectedStandardPreferredLayers.Any(x => x.Standard.Equals(SelectedStandard)))
                {
                    selectedStandardPreferredLayers = selectedStandardPreferredLayers.Where(x => x.Standard.Equals(SelectedStandard)).ToList();
                }
                if (selectedStandardPreferredLayers.Any(x => (x.FullName.Equals(SelectedStandardFullName))))
                {
                    selectedStandardPreferredLayers =
                        selectedStandardPreferredLayers.Where(x => (x.FullName.Equals(SelectedStandardFullName))).
                            ToList();
                }
                if (selectedStandardPreferredLayers.Any(x => (x.Class.Equals(SelectedClass))))
                {
                    selectedStandardPreferredLayers =
                        selectedStandardPreferredLayers.Where(x => (x.Class.Equals(SelectedClass))).
                            ToList();
                }

                if (selectedStandardPreferredLayers.Any(x => (x.BitRates.Equals(SelectedBitRate))))
                {
                    selectedStandardPreferredLayers =
                        selectedStandardPreferredLayers.Where(x => (x.BitRates.Equals(SelectedBitRate))).
                            ToList();
                }
                if (selectedStandardPreferredLayers.Any(x => (x.Particularities.Equals(SelectedParticularity))))
                {
                    selectedStandardPreferredLayers =
 selectedStandardPreferredLayers.Where(x => (x.Particularities.Equals(SelectedParticularity))).
                    ToList();
                }
                // Always true here, because the list starts non-empty and no filter is allowed to
                // empty it.
                if (selectedStandardPreferredLayers.Any())
                {

                    finalLayer = selectedStandardPreferredLayers.First().Copy();
                }
                // With user-defined thresholds on, the class, particularities and bit rates are
                // blanked on the chosen layer's copy and the child's thresholds are written into
                // it. finalLayer is always set by this point.
                if(userDefinedStandardControl1.UserDefinedThresholdFlag)
                {

                    finalLayer.Class = string.Empty;
                    finalLayer.Particularities = string.Empty;
                    finalLayer.BitRates = string.Empty;
                    UpdateUserDefinedThresholds(finalLayer);
                }
            }
            // Null only when there are no candidate layers.
            return finalLayer;




        }
        private void UpdateUserDefinedThresholds(Layer layer)
        {
            // Each threshold is replaced only when the child supplies one; a null child value
            // leaves the layer's stored thresholds in place.
            if(userDefinedStandardControl1.DownstreamLossThreshold != null)
            {
                layer.DownstreamLossThresholds = userDefinedStandardControl1.DownstreamLossThreshold;
            }
            if (userDefinedStandardControl1.DownstreamPowerThreshold != null)
            {
                layer.DownstreamPowerThresholds = userDefinedStandardControl1.DownstreamPowerThreshold;
            }
            if (userDefinedStandardControl1.UpstreamPowerThreshold != null)
            {
                layer.UpstreamPowerThresholds = userDefinedStandardControl1.UpstreamPowerThreshold;
            }
        }
        internal void SetData(Layer layer)
        {
            if (layer != null)
            {
                // Selecting the item first lets the index-changed handler run its own SetData with
                // the standard's key before this layer's data is passed in last.
                this.cmbStandard.SelectedItem = 
                    layer.Standard.GetDescription();

                this.userDefinedStandardControl1.SetData(layer);
            }
        }

        /// <summary>
        /// Fills the standards.
        /// </summary>
        /// <param name="firstLayer">The first layer.</param>
        /// <param name="secondLayer">The second layer.</param>
        internal void FillStandards(Layer firstLayer, Layer secondLayer)
        {
            this.layer1 = firstLayer;
            this.layer2 = secondLayer;
            // Resets the candidates and the list; None comes first so SetStandards selects it and
            // the child starts disabled.
            this.layers = new List<Layer>();
            standards = new List<string>
                        {
                            { Resource.None }
                        };

            // GetCompatibleWith is called once to test for null and again to read the layers.
            if (layer1 != null && layer2 != null && LayerStorage.GetCompatibleWith(layer1, layer2) != null)
            {
                    // Location is compared case-insensitively with the enum name here, while
                    // GetLayer compares with its description.
                    this.layers = LayerStorage.GetCompatibleWith(layer1, layer2).Where(x => x.Location.ToLower() == this.location.ToString().ToLower()).ToList();
                    // Null when no compatible layer has the current location.
                    this.layer3 = this.layers.Count > 0 ? this.layers.First().Copy() : null;
            }
            else
                {
                    this.layer3 = null;
            }


            this.SetStandards(this.layers);
        }
        /// <summary>
        /// Fills the standards.
        /// </summary>
        /// <param name="firstLayer">The first layer.</param>
        internal void FillStandards(Layer firstLayer)
        {
            this.layer1 = firstLayer;
            this.layers = new List<Layer>();
            standards = new List<string>
                        {
                            { Resource.None }
                        };

            if (layer1 != null && LayerStorage.GetCompatibleWith(layer1) != null)
            {
                this.layers = LayerStorage.GetCompatibleWith(layer1).Where(x => x.Location.ToLower() == this.location.ToString().ToLower()).ToList();
                this.layer2 = this.layers.Count > 0 ? this.layers.First().Copy() : null;
            }
            else
            {
                this.layer2 = null;
            }


            this.SetStandards(this.layers);
        }
        /// <summary>
        /// Fills the standards.
        /// </summary>
        internal void FillStandards()
        {
            this.layers = new List<Layer>();
            // Unlike the layer overloads, no None entry is added, so SetStandards selects the
            // first real standard.
            standards = new List<string>();

            if (LayerStorage.GetAll() != null)
            {
                this.layers = LayerStorage.GetAll().ToList().Where(x => x.Location.ToLower() == this.location.ToString().ToLower()).ToList();
                this.layer1 = this.layers.Count > 0 ? this.layers.First().Copy() : null;
            }
            else
            {
                this.layer1 = null;
            }


            this.SetStandards(this.layers);
        }
        /// <summary>
        /// Gets the third layer.
        /// </summary>
        /// <param name="firstLayer">The first layer.</param>
        /// <param name="secondLayer">The second layer.</param>
        /// <returns></returns>
        internal Layer GetThirdLayer(Layer firstLayer, Layer secondLayer)
        {
            Layer selectedLayer = null;
            // ManualEntry in the child control means no stored layer is chosen and null is
            // returned; null is also returned when an input layer is missing.
            if (!this.SelectedStandard.Equals(LayerStandard.ManualEntry))
            {
                if (firstLayer != null && secondLayer != null)
                {
                    // The full compatible list is loaded without location filtering; GetLayer
                    // narrows it by location before picking a layer.
                    this.layers = LayerStorage.GetCompatibleWith(firstLayer, secondLayer).ToList();
                    selectedLayer = GetLayer();
                }

            }
            return selectedLayer;
        }
        /// <summary>
        /// Gets the second layer.
        /// </summary>
        /// <param name="firstLayer">The first layer.</param>
        /// <returns></returns>
        internal Layer GetSecondLayer(Layer firstLayer)
        {
            Layer selectedLayer = null;
            if (!this.SelectedStandard.Equals(LayerStandard.ManualEntry))
            {
                if (firstLayer != null)
                {
                    // Same selection as GetThirdLayer, with candidates compatible with one layer.
                    this.layers = LayerStorage.GetCompatibleWith(firstLayer).ToList();
                    selectedLayer = GetLayer();


                }
            }
            return selectedLayer;
        }
        /// <summary>
        /// Gets the first layer.
        /// </summary>
        /// <returns></returns>
        internal Layer GetFirstLayer()
        {
            Layer selectedLayer = null;
            if (!this.SelectedStandard.Equals(LayerStandard.ManualEntry))
            {

                // Candidates are every stored layer, narrowed by location and the child's choices
                // in GetLayer.
                this.layers = LayerStorage.GetAll().ToList();
                selectedLayer = GetLayer();

            }
            return selectedLayer;
        }

        /// <summary>
        /// Add None to the combobox
        /// </summary>
        internal void AddNone()
        {
            // Puts None back at the front only if it is not already listed, so repeated calls add
            // at most one entry.
            if (!this.cmbStandard.Items.Contains(Resource.None))
            {
                this.cmbStandard.Items.Insert(0, Resource.None);
            }
        }
        /// <summary>
        /// Remove None from the combobox
        /// </summary>
        internal void RemoveNone()
        {
            if (this.cmbStandard.Items.Contains(Resource.None))
            {
                this.cmbStandard.Items.Remove(Resource.None);
            }
        }

        /// <summary>
        /// Update the control location. 
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="measurementType">The measurement type.</param>
        /// <param name="upstreamStatus">The upstream status.</param>
        /// <param name="isLocationUpdated">if set to <c>true</c> [is location updated].</param>
        internal void UpdateControl(
            Location location,
            MeasurementType measurementType,
            UpstreamStatus upstreamStatus, bool isLocationUpdated = false)
        {
            this.location = location;
            // Defaults to false, so a plain update does not force the next selection change to be
            // handled.
            this.isLocationUpdated = isLocationUpdated;
            // The child also receives measurement type and upstream status, which this control
            // itself does not keep.
            this.userDefinedStandardControl1.UpdateControl(location, measurementType, upstreamStatus);
        }
        /// <summary>
        /// Method that Register events
        /// </summary>
        internal void RegisterEvents()
        {
            // Each call adds another subscription, so calling it more than once raises IsModified
            // and StopClosing more than once per child event.
            this.userDefinedStandardControl1.RegisterModifiedEvent();
            this.userDefinedStandardControl1.IsModified += new EventHandler(FieldModified);
            this.userDefinedStandardControl1.StopClosing += new EventHandler(UserDefinedStandardControl1_StopClosing);
        }

        /// <summary>
        /// Event handler : UserDefinedStandardControl1_StopClosing
        /// </summary>
        private void UserDefinedStandardControl1_StopClosing(object sender, EventArgs e)
        {
            this.OnStopClosingModified(new EventArgs());
        }

        /// <summary>
        /// Event handler: fields modified
        /// </summary>
        private void FieldModified(object sender, EventArgs e)
        {
            this.OnFieldModified(new EventArgs());
        }

        /// <summary>
        /// Handles the ThresholdOptionChanged event of the userDefinedStandardControl1 control.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void userDefinedStandardControl1_ThresholdOptionChanged(object sender, EventArgs e)
        {
            // Raised with new, empty EventArgs instead of the child's arguments, as in
            // FieldModified and the StopClosing handler.
            this.OnThresholdOptionchanged(new EventArgs());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then the base control and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout: the combobox sits in the group panel next to the full-name
        /// labels, the child control is added beside the panel, text and positions come from the
        /// resource file, and cmbStandard_SelectedIndexChanged and the threshold-option handler are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PpmConfigStandardLayer));
            this.panelTypeStandard = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblFullName = new DevComponents.DotNetBar.LabelX();
            this.txtStandardFullname = new DevComponents.DotNetBar.LabelX();
            this.cmbStandard = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.userDefinedStandardControl1 = new PPMConfigurationControl.UserDefinedStandardControl();
            this.panelTypeStandard.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTypeStandard
            // 
            this.panelTypeStandard.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.panelTypeStandard.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelTypeStandard.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelTypeStandard.Controls.Add(this.lblFullName);
            this.panelTypeStandard.Controls.Add(this.txtStandardFullname);
            this.panelTypeStandard.Controls.Add(this.cmbStandard);
            this.panelTypeStandard.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelTypeStandard, "panelTypeStandard");
            this.panelTypeStandard.Name = "panelTypeStandard";
            this.panelTypeStandard.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelTypeStandard.Style.BackColorGradientAngle = 90;
            this.panelTypeStandard.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTypeStandard.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelTypeStandard.Style.BorderBottomWidth = 1;
            this.panelTypeStandard.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelTypeStandard.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelTypeStandard.Style.BorderLeftWidth = 1;
            this.panelTypeStandard.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelTypeStandard.Style.BorderRightWidth = 1;
            this.panelTypeStandard.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.panelTypeStandard.Style.BorderTopWidth = 1;
            this.panelTypeStandard.Style.CornerDiameter = 4;
            this.panelTypeStandard.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelTypeStandard.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelTypeStandard.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.panelTypeStandard.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelTypeStandard.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblFullName
            // 
            this.lblFullName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblFullName, "lblFullName");
            this.lblFullName.Name = "lblFullName";
            // 
            // txtStandardFullname
            // 
            this.txtStandardFullname.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtStandardFullname.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtStandardFullname.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.txtStandardFullname, "txtStandardFullname");
            this.txtStandardFullname.Name = "txtStandardFullname";
            // 
            // cmbStandard
            // 
            this.cmbStandard.DisplayMember = "Text";
            this.cmbStandard.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStandard.ForeColor = System.Drawing.Color.Black;
            this.cmbStandard.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStandard, "cmbStandard");
            this.cmbStandard.Name = "cmbStandard";
            this.cmbStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbStandard.SelectedIndexChanged += new System.EventHandler(this.cmbStandard_SelectedIndexChanged);
            // 
            // userDefinedStandardControl1
            // 
            this.userDefinedStandardControl1.BackColor = System.Drawing.Color.Transparent;
            this.userDefinedStandardControl1.DownstreamLossThreshold = null;
            this.userDefinedStandardControl1.DownstreamPowerThreshold = null;
            resources.ApplyResources(this.userDefinedStandardControl1, "userDefinedStandardControl1");
            this.userDefinedStandardControl1.Name = "userDefinedStandardControl1";
            this.userDefinedStandardControl1.UpstreamPowerThreshold = null;
            this.userDefinedStandardControl1.ThresholdOptionChanged += new System.EventHandler(this.userDefinedStandardControl1_ThresholdOptionChanged);
            // 
            // PpmConfigStandardLayer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.userDefinedStandardControl1);
            this.Controls.Add(this.panelTypeStandard);
            this.Name = "PpmConfigStandardLayer";
            this.panelTypeStandard.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
