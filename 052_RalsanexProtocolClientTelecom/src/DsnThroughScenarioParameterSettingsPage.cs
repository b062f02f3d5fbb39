/*
 * Windows Forms page for the parameter settings of the DSN through scenario. It holds four child
 * controls: physical interface configuration, muxed DSN/PDH configuration, pattern and
 * auto-detect. The constructor builds the controls and registers the chain physical, muxed,
 * pattern with the base page. The Layout handler then places those three top to bottom with GAP
 * pixels between them and puts auto-detect beside the pattern block. When
 * ThroughDsnPdhMuxedAppControlStatus hides the muxed control, the pattern block moves up to sit
 * right under the physical interface control. Wrapping and unwrapping in view items are passed on
 * to each child control.
 */
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class DsnThroughScenarioParameterSettingsPage : BaseTelecomInterfacePage,
		IDsnThroughScenarioParameterSettingsView
	{
		#region Attributes

		/// <summary>
		/// Pixel spacing used between stacked controls and also between the pattern block and the
		/// auto-detect control to its right.
		/// </summary>
		private const int GAP = 3;

		private System.ComponentModel.IContainer components;
		private ThroughDsnPhysicalInterfaceConfigurationAppControl m_physicalInterfaceConfigurationAppControl;
		private PatternAppControl m_patternAppControl;
		private ThroughDsnPdhMuxedConfigurationAppControl m_throughDsnPdhMuxedConfigurationAppControl;
		private AutoDectectAppControl m_autoDetectAppControl;

		#endregion Attributes

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DsnThroughScenarioParameterSettingsPage"/> class.
        /// </summary>
        public DsnThroughScenarioParameterSettingsPage()
            : base()
		{
		    // Must run before the registrations below, because they use the child control fields
		    // that it creates.
		    InitializeComponent();

            // Each call pairs a control with the one placed below it. Together the two calls form
            // the chain physical interface, muxed configuration, pattern.
            RegisterAdjustableControl(m_physicalInterfaceConfigurationAppControl, m_throughDsnPdhMuxedConfigurationAppControl, BaseTelecomInterfacePage.DependencyLocation.Below);
            RegisterAdjustableControl(m_throughDsnPdhMuxedConfigurationAppControl, m_patternAppControl, BaseTelecomInterfacePage.DependencyLocation.Below);
        }
		#endregion Constructors

        #region Overrided Methods

        /// <summary>
        /// Called when wrapping controls in view items.
        /// </summary>
        /// <param name="factory">The factory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            m_physicalInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_throughDsnPdhMuxedConfigurationAppControl.WrapControlsInViewItems(factory);
            m_autoDetectAppControl.WrapControlsInViewItems(factory);
        }

        /// <summary>
        /// Called when unwrapping controls from view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_physicalInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_throughDsnPdhMuxedConfigurationAppControl.UnwrapControlsFromViewItems();
            m_autoDetectAppControl.UnwrapControlsFromViewItems();
        }
        #endregion Overrided Methods

        #region IDsnThroughScenarioParameterSettingsView Members
        public IThroughDsnPhysicalInterfaceConfigurationControlView PhysicalInterfaceConfigurationView
        {
            get { return this.m_physicalInterfaceConfigurationAppControl; }
        }

        public IPatternView PatternControlView
        {
            get { return this.m_patternAppControl; }
        }

        public IThroughDSnPDHMuxedAppControlView ThroughDsnPdhMuxedConfigView
        {
            get { return this.m_throughDsnPdhMuxedConfigurationAppControl; }
        }

        public IAutoDetectAppControlView AutoDetectAppControlView
        {
            get { return this.m_autoDetectAppControl; }
        }

        #endregion IDsnThroughScenarioParameterSettingsView Members

        #region IDsnPdhThroughScenarioParameterSettingsPresentationModelSubscriber Members

        /// <summary>
        /// Write-only. The Layout handler reads the muxed control's Visible flag to decide whether
        /// to leave room for it.
        /// </summary>
        public bool ThroughDsnPdhMuxedAppControlStatus
        {
            set
            {
                this.m_throughDsnPdhMuxedConfigurationAppControl.Visible = value;
            }
        }
        /// <summary>
        /// Recomputes positions from the current display heights on every layout pass, replacing
        /// the fixed coordinates set in InitializeComponent.
        /// </summary>
        private void DsnThroughScenarioParameterSettingsPage_Layout(object sender, LayoutEventArgs e)
        {
            if (this.m_throughDsnPdhMuxedConfigurationAppControl.Visible)
            {
                this.m_throughDsnPdhMuxedConfigurationAppControl.Location = new Point(0, this.m_physicalInterfaceConfigurationAppControl.DisplayRectangle.Height + GAP);

                // The pattern block follows both heights with a GAP after each, e.g. 180 + 3 + 70 + 3 =
                // 256.
                this.m_patternAppControl.Location = new Point(0, this.m_physicalInterfaceConfigurationAppControl.DisplayRectangle.Height + GAP + this.m_throughDsnPdhMuxedConfigurationAppControl.DisplayRectangle.Height + GAP);
            }
            else
            {
                // With the muxed control hidden, a physical interface height of 180 puts the
                // pattern block at 180 + 3 = 183.
                this.m_patternAppControl.Location = new Point(0, this.m_physicalInterfaceConfigurationAppControl.DisplayRectangle.Height + GAP);
            }

            // Auto-detect sits on the pattern block's row, to its right. For example, a pattern
            // block at X 0 with width 418 gives 0 + 418 + 3 = X 421.
            this.m_autoDetectAppControl.Location = new Point(this.m_patternAppControl.Location.X + this.m_patternAppControl.Width + GAP, this.m_patternAppControl.Location.Y);
        }
        #endregion IDsnPdhThroughScenarioParameterSettingsPresentationModelSubscriber Members

        /// <summary>
        /// Standard disposal: the components container is released only when disposing is true, and
        /// base disposal runs in every case.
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
        /// The coordinates set here are only starting values. The Layout handler hooked at the end
        /// of this method repositions the controls on each layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_patternAppControl = new PatternAppControl();
            this.m_throughDsnPdhMuxedConfigurationAppControl = new ThroughDsnPdhMuxedConfigurationAppControl();
            this.m_physicalInterfaceConfigurationAppControl = new ThroughDsnPhysicalInterfaceConfigurationAppControl();
            this.m_autoDetectAppControl = new AutoDectectAppControl();
            this.SuspendLayout();
            // 
            // patternAppControl
            // 
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 259);
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.TabIndex = 2;
            // 
            // m_throughDsnPdhMuxedConfigurationAppControl
            // 
            this.m_throughDsnPdhMuxedConfigurationAppControl.Location = new System.Drawing.Point(0, 184);
            this.m_throughDsnPdhMuxedConfigurationAppControl.Name = "m_throughDsnPdhMuxedConfigurationAppControl";
            this.m_throughDsnPdhMuxedConfigurationAppControl.TabIndex = 3;
            // 
            // physicalInterfaceConfigurationAppControl
            // 
            this.m_physicalInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_physicalInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, -4);
            this.m_physicalInterfaceConfigurationAppControl.Name = "m_physicalInterfaceConfigurationAppControl";
            this.m_physicalInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.m_physicalInterfaceConfigurationAppControl.TabIndex = 0;
            // 
            // m_autoDetectAppControl
            // 
            this.m_autoDetectAppControl.Location = new System.Drawing.Point(271, 0);
            this.m_autoDetectAppControl.Name = "m_autoDetectAppControl";
            this.m_autoDetectAppControl.TabIndex = 4;
            // 
            // DsnThroughScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_throughDsnPdhMuxedConfigurationAppControl);
            this.Controls.Add(this.m_physicalInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Controls.Add(this.m_autoDetectAppControl);
            this.Name = "DsnThroughScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(430, 270);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DsnThroughScenarioParameterSettingsPage_Layout);
            this.ResumeLayout(false);

        }
    }
}
