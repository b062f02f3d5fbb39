/*
 * A WinForms settings page that places five child controls (coupled frequency, hop/lop
 * configuration, framing, DS1 loopback and pattern) and exposes each one through a view interface
 * so another object can drive it. SetViewMode records the mapping and calls the layout handler
 * directly; InitializeComponent also attaches that handler to the page's Layout event. The handler
 * stacks the controls from the top of the page. For the Ds1 and Ds3Ds1 mappings it also shows the
 * loopback control and moves framing to the right of hop/lop. The wrap and unwrap overrides pass
 * the framework calls on to every child.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Summary description for OpticalSonetDsnCoupledScenarioParameterSettingsPage.
	/// </summary>
    public class OpticalSonetDsnCoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, ISonetDsnCoupledScenarioParameterSettingsView
	{
	    #region member fields
        private LoType m_loType;
        /// <summary>
        /// Set by SetViewMode and read by OnUpdateLayout to choose between the two layouts; until
        /// SetViewMode runs it holds the enum's default value.
        /// </summary>
        private DsnPdhMapping m_dsnPdhMapping;
	    #endregion

        #region generated designer member fields
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Ralsanex.Protocol.Client.SonetSdh.HopLopConfigAppControl m_hoLopConfigAppControl;
        private Ralsanex.Protocol.Client.Pattern.PatternAppControl m_patternAppControl;
        private Ralsanex.Protocol.Client.Connectors.CoupledFreqAppControl m_coupledFreqAppControl;
        private Ralsanex.Protocol.Client.DsnPdh.FramingConfigurationControlAppControl m_framingConfigurationControlAppControl;
        private Ralsanex.Protocol.Client.DsnPdh.Ds1LoopbackAppControl m_ds1LoopbackAppControl;
        #endregion

        #region constructors
        /// <summary>
        /// Constructor for OpticalSonetDsnCoupledScenarioParameterSettingsPage.
        /// </summary>
		public OpticalSonetDsnCoupledScenarioParameterSettingsPage()
		{
			InitializeComponent();
            // Must follow InitializeComponent, which creates the control; of the five children,
            // only the loopback control is registered with the base page here.
            RegisterApplicationControl(m_ds1LoopbackAppControl);
		}
        #endregion

        #region overriden protected methods
        /// <summary>
        /// A override to wrap controls in the framework.
        /// </summary>
        /// <param name="factory">The <see cref="IApplicationUIFactory">factory</see>
        /// to use within the method.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // All five children are wrapped here, and OnUnwrapControlsFromViewItems unwraps them
            // in the same order.
            m_patternAppControl.WrapControlsInViewItems(factory);
            m_hoLopConfigAppControl.WrapControlsInViewItems(factory);
            m_coupledFreqAppControl.WrapControlsInViewItems(factory);
            m_framingConfigurationControlAppControl.WrapControlsInViewItems(factory);
            m_ds1LoopbackAppControl.WrapControlsInViewItems(factory);
        }

        /// <summary>
        /// A override to unwrap controls into the framework.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_patternAppControl.UnwrapControlsFromViewItems();
            m_hoLopConfigAppControl.UnwrapControlsFromViewItems();
            m_coupledFreqAppControl.UnwrapControlsFromViewItems();
            m_framingConfigurationControlAppControl.UnwrapControlsFromViewItems();
            m_ds1LoopbackAppControl.UnwrapControlsFromViewItems();
        }

        #endregion

        #region event handlers
        /// <summary>
        /// Runs on every Layout event and directly from SetViewMode, and ignores its arguments.
        /// Positions are absolute, and each stacked control sits 3 pixels below the Bottom of the
        /// one above, so a height change moves everything beneath it.
        /// </summary>
        private void OnUpdateLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // Suspending layout keeps the Location changes below from starting nested layout
            // passes while the controls move.
            this.SuspendLayout();

            // Positioning the Dsn Coupled Frequency control
            m_coupledFreqAppControl.Location = new Point(0,0);

            // Positioning the Sonet / SDH Hop Lop Configuration control
            m_hoLopConfigAppControl.Location = new Point(0, 82);

            // Only these two mappings use the layout that shows the loopback control; every other
            // mapping, including the default before SetViewMode, takes the else branch.
            if (m_dsnPdhMapping == DsnPdhMapping.Ds1 || m_dsnPdhMapping == DsnPdhMapping.Ds3Ds1)
            {
                // This setting is specifically for the Ds1 application. These two controls are special requirement for Ds1
                m_ds1LoopbackAppControl.Visible = true;
                // With the designer sizes, hop/lop spans y 82 to 166, so loopback starts at 169;
                // its height of 79 puts its Bottom at 248 and the pattern at 251.
                m_ds1LoopbackAppControl.Location = new Point(0, (m_hoLopConfigAppControl.Bottom + 3));
                m_patternAppControl.Location = new Point(0, (m_ds1LoopbackAppControl.Bottom + 3));

                // Framing moves beside hop/lop instead of below it: x = 327 + 8 = 335 and y = 82
                // with the designer sizes.
                m_framingConfigurationControlAppControl.Location = new Point((m_hoLopConfigAppControl.Right + 8), m_hoLopConfigAppControl.Top);
            }
            else
            {
                // The loopback control is hidden, and framing takes the slot under hop/lop: y =
                // 166 + 3 = 169, then the pattern at 220 + 3 = 223.
                m_ds1LoopbackAppControl.Visible = false;
                m_framingConfigurationControlAppControl.Location = new Point(0, (m_hoLopConfigAppControl.Bottom + 3));
                m_patternAppControl.Location = new Point(0, (m_framingConfigurationControlAppControl.Bottom + 3));
            }


            // Passing false resumes layout without forcing an immediate pass.
            this.ResumeLayout(false);
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets the Pattern control view.
        /// </summary>
        /// <value>The <see cref="IPatternView">Pattern</see>control.</value>
        public IPatternView PatternControlView
        {
            // Each property returns the child control itself, typed as its view interface, so
            // changes made through it act on the visible control.
            get { return m_patternAppControl; }
        }

        /// <summary>
        /// Gets the HopLop control view.
        /// </summary>
        /// <value>The <see cref="IHopLopInterfaceConfigurationControlView">HopLop</see> control.</value>
        public IHopLopInterfaceConfigurationControlView HopLopControlView
        {
            get { return m_hoLopConfigAppControl; }
        }

        /// <summary>
        /// Gets the Frequency control view.
        /// </summary>
        /// <value>The <see cref="ICoupledFrequencyView">Frequency</see> control.</value>
        public ICoupledFrequencyView FrequencyControlView
        {
            get { return m_coupledFreqAppControl; }
        }

        /// <summary>
        /// Gets the Framing control view.
        /// </summary>
        /// <value>The <see cref="IFramingConfigurationControlView">Framing</see> control.</value>
        public IFramingConfigurationControlView FramingControlView
        {
            get { return m_framingConfigurationControlAppControl; }
        }

        /// <summary>
        /// Gets the Ds1 Loopback control view.
        /// </summary>
        /// <value>The <see cref="IDs1LoopbackAppControlView">Ds1Loopback</see> control.</value>
        public IDs1LoopbackAppControlView Ds1LoopbackView
        {
            get { return m_ds1LoopbackAppControl; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Sets the scenario type.
        /// </summary>
        /// <param name="loType">The type of <see cref="LoType"/>.</param>
        /// <param name="dsnPdhMapping">The <see cref="DsnPdhMapping"/>.</param>
        public void SetViewMode(LoType loType, DsnPdhMapping dsnPdhMapping)
        {
            m_loType = loType;
            m_dsnPdhMapping = dsnPdhMapping;
            // Calling the handler directly applies the new layout at once instead of waiting for
            // the next Layout event; the empty event arguments are never read.
            this.OnUpdateLayout(this, new LayoutEventArgs(null, String.Empty));
        }
        #endregion

        #region cleanup
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child controls in Controls are released by the base Dispose; only the designer
			// container is released here.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_patternAppControl = new Ralsanex.Protocol.Client.Pattern.PatternAppControl();
            this.m_hoLopConfigAppControl = new Ralsanex.Protocol.Client.SonetSdh.HopLopConfigAppControl();
            this.m_coupledFreqAppControl = new Ralsanex.Protocol.Client.Connectors.CoupledFreqAppControl();
            this.m_framingConfigurationControlAppControl = new Ralsanex.Protocol.Client.DsnPdh.FramingConfigurationControlAppControl();
            this.m_ds1LoopbackAppControl = new Ralsanex.Protocol.Client.DsnPdh.Ds1LoopbackAppControl();
            this.SuspendLayout();
            // 
            // m_patternAppControl
            // 
            this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_patternAppControl.Location = new System.Drawing.Point(0, 262);
            this.m_patternAppControl.Name = "m_patternAppControl";
            this.m_patternAppControl.PatternNameLabelText = "*Tx Pattern";
            this.m_patternAppControl.ShowControlLabel = false;
            this.m_patternAppControl.ShowGroupBox = true;
            this.m_patternAppControl.ShowLiveTraffic = true;
            this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
            this.m_patternAppControl.TabIndex = 0;
            // 
            // m_hoLopConfigAppControl
            // 
            this.m_hoLopConfigAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_hoLopConfigAppControl.Location = new System.Drawing.Point(0, 82);
            this.m_hoLopConfigAppControl.Name = "m_hoLopConfigAppControl";
            this.m_hoLopConfigAppControl.Size = new System.Drawing.Size(327, 84);
            this.m_hoLopConfigAppControl.TabIndex = 1;
            // 
            // m_coupledFreqAppControl
            // 
            this.m_coupledFreqAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_coupledFreqAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_coupledFreqAppControl.Location = new System.Drawing.Point(0, 0);
            this.m_coupledFreqAppControl.Name = "m_coupledFreqAppControl";
            this.m_coupledFreqAppControl.Size = new System.Drawing.Size(393, 77);
            this.m_coupledFreqAppControl.TabIndex = 2;
            // 
            // m_framingConfigurationControlAppControl
            // 
            this.m_framingConfigurationControlAppControl.BackColor = System.Drawing.Color.Transparent;
            this.m_framingConfigurationControlAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_framingConfigurationControlAppControl.Location = new System.Drawing.Point(0, 170);
            this.m_framingConfigurationControlAppControl.Name = "m_framingConfigurationControlAppControl";
            this.m_framingConfigurationControlAppControl.Size = new System.Drawing.Size(243, 51);
            this.m_framingConfigurationControlAppControl.TabIndex = 1;
            // 
            // m_ds1LoopbackAppControl
            // 
            this.m_ds1LoopbackAppControl.Location = new System.Drawing.Point(249, 177);
            this.m_ds1LoopbackAppControl.Name = "m_ds1LoopbackAppControl";
            this.m_ds1LoopbackAppControl.Size = new System.Drawing.Size(547, 79);
            this.m_ds1LoopbackAppControl.TabIndex = 6;
            this.m_ds1LoopbackAppControl.Visible = false;
            // 
            // OpticalSonetDsnCoupledScenarioParameterSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ds1LoopbackAppControl);
            this.Controls.Add(this.m_coupledFreqAppControl);
            this.Controls.Add(this.m_hoLopConfigAppControl);
            this.Controls.Add(this.m_patternAppControl);
            this.Controls.Add(this.m_framingConfigurationControlAppControl);
            this.Name = "OpticalSonetDsnCoupledScenarioParameterSettingsPage";
            this.Size = new System.Drawing.Size(871, 434);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnUpdateLayout);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
