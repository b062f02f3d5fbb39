/*
 * Edits general display and graph options (distance unit, pulse width, trace display mode,
 * gridlines, inverted colors) held in a configuration object that a presenter supplies.
 * OnCreateView gets the main form title and the presenter from the work context services, fills
 * the combo boxes, takes the presenter's configuration, shows its values in the controls, and only
 * then attaches the change handlers. Each handler writes the new value into that configuration
 * object and tells the presenter that something changed. The revert button asks for confirmation
 * before asking the presenter to restore factory settings.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Properties;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI
{
    [System.CLSCompliant(false)]
    public class GeneralSetupPage : NavigableZonePage, IGeneralSetupView, IDirtyInformer
    {
        #region Private Data

        Factory presenterFactory;
        IGeneralSetupPresenter presenter;
        /// <summary>
        /// Null until SetConfiguration runs, so RefreshPage and every change handler depend on
        /// OnCreateView having run first.
        /// </summary>
        General generalConfig;
        /// <summary>
        /// Used as the caption of the revert confirmation box; it stays empty until OnCreateView
        /// reads the main form's text.
        /// </summary>
        string applicationTitle = string.Empty;

        private System.ComponentModel.IContainer components;
        private XGroupBox groupBoxGraph;
        private Label labelTraceDisplayMode;
        private XComboBox comboBoxTraceDisplayMode;
        private XCheckBox checkBoxInvertedColors;
        private XCheckBox checkBoxGridlines;
        private XGroupBox groupBoxDisplay;
        private Label labelPulseWidth;
        private XComboBox comboBoxPulseWidth;
        private Label labelDistanceUnit;
        private XComboBox comboBoxDistanceUnits;
        private XButton buttonRevertDefaultSettings;

        #endregion

        #region Constructor & Initialization

        /// <summary>
        /// The order matters: InitializeComponent creates the controls, InitializeControl
        /// overwrites their literal texts with resource strings, and InitializeDesigner then
        /// replaces sizes and sets locations.
        /// </summary>
        public GeneralSetupPage()
        {
            this.InitializeComponent();
            this.InitializeControl();
            this.InitializeDesigner();
        }

        private void InitializeControl()
        {
            this.SuspendLayout();

            this.groupBoxDisplay.BackColor = this.BackColor;
            this.groupBoxDisplay.Text = Properties.Resources.GroupBoxDisplay;
            this.labelDistanceUnit.Text = Properties.Resources.LabelDistanceUnit;
            this.labelPulseWidth.Text = Properties.Resources.LabelPulseWidth;

            this.groupBoxGraph.BackColor = this.BackColor;
            this.groupBoxGraph.Text = Properties.Resources.GroupBoxGraph;
            this.checkBoxGridlines.BackColor = this.BackColor;
            this.checkBoxGridlines.Text = Properties.Resources.CheckBoxGridlines;
            this.checkBoxInvertedColors.BackColor = this.BackColor;
            this.checkBoxInvertedColors.Text = Properties.Resources.CheckBoxInvertedColors;
            this.labelTraceDisplayMode.Text = Properties.Resources.LabelTraceDisplayMode;

            this.buttonRevertDefaultSettings.BackColor = this.BackColor;
            this.buttonRevertDefaultSettings.Text = Properties.Resources.ButtonRevertToFactorySettings;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// InitializeComponent sets no locations, so the layout comes entirely from here; both
        /// group boxes are widened from 395 to 405 pixels.
        /// </summary>
        private void  InitializeDesigner()
        {
            this.groupBoxDisplay.Size = new System.Drawing.Size(405, 76);
            this.groupBoxGraph.Size = new System.Drawing.Size(405, 101);
            this.groupBoxGraph.Location = new System.Drawing.Point(5, 85);
            this.labelTraceDisplayMode.Location = new System.Drawing.Point(7, 77);
            this.comboBoxTraceDisplayMode.Location = new System.Drawing.Point(253, 74);
            this.checkBoxInvertedColors.Location = new System.Drawing.Point(8, 44);
            this.checkBoxGridlines.Location = new System.Drawing.Point(8, 17);
            this.groupBoxDisplay.Location = new System.Drawing.Point(5, 5);
            this.labelPulseWidth.Location = new System.Drawing.Point(7, 52);
            this.comboBoxPulseWidth.Location = new System.Drawing.Point(253, 49);
            this.labelDistanceUnit.Location = new System.Drawing.Point(7, 23);
            this.comboBoxDistanceUnits.Location = new System.Drawing.Point(253, 20);
            this.buttonRevertDefaultSettings.Location = new System.Drawing.Point(179, 199);
        }

        /// <summary>
        /// Items must exist before RefreshPage sets SelectedIndex, and the presenter must exist
        /// before SetConfiguration reads from it, hence this sequence.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            this.applicationTitle = this.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;

            presenterFactory = this.WorkContext.Services.GetService<Factory>(Service.Name.PresenterFactory);
            // The result must implement IGeneralSetupPresenter; otherwise the cast yields null and
            // the next call through presenter fails.
            this.presenter = this.presenterFactory.GetPresenter(F200.UI.Presenter.Name.GeneralSetup, this.WorkContext, this) as IGeneralSetupPresenter;

            FillComboBoxesData();
            this.SetConfiguration();
            this.RefreshPage();
            base.OnCreateView(ID, tag);

            // Handlers are attached after RefreshPage, so the first display of stored values does
            // not write back or reach the presenter's dirty methods.
            this.comboBoxTraceDisplayMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxTraceDisplayMode_SelectedIndexChanged);
            this.checkBoxInvertedColors.CheckStateChanged += new System.EventHandler(this.checkBoxInvertedColors_CheckStateChanged);
            this.checkBoxGridlines.CheckStateChanged += new System.EventHandler(this.checkBoxGridlines_CheckStateChanged);
            this.comboBoxPulseWidth.SelectedIndexChanged += new System.EventHandler(this.comboBoxPulseWidth_SelectedIndexChanged);
            this.comboBoxDistanceUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistanceUnits_SelectedIndexChanged);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The setter does not reload generalConfig; SetConfiguration must be called again to pick
        /// up a new presenter's configuration.
        /// </summary>
        public IGeneralSetupPresenter Presenter
        {
            get
            {
                return this.presenter;
            }
            set
            {
                this.presenter = value;
            }
        }

        /// <summary>
        /// Each stored value is mapped to its position in the matching DefaultValue list, and that
        /// position is used as the combo index, so item order must equal list order. A value
        /// missing from the list gives IndexOf -1, which becomes 0, so the first item is shown.
        /// Once handlers are attached, a call that changes a selection or check state raises the
        /// change events, which write back and reach the presenter's dirty methods.
        /// </summary>
        public void RefreshPage()
        {
            int index = DefaultValue.UnitDistances.IndexOf(this.generalConfig.UnitDistance);
            if (index < 0)
            {
                index = 0;
            }

            this.comboBoxDistanceUnits.SelectedIndex = index;

            index = DefaultValue.PulseWidths.IndexOf(this.generalConfig.PulseWidth);
            if (index < 0)
            {
                index = 0;
            }

            this.comboBoxPulseWidth.SelectedIndex = index;

            index = DefaultValue.TraceDisplayModes.IndexOf(this.generalConfig.TraceDisplayMode);
            if (index < 0)
            {
                index = 0;
            }

            this.comboBoxTraceDisplayMode.SelectedIndex = index;

            this.checkBoxGridlines.Checked = this.generalConfig.Gridlines;
            this.checkBoxInvertedColors.Checked = this.generalConfig.InvertedColors;
        }

        /// <summary>
        /// Stores whatever presenter.General returns; the handlers then modify that object
        /// directly.
        /// </summary>
        public void SetConfiguration()
        {
            this.generalConfig = this.presenter.General;
        }

        public ViewID ViewIDPage
        {
            get
            {
                return base.ViewID;
            }
        }

        /// <summary>
        /// Only forwards to the presenter, so it needs OnCreateView to have created the presenter
        /// first.
        /// </summary>
        [System.CLSCompliant(false)]
        public void SetDirtyObserver(IDirtyObserver observer)
        {
            this.presenter.DirtyObserver = observer;
        }

        #endregion

        #region Events

        private void checkBoxGridlines_CheckStateChanged(object sender, EventArgs e)
        {
            this.generalConfig.Gridlines = this.checkBoxGridlines.Checked;
            this.presenter.SetDirty();
        }

        private void checkBoxInvertedColors_CheckStateChanged(object sender, EventArgs e)
        {
            this.generalConfig.InvertedColors = this.checkBoxInvertedColors.Checked;
            this.presenter.SetDirty();
        }

        private void comboBoxDistanceUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is used to look up the unit in DefaultValue.UnitDistances, which
            // works because FillComboBoxesData adds one item per entry in list order. This is the
            // only handler that calls SetDistanceUnitDirty instead of SetDirty.
            this.generalConfig.UnitDistance = DefaultValue.UnitDistances[this.comboBoxDistanceUnits.SelectedIndex];
            this.presenter.SetDistanceUnitDirty();
        }

        private void comboBoxPulseWidth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The two pulse width items are added in a fixed order, so index 0 selects
            // PulseWidths[0] and index 1 selects PulseWidths[1].
            this.generalConfig.PulseWidth = DefaultValue.PulseWidths[this.comboBoxPulseWidth.SelectedIndex];
            this.presenter.SetDirty();
        }

        private void comboBoxTraceDisplayMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As with pulse width, the two fixed items must stay aligned with the first two
            // entries of TraceDisplayModes.
            this.generalConfig.TraceDisplayMode = DefaultValue.TraceDisplayModes[this.comboBoxTraceDisplayMode.SelectedIndex];
            this.presenter.SetDirty();
        }

        private void buttonRevertFactorySettings_Click(object sender, EventArgs e)
        {
            // Only a Yes answer goes on to the presenter; No leaves the configuration and controls
            // unchanged.
            if (Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Properties.Resources.MessageRevertGeneralSetupToFactorySettings, this.applicationTitle, Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Kernos.UI.Framework.Controls.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                this.presenter.ReturnToFactorySettings();
            }
        }
        #endregion

        #region Private Methodst
        /// <summary>
        /// Distance unit items are built from DefaultValue.UnitDistances, so they line up with it
        /// by construction. The other two combos get two resource strings each and must keep the
        /// order of PulseWidths and TraceDisplayModes. BeginUpdate and EndUpdate stop redrawing
        /// while the items are replaced.
        /// </summary>
        private void FillComboBoxesData()
        {
            this.comboBoxDistanceUnits.BeginUpdate();
            this.comboBoxDistanceUnits.Items.Clear();
            foreach (Kernos.Unit unit in DefaultValue.UnitDistances)
            {
                this.comboBoxDistanceUnits.Items.Add(Kernos.Convert.UnitToString((int)unit, true));
            }
            this.comboBoxDistanceUnits.EndUpdate();

            this.comboBoxPulseWidth.BeginUpdate();
            this.comboBoxPulseWidth.Items.Clear();
            this.comboBoxPulseWidth.Items.Add(Properties.Resources.ConfigurationPulseWidthTime);
            this.comboBoxPulseWidth.Items.Add(Properties.Resources.ConfigurationPulseWidthDistance);
            this.comboBoxPulseWidth.EndUpdate();

            this.comboBoxTraceDisplayMode.BeginUpdate();
            this.comboBoxTraceDisplayMode.Items.Clear();
            this.comboBoxTraceDisplayMode.Items.Add(Properties.Resources.ConfigurationTraceDisplayModeComplete);
            this.comboBoxTraceDisplayMode.Items.Add(Properties.Resources.ConfigurationTraceDisplayModeSpan);
            this.comboBoxTraceDisplayMode.EndUpdate();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the component container when called from Dispose(), then lets the base page
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the revert button's Click handler is attached here; the other handlers are added in
        /// OnCreateView. The literal texts are replaced in InitializeControl, and the sizes of the
        /// two group boxes are replaced in InitializeDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxGraph = new XGroupBox();
            this.labelTraceDisplayMode = new Label();
            this.comboBoxTraceDisplayMode = new XComboBox();
            this.checkBoxInvertedColors = new XCheckBox();
            this.checkBoxGridlines = new XCheckBox();
            this.groupBoxDisplay = new XGroupBox();
            this.labelPulseWidth = new Label();
            this.comboBoxPulseWidth = new XComboBox();
            this.labelDistanceUnit = new Label();
            this.comboBoxDistanceUnits = new XComboBox();
            this.buttonRevertDefaultSettings = new XButton();
            this.groupBoxGraph.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGraph
            // 
            this.groupBoxGraph.Controls.Add(this.labelTraceDisplayMode);
            this.groupBoxGraph.Controls.Add(this.comboBoxTraceDisplayMode);
            this.groupBoxGraph.Controls.Add(this.checkBoxInvertedColors);
            this.groupBoxGraph.Controls.Add(this.checkBoxGridlines);
            this.groupBoxGraph.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.groupBoxGraph.Name = "groupBoxGraph";
            this.groupBoxGraph.Size = new System.Drawing.Size(395, 101);
            this.groupBoxGraph.TabIndex = 3;
            this.groupBoxGraph.Text = "!Graph";
            // 
            // labelTraceDisplayMode
            // 
            this.labelTraceDisplayMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelTraceDisplayMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelTraceDisplayMode.Name = "labelTraceDisplayMode";
            this.labelTraceDisplayMode.Size = new System.Drawing.Size(230, 20);
            this.labelTraceDisplayMode.Text = "!Trace display mode:";
            // 
            // comboBoxTraceDisplayMode
            // 
            this.comboBoxTraceDisplayMode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxTraceDisplayMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.comboBoxTraceDisplayMode.Name = "comboBoxTraceDisplayMode";
            this.comboBoxTraceDisplayMode.Size = new System.Drawing.Size(145, 21);
            this.comboBoxTraceDisplayMode.TabIndex = 6;
            this.comboBoxTraceDisplayMode.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // checkBoxInvertedColors
            // 
            this.checkBoxInvertedColors.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxInvertedColors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxInvertedColors.Name = "checkBoxInvertedColors";
            this.checkBoxInvertedColors.Size = new System.Drawing.Size(235, 28);
            this.checkBoxInvertedColors.TabIndex = 5;
            this.checkBoxInvertedColors.Text = "!Inverted colors";
            // 
            // checkBoxGridlines
            // 
            this.checkBoxGridlines.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.checkBoxGridlines.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxGridlines.Name = "checkBoxGridlines";
            this.checkBoxGridlines.Size = new System.Drawing.Size(235, 28);
            this.checkBoxGridlines.TabIndex = 4;
            this.checkBoxGridlines.Text = "!Grid";
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.labelPulseWidth);
            this.groupBoxDisplay.Controls.Add(this.comboBoxPulseWidth);
            this.groupBoxDisplay.Controls.Add(this.labelDistanceUnit);
            this.groupBoxDisplay.Controls.Add(this.comboBoxDistanceUnits);
            this.groupBoxDisplay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.Size = new System.Drawing.Size(395, 76);
            this.groupBoxDisplay.TabIndex = 0;
            this.groupBoxDisplay.Text = "!Display";
            // 
            // labelPulseWidth
            // 
            this.labelPulseWidth.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelPulseWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelPulseWidth.Name = "labelPulseWidth";
            this.labelPulseWidth.Size = new System.Drawing.Size(230, 20);
            this.labelPulseWidth.Text = "!Pulse width:";
            // 
            // comboBoxPulseWidth
            // 
            this.comboBoxPulseWidth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxPulseWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.comboBoxPulseWidth.Name = "comboBoxPulseWidth";
            this.comboBoxPulseWidth.Size = new System.Drawing.Size(145, 21);
            this.comboBoxPulseWidth.TabIndex = 2;
            this.comboBoxPulseWidth.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // labelDistanceUnit
            // 
            this.labelDistanceUnit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelDistanceUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.labelDistanceUnit.Name = "labelDistanceUnit";
            this.labelDistanceUnit.Size = new System.Drawing.Size(230, 20);
            this.labelDistanceUnit.Text = "!Distance Unit:";
            // 
            // comboBoxDistanceUnits
            // 
            this.comboBoxDistanceUnits.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxDistanceUnits.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.comboBoxDistanceUnits.Name = "comboBoxDistanceUnits";
            this.comboBoxDistanceUnits.Size = new System.Drawing.Size(145, 21);
            this.comboBoxDistanceUnits.TabIndex = 1;
            this.comboBoxDistanceUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // buttonRevertDefaultSettings
            // 
            this.buttonRevertDefaultSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonRevertDefaultSettings.BackgroundImage = null;
            this.buttonRevertDefaultSettings.Name = "buttonRevertDefaultSettings";
            this.buttonRevertDefaultSettings.Size = new System.Drawing.Size(230, 32);
            this.buttonRevertDefaultSettings.TabIndex = 7;
            this.buttonRevertDefaultSettings.Text = "!Revert Factory Settings";
            this.buttonRevertDefaultSettings.Click += new System.EventHandler(this.buttonRevertFactorySettings_Click);
            // 
            // GeneralSetupPage
            // 
            this.Controls.Add(this.buttonRevertDefaultSettings);
            this.Controls.Add(this.groupBoxGraph);
            this.Controls.Add(this.groupBoxDisplay);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.Name = "GeneralSetupPage";
            this.Size = new System.Drawing.Size(414, 236);
            this.groupBoxGraph.ResumeLayout(false);
            this.groupBoxDisplay.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
