/*
 * Runs a settings page for pass/fail threshold limits, which are kept per wavelength in a
 * threshold configuration that a presenter supplies. OnCreateView fetches services and the
 * presenter and takes the presenter's configuration. It then fills a sorted wavelength list whose
 * order matches the combo box, so a combo index is also an index into that list. Choosing a
 * wavelength points basicThreshold at that wavelength's thresholds and reloads seven rows, each a
 * check box with a text box, from it. Check boxes pass their state to ApplyAll calls on the whole
 * collection and create missing entries from defaults; text boxes are parsed on Validating,
 * clamped to fixed ranges, written into basicThreshold and reformatted. User edits call
 * presenter.SetDirty, while programmatic refreshes are kept from doing so by a guard flag and by
 * comparing the text with the formatted stored value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Format;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Otdr.Threshold;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Otdr.F200.UI
{
    using OtdrFormatter = Ralsanex.Otdr.F200.UI.Format.OtdrFormatter;
    /// <summary>
    /// A zone page that serves as the threshold setup view for its presenter and reports unsaved
    /// edits through that presenter. The constructor only builds controls and fixed layout.
    /// Services, the presenter and the threshold data arrive later in OnCreateView, so every
    /// handler that touches presenter, thresholdConfiguration or basicThreshold depends on that
    /// call having run first.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ThresholdSetupPage : NavigableZonePage, IThresholdSetupView , IDirtyInformer
    {
        /// <summary>
        /// Wavelengths of the basic thresholds, sorted ascending by FillWavelengthCombo. Item i of
        /// comboWavelength is the formatted text of wavelengths[i], so
        /// comboWavelength.SelectedIndex is used directly as an index into this list by the click
        /// handler, RefreshCheckBoxes and every Select*Check method.
        /// </summary>
        private List<double>                  wavelengths        = new List<double>();
        /// <summary>
        /// Text of the main form, used as the caption of the message boxes shown by the buttons and
        /// validators; it stays empty until OnCreateView reads it.
        /// </summary>
        private string                        applicationTitle   = string.Empty;
        /// <summary>
        /// Kept after OnCreateView so that Dispose can remove the presenter registered under the
        /// ThresholdSetup name; it stays null if OnCreateView never ran, which Dispose checks.
        /// </summary>
        private Factory                       presenterFactory;
        /// <summary>
        /// Presenter taken from the factory in OnCreateView or set through the Presenter property.
        /// It receives SetDirty, ReturnToFactorySettings and the dirty observer, and supplies
        /// ThresholdConfiguration.
        /// </summary>
        private Ralsanex.Otdr.F200.UI.Presenter.IThresholdSetupPresenter presenter;
        /// <summary>
        /// Set by SetConfiguration from the presenter. Its BasicThresholds collection is changed in
        /// place by the validators, the Select*Check methods and the apply dialog; nothing on this
        /// page copies it first.
        /// </summary>
        private Ralsanex.Otdr.F200.UI.Configuration.Threshold            thresholdConfiguration;
        /// <summary>
        /// Used only by FillWavelengthCombo, to read the active trace file's wavelength so the
        /// combo can open on it.
        /// </summary>
        private TraceManager                                            traceManager;
        /// <summary>
        /// Thresholds of the wavelength selected in the combo, set by RefreshCheckBoxes. The
        /// TextChanged and Validating handlers read and write its seven values, so it has to follow
        /// every change of the combo selection.
        /// </summary>
        private Ralsanex.Otdr.Threshold.BasicThreshold                   basicThreshold;
        private IContainer                                              components;
        /// <summary>
        /// Never given a Parent here; it joins the page through Controls.Add, and OnResize gives it
        /// its bounds.
        /// </summary>
        private Label                                                   labelMessage              = new Label();
        private Label                                                   labelWavelength           = new Label();
        private XComboBox                                               comboWavelength           = new XComboBox();
        private XSignedTextBox                                          textBoxSpliceLoss         = new XSignedTextBox();
        private XSignedTextBox                                          textBoxConnectorLoss      = new XSignedTextBox();
        private XSignedTextBox                                          textBoxReflectance        = new XSignedTextBox();
        private XSignedTextBox                                          textBoxFiberSectionAttenuation = new XSignedTextBox();
        private XSignedTextBox                                          textBoxSpanLoss           = new XSignedTextBox();
        private XSignedTextBox                                          textBoxSpanLength         = new XSignedTextBox();
        private XSignedTextBox                                          textBoxSpanOrl            = new XSignedTextBox();
        private Label                                                   labelUnitSpliceLoss       = new Label();
        private Label                                                   labelUnitConnectorLoss    = new Label();
        private Label                                                   labelUnitReflectance      = new Label();
        private Label                                                   labelUnitFiberSectionAttenuation = new Label();
        private Label                                                   labelUnitSpanLoss         = new Label();
        private Label                                                   labelUnitSpanLength       = new Label();
        private Label                                                   labelUnitSpanOrl          = new Label();
        /// <summary>
        /// Shared by the labels and check boxes; InitializeComponent gives the page a separate font
        /// built with the same settings.
        /// </summary>
        private Font                                                    font                      = new Font("Tahoma", 9f, FontStyle.Regular);
        private XCheckBox                                               checkBoxSpliceLoss        = new XCheckBox();
        private XCheckBox                                               checkBoxConnectorLoss     = new XCheckBox();
        private XCheckBox                                               checkBoxReflectance       = new XCheckBox();
        private XCheckBox                                               checkBoxFiberSectionAttenuation = new XCheckBox();
        private XCheckBox                                               checkBoxSpanLoss          = new XCheckBox();
        private XCheckBox                                               checkBoxSpanLength        = new XCheckBox();
        private XCheckBox                                               checkBoxSpanOrl           = new XCheckBox();
        private XButton                                                 buttonApplyToOtherWavelengths = new XButton();
        private XButton                                                 buttonRevertToFactorySettings = new XButton();
        /// <summary>
        /// True only inside the try block of comboWavelength_SelectedIndexChanged. Every check box
        /// handler returns at once while it is set, so Checked values written during the reload
        /// neither apply a state to all wavelengths nor mark the page dirty.
        /// </summary>
        private bool                                                    refreshingWavelength      = false;

        #region Construction and Disposition
        /// <summary>
        /// The order matters only in that InitializeControl creates and parents the controls that
        /// InitializeDesigner then positions. No service or presenter is used here.
        /// </summary>
        public ThresholdSetupPage()
        {
            InitializeComponent();
            InitializeControl();
            InitializeDesigner();
        }
        private void InitializeComponent()
        {
            SuspendLayout();
            Font = new Font("Tahoma", 9f, FontStyle.Regular);
            Name = "ThresholdSetupPage";
            Size = new Size(150, 150);
            ResumeLayout(false);
        }
        /// <summary>
        /// Sets text, fonts and parents, and wires handlers. Tab order alternates down the rows,
        /// with each check box at an odd index followed by its text box at the next even one; the
        /// combo sits at 0 and the two buttons at 15 and 16. TextChanged, Validating and the
        /// combo's SelectedIndexChanged are wired now, but the check box handlers are wired only at
        /// the end of OnCreateView.
        /// </summary>
        private void InitializeControl()
        {
            labelMessage.Text                  = Resources.MessageThresholdSetup;
            labelMessage.Font                  = font;

            labelWavelength.Parent             = this;
            labelWavelength.Text               = Resources.LabelWavelength;
            labelWavelength.Font               = font;

            comboWavelength.DropDownStyle      = ComboBoxStyle.DropDownList;
            comboWavelength.Parent             = this;
            comboWavelength.Visible            = true;
            // Wired before any data exists. During the first RefreshPage, FillWavelengthCombo
            // assigns SelectedIndex, so this handler can run as part of the initial load as well
            // as on user choice.
            comboWavelength.SelectedIndexChanged += new EventHandler(comboWavelength_SelectedIndexChanged);
            comboWavelength.TabIndex           = 0;
            comboWavelength.DropDownStyle      = ComboBoxStyle.DropDownList;

            textBoxSpliceLoss.Parent           = this;
            // Each TextChanged handler marks the page dirty only when the text differs from the
            // stored Fail as its formatter writes it, so text written by a Refresh*Text method
            // does not count as a user edit.
            textBoxSpliceLoss.TextChanged      += new EventHandler(textBoxSpliceLoss_TextChanged);
            // Validating parses, clamps and stores the entry. Setting e.Cancel there keeps focus
            // in the box after the range warning.
            textBoxSpliceLoss.Validating       +=new CancelEventHandler(textBoxSpliceLoss_Validating);
            textBoxSpliceLoss.TabIndex         = 2;

            textBoxConnectorLoss.Parent        = this;
            textBoxConnectorLoss.TextChanged   +=new EventHandler(textBoxConnectorLoss_TextChanged);
            textBoxConnectorLoss.Validating    +=new CancelEventHandler(textBoxConnectorLoss_Validating);
            textBoxConnectorLoss.TabIndex      = 4;

            textBoxReflectance.Parent          = this;
            textBoxReflectance.TextChanged     +=new EventHandler(textBoxReflectance_TextChanged);
            textBoxReflectance.Validating      +=new CancelEventHandler(textBoxReflectance_Validating);
            textBoxReflectance.TabIndex        = 6;
            
            textBoxFiberSectionAttenuation.Parent = this;
            textBoxFiberSectionAttenuation.TextChanged +=new EventHandler(textBoxFiberSectionAttenuation_TextChanged);
            textBoxFiberSectionAttenuation.Validating +=new CancelEventHandler(textBoxFiberSectionAttenuation_Validating);
            textBoxFiberSectionAttenuation.TabIndex = 8;
            
            textBoxSpanLoss.Parent             = this;
            textBoxSpanLoss.TextChanged        +=new EventHandler(textBoxSpanLoss_TextChanged);
            textBoxSpanLoss.Validating         +=new CancelEventHandler(textBoxSpanLoss_Validating);
            textBoxSpanLoss.TabIndex           = 10;

            textBoxSpanLength.Parent           = this;
            textBoxSpanLength.TextChanged      += new EventHandler(textBoxSpanLength_TextChanged);
            textBoxSpanLength.Validating       += new CancelEventHandler(textBoxSpanLength_Validating);
            textBoxSpanLength.TabIndex         = 12;

            textBoxSpanOrl.Parent              = this;
            textBoxSpanOrl.TextChanged         +=new EventHandler(textBoxSpanOrl_TextChanged);
            textBoxSpanOrl.Validating          +=new CancelEventHandler(textBoxSpanOrl_Validating);
            textBoxSpanOrl.TabIndex            = 14;

            labelUnitSpliceLoss.Parent         = this;
            labelUnitSpliceLoss.Text           = Ralsanex.Kernos.Convert.UnitToString((int) Ralsanex.Kernos.Unit.dB, true);;
            labelUnitSpliceLoss.Font           = font;
            labelUnitConnectorLoss.Parent      = this;
            labelUnitConnectorLoss.Text        = Ralsanex.Kernos.Convert.UnitToString((int) Ralsanex.Kernos.Unit.dB, true);;
            labelUnitConnectorLoss.Font        = font;
            labelUnitReflectance.Parent        = this;
            labelUnitReflectance.Text          = Ralsanex.Kernos.Convert.UnitToString((int) Ralsanex.Kernos.Unit.dB, true);;
            labelUnitReflectance.Font          = font;
            labelUnitFiberSectionAttenuation.Parent = this;
            // Attenuation is labelled as the dB unit string and the km unit string joined with a
            // slash.
            labelUnitFiberSectionAttenuation.Text = string.Format("{0}/{1}", Ralsanex.Kernos.Convert.UnitToString((int) Ralsanex.Kernos.Unit.dB, true), Ralsanex.Kernos.Convert.UnitToString((int) Ralsanex.Kernos.Unit.km, true));
            labelUnitFiberSectionAttenuation.Font = font;
            labelUnitSpanLoss.Parent           = this;
            labelUnitSpanLoss.Text             = Ralsanex.Kernos.Convert.UnitToString((int) Ralsanex.Kernos.Unit.dB, true);;
            labelUnitSpanLoss.Font             = font;
            labelUnitSpanLength.Parent         = this;
            // Follows the formatter's current distance unit; RefreshUserInterface sets the label
            // again, so a change of unit shows on the next page refresh.
            labelUnitSpanLength.Text           = Ralsanex.Kernos.Convert.UnitToString((int) OtdrFormatter.DistanceUnit, true);
            labelUnitSpanLength.Font           = font;
            labelUnitSpanOrl.Parent            = this;
            labelUnitSpanOrl.Text              = Ralsanex.Kernos.Convert.UnitToString((int) Ralsanex.Kernos.Unit.dB,true);;
            labelUnitSpanOrl.Font              = font;

            // Check boxes copy the page's back colour as it is at construction time.
            checkBoxSpliceLoss.BackColor       = this.BackColor;
            checkBoxSpliceLoss.Font            = font;
            checkBoxSpliceLoss.Parent          = this;
            checkBoxSpliceLoss.Text            = Resources.CheckBoxSpliceLoss;
            checkBoxSpliceLoss.TabIndex        = 1;

            checkBoxConnectorLoss.BackColor    = this.BackColor;
            checkBoxConnectorLoss.Font         = font;
            checkBoxConnectorLoss.Parent       = this;
            checkBoxConnectorLoss.Text         = Resources.CheckBoxConnectorLoss;
            checkBoxConnectorLoss.TabIndex     = 3;

            checkBoxReflectance.BackColor      = this.BackColor;
            checkBoxReflectance.Font           = font;
            checkBoxReflectance.Parent         = this;
            checkBoxReflectance.Text           = Resources.CheckBoxReflectance;
            checkBoxReflectance.TabIndex       = 5;
            
            checkBoxFiberSectionAttenuation.BackColor = this.BackColor;
            checkBoxFiberSectionAttenuation.Font = font;
            checkBoxFiberSectionAttenuation.Parent = this;
            checkBoxFiberSectionAttenuation.Text = Resources.CheckBoxFiberSectionAttenuation;
            checkBoxFiberSectionAttenuation.TabIndex = 7;
            
            checkBoxSpanLoss.BackColor         = this.BackColor;
            checkBoxSpanLoss.Font              = font;
            checkBoxSpanLoss.Parent            = this;
            checkBoxSpanLoss.Text              = Resources.LabelSpanLoss;
            checkBoxSpanLoss.TabIndex          = 9;

            checkBoxSpanLength.BackColor       = this.BackColor;
            checkBoxSpanLength.Font            = font;
            checkBoxSpanLength.Parent          = this;
            checkBoxSpanLength.Text            = Resources.LabelSpanLength;
            checkBoxSpanLength.TabIndex        = 11;

            checkBoxSpanOrl.BackColor          = this.BackColor;
            checkBoxSpanOrl.Font               = font;
            checkBoxSpanOrl.Parent             = this;
            checkBoxSpanOrl.Text               = Resources.LabelSpanOrl;
            checkBoxSpanOrl.TabIndex           = 13;

            // The two buttons get no bounds in InitializeDesigner; OnResize places them against
            // the bottom-right corner.
            buttonApplyToOtherWavelengths.Text = Resources.ButtonApplyToOtherWavelengths;
            buttonApplyToOtherWavelengths.Parent = this;
            buttonApplyToOtherWavelengths.Click  += new EventHandler(buttonApplyToOtherWavelengths_Click);
            buttonApplyToOtherWavelengths.Visible = true;
            buttonApplyToOtherWavelengths.TabIndex= 15;

            buttonRevertToFactorySettings.Text = Resources.ButtonRevertToFactorySettings;
            buttonRevertToFactorySettings.Parent= this;
            buttonRevertToFactorySettings.Click  += new EventHandler(buttonRevertToFactorySettings_Click);
            buttonRevertToFactorySettings.Visible= true;
            buttonRevertToFactorySettings.TabIndex= 16;
 
            Controls.Add(labelMessage);
            Controls.Add(labelWavelength);
            Controls.Add(labelUnitSpliceLoss);
            Controls.Add(labelUnitConnectorLoss);
            Controls.Add(labelUnitReflectance);
            Controls.Add(labelUnitFiberSectionAttenuation);
            Controls.Add(labelUnitSpanLoss);
            Controls.Add(labelUnitSpanLength);
            Controls.Add(labelUnitSpanOrl);
            Controls.Add(comboWavelength);
            Controls.Add(buttonRevertToFactorySettings);
            Controls.Add(buttonApplyToOtherWavelengths);
            Controls.Add(textBoxSpliceLoss);
            Controls.Add(textBoxConnectorLoss);
            Controls.Add(textBoxReflectance);
            Controls.Add(textBoxFiberSectionAttenuation);
            Controls.Add(textBoxSpanLoss);
            Controls.Add(textBoxSpanLength);
            Controls.Add(textBoxSpanOrl);
            Controls.Add(checkBoxSpliceLoss);
            Controls.Add(checkBoxConnectorLoss);
            Controls.Add(checkBoxReflectance);
            Controls.Add(checkBoxFiberSectionAttenuation);
            Controls.Add(checkBoxSpanLoss);
            Controls.Add(checkBoxSpanLength);
            Controls.Add(checkBoxSpanOrl);
            
            // Hack hack hack - Otherwise the buttons get lost under the text box.
            buttonApplyToOtherWavelengths.BringToFront();
            buttonRevertToFactorySettings.BringToFront();
        }
        /// <summary>
        /// Fixed layout for everything except the message label and the buttons. Rows step down 29
        /// pixels from y 85 (splice loss) to y 259 (span ORL), with the combo row above at y 57.
        /// Text boxes are 100 pixels wide at x 244, unit labels start 6 pixels to their right at x
        /// 350, and the check boxes at x 13, 217 pixels wide, serve as the row captions.
        /// </summary>
        private void InitializeDesigner()
        {
            labelWavelength.Bounds = new Rectangle(5, 61, 200, 20);
            comboWavelength.Bounds = new Rectangle(244, 57, 100, 23);
            textBoxSpliceLoss.Bounds = new Rectangle(244, 85, 100, 23);
            textBoxConnectorLoss.Bounds = new Rectangle(244, 114, 100, 23);
            textBoxReflectance.Bounds = new Rectangle(244, 143, 100, 23);
            textBoxFiberSectionAttenuation.Bounds = new Rectangle(244, 172, 100, 23);
            textBoxSpanLoss.Bounds = new Rectangle(244, 201, 100, 23);
            textBoxSpanLength.Bounds = new Rectangle(244, 230, 100, 23);
            textBoxSpanOrl.Bounds = new Rectangle(244, 259, 100, 2);
            labelUnitSpliceLoss.Bounds = new Rectangle(350, 89, 56, 20);
            labelUnitReflectance.Bounds = new Rectangle(350, 147, 56, 20);
            labelUnitConnectorLoss.Bounds = new Rectangle(350, 118, 56, 20);
            labelUnitFiberSectionAttenuation.Bounds = new Rectangle(350, 176, 56, 20);
            labelUnitSpanLoss.Bounds = new Rectangle(350, 205, 56, 20);
            labelUnitSpanLength.Bounds = new Rectangle(350, 234, 30, 20);
            labelUnitSpanOrl.Bounds = new Rectangle(350, 263, 30, 20);
            checkBoxSpliceLoss.Bounds = new Rectangle(13, 87, 217, 20);
            checkBoxConnectorLoss.Bounds = new Rectangle(13, 116, 217, 20);
            checkBoxReflectance.Bounds = new Rectangle(13, 145, 217, 20);
            checkBoxFiberSectionAttenuation.Bounds = new Rectangle(13, 174, 217, 20);
            checkBoxSpanLoss.Bounds = new Rectangle(13, 203, 217, 20);
            checkBoxSpanLength.Bounds = new Rectangle(13, 232, 217, 20);
            checkBoxSpanOrl.Bounds = new Rectangle(13, 261, 217, 20);
        }
        /// <summary>
        /// Runs the base disposal after the page's own cleanup, and only when called with disposing
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null) components.Dispose();
                // Removes the presenter registered under the ThresholdSetup name from the factory
                // that handed it out in OnCreateView, so it does not outlive this page.
                if(presenterFactory != null) presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.ThresholdSetup);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Keeps the message label across the top with 5-pixel margins and stacks both 230x32
        /// buttons 5 pixels from the right edge: revert ends 5 pixels above the bottom, and apply
        /// ends 4 pixels above revert. For a 640x480 page both sit at x 405, with apply at y 407
        /// and revert at y 443.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            labelMessage.Bounds = new Rectangle(5, 5, Width -10, 48);
            buttonRevertToFactorySettings.Bounds = new Rectangle(Width - 235, Height -37, 230, 32);
            buttonApplyToOtherWavelengths.Bounds = new Rectangle(Width - 235, Height -73, 230, 32);
            base.OnResize(e);
        }
        /// <summary>
        /// Loads services and the presenter first, then the configuration and the page data, then
        /// the base view, and only then wires the check box handlers. Because they are wired last,
        /// the Checked values set by the first RefreshPage neither run the Select*Check methods nor
        /// mark the page dirty. SetConfiguration has to come before RefreshPage, which reads
        /// thresholdConfiguration.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            // Cache services...
            traceManager                           = WorkContext.Services.GetService<TraceManager>(Service.Name.TraceManager);

            // The main form's title becomes the caption of every message box that this page shows.
            applicationTitle                       = (WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm()).Text;
            presenterFactory                       = WorkContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            // The factory gets the work context and this page as the view; the result is cast to
            // the threshold setup presenter interface.
            presenter                              = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.ThresholdSetup, WorkContext, this) as Ralsanex.Otdr.F200.UI.Presenter.IThresholdSetupPresenter;
            
            SetConfiguration();
            RefreshPage();

            base.OnCreateView(ID, tag);

            checkBoxSpliceLoss.CheckStateChanged              += new EventHandler(checkBoxSpliceLoss_CheckStateChanged);
            checkBoxConnectorLoss.CheckStateChanged           += new EventHandler(checkBoxConnectorLoss_CheckStateChanged);
            checkBoxReflectance.CheckStateChanged             += new EventHandler(checkBoxReflectance_CheckStateChanged);
            checkBoxSpanLoss.CheckStateChanged                += new EventHandler(checkBoxSpanLoss_CheckStateChanged);
            checkBoxSpanLength.CheckStateChanged              += new EventHandler(checkBoxSpanLength_CheckStateChanged);
            checkBoxSpanOrl.CheckStateChanged                 += new EventHandler(checkBoxSpanOrl_CheckStateChanged);
            checkBoxFiberSectionAttenuation.CheckStateChanged += new EventHandler(checkBoxFiberSectionAttenuation_CheckStateChanged);
        }
        /// <summary>
        /// Opens the apply dialog with the wavelength currently shown and the same configuration
        /// object, so any changes it makes land directly in the page's data. Only an OK result
        /// marks the page dirty. RefreshUserInterface disables this button when there are no
        /// wavelengths, so SelectedIndex indexes a real entry here. The using block disposes the
        /// dialog whatever its result.
        /// </summary>
        private void buttonApplyToOtherWavelengths_Click(object sender, EventArgs e)
        {
            // Cursor information is not changed, since this is a system wide configuration.

            using(ThresholdApplyWavelengthDialog dialog = new ThresholdApplyWavelengthDialog(WorkContext, wavelengths[comboWavelength.SelectedIndex], thresholdConfiguration))
            {
                if(dialog.ShowDialog() == DialogResult.OK)
                {
                    presenter.SetDirty();
                }
            }
        }
        /// <summary>
        /// Asks for confirmation first. Only Yes hands the reset to the presenter; No changes
        /// nothing and leaves the dirty state as it was.
        /// </summary>
        private void buttonRevertToFactorySettings_Click(object sender, EventArgs e)
        {
            // Cursor information is not changed, since this is a system wide configuration.
            DialogResult buttonClicked = MessageBox.ShowWithKeypadNavigation(Resources.MessageRevertThresholdSetupToFactorySettings, applicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if(buttonClicked == DialogResult.Yes)
            {
                presenter.ReturnToFactorySettings();
            }
        }
        /// <summary>
        /// Switching wavelength reloads all limits and check boxes for the new one. This goes
        /// through Refresh*Check, which sets Checked; the check box handlers ignore that while
        /// refreshingWavelength is set.
        /// </summary>
        private void comboWavelength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cursor information is not changed, since this is a system wide configuration.
            refreshingWavelength = true;
            // The finally block clears the flag even if a refresh throws, so later check box
            // clicks are not ignored from then on.
            try
            {
                RefreshCheckBoxes();
            }
            finally
            {
                refreshingWavelength = false;
            }
        }
        #region Span Orl
        /// <summary>
        /// Ignored during a wavelength reload. Otherwise it passes the new state to all wavelengths
        /// through SelectSpanOrlCheck and marks the page dirty.
        /// </summary>
        private void checkBoxSpanOrl_CheckStateChanged(object sender, EventArgs e)
        {
            if(refreshingWavelength) return;
            /// Cursor information is not changed, since this is a system wide configuration.
            SelectSpanOrlCheck();
            presenter.SetDirty();
        }
        /// <summary>
        /// Example: with the box showing the formatted Fail, typing one more digit makes the two
        /// texts differ and marks the page dirty. When RefreshSpanOrlText writes the formatted
        /// Fail, they match and nothing happens. The method returns early when the wavelength has
        /// no SpanOrl entry, in which case the box is empty and disabled.
        /// </summary>
        private void textBoxSpanOrl_TextChanged(object sender, EventArgs e)
        {
            if(basicThreshold.SpanOrl == null) return;
            string spanOrl = OtdrFormatter.FormatSpanOrl(basicThreshold.SpanOrl.Fail);
            if(spanOrl.Equals(textBoxSpanOrl.Text) == false)
            {
                presenter.SetDirty();
            }
        }
        /// <summary>
        /// Accepts 15 to 40, rounded to the formatter's decimal digits. The result is always
        /// written to basicThreshold.SpanOrl.Fail and shown again in the box, even when validation
        /// is cancelled, so an out-of-range entry is replaced by the nearest limit: 12 becomes 15,
        /// 55 becomes 40, and text that does not parse becomes 15. Each of those shows the range
        /// warning and sets e.Cancel.
        /// </summary>
        private void textBoxSpanOrl_Validating(object sender, CancelEventArgs e)
        {
            bool    cancel=false;
            double  spanOrlValue = double.NaN;

            try
            {
                // NumberStyles.Number allows a sign, a decimal point and group separators in the
                // formatter's culture, but no exponent. Any parse failure goes to the catch block
                // and its fallback of 15.
                spanOrlValue   = double.Parse(textBoxSpanOrl.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.SpanOrlFormater);
                // The digit count used for rounding in both clamps comes from this formatter's
                // NumberFormat, so stored values carry no more decimals than the box shows.
                var spanOrlNumberFormat = OtdrFormatter.SpanOrlFormater as System.Globalization.CultureInfo;
                if(double.IsNaN(spanOrlValue))
                {
                    cancel = true;
                    spanOrlValue = 15;
                }

                // The min clamp runs before the max clamp and both share cancel, so going below or
                // above the range leaves cancel true; only in-range input keeps it false.
                spanOrlValue   = ValidateMinValue(spanOrlValue, 15.0, spanOrlNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
                spanOrlValue   = ValidateMaxValue(spanOrlValue, 40.0, spanOrlNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
            }
            catch
            {
                cancel = true;
                spanOrlValue   = 15;
            }

            // Changed in place. RefreshSpanOrlText disables the box when the entry is null, so the
            // box cannot hold focus and validate in that case.
            Ralsanex.Kernos.Threshold.ThresholdValue spanOrl = basicThreshold.SpanOrl;
            spanOrl.Fail                                    = spanOrlValue;
            // Rewriting the text raises TextChanged, but the text now equals the formatted Fail,
            // so that pass does not mark the page dirty again.
            RefreshSpanOrlText(spanOrl);

            if(cancel)
            {
                // The limits are formatted by the same formatter as the box, so the warning shows
                // them the way the box would.
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatSpanOrl(15.0, true), OtdrFormatter.FormatSpanOrl(40.0, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            e.Cancel   = cancel;
        }
        #endregion
        #region Span Length
        /// <summary>
        /// Same pattern as the SpanOrl handler: it is skipped during a reload, and otherwise it
        /// applies the span length state to all wavelengths and marks the page dirty.
        /// </summary>
        private void checkBoxSpanLength_CheckStateChanged(object sender, EventArgs e)
        {
            if(refreshingWavelength) return;
            /// Cursor information is not changed, since this is a system wide configuration.
            SelectSpanLengthCheck();
            presenter.SetDirty();
        }
        /// <summary>
        /// Fail is kept in metres, but it is compared only through FormatSpanLength, the same call
        /// RefreshSpanLengthText uses, so the display unit does not upset the comparison.
        /// </summary>
        private void textBoxSpanLength_TextChanged(object sender, EventArgs e)
        {
            if(basicThreshold.SpanLength == null) return;
            string spanLength = OtdrFormatter.FormatSpanLength(basicThreshold.SpanLength.Fail);
            if(spanLength.Equals(textBoxSpanLength.Text) == false)
            {
                presenter.SetDirty();
            }
        }
        /// <summary>
        /// Parses the span length in the display unit, clamps it to 0..300000 m, stores it in
        /// metres and rewrites the text. Unparsable text becomes 0 and, like any out-of-range
        /// entry, shows a warning and cancels validation so focus stays in the box.
        /// </summary>
        private void textBoxSpanLength_Validating(object sender, CancelEventArgs e)
        {
            bool    cancel=false;
            double  spanLengthValue = double.NaN;
            var     spanLengthNumberFormat = OtdrFormatter.SpanLengthFormatter as System.Globalization.CultureInfo;

            try
            {
                spanLengthValue = double.Parse(textBoxSpanLength.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.SpanLengthFormatter);
                if(double.IsNaN(spanLengthValue))
                {
                    cancel = true;
                    spanLengthValue = Ralsanex.Kernos.Convert.ToUnit(0.0, Ralsanex.Kernos.Unit.cm, Ralsanex.Kernos.Unit.km);
                }

                // Limits are defined in metres (0 to 300000 m) and converted to the current
                // display unit before the clamp, so the range holds whichever distance unit the
                // formatter uses.
                var minValue = Ralsanex.Kernos.Convert.ToUnit(0.0, Ralsanex.Kernos.Unit.m, OtdrFormatter.DistanceUnit);
                spanLengthValue = ValidateMinValue(spanLengthValue, minValue, spanLengthNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
                var maxValue     = Ralsanex.Kernos.Convert.ToUnit(300000.0, Ralsanex.Kernos.Unit.m, OtdrFormatter.DistanceUnit);
                spanLengthValue = ValidateMaxValue(spanLengthValue, maxValue, spanLengthNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
            }
            catch
            {
                cancel = true;
                spanLengthValue = Ralsanex.Kernos.Convert.ToUnit(0.0, Ralsanex.Kernos.Unit.cm, Ralsanex.Kernos.Unit.km);
            }
            Ralsanex.Kernos.Threshold.ThresholdValue spanLength = basicThreshold.SpanLength;
            // The entry is in the display distance unit, but Fail is kept in metres. The
            // converted value is clamped again to 0 to 300000 m because unit conversion can drift
            // past the limits. It uses its own convertCancel flag, so this second clamp never
            // triggers the warning by itself.
            var spanLengthConverted = Ralsanex.Kernos.Convert.ToUnit(spanLengthValue, OtdrFormatter.DistanceUnit, Ralsanex.Kernos.Unit.m);
            bool convertCancel = false;
            spanLengthConverted = ValidateMinValue(spanLengthConverted, 0.0, spanLengthNumberFormat.NumberFormat.NumberDecimalDigits, ref convertCancel);					
            spanLengthConverted = ValidateMaxValue(spanLengthConverted, 300000.0, spanLengthNumberFormat.NumberFormat.NumberDecimalDigits, ref convertCancel);					
            // Example with km as the display unit: typing 350 is clamped to 300 and sets cancel,
            // is converted to 300000 m, passes the second clamp unchanged, and Fail becomes
            // 300000; the box is rewritten from it and the warning shows.
            spanLength.Fail = spanLengthConverted;
            RefreshSpanLengthText(spanLength);

            if(cancel)
            {
                // The limits are passed in metres, 0 and 300000, because FormatSpanLength is given
                // metre values, the same as for the box text.
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatSpanLength(0.0, true), OtdrFormatter.FormatSpanLength(300000.0, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            e.Cancel   = cancel;
        }
        #endregion
        #region Span Loss
        /// <summary>
        /// Skipped during a wavelength reload; otherwise it applies the span loss state to all
        /// wavelengths and marks the page dirty.
        /// </summary>
        private void checkBoxSpanLoss_CheckStateChanged(object sender, EventArgs e)
        {
            if(refreshingWavelength) return;
            /// Cursor information is not changed, since this is a system wide configuration.
            SelectSpanLossCheck();
            presenter.SetDirty();
        }
        /// <summary>
        /// A difference between the text and the formatted span loss Fail means the user typed
        /// something, so the page is marked dirty.
        /// </summary>
        private void textBoxSpanLoss_TextChanged(object sender, EventArgs e)
        {
            if(basicThreshold.SpanLoss == null) return;
            string spanLoss = OtdrFormatter.FormatSpanLoss(basicThreshold.SpanLoss.Fail);
            if(spanLoss.Equals(textBoxSpanLoss.Text) == false)
            {
                presenter.SetDirty();
            }
        }
        /// <summary>
        /// Accepts 0 to 45. Unlike the other fields, bad text falls back to the upper limit, 45,
        /// which is also the Fail that SelectSpanLossCheck gives to new span loss entries. Example:
        /// 47.5 becomes 45 with a warning, and 12 is kept as it is.
        /// </summary>
        private void textBoxSpanLoss_Validating(object sender, CancelEventArgs e)
        {
            bool    cancel          = false;
            double  spanLossValue   = double.NaN;
            var     spanLossNumberFormat = OtdrFormatter.SpanLossFormatter as System.Globalization.CultureInfo;

            try
            {
                spanLossValue   = double.Parse(textBoxSpanLoss.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.SpanLossFormatter);
                if(double.IsNaN(spanLossValue))
                {
                    cancel = true;
                    spanLossValue = 45;
                }

                spanLossValue   = ValidateMinValue(spanLossValue, 0.00, spanLossNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
                spanLossValue   = ValidateMaxValue(spanLossValue, 45.00, spanLossNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
            }
            catch
            {
                cancel = true;
                spanLossValue   = 45;
            }

            Ralsanex.Kernos.Threshold.ThresholdValue spanLoss = basicThreshold.SpanLoss;
            spanLoss.Fail                                   = spanLossValue;
            RefreshSpanLossText(spanLoss);

            if(cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatSpanLoss(0.00, true), OtdrFormatter.FormatSpanLoss(45.00, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            e.Cancel   = cancel;
        }
        #endregion
        #region Fiber Section Attenuation                
        /// <summary>
        /// Skipped during a wavelength reload; otherwise it applies the attenuation state to all
        /// wavelengths and marks the page dirty.
        /// </summary>
        private void checkBoxFiberSectionAttenuation_CheckStateChanged(object sender, EventArgs e)
        {
            if(refreshingWavelength) return;
            // Cursor information is not changed, since this is a system wide configuration.
            SelectFiberSectionAttenuationCheck();
            presenter.SetDirty();
        }
        /// <summary>
        /// The validator stores the parsed text divided by 1000, so Fail and the box text are on
        /// different scales. They are compared only through FormatFiberSectionAttenuation, never as
        /// raw numbers.
        /// </summary>
        private void textBoxFiberSectionAttenuation_TextChanged(object sender, EventArgs e)
        {
            if(basicThreshold.FiberSectionAttenuation == null) return;
            string fiberSectionAttenuation = OtdrFormatter.FormatFiberSectionAttenuation(basicThreshold.FiberSectionAttenuation.Fail);
            if(fiberSectionAttenuation.Equals(textBoxFiberSectionAttenuation.Text) == false)
            {
                presenter.SetDirty();
            }
        }
        /// <summary>
        /// Range checks run on the typed scale, 0 to 5, before the value is divided by 1000 for
        /// storage. Example: 0.35 passes and Fail becomes 0.00035; 7 is clamped to 5 and Fail
        /// becomes 0.005 with a warning. Bad text uses 0.4, stored as 0.0004, the same default that
        /// SelectFiberSectionAttenuationCheck gives new entries.
        /// </summary>
        private void textBoxFiberSectionAttenuation_Validating(object sender, CancelEventArgs e)
        {
            bool    cancel=false;
            double fiberSectionAttenuationValue = double.NaN;
            var fsaFormatter = OtdrFormatter.FiberSectionAttenuationFormatter;
            var fsaNumberFormat = fsaFormatter as System.Globalization.CultureInfo;

            try
            {
                fiberSectionAttenuationValue   = double.Parse(textBoxFiberSectionAttenuation.Text, System.Globalization.NumberStyles.Number, fsaFormatter);
                if(double.IsNaN(fiberSectionAttenuationValue))
                {
                    cancel = true;
                    fiberSectionAttenuationValue = 0.4;
                }

                fiberSectionAttenuationValue    = ValidateMinValue(fiberSectionAttenuationValue, 0.0, fsaNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
                fiberSectionAttenuationValue    = ValidateMaxValue(fiberSectionAttenuationValue, 5.0, fsaNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
            }
            catch
            {
                cancel = true;
                fiberSectionAttenuationValue   = 0.4;
            }

            Ralsanex.Kernos.Threshold.ThresholdValue fiberSectionAttenuation = basicThreshold.FiberSectionAttenuation;
            // The chained assignment leaves the local at the divided value as well; only Fail is
            // used after this line.
            fiberSectionAttenuation.Fail                                    = fiberSectionAttenuationValue = fiberSectionAttenuationValue / 1000;
            RefreshFiberSectionAttenuationText(fiberSectionAttenuation);

            if(cancel)
            {
                // The limits passed here, 0.0 and 0.005, are on the stored scale and match the
                // clamp range 0 to 5 after division by 1000.
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatFiberSectionAttenuation(0.0, true), OtdrFormatter.FormatFiberSectionAttenuation(0.005, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            e.Cancel   = cancel;
        }
        #endregion
        #region Reflectance
        /// <summary>
        /// Skipped during a wavelength reload; otherwise it applies the reflectance state to all
        /// wavelengths and marks the page dirty.
        /// </summary>
        private void checkBoxReflectance_CheckStateChanged(object sender, EventArgs e)
        {
            if(refreshingWavelength) return;
            // Cursor information is not changed, since this is a system wide configuration.
            SelectReflectanceCheck();
            presenter.SetDirty();
        }
        /// <summary>
        /// FormatReflectance gets false both here and in RefreshReflectanceText. The two calls must
        /// match, or every refresh would make the texts differ and mark the page dirty.
        /// </summary>
        private void textBoxReflectance_TextChanged(object sender, EventArgs e)
        {
            if(basicThreshold.Reflectance == null) return;
            string reflectance = OtdrFormatter.FormatReflectance(basicThreshold.Reflectance.Fail, false);
            if(reflectance.Equals(textBoxReflectance.Text) == false)
            {
                presenter.SetDirty();
            }
        }
        /// <summary>
        /// Accepts -80 to 0. Bad text falls back to -40, the Fail that new reflectance entries get.
        /// Example: -85 becomes -80 and 2 becomes 0, each with a warning, while -55 is kept.
        /// </summary>
        private void textBoxReflectance_Validating(object sender, CancelEventArgs e)
        {
            bool    cancel=false;
            double reflectanceValue = double.NaN;
            var reflectanceFormat = OtdrFormatter.ReflectanceFormatter as System.Globalization.CultureInfo;
            try
            {
                reflectanceValue   = double.Parse(textBoxReflectance.Text, System.Globalization.NumberStyles.Number, OtdrFormatter.ReflectanceFormatter);
                if(double.IsNaN(reflectanceValue))
                {
                    cancel = true;
                    reflectanceValue = -40;
                }

                reflectanceValue   = ValidateMinValue(reflectanceValue, -80, reflectanceFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
                reflectanceValue   = ValidateMaxValue(reflectanceValue, 0.00, reflectanceFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
            }
            catch
            {
                cancel = true;
                reflectanceValue   = -40;
            }

            Ralsanex.Kernos.Threshold.ThresholdValue reflectance = basicThreshold.Reflectance;
            reflectance.Fail                                    = reflectanceValue;
            RefreshReflectanceText(reflectance);

            if(cancel)
            {
                // Uses the three-argument FormatReflectance with the same false flag as the box
                // text, so the limits look like the values the user types.
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatReflectance(-80.00, false, true), OtdrFormatter.FormatReflectance(0.00, false, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            e.Cancel   = cancel;
        }
        #endregion
        #region Connector Loss
        /// <summary>
        /// Skipped during a wavelength reload; otherwise it applies the connector loss state to all
        /// wavelengths and marks the page dirty.
        /// </summary>
        private void checkBoxConnectorLoss_CheckStateChanged(object sender, EventArgs e)
        {
            if(refreshingWavelength) return;
            /// Cursor information is not changed, since this is a system wide configuration.
            SelectConnectorLossCheck();
            presenter.SetDirty();
        }
        /// <summary>
        /// Dirty only on a real difference from FormatConnectorLoss of the stored Fail.
        /// </summary>
        private void textBoxConnectorLoss_TextChanged(object sender, EventArgs e)
        {
            if(basicThreshold.ConnectorLoss == null) return;
            string connectorLoss = OtdrFormatter.FormatConnectorLoss(basicThreshold.ConnectorLoss.Fail);
            if(connectorLoss.Equals(textBoxConnectorLoss.Text) == false)
            {
                presenter.SetDirty();
            }
        }
        /// <summary>
        /// Accepts 0.015 to 5. Bad or NaN input falls back to 1, the same Fail that
        /// SelectConnectorLossCheck gives new entries. Example: 0 is raised to the minimum and 6
        /// lowered to 5, each with a warning. ValidateMinValue rounds the minimum to the
        /// formatter's digits first, so the stored floor is that rounded value.
        /// </summary>
        private void textBoxConnectorLoss_Validating(object sender, CancelEventArgs e)
        {
            bool    cancel=false;
            double connectorLossValue = double.NaN;
            var connectorLossFormatter = OtdrFormatter.ConnectorLossFormatter;
            var connectorLossNumberFormat = connectorLossFormatter as System.Globalization.CultureInfo;

            try
            {
                connectorLossValue   = double.Parse(textBoxConnectorLoss.Text, System.Globalization.NumberStyles.Number, connectorLossFormatter);
                if(double.IsNaN(connectorLossValue))
                {
                    cancel = true;
                    connectorLossValue = 1;
                }

                connectorLossValue   = ValidateMinValue(connectorLossValue, 0.015, connectorLossNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
                connectorLossValue   = ValidateMaxValue(connectorLossValue, 5.00, connectorLossNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
            }
            catch
            {
                cancel = true;
                connectorLossValue   = 1;
            }

            Ralsanex.Kernos.Threshold.ThresholdValue connectorLoss = basicThreshold.ConnectorLoss;
            connectorLoss.Fail                                    = connectorLossValue;
            RefreshConnectorLossText(connectorLoss);

            if(cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatConnectorLoss(0.015, true), OtdrFormatter.FormatConnectorLoss(5.00, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            e.Cancel   = cancel;
        }
        #endregion
        #region Splice Loss
        /// <summary>
        /// Skipped during a wavelength reload; otherwise it applies the splice loss state to all
        /// wavelengths and marks the page dirty.
        /// </summary>
        private void checkBoxSpliceLoss_CheckStateChanged(object sender, EventArgs e)
        {
            if(refreshingWavelength) return;
            /// Cursor information is not changed, since this is a system wide configuration.
            SelectSpliceLossCheck();
            presenter.SetDirty();
        }
        /// <summary>
        /// Dirty only on a real difference from FormatSpliceLoss of the stored Fail.
        /// </summary>
        private void textBoxSpliceLoss_TextChanged(object sender, EventArgs e)
        {
            if(basicThreshold.SpliceLoss == null) return;
            string spliceLoss = OtdrFormatter.FormatSpliceLoss(basicThreshold.SpliceLoss.Fail);
            if(spliceLoss.Equals(textBoxSpliceLoss.Text) == false)
            {
                presenter.SetDirty();
            }
        }
        /// <summary>
        /// Same limits and fallback as connector loss: 0.015 to 5, with 1 for text that fails to
        /// parse. The clamped value is written back even when validation is cancelled.
        /// </summary>
        private void textBoxSpliceLoss_Validating(object sender, CancelEventArgs e)
        {
            bool    cancel                      = false;
            double  spliceLossValue             = double.NaN;
            var spliceLossFormatter = OtdrFormatter.SpliceLossFormatter;
            var spliceLossNumberFormat = spliceLossFormatter as System.Globalization.CultureInfo;

            try
            {
                spliceLossValue   = double.Parse(textBoxSpliceLoss.Text, System.Globalization.NumberStyles.Number, spliceLossFormatter);
                if(double.IsNaN(spliceLossValue))
                {
                    cancel = true;
                    spliceLossValue = 1;
                }


                spliceLossValue   = ValidateMinValue(spliceLossValue, 0.015, spliceLossNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
                spliceLossValue   = ValidateMaxValue(spliceLossValue, 5.00, spliceLossNumberFormat.NumberFormat.NumberDecimalDigits, ref cancel);					
            }
            catch
            {
                cancel = true;
                spliceLossValue   = 1;
            }

            Ralsanex.Kernos.Threshold.ThresholdValue spliceLoss = basicThreshold.SpliceLoss;
            spliceLoss.Fail                                    = spliceLossValue;
            RefreshSpliceLossText(spliceLoss);

            if(cancel)
            {
                MessageBox.ShowWithKeypadNavigation(string.Format(Resources.MessageNumericBetweenInvalid, OtdrFormatter.FormatSpliceLoss(0.015, true), OtdrFormatter.FormatSpliceLoss(5.00, true)), applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            e.Cancel   = cancel;
        }
        #endregion
        #endregion

        #region Control Initialization
        /// <summary>
        /// Rebuilds both the wavelength list and the combo items from the configuration, and
        /// selects the active trace's wavelength if one matches. It has to run before
        /// RefreshCheckBoxes, which reads the selection it leaves.
        /// </summary>
        private void FillWavelengthCombo()
        {
            // Initialize combo box with the available wavelengths.
            wavelengths.Clear();

            // The loop variable hides the basicThreshold field inside this loop, so the field is
            // not changed here.
            foreach(Ralsanex.Otdr.Threshold.BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                wavelengths.Add(basicThreshold.Wavelength);
            }

            // Sorting makes the combo list ascending whatever the collection order is, and the
            // items added below follow this order, which keeps the combo index and the list index
            // in step.
            wavelengths.Sort();
            
            // Then set the combo box to the value of the active trace.
            comboWavelength.Items.Clear();

            // This should never happen (configuration should always contain at least one wavelength)
            if(wavelengths.Count == 0)
            {
                // With no wavelengths the combo stays empty and SelectedIndex is never set.
                // RefreshCheckBoxes then clears every row, and RefreshUserInterface disables the
                // controls.
                return;
            }

            // Stays NaN when no trace is loaded. The match test below is always false for NaN, so
            // the lowest wavelength is selected.
            double         selectedWavelength   = double.NaN;
            
            // A trace file may not be loaded.
            if(traceManager.ActiveTraceFile != null)
            {
                selectedWavelength  = traceManager.ActiveTraceFile.ActiveWavelength;
            }

            int currentIndex    = 0;
            int selectionIndex  = 0;
            foreach(double wavelength in wavelengths)
            {
                comboWavelength.Items.Add(OtdrFormatter.FormatWavelength(wavelength, true));
               
                // This side-steps any floating point issues
                if(Math.Abs(wavelength - selectedWavelength) < 1e-13)
                {
                    selectionIndex = currentIndex;
                }
                currentIndex++;
            }

            // RefreshPage calls RefreshCheckBoxes right after this, so the rows are loaded for
            // this selection whether or not an index-change event runs.
            comboWavelength.SelectedIndex = selectionIndex;
        }
        /// <summary>
        /// Each Refresh*Check sets its check box from Applicable, showing unchecked when the entry
        /// is null, and then sets the text box through the matching Refresh*Text.
        /// </summary>
        private void RefreshCheckBoxes()
        {
            if(wavelengths.Count > 0)
            {
                // Uses SelectedIndex as an index into wavelengths, which holds only while the
                // combo items and the sorted list share one order.
                basicThreshold = thresholdConfiguration.BasicThresholds.FindByWavelength(wavelengths[comboWavelength.SelectedIndex]);
                
                RefreshSpliceLossCheck(basicThreshold.SpliceLoss);
                RefreshConnectorLossCheck(basicThreshold.ConnectorLoss);
                RefreshReflectanceCheck(basicThreshold.Reflectance);
                RefreshFiberSectionAttenuationCheck(basicThreshold.FiberSectionAttenuation);
                RefreshSpanLossCheck(basicThreshold.SpanLoss);
                RefreshSpanLengthCheck(basicThreshold.SpanLength);
                RefreshSpanOrlCheck(basicThreshold.SpanOrl);
            }
            else
            {
                // basicThreshold keeps whatever it held before; every row is shown unchecked,
                // empty and disabled.
                RefreshSpliceLossCheck(null);
                RefreshConnectorLossCheck(null);
                RefreshReflectanceCheck(null);
                RefreshFiberSectionAttenuationCheck(null);
                RefreshSpanLossCheck(null);
                RefreshSpanLengthCheck(null);
                RefreshSpanOrlCheck(null);
            }
        }
        /// <summary>
        /// Enables the combo, the seven check boxes and the apply button only when at least one
        /// wavelength exists. Text boxes are enabled row by row in the Refresh*Text methods
        /// instead, and the revert button stays enabled in every case.
        /// </summary>
        private void RefreshUserInterface()
        {
            labelUnitSpanLength.Text            = Ralsanex.Kernos.Convert.UnitToString((int) OtdrFormatter.DistanceUnit, true);

            bool isEnabled = (wavelengths.Count > 0);
            checkBoxConnectorLoss.Enabled       = isEnabled;
            checkBoxFiberSectionAttenuation.Enabled = isEnabled;
            checkBoxReflectance.Enabled         = isEnabled;
            checkBoxSpanLength.Enabled          = isEnabled;
            checkBoxSpanLoss.Enabled            = isEnabled;
            checkBoxSpanOrl.Enabled             = isEnabled;
            checkBoxSpliceLoss.Enabled          = isEnabled;
            comboWavelength.Enabled             = isEnabled;
            buttonApplyToOtherWavelengths.Enabled=isEnabled;
        }
        #endregion

        #region Check Boxes
        /// <summary>
        /// Passes the new check state to ApplyAllSpliceLoss for the whole collection. Then every
        /// threshold still lacking a splice loss entry gets its own Clone of one prototype, with
        /// Applicable as checked and Fail 1.0. Last, the row is reloaded from the selected
        /// wavelength's entry, found by the same 1e-13 match the combo uses. A match exists as long
        /// as the collection has not changed since FillWavelengthCombo built the list from it.
        /// </summary>
        private void SelectSpliceLossCheck()
        {
            thresholdConfiguration.BasicThresholds.ApplyAllSpliceLoss(checkBoxSpliceLoss.Checked);
            var         selectedWavelength  = wavelengths[comboWavelength.SelectedIndex];
            BasicThreshold selected            = null;
            Ralsanex.Kernos.Threshold.ThresholdValue spliceLossPrototype = null;
            foreach(BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                if(basicThreshold.SpliceLoss == null)
                {
                    if(spliceLossPrototype == null)
                    {
                        // Built only once per call, the first time a missing entry is found; if no
                        // entry is missing it is never created.
                        spliceLossPrototype         = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        spliceLossPrototype.Applicable  = checkBoxSpliceLoss.Checked;
                        spliceLossPrototype.Fail        = 1.0;
                    }
                    basicThreshold.SpliceLoss = spliceLossPrototype.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
                }
                if(Math.Abs(basicThreshold.Wavelength - selectedWavelength) < 1e-13)
                {
                    selected = basicThreshold;
                }
            }
            // Reloading the row rewrites Checked from Applicable and the text from Fail, so the
            // text box's Enabled state follows the new check state.
            RefreshSpliceLossCheck(selected.SpliceLoss);
        }
        /// <summary>
        /// A null entry shows as unchecked; the text box is then handled by RefreshSpliceLossText.
        /// </summary>
        private void RefreshSpliceLossCheck(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            checkBoxSpliceLoss.Checked = ((thresholdValue != null) && (thresholdValue.Applicable));
            RefreshSpliceLossText(thresholdValue);
        }
        /// <summary>
        /// Null empties and disables the box. Otherwise the box is enabled only when the entry
        /// applies, and it shows Fail through FormatSpliceLoss, the same text that the TextChanged
        /// handler compares against.
        /// </summary>
        private void RefreshSpliceLossText(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            if(thresholdValue != null)
            {
                textBoxSpliceLoss.Enabled              = thresholdValue.Applicable;
                textBoxSpliceLoss.Text                 = OtdrFormatter.FormatSpliceLoss(thresholdValue.Fail);
            }
            else
            {
                textBoxSpliceLoss.Enabled              = false;
                textBoxSpliceLoss.Text                 = string.Empty;
            }
        }
        /// <summary>
        /// Same steps as SelectSpliceLossCheck for connector loss, with new entries at Fail 1.0.
        /// That is also the validator's fallback, and it lies inside its 0.015 to 5 range.
        /// </summary>
        private void SelectConnectorLossCheck()
        {
            thresholdConfiguration.BasicThresholds.ApplyAllConnectorLoss(checkBoxConnectorLoss.Checked);
            var selectedWavelength = wavelengths[comboWavelength.SelectedIndex];
            BasicThreshold selected = null;
            Ralsanex.Kernos.Threshold.ThresholdValue connectorLossPrototype = null;
            foreach(BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                if(basicThreshold.ConnectorLoss == null)
                {
                    if(connectorLossPrototype == null)
                    {
                        connectorLossPrototype          = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        connectorLossPrototype.Applicable   = checkBoxConnectorLoss.Checked;
                        connectorLossPrototype.Fail     = 1.0;
                    }
                    basicThreshold.ConnectorLoss    = connectorLossPrototype.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
                }
                if(Math.Abs(basicThreshold.Wavelength - selectedWavelength) < 1e-13)
                {
                    selected = basicThreshold;
                }
            }
            RefreshConnectorLossCheck(selected.ConnectorLoss);
        }
        private void RefreshConnectorLossCheck(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            checkBoxConnectorLoss.Checked      = ((thresholdValue != null) && (thresholdValue.Applicable));
            RefreshConnectorLossText(thresholdValue);
        }
        private void RefreshConnectorLossText(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            if(thresholdValue != null)
            {
                textBoxConnectorLoss.Enabled       = thresholdValue.Applicable;
                textBoxConnectorLoss.Text          = OtdrFormatter.FormatConnectorLoss(thresholdValue.Fail);
            }
            else
            {
                textBoxConnectorLoss.Enabled       = false;
                textBoxConnectorLoss.Text          = string.Empty;
            }
        }
        /// <summary>
        /// Same steps for reflectance. New entries get Fail -40, which lies inside the -80 to 0
        /// range that the validator enforces.
        /// </summary>
        private void SelectReflectanceCheck()
        {
            thresholdConfiguration.BasicThresholds.ApplyAllReflectance(checkBoxReflectance.Checked);
            var selectedWavelength = wavelengths[comboWavelength.SelectedIndex];
            BasicThreshold selected = null;
            Ralsanex.Kernos.Threshold.ThresholdValue reflectancePrototype = null;

            foreach(BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                if(basicThreshold.Reflectance == null)
                {
                    if(reflectancePrototype == null)
                    {
                        reflectancePrototype            = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        reflectancePrototype.Applicable = checkBoxReflectance.Checked;
                        reflectancePrototype.Fail       = -40;
                    }
                    basicThreshold.Reflectance      = reflectancePrototype.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
                }
                if(Math.Abs(basicThreshold.Wavelength - selectedWavelength) < 1e-13)
                {
                    selected = basicThreshold;
                }
            }
            RefreshReflectanceCheck(selected.Reflectance);
        }
        private void RefreshReflectanceCheck(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            checkBoxReflectance.Checked        = ((thresholdValue != null) && (thresholdValue.Applicable));
            RefreshReflectanceText(thresholdValue);
        }
        private void RefreshReflectanceText(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            if(thresholdValue != null)
            {
                textBoxReflectance.Enabled         = thresholdValue.Applicable;
                textBoxReflectance.Text            = OtdrFormatter.FormatReflectance(thresholdValue.Fail, false);
            }
            else
            {
                textBoxReflectance.Enabled         = false;
                textBoxReflectance.Text            = string.Empty;
            }
        }
        /// <summary>
        /// Same steps for attenuation. New entries get Fail 0.0004, the stored form of the 0.4 that
        /// the validator falls back to after dividing by 1000.
        /// </summary>
        private void SelectFiberSectionAttenuationCheck()
        {
            thresholdConfiguration.BasicThresholds.ApplyAllFiberSectionAttenuation(checkBoxFiberSectionAttenuation.Checked);
            var selectedWavelength = wavelengths[comboWavelength.SelectedIndex];
            BasicThreshold selected = null;
            Ralsanex.Kernos.Threshold.ThresholdValue prototype = null;

            foreach(BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                if(basicThreshold.FiberSectionAttenuation == null)
                {
                    if(prototype == null)
                    {
                        prototype                       = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        prototype.Applicable            = checkBoxFiberSectionAttenuation.Checked;
                        prototype.Fail                  = 0.0004;
                    }
                    basicThreshold.FiberSectionAttenuation  = prototype.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
                }
                if(Math.Abs(basicThreshold.Wavelength - selectedWavelength) < 1e-13)
                {
                    selected = basicThreshold;
                }
            }
            RefreshFiberSectionAttenuationCheck(selected.FiberSectionAttenuation);
        }
        private void RefreshFiberSectionAttenuationCheck(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            checkBoxFiberSectionAttenuation.Checked      = ((thresholdValue != null) && (thresholdValue.Applicable));
            RefreshFiberSectionAttenuationText(thresholdValue);
        }
        /// <summary>
        /// The text comes from the stored Fail through the formatter, and the validator parses it
        /// back and divides by 1000. The formatter and that division must stay matched, or an
        /// unchanged value would drift on each validation.
        /// </summary>
        private void RefreshFiberSectionAttenuationText(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            if(thresholdValue != null)
            {
                textBoxFiberSectionAttenuation.Enabled   = thresholdValue.Applicable;
                textBoxFiberSectionAttenuation.Text      = OtdrFormatter.FormatFiberSectionAttenuation(thresholdValue.Fail);
            }
            else
            {
                textBoxFiberSectionAttenuation.Enabled   = false;
                textBoxFiberSectionAttenuation.Text      = string.Empty;
            }
        }
        /// <summary>
        /// Same steps for span loss. New entries get Fail 45, the top of the validator's 0 to 45
        /// range.
        /// </summary>
        private void SelectSpanLossCheck()
        {
            thresholdConfiguration.BasicThresholds.ApplyAllSpanLoss(checkBoxSpanLoss.Checked);
            var selectedWavelength = wavelengths[comboWavelength.SelectedIndex];
            BasicThreshold selected = null;
            Ralsanex.Kernos.Threshold.ThresholdValue spanLossPrototype = null;

            foreach(BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                if(basicThreshold.SpanLoss == null)
                {
                    if(spanLossPrototype == null)
                    {
                        spanLossPrototype            = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        spanLossPrototype.Applicable = checkBoxSpanLoss.Checked;
                        spanLossPrototype.Fail       =  45;
                    }
                    basicThreshold.SpanLoss      = spanLossPrototype.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
                }
                if(Math.Abs(basicThreshold.Wavelength - selectedWavelength) < 1e-13)
                {
                    selected = basicThreshold;
                }
            }
            RefreshSpanLossCheck(selected.SpanLoss);
        }
        private void RefreshSpanLossCheck(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            checkBoxSpanLoss.Checked               = ((thresholdValue != null) && (thresholdValue.Applicable));
            RefreshSpanLossText(thresholdValue);
        }
        private void RefreshSpanLossText(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            if(thresholdValue != null)
            {
                textBoxSpanLoss.Enabled               = thresholdValue.Applicable;
                textBoxSpanLoss.Text                  = OtdrFormatter.FormatSpanLoss(thresholdValue.Fail);
            }
            else
            {
                textBoxSpanLoss.Enabled               = false;
                textBoxSpanLoss.Text                  = string.Empty;
            }
        }
        /// <summary>
        /// Same steps for span length. New entries get Fail 0.0, the lower limit, in the metres the
        /// validator stores.
        /// </summary>
        private void SelectSpanLengthCheck()
        {
            thresholdConfiguration.BasicThresholds.ApplyAllSpanLength(checkBoxSpanLength.Checked);
            var selectedWavelength = wavelengths[comboWavelength.SelectedIndex];
            BasicThreshold selected = null;
            Ralsanex.Kernos.Threshold.ThresholdValue spanLengthPrototype = null;

            foreach(BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                if(basicThreshold.SpanLength == null)
                {
                    if(spanLengthPrototype == null)
                    {
                        spanLengthPrototype           = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        spanLengthPrototype.Applicable = checkBoxSpanLength.Checked;
                        spanLengthPrototype.Fail      = 0.0;
                    }
                    basicThreshold.SpanLength     = spanLengthPrototype.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
                }
                if(Math.Abs(basicThreshold.Wavelength - selectedWavelength) < 1e-13)
                {
                    selected = basicThreshold;
                }
            }
            RefreshSpanLengthCheck(selected.SpanLength);
        }
        private void RefreshSpanLengthCheck(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            checkBoxSpanLength.Checked             = ((thresholdValue != null) && (thresholdValue.Applicable));
            RefreshSpanLengthText(thresholdValue);
        }
        /// <summary>
        /// Fail is in metres. FormatSpanLength turns it into text in the display distance unit,
        /// which is what the validator parses and converts back.
        /// </summary>
        private void RefreshSpanLengthText(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            if(thresholdValue != null)
            {
                textBoxSpanLength.Enabled             = thresholdValue.Applicable;
                textBoxSpanLength.Text                = OtdrFormatter.FormatSpanLength(thresholdValue.Fail);
            }
            else
            {
                textBoxSpanLength.Enabled             = false;
                textBoxSpanLength.Text                = string.Empty;
            }
        }
        /// <summary>
        /// Same steps for span ORL. New entries get Fail 15, the lower limit and also the
        /// validator's fallback.
        /// </summary>
        private void SelectSpanOrlCheck()
        {
            thresholdConfiguration.BasicThresholds.ApplyAllSpanOrl(checkBoxSpanOrl.Checked);
            var selectedWavelength = wavelengths[comboWavelength.SelectedIndex];
            BasicThreshold selected = null;
            Ralsanex.Kernos.Threshold.ThresholdValue spanOrlPrototype = null;

            foreach(BasicThreshold basicThreshold in thresholdConfiguration.BasicThresholds)
            {
                if(basicThreshold.SpanOrl == null)
                {
                    if(spanOrlPrototype == null)
                    {
                        spanOrlPrototype            = new Ralsanex.Kernos.Threshold.ThresholdValue();
                        spanOrlPrototype.Applicable = checkBoxSpanOrl.Checked;
                        spanOrlPrototype.Fail       = 15;
                    }
                    basicThreshold.SpanOrl      = spanOrlPrototype.Clone() as Ralsanex.Kernos.Threshold.ThresholdValue;
                }
                if(Math.Abs(basicThreshold.Wavelength - selectedWavelength) < 1e-13)
                {
                    selected = basicThreshold;
                }
            }
            RefreshSpanOrlCheck(selected.SpanOrl);
        }
        private void RefreshSpanOrlCheck(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            checkBoxSpanOrl.Checked                = ((thresholdValue != null) && (thresholdValue.Applicable));
            RefreshSpanOrlText(thresholdValue);
        }
        private void RefreshSpanOrlText(Ralsanex.Kernos.Threshold.ThresholdValue thresholdValue)
        {
            if(thresholdValue != null)
            {
                textBoxSpanOrl.Enabled                = thresholdValue.Applicable;
                textBoxSpanOrl.Text                   = OtdrFormatter.FormatSpanOrl(thresholdValue.Fail);
            }
            else
            {
                textBoxSpanOrl.Enabled                = false;
                textBoxSpanOrl.Text                   = string.Empty;
            }
        }
        #endregion

        #region Validation Method
        /// <summary>
        /// Rounds to numberOfDecimals places with halves away from zero. It scales by ten to that
        /// power, shifts by 0.5 toward the sign, and truncates with Floor or Ceiling. Example with
        /// 0 places: 7.5 gives 8 and -7.5 gives -8; with 1 place, 2.46 gives about 2.5. Results are
        /// doubles, so they can carry tiny binary errors.
        /// </summary>
        private static double RoundValue(double value, int numberOfDecimals)
        {
            if (numberOfDecimals < 0)
            {
                // A negative count is rejected rather than taken as rounding to tens or hundreds.
                throw new ArgumentOutOfRangeException("numberOfDecimals");
            }

            double divFactor    = Math.Pow(10.0, -numberOfDecimals);
            if (value >= 0)
            {
                return Math.Floor(value / divFactor + 0.5) * divFactor;
            }
            else
            {
                return Math.Ceiling(value / divFactor - 0.5) * divFactor;
            }
        }
        /// <summary>
        /// Rounds both the limit and the value to numberOfDigits places, then treats them as equal
        /// when they lie within a guard band one digit finer, 0.001 for two digits. Below the limit
        /// it sets cancel and returns the rounded limit. Otherwise it returns the rounded value and
        /// leaves cancel untouched, so a cancel set earlier survives. Example with 2 digits and
        /// limit 0: -0.0004 rounds to 0 and passes, while -0.3 sets cancel and returns 0.
        /// </summary>
        private static double ValidateMinValue(double value, double minValue, int numberOfDigits, ref bool cancel)
        {
            minValue                = RoundValue(minValue, numberOfDigits);
            value                   = RoundValue(value, numberOfDigits);
            numberOfDigits ++;
            double  guardband       = Math.Pow(10.0, -numberOfDigits);
            // The band absorbs the binary error left by RoundValue, so a value that rounds to the
            // limit is not flagged as out of range.
            if(Math.Abs(minValue - value) < guardband)
            {
                return value;                                                                                               
            }
            if(minValue > value)
            {
                cancel              = true;
                return minValue;
            }
            return value;
        }
        /// <summary>
        /// Mirror of ValidateMinValue for an upper limit. Example with 2 digits and limit 45:
        /// 45.004 rounds to 45 and passes, 45.3 sets cancel and returns 45, and 12.5 comes back
        /// unchanged.
        /// </summary>
        private static double ValidateMaxValue(double value, double maxValue, int numberOfDigits, ref bool cancel)
        {
            maxValue                = RoundValue(maxValue, numberOfDigits);
            value                   = RoundValue(value, numberOfDigits);
            numberOfDigits ++;
            double  guardband       = Math.Pow(10.0, -numberOfDigits);
            if(Math.Abs(maxValue - value) < guardband)
            {
                return value;                                                                                               
            }
            if(maxValue < value)
            {
                cancel              = true;
                return maxValue;
            }
            return value;
        }
        #endregion

        #region IThresholdSetupView Interface
        /// <summary>
        /// Lets the presenter side attach itself to the view; OnCreateView also sets the backing
        /// field straight from the factory.
        /// </summary>
        public Ralsanex.Otdr.F200.UI.Presenter.IThresholdSetupPresenter Presenter
        {
            get
            {
                return presenter;
            }
            set
            {
                presenter               = value;
            }
        }
        /// <summary>
        /// Exposes the page's own ViewID under the name the view interface uses.
        /// </summary>
        public ViewID ViewIDPage 
        {
            get
            {
                return ViewID;
            }
        }
        /// <summary>
        /// The order matters: the combo must be filled before RefreshCheckBoxes reads
        /// SelectedIndex, and RefreshUserInterface reads the wavelength count that the fill
        /// produced. Unlike the combo handler, this method does not set refreshingWavelength
        /// itself.
        /// </summary>
        public void RefreshPage()
        {
            FillWavelengthCombo();
            RefreshCheckBoxes();
            RefreshUserInterface();
        }
        /// <summary>
        /// Must run before RefreshPage, which reads thresholdConfiguration. The page then edits
        /// whatever object the presenter returns here.
        /// </summary>
        public void SetConfiguration()
        {
            thresholdConfiguration = presenter.ThresholdConfiguration;
        }

        /// <summary>
        /// Forwards the observer to the presenter, which holds the dirty state, so presenter has to
        /// be set before this is called.
        /// </summary>
        public void SetDirtyObserver(Ralsanex.Otdr.F200.UI.Presenter.IDirtyObserver observer)
        {
            presenter.DirtyObserver = observer;
        }
        #endregion
    }
}
