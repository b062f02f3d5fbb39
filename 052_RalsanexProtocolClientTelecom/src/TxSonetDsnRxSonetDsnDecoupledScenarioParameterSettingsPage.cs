/*
 * Lays out and exposes the settings page for a decoupled SONET/DSN test, where transmit and
 * receive are set up separately. The page holds six child controls: Tx and Rx interface
 * configuration, Tx and Rx HopLop configuration, framing and pattern. The constructor creates them
 * and then registers which control sits beside or below which, so the base page can position them
 * relative to each other. Wrapping and unwrapping pass straight through to every child control.
 * Presenters reach each child through the view interface properties.
 */
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Framework.Ftb1.DataConsumerResults;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.Telecom;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TrafficBits;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.Topology;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class TxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPage : BaseTelecomInterfacePage, ITxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsView
	{
		public TxSonetDsnRxSonetDsnDecoupledScenarioParameterSettingsPage() 
		{
			// This must run before the registrations below, because it creates the control fields;
			// until it runs they are still null.
			InitializeComponent();

			//Register adjustable control
			RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_rxInterfaceConfigurationAppControl, DependencyLocation.Beside);
			// Each HopLop control is registered below both interface controls, so its position
			// tracks whichever of the two sits above it.
			RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_txHopLopConfigAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_txInterfaceConfigurationAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_rxInterfaceConfigurationAppControl, m_txHopLopConfigAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_rxInterfaceConfigurationAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_txHopLopConfigAppControl, m_rxHopLopConfigAppControl, DependencyLocation.Beside);
			// Pattern is registered below both the Tx HopLop control and framing, so it ends up
			// beneath that whole stack rather than overlapping framing.
			RegisterAdjustableControl(m_txHopLopConfigAppControl, m_framingConfigurationControlAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_txHopLopConfigAppControl, m_patternAppControl, DependencyLocation.Below);
			RegisterAdjustableControl(m_framingConfigurationControlAppControl, m_patternAppControl, DependencyLocation.Below);
		}
		
		#region implement IApplicationViewContent members

		/// <summary>
		/// Passes the same factory to each of the six child controls, so every control on the page
		/// is wrapped, not just some.
		/// </summary>
		protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
		{
			m_patternAppControl.WrapControlsInViewItems(factory);
			m_txHopLopConfigAppControl.WrapControlsInViewItems(factory);
			m_rxHopLopConfigAppControl.WrapControlsInViewItems(factory);
			m_txInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
			m_rxInterfaceConfigurationAppControl.WrapControlsInViewItems(factory);
			m_framingConfigurationControlAppControl.WrapControlsInViewItems(factory);

		}

		/// <summary>
		/// Mirrors the wrap step for the same six controls, so none is left holding view items
		/// after unwrap.
		/// </summary>
		protected override void OnUnwrapControlsFromViewItems()
		{
			m_patternAppControl.UnwrapControlsFromViewItems();
			m_txHopLopConfigAppControl.UnwrapControlsFromViewItems();
			m_rxHopLopConfigAppControl.UnwrapControlsFromViewItems();
			m_txInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
			m_rxInterfaceConfigurationAppControl.UnwrapControlsFromViewItems();
			m_framingConfigurationControlAppControl.UnwrapControlsFromViewItems();			

		}
		#endregion

		#region ISonetDsnDecoupledScenarioParameterSettingsView Members

		/// <summary>
		/// Each view property returns the designer-created control typed as its view interface, so
		/// callers get the same instance on every call.
		/// </summary>
		public IPatternView PatternControlView
		{
			get
			{
				return m_patternAppControl;
			}
		}

		public IHopLopInterfaceConfigurationControlView RxHopLopControlView
		{
			get
			{
				return m_rxHopLopConfigAppControl;
			}
		}

		public IHopLopInterfaceConfigurationControlView TxHopLopControlView
		{
			get
			{
				return m_txHopLopConfigAppControl;
			}
		}

		public ITxInterfaceConfigurationControlView TxInterfaceConfigurationControlView
		{
			get
			{
				return m_txInterfaceConfigurationAppControl;
			}
		}

		public IRxInterfaceConfigurationControlView RxInterfaceConfigurationControlView
		{
			get
			{
				return m_rxInterfaceConfigurationAppControl;
			}
		}

		public IFramingConfigurationControlView FramingControlView
		{
			get
			{
				return m_framingConfigurationControlAppControl;
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// The designer container is released only on an explicit dispose (disposing true). The
		/// base call then disposes the child controls, because they sit in the page's Controls
		/// collection.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose


		/// <summary>
		/// The designer code shown never assigns this field, so it stays null, and the null check
		/// in Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_txInterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx);
			this.m_rxInterfaceConfigurationAppControl = new Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl(Instrument.FrameworkTypes.TestSetup.Topology.Decouple, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx);
			this.m_txHopLopConfigAppControl = new Ralsanex.Protocol.Client.SonetSdh.HopLopConfigAppControl();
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
			// m_txHopLopConfigAppControl
			//
			this.m_txHopLopConfigAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_txHopLopConfigAppControl.Location = new System.Drawing.Point(0, 138);
			this.m_txHopLopConfigAppControl.Name = "m_txHopLopConfigAppControl";
			this.m_txHopLopConfigAppControl.TabIndex = 2;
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
			this.m_patternAppControl.Location = new System.Drawing.Point(0, 260);
			this.m_patternAppControl.Size = new System.Drawing.Size(417, 53);
			this.m_patternAppControl.Name = "m_patternAppControl";
			this.m_patternAppControl.ShowGroupBox=true;
			this.m_patternAppControl.ShowControlLabel=false;
			this.m_patternAppControl.ShowLiveTraffic=true;
			this.m_patternAppControl.TabIndex = 1;
			//
			// TxSonetDsnRxSonetDsnDecoupledParameterSettingsPage
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;		
			this.Name = "TxSonetDsnRxSonetDsnDecoupledParameterSettingsPage";
			this.Size = new System.Drawing.Size(430, 270);
			this.Controls.Add(this.m_txInterfaceConfigurationAppControl);
			this.Controls.Add(this.m_rxInterfaceConfigurationAppControl);
			this.Controls.Add(this.m_txHopLopConfigAppControl);
			this.Controls.Add(this.m_rxHopLopConfigAppControl);
			this.Controls.Add(this.m_framingConfigurationControlAppControl);
			this.Controls.Add(this.m_patternAppControl);
			this.ResumeLayout(false);

		}

		#endregion


		/// <summary>
		/// These fields are assigned only in InitializeComponent. The two interface controls share
		/// a type and are told apart by the direction passed to their constructor. The two HopLop
		/// controls are built the same way and differ only in their layout registrations and in
		/// which view property returns them.
		/// </summary>
		private Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl m_txInterfaceConfigurationAppControl;
		private Ralsanex.Protocol.Client.Connectors.InterfaceConfigurationAppControl m_rxInterfaceConfigurationAppControl;
		private Ralsanex.Protocol.Client.SonetSdh.HopLopConfigAppControl m_txHopLopConfigAppControl;
		private Ralsanex.Protocol.Client.SonetSdh.HopLopConfigAppControl m_rxHopLopConfigAppControl;
		private Ralsanex.Protocol.Client.DsnPdh.FramingConfigurationControlAppControl m_framingConfigurationControlAppControl;
		private Ralsanex.Protocol.Client.Pattern.PatternAppControl m_patternAppControl;
	}
}
