/*
 * A settings page for power meter thresholds. It shows a wavelength, a threshold choice, and
 * minimum and maximum power values. A presenter, set through MvpPresenter, pushes data into the
 * page through the interface setters. Each setter keeps the data element it was given in the
 * control's Tag. The selection handlers later read that element back and call ValidateAndSaveData,
 * showing an error box with the returned message when saving fails. The constructor must run
 * InitializeComponent first, because the label, style and event steps that follow use the controls
 * it creates.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Utils;
using Ralsanex.Kernos.Windows;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.Windows.Controls;
using System.Collections.Generic;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    /// <summary>
    /// PM Thresholds Measurement Info setting view
    /// </summary>
    public class MeasurementInfoSettingsPMThresholdView : Page, IMvpViewMeasurementInfoPMThreshold
    {
        #region Fields

        /// <summary>
        /// Instance to Measurement Info PM Threshold Presenter
        /// </summary>
        private IMvpPresenterMeasurementInfoPMThreshold presenter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NavigableZone navigableZone;
        private XLabel xlblWavelengthUnit;
        private XLabel xlblPower;
        private KBXTextBox xtxtMaxPower;
        private KBXTextBox xtxtMinPower;
        private XComboBox xcmbPowerMeterWavelength;
        private XLabel xlblPowerMeterWavelength;
        private XLabel xlblPowerMin;
        private XLabel xlblPowerMax;
        private XComboBox xcmbPowerMeterThreshold;
        private XLabel xlblPowerUnit;
        private XLabel xlblSelectedWavelength;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementInfoSettingsPMThresholdView"/> class.
        /// </summary>
        public MeasurementInfoSettingsPMThresholdView()
        {
            // Creates and lays out every child control; the three calls below it would fail on
            // null fields if they ran earlier.
            InitializeComponent();
            setControlLabels();
            setControlStyles();
            registerEvents();
        }

        #endregion

        #region Implementation of Interface 'IMvpViewMeasurementInfoPMThreshold'

        /// <summary>
        /// Sets the selected wavelength.
        /// </summary>
        /// <param name="wavelengthList">The wavelength.</param>
        public void SetWavelength(FixedDataElement<string> wavelengthList)
        {
            // One option is shown as a read-only label and more than one as a drop-down. With zero
            // options nothing is made visible, so both wavelength controls stay hidden as
            // setControlStyles left them. For example, options with keys "1310" and "1550" give a
            // count of 2 and fill the drop-down.
            if (wavelengthList.OptionsWithKeyValue.Count == 1)
            {
                setSingleWaveLength(wavelengthList);
            }
            else if (wavelengthList.OptionsWithKeyValue.Count > 1)
            {
                setWavelengthList(wavelengthList);
            }
        }

        /// <summary>
        /// Method used to configure power meter threshold list.
        /// </summary>
        /// <param name="thresholds">List of thresholds.</param>
        public void SetPowerMeterMinMax(FixedDataElement<string> thresholds)
        {
            // Removing before adding keeps at most one subscription; removing a handler that was
            // never attached does nothing. Because registerEvents does not attach the threshold
            // handler, the first call here is what attaches it.
            xcmbPowerMeterThreshold.SelectionChangeCommitted -= xcmbPowerMeterThreshold_SelectionChangeCommitted;
            xcmbPowerMeterThreshold.Items.Clear();
            try
            {
                foreach (string key in thresholds.OptionsWithKeyValue.Keys)
                {
                    // The drop-down holds the display values, not the keys. The selection handler
                    // therefore has to map the chosen text back to its key.
                    xcmbPowerMeterThreshold.Items.Add(thresholds.OptionsWithKeyValue[key]);
                }
                if (thresholds.OptionsWithKeyValue.ContainsKey(thresholds.Value))
                {
                    // The current key is turned into its display value, and that string is
                    // selected. If Value is not one of the keys, the first entry is selected
                    // instead; with no options at all, setting index 0 throws, and the finally
                    // block still reattaches the handler.
                    xcmbPowerMeterThreshold.SelectedItem = Convert.ToString(thresholds.OptionsWithKeyValue[thresholds.Value]);
                }
                else
                {
                    xcmbPowerMeterThreshold.SelectedIndex = 0;
                }
                // Keeps the element so the selection handler can map the chosen text to a key and
                // save it.
                this.xcmbPowerMeterThreshold.Tag = thresholds;
            }
            finally
            {
                // Runs even if filling the list throws, so the handler stays attached.
                xcmbPowerMeterThreshold.SelectionChangeCommitted += xcmbPowerMeterThreshold_SelectionChangeCommitted;
            }
        }

        /// <summary>
        /// Used to set threshold control editable.
        /// </summary>
        /// <param name="editable">If set to <c>true</c> [editable].</param>
        public void SetEditable(bool editable)
        {
            // Only disables the controls. Passing true does not re-enable controls that an earlier
            // call disabled, and the wavelength drop-down is never affected.
            if (!editable)
            {
                xcmbPowerMeterThreshold.Enabled = false;
                xtxtMinPower.Enabled = false;
                xtxtMaxPower.Enabled = false;
            }
        }

        /// <summary>
        /// Sets Focus to element
        /// </summary>
        /// <param name="element">The Element</param>
        public void SetFocusToElement(string element)
        {
        }

        /// <summary>
        /// Sets the minimum power.
        /// </summary>
        /// <param name="minPower">The minimum power.</param>
        public void SetMinPower(VariableDataElement<double> minPower)
        {
            this.xtxtMinPower.Text = string.Empty;
            // The raw value goes through the current PMFormatter's threshold formatting and is
            // trimmed before display. The element itself is kept in Tag.
            this.xtxtMinPower.Text = getFormattedPower(minPower.Value).Trim();
            this.xtxtMinPower.Tag = minPower;
        }

        /// <summary>
        /// Sets the maximum power.
        /// </summary>
        /// <param name="maxPower">The maximum power.</param>
        public void SetMaxPower(VariableDataElement<double> maxPower)
        {
            this.xtxtMaxPower.Text = string.Empty;
            this.xtxtMaxPower.Text = getFormattedPower(maxPower.Value).Trim();
            this.xtxtMaxPower.Tag = maxPower;
        }

        /// <summary>
        /// This method carries the initializations required for the view on view creation.
        /// </summary>
        /// <param name="ID">ViewID instance that contains the view id.</param>
        /// <param name="tag">Tag containing additional information for initialization.</param>
        public override void OnCreateView(ViewID ID, object tag)
        {
            // Base initialisation runs first. The zone's activation manager is then taken from the
            // dialog's shared workspace root, so that root must be available when this view is
            // created.
            base.OnCreateView(ID, tag);
            navigableZone.ZonePriority = 2;
            navigableZone.ZoneActivationManager = MeasurementInfoSettingsDialog.MeasurementInfoSettingsDialogWorkspaceRoot.ZoneActivationManager;
        }

        /// <summary>
        /// Unloads the view.
        /// </summary>
        public override void DestroyView()
        {
            // The presenter is null if it was never assigned, or if the assigned object did not
            // implement the threshold presenter interface.
            if (this.presenter != null)
            {
                this.presenter.ViewUnloaded();
            }
            // The presenter is told the view is unloading before the base class tears the view
            // down.
            base.DestroyView();
        }

        /// <summary>
        /// The Measurement Info presenter instance.
        /// </summary>
        public IMvpPresenter MvpPresenter
        {
            // The as-cast stores null for a presenter of any other type. The getter then returns
            // null, and DestroyView skips the unload notification.
            set { this.presenter = value as IMvpPresenterMeasurementInfoPMThreshold; }
            get { return this.presenter; }
        }

        /// <summary>
        /// The view as a control
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the control labels.
        /// </summary>
        private void setControlLabels()
        {
            // Joins the wavelength caption and the colon symbol resource into one label text.
            xlblPowerMeterWavelength.Text = string.Format("{0}{1}", Properties.Resources.SC_WAVELENGTH, Properties.Resources.SYMBOL_COLON);
            xlblWavelengthUnit.Text = Properties.Resources.UNIT_NM;
            xlblPower.Text = Properties.Resources.SC_POWER;
            xlblPowerMin.Text = Properties.Resources.SC_MIN;
            xlblPowerMax.Text = Properties.Resources.SC_MAX;
            xlblPowerUnit.Text = Properties.Resources.UNIT_DBM;
        }

        /// <summary>
        /// Sets the control styles.
        /// </summary>
        private void setControlStyles()
        {
            this.xtxtMinPower.TextAlign = HorizontalAlignment.Right;
            this.xtxtMaxPower.TextAlign = HorizontalAlignment.Right;

            // All wavelength controls start hidden. SetWavelength later shows either the single
            // label or the drop-down with its unit.
            this.xlblSelectedWavelength.Visible = false;
            this.xcmbPowerMeterWavelength.Visible = false;
            this.xlblWavelengthUnit.Visible = false;
        }

        /// <summary>
        /// Registers the events.
        /// </summary>
        private void registerEvents()
        {
            xcmbPowerMeterWavelength.SelectionChangeCommitted += xcmbPowerMeterWavelength_SelectionChangeCommitted;
        }

        /// <summary>
        /// Gets the formatted power.
        /// </summary>
        /// <param name="powerinWatt">The powerin watt.</param>
        /// <returns></returns>
        private static string getFormattedPower(double powerinWatt)
        {
            // Convert into Power
            PMFormatter pmFormatter = PMFormatter.CurrentFormatter;
            // Formatting depends on whichever formatter is current when the call is made, not on
            // anything stored in this view.
            return pmFormatter.FormatThresholdPower(powerinWatt);
        }

        /// <summary>
        /// Set single wavelength in wavelength control.
        /// </summary>
        /// <param name="wavelengthList">The wavelength list.</param>
        private void setSingleWaveLength(FixedDataElement<string> wavelengthList)
        {
            this.xlblSelectedWavelength.Visible = true;
            // Shows the display value for the current key. Unlike the drop-down path, there is no
            // fallback when Value is not among the keys.
            this.xlblSelectedWavelength.Text = Convert.ToString(wavelengthList.OptionsWithKeyValue[wavelengthList.Value]);
        }

        /// <summary>
        /// Sets list of wavelengths in wavelength control.
        /// </summary>
        /// <param name="wavelengthList">The wavelength list.</param>
        private void setWavelengthList(FixedDataElement<string> wavelengthList)
        {
            // The unit label is shown only together with the drop-down, not with the
            // single-wavelength label.
            this.xcmbPowerMeterWavelength.Visible = true;
            this.xlblWavelengthUnit.Visible = true;

            // The handler is detached while the list is rebuilt and reattached in finally. This
            // keeps the one subscription made in registerEvents from being doubled.
            xcmbPowerMeterWavelength.SelectionChangeCommitted -= xcmbPowerMeterWavelength_SelectionChangeCommitted;
            xcmbPowerMeterWavelength.Items.Clear();
            try
            {
                foreach (string key in wavelengthList.OptionsWithKeyValue.Keys)
                {
                    // Unlike the threshold list, this list holds the keys themselves. The selected
                    // text can therefore be passed straight to ValidateAndSaveData without a
                    // lookup.
                    xcmbPowerMeterWavelength.Items.Add(key);
                }
                if (wavelengthList.OptionsWithKeyValue.ContainsKey(wavelengthList.Value))
                {
                    xcmbPowerMeterWavelength.SelectedItem = Convert.ToString(wavelengthList.Value);
                }
                else
                {
                    // Falls back to the first entry when Value is not one of the keys.
                    xcmbPowerMeterWavelength.SelectedIndex = 0;
                }
                this.xcmbPowerMeterWavelength.Tag = wavelengthList;
            }
            finally
            {
                xcmbPowerMeterWavelength.SelectionChangeCommitted += xcmbPowerMeterWavelength_SelectionChangeCommitted;
            }
        }

        /// <summary>
        /// Handles the SelectionChangeCommitted event of the xcmbPowerMeterWavelength control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void xcmbPowerMeterWavelength_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The field is passed to the static helper, which reads the stored element back from
            // the control's Tag.
            validateWavelength(xcmbPowerMeterWavelength);
        }

        /// <summary>
        /// Handles the SelectionChangeCommitted event of the xcmbPowerMeterThreshold control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void xcmbPowerMeterThreshold_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Items hold display values, so the matching key is looked up before it is saved.
            FixedDataElement<string> thresholds = xcmbPowerMeterThreshold.Tag as FixedDataElement<string>;
            // Does nothing until SetPowerMeterMinMax has stored the element, or when nothing is
            // selected.
            if (thresholds != null && xcmbPowerMeterThreshold.SelectedItem != null)
            {
                string selected = xcmbPowerMeterThreshold.SelectedItem.ToString();
                foreach (string key in thresholds.OptionsWithKeyValue.Keys)
                {
                    // Matches on string form, and the first matching key wins. If two keys share
                    // the same display text, the earlier key in enumeration order is the one
                    // saved.
                    if (Convert.ToString(thresholds.OptionsWithKeyValue[key]) == selected)
                    {
                        string output = null;
                        // The element validates and saves the key into itself. On failure, output
                        // carries the message shown in the error box.
                        if (!thresholds.ValidateAndSaveData(thresholds, key, out output))
                        {
                            Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(output, Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
                        }
                        // Stops after the first match whether or not the save succeeded, so only
                        // one key is ever tried per selection.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the wavelength.
        /// </summary>
        /// <param name="xcmbPowerMeterWavelength">The xcmb power meter wavelength.</param>
        private static void validateWavelength(XComboBox xcmbPowerMeterWavelength)
        {
            // The parameter shadows the field of the same name, so everything here uses the
            // control that was passed in. Its Tag holds the element stored by setWavelengthList.
            FixedDataElement<string> wavelength = xcmbPowerMeterWavelength.Tag as FixedDataElement<string>;
            if (wavelength != null && xcmbPowerMeterWavelength.SelectedItem != null)
            {
                string output = null;
                string wavelengthStr = xcmbPowerMeterWavelength.SelectedItem.ToString();
                // The selected item is a key, so it is validated and saved without translation.
                if (!wavelength.ValidateAndSaveData(wavelength, wavelengthStr, out output))
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(output, Properties.Resources.APPLICATION_TITLE, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalisation; the base class then releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeasurementInfoSettingsPMThresholdView));
            this.navigableZone = new NavigableZone();
            this.xlblSelectedWavelength = new XLabel();
            this.xlblWavelengthUnit = new XLabel();
            this.xlblPower = new XLabel();
            this.xtxtMaxPower = new KBXTextBox();
            this.xtxtMinPower = new KBXTextBox();
            this.xcmbPowerMeterWavelength = new XComboBox();
            this.xlblPowerMeterWavelength = new XLabel();
            this.xlblPowerMin = new XLabel();
            this.xlblPowerMax = new XLabel();
            this.xcmbPowerMeterThreshold = new XComboBox();
            this.xlblPowerUnit = new XLabel();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigableZone
            // 
            this.navigableZone.AccessibleDescription = null;
            this.navigableZone.AccessibleName = null;
            resources.ApplyResources(this.navigableZone, "navigableZone");
            this.navigableZone.BackgroundImage = null;
            this.navigableZone.Controls.Add(this.xlblSelectedWavelength);
            this.navigableZone.Controls.Add(this.xlblWavelengthUnit);
            this.navigableZone.Controls.Add(this.xlblPower);
            this.navigableZone.Controls.Add(this.xtxtMaxPower);
            this.navigableZone.Controls.Add(this.xtxtMinPower);
            this.navigableZone.Controls.Add(this.xcmbPowerMeterWavelength);
            this.navigableZone.Controls.Add(this.xlblPowerMeterWavelength);
            this.navigableZone.Controls.Add(this.xlblPowerMin);
            this.navigableZone.Controls.Add(this.xlblPowerMax);
            this.navigableZone.Controls.Add(this.xcmbPowerMeterThreshold);
            this.navigableZone.Controls.Add(this.xlblPowerUnit);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(255, 211, 147);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.ZoneNavigationEnabled = true;
            // 
            // xlblSelectedWavelength
            // 
            this.xlblSelectedWavelength.AccessibleDescription = null;
            this.xlblSelectedWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblSelectedWavelength, "xlblSelectedWavelength");
            this.xlblSelectedWavelength.AvsRegistrationName = null;
            this.xlblSelectedWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblSelectedWavelength.Font = null;
            this.xlblSelectedWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblSelectedWavelength.Name = "xlblSelectedWavelength";
            // 
            // xlblWavelengthUnit
            // 
            this.xlblWavelengthUnit.AccessibleDescription = null;
            this.xlblWavelengthUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblWavelengthUnit, "xlblWavelengthUnit");
            this.xlblWavelengthUnit.AvsRegistrationName = null;
            this.xlblWavelengthUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblWavelengthUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblWavelengthUnit.Name = "xlblWavelengthUnit";
            // 
            // xlblPower
            // 
            this.xlblPower.AccessibleDescription = null;
            this.xlblPower.AccessibleName = null;
            resources.ApplyResources(this.xlblPower, "xlblPower");
            this.xlblPower.AvsRegistrationName = null;
            this.xlblPower.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPower.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPower.Name = "xlblPower";
            // 
            // xtxtMaxPower
            // 
            this.xtxtMaxPower.AccessibleDescription = null;
            this.xtxtMaxPower.AccessibleName = null;
            resources.ApplyResources(this.xtxtMaxPower, "xtxtMaxPower");
            ((XTextBox)this.xtxtMaxPower).AvsRegistrationName = null;
            this.xtxtMaxPower.BackgroundImage = null;
            this.xtxtMaxPower.Font = null;
            this.xtxtMaxPower.IsNumberOnly = false;
            this.xtxtMaxPower.IsSetPositionManual = false;
            this.xtxtMaxPower.Name = "xtxtMaxPower";
            ((XTextBox)this.xtxtMaxPower).TextInputManager = null;
            this.xtxtMaxPower.XKeyboardPosition = 0;
            this.xtxtMaxPower.YKeyboardPosition = 0;
            // 
            // xtxtMinPower
            // 
            this.xtxtMinPower.AccessibleDescription = null;
            this.xtxtMinPower.AccessibleName = null;
            resources.ApplyResources(this.xtxtMinPower, "xtxtMinPower");
            ((XTextBox)this.xtxtMinPower).AvsRegistrationName = null;
            this.xtxtMinPower.BackgroundImage = null;
            this.xtxtMinPower.Font = null;
            this.xtxtMinPower.IsNumberOnly = false;
            this.xtxtMinPower.IsSetPositionManual = false;
            this.xtxtMinPower.Name = "xtxtMinPower";
            ((XTextBox)this.xtxtMinPower).TextInputManager = null;
            this.xtxtMinPower.XKeyboardPosition = 0;
            this.xtxtMinPower.YKeyboardPosition = 0;
            // 
            // xcmbPowerMeterWavelength
            // 
            this.xcmbPowerMeterWavelength.AccessibleDescription = null;
            this.xcmbPowerMeterWavelength.AccessibleName = null;
            resources.ApplyResources(this.xcmbPowerMeterWavelength, "xcmbPowerMeterWavelength");
            this.xcmbPowerMeterWavelength.AvsRegistrationName = null;
            this.xcmbPowerMeterWavelength.BackColor = System.Drawing.Color.White;
            this.xcmbPowerMeterWavelength.BackgroundImage = null;
            this.xcmbPowerMeterWavelength.DropDownStyle = ComboBoxStyle.DropDownList;
            this.xcmbPowerMeterWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xcmbPowerMeterWavelength.FormattingEnabled = true;
            this.xcmbPowerMeterWavelength.Name = "xcmbPowerMeterWavelength";
            // 
            // xlblPowerMeterWavelength
            // 
            this.xlblPowerMeterWavelength.AccessibleDescription = null;
            this.xlblPowerMeterWavelength.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerMeterWavelength, "xlblPowerMeterWavelength");
            this.xlblPowerMeterWavelength.AvsRegistrationName = null;
            this.xlblPowerMeterWavelength.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerMeterWavelength.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerMeterWavelength.Name = "xlblPowerMeterWavelength";
            // 
            // xlblPowerMin
            // 
            this.xlblPowerMin.AccessibleDescription = null;
            this.xlblPowerMin.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerMin, "xlblPowerMin");
            this.xlblPowerMin.AvsRegistrationName = null;
            this.xlblPowerMin.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerMin.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerMin.Name = "xlblPowerMin";
            // 
            // xlblPowerMax
            // 
            this.xlblPowerMax.AccessibleDescription = null;
            this.xlblPowerMax.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerMax, "xlblPowerMax");
            this.xlblPowerMax.AvsRegistrationName = null;
            this.xlblPowerMax.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerMax.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerMax.Name = "xlblPowerMax";
            // 
            // xcmbPowerMeterThreshold
            // 
            this.xcmbPowerMeterThreshold.AccessibleDescription = null;
            this.xcmbPowerMeterThreshold.AccessibleName = null;
            resources.ApplyResources(this.xcmbPowerMeterThreshold, "xcmbPowerMeterThreshold");
            this.xcmbPowerMeterThreshold.AvsRegistrationName = null;
            this.xcmbPowerMeterThreshold.BackColor = System.Drawing.Color.White;
            this.xcmbPowerMeterThreshold.BackgroundImage = null;
            this.xcmbPowerMeterThreshold.DropDownStyle = ComboBoxStyle.DropDownList;
            this.xcmbPowerMeterThreshold.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xcmbPowerMeterThreshold.FormattingEnabled = true;
            this.xcmbPowerMeterThreshold.Name = "xcmbPowerMeterThreshold";
            // 
            // xlblPowerUnit
            // 
            this.xlblPowerUnit.AccessibleDescription = null;
            this.xlblPowerUnit.AccessibleName = null;
            resources.ApplyResources(this.xlblPowerUnit, "xlblPowerUnit");
            this.xlblPowerUnit.AvsRegistrationName = null;
            this.xlblPowerUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.xlblPowerUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.xlblPowerUnit.Name = "xlblPowerUnit";
            // 
            // MeasurementInfoSettingsPMThresholdView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.navigableZone);
            this.Font = null;
            this.Name = "MeasurementInfoSettingsPMThresholdView";
            this.navigableZone.ResumeLayout(false);
            this.navigableZone.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
