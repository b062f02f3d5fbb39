using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Defines the Tx DSN/PDH, Rx SDH, DSN/PDH settings page.
    /// </summary>
	public class TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, ITxDsnRxSonetDsnDecoupledScenarioParameterSettingsView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// The current <see cref="InterfaceConfigurationAppControl"/>.
		/// </summary>
		private InterfaceConfigurationAppControl m_txInterfaceConfigurationAppControl;

		/// <summary>
		/// The receive <see cref="InterfaceConfigurationAppControl"/>.
		/// </summary>
		private InterfaceConfigurationAppControl m_rxInterfaceConfigurationAppControl;

		/// <summary>
		/// The receive <see cref="HopLopConfigAppControl"/>.
		/// </summary>
		private HopLopConfigAppControl m_rxHopLopConfigAppControl;

		/// <summary>
		/// Gets the current <see cref="FramingConfigurationControlAppControl"/>.
		/// </summary>
		private FramingConfigurationControlAppControl m_framingConfigurationControlAppControl;

		/// <summary>
		/// Gets the <see cref="PatternAppControl"/>.
		/// </summary>
		PatternAppControl m_patternAppControl;


		/// <summary>
		/// Constructor.
		/// </summary>
		public TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPage()
		{
			InitializeComponent();

			// The Rx interface control sits beside the Tx control, and the later controls follow
			// below them. Both interface controls are registered as anchors for the HOP/LOP
			// control so that it clears the taller of the two.
			RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_rxInterfaceConfigurationAppControl, DependencyLocation.Beside);
			RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_rxInterfaceConfigurationAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Below);			
			RegisterAdjustableControl(m_rxHopLopConfigAppControl, m_framingConfigurationControlAppControl, DependencyLocation.Below);
			// The pattern control depends on both the framing control and the HOP/LOP
			// control, above it.
			RegisterAdjustableControl(m_framingConfigurationControlAppControl, m_patternAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_rxHopLopConfigAppControl, m_patternAppControl, DependencyLocation.Below);
		}

		/// <summary>
		/// Wraps the current application controls in view item.
		/// </summary>
		/// <param name="factory">The view item factory.</param>
		protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
		{
			// Wrapping and unwrapping go through the same five controls. A control added to one
			// list must be added to the other too.
			m_patternAppControl.WrapControlsInViewItems(factory);
			m_rxHopLopConfigAppControl.WrapControlsInViewItems(factory);
			m_txInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
			m_rxInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
			m_framingConfigurationControlAppControl.WrapControlsInViewItems(factory);
		}

		/// <summary>
		/// Unwraps the controls from view item.
		/// </summary>
		protected override void OnUnwrapControlsFromViewItems()
		{
            m_patternAppControl.UnwrapControlsFromViewItems();
			m_rxHopLopConfigAppControl.UnwrapControlsFromViewItems();
			m_txInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
			m_rxInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
			m_framingConfigurationControlAppControl.UnwrapControlsFromViewItems();
		}

		/// <summary>
		/// Gets the pattern control view.
		/// </summary>
		public IPatternView PatternControlView
		{
			// The same control instances are returned as views that the presenters bind to. These
			// getters are valid only after InitializeComponent has run.
			get { return m_patternAppControl; }
		}

		/// <summary>
		/// Gets the Rx HOP/LOP configuration control view.
		/// </summary>
		public IHopLopInterfaceConfigurationControlView RxHopLopControlView
		{
			get { return m_rxHopLopConfigAppControl; }
		}

		/// <summary>
		/// Gets the Tx interface configuration control view.
		/// </summary>
		public ITxInterfaceConfigurationControlView TxInterfaceConfigurationControlView
		{
			get { return m_txInterfaceConfigurationAppControl; }
		}

		/// <summary>
		/// Gets the Rx interface configuration control view.
		/// </summary>
		public IRxInterfaceConfigurationControlView RxInterfaceConfigurationControlView
		{
			get { return m_rxInterfaceConfigurationAppControl; }
		}

		/// <summary>
		/// Gets the current <see cref="IFramingConfigurationControlView"/>.
		/// </summary>
		public IFramingConfigurationControlView FramingControlView
		{
			get { return m_framingConfigurationControlAppControl; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. The child controls are released
			// through the Controls collection by the base class.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            m_txInterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
            m_rxInterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx);
			this.m_rxHopLopConfigAppControl = new Ralsanex.Protocol.Client.SonetSdh.HopLopConfigAppControl();
			this.m_framingConfigurationControlAppControl = new Ralsanex.Protocol.Client.DsnPdh.FramingConfigurationControlAppControl();
			this.m_patternAppControl = new Ralsanex.Protocol.Client.Pattern.PatternAppControl();
			this.SuspendLayout();
			//
			// m_txInterfaceConfigurationAppControl
			//
			this.m_txInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_txInterfaceConfigurationAppControl.Location = new System.Drawing.Point(0, 0);
			this.m_txInterfaceConfigurationAppControl.Name = "m_txInterfaceConfigurationAppControl";
			this.m_txInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.m_txInterfaceConfigurationAppControl.TabIndex = 0;
			//
			// m_rxInterfaceConfigurationAppControl
			//
			this.m_rxInterfaceConfigurationAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_rxInterfaceConfigurationAppControl.Location = new System.Drawing.Point(200, 0);
			this.m_rxInterfaceConfigurationAppControl.Name = "m_rxInterfaceConfigurationAppControl";
			this.m_rxInterfaceConfigurationAppControl.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
			this.m_rxInterfaceConfigurationAppControl.TabIndex = 0;
			//
			// m_rxHopLopConfigAppControl
			//
			this.m_rxHopLopConfigAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_rxHopLopConfigAppControl.Location = new System.Drawing.Point(0, 138);
			this.m_rxHopLopConfigAppControl.Name = "m_rxHopLopConfigAppControl";
			this.m_rxHopLopConfigAppControl.TabIndex = 2;
			//
			// m_framingConfigurationControlAppControl
			//
			this.m_framingConfigurationControlAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_framingConfigurationControlAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_framingConfigurationControlAppControl.Location = new System.Drawing.Point(0, 170);
			this.m_framingConfigurationControlAppControl.Name = "m_framingConfigurationControlAppControl";
			this.m_framingConfigurationControlAppControl.TabIndex = 1;
			//
			// m_patternAppControl
			//
			this.m_patternAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_patternAppControl.Font = new System.Drawing.Font("Tahoma", 9F);
			this.m_patternAppControl.Location = new System.Drawing.Point(0, 262);
			this.m_patternAppControl.Size = new System.Drawing.Size(418, 53);
			this.m_patternAppControl.Name = "m_patternAppControl";
			this.m_patternAppControl.ShowGroupBox = true;
			this.m_patternAppControl.ShowControlLabel = false;
			this.m_patternAppControl.ShowLiveTraffic = true;
			this.m_patternAppControl.TabIndex = 1;
			//
			// TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TxDsnRxSonetDsnDecoupledScenarioParameterSettingsPage";
			this.Size = new System.Drawing.Size(430, 270);
			this.Controls.Add(this.m_txInterfaceConfigurationAppControl);
			this.Controls.Add(this.m_rxInterfaceConfigurationAppControl);
            this.Controls.Add(this.m_rxHopLopConfigAppControl);
			this.Controls.Add(this.m_framingConfigurationControlAppControl);
            this.Controls.Add(this.m_patternAppControl);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
