/*
 * Shows flow-control results for two MAC ports side by side: the P1ToP2 column reads from the port
 * 1 page model and the P2ToP1 column from the port 2 page model. OnInitializeView fetches and
 * requests both models, builds the list of pause-time units, loads the saved unit setting and
 * fills every box. RegisterForEvents, UnregisterForEvents and LoadStrings all dereference fields
 * that OnInitializeView sets, so they must run after it. Each model's ModelChanged event refreshes
 * its own column. The unit combo box writes the chosen unit back to the shared setting and
 * reformats both ports' pause times.
 */
using System.ComponentModel;
using System;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.ThroughMode.Presentation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Protocol.Design.Presentation.CF;

namespace Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode
{
	[ToolboxItem(false)]	
	public partial class ThroughModeResultFlowControl : ProtocolPage
	{
		#region member declare

		/// <summary>
		/// Source for the P1ToP2 column and for every localized string on the page.
		/// </summary>
		MacPort1PageModel m_macPort1PageModel;
		/// <summary>
		/// Source for the P2ToP1 column only.
		/// </summary>
		MacPort2PageModel m_macPort2PageModel;
		/// <summary>
		/// Persisted setting holding a PauseTimeUnit cast to int; both pause-time formatters and
		/// the unit combo box read or write it.
		/// </summary>
		SuiSetting<int> m_pauseTimeUnit;
		/// <summary>
		/// Index-aligned with the combo box items: item i stands for entry i, and the selection
		/// handler relies on this.
		/// </summary>
		SuiConversionEthernet.PauseTimeUnit[] m_pauseTimeUnitAvailable;

		#endregion
		#region constructor

		public ThroughModeResultFlowControl()
		{
			InitializeComponent();
		}

		#endregion
		#region method

		#region override

		/// <summary>
		/// Registers the fourteen direction labels and result boxes; the unit combo box and the
		/// group boxes are not registered here.
		/// </summary>
		protected override void RegisterControlsForAutomation()
		{
			RegisterControl(m_lblTimeP1ToP2);
			RegisterControl(m_lblTimeP2ToP1);
			RegisterControl(m_txtP1ToP2MaximumPauseTime);
			RegisterControl(m_txtP2ToP1MaximumPauseTime);
			RegisterControl(m_txtP1ToP2TotalPauseTime);
			RegisterControl(m_txtP2ToP1TotalPauseTime);
			RegisterControl(m_labelP1ToP2RxCount);
			RegisterControl(m_labelP2ToP1RxCount);
			RegisterControl(m_txtP1ToP2PauseFramesRXCount);
			RegisterControl(m_txtP2ToP1PauseFramesRXCount);
			RegisterControl(m_txtP1ToP2AbortFramesRXCount);
			RegisterControl(m_txtP2ToP1AbortFramesRXCount);
			RegisterControl(m_txtP1ToP2TotalRXCount);
			RegisterControl(m_txtP2ToP1TotalRXCount);
			base.RegisterControlsForAutomation();
		}

		/// <summary>
		/// Forces a repaint before subscribing, so the page is drawn before any model change
		/// arrives.
		/// </summary>
		protected override void RegisterForEvents()
		{
			this.Invalidate();
			this.Update();
			this.m_macPort1PageModel.ModelChanged += new EventHandler(m_macPort1PageModel_ModelChanged);
			this.m_macPort2PageModel.ModelChanged += new EventHandler(m_macPort2PageModel_ModelChanged);
		}

		/// <summary>
		/// Removing with a new delegate works because delegates compare equal by target and method.
		/// </summary>
		protected override void UnregisterForEvents()
		{
			this.m_macPort1PageModel.ModelChanged -= new EventHandler(m_macPort1PageModel_ModelChanged);
			this.m_macPort2PageModel.ModelChanged -= new EventHandler(m_macPort2PageModel_ModelChanged);
		}
		#endregion
		#region event handler method

		void m_macPort1PageModel_ModelChanged(object sender, System.EventArgs e)
		{
			UpdatePort1FlowControls();
		}

		void m_macPort2PageModel_ModelChanged(object sender, System.EventArgs e)
		{
			UpdatePort2FlowControls();
		}
		#endregion
		#region Member Function

		/// <summary>
		/// Copies port 1 state into the P1ToP2 column. The two pause-time helpers write both ports'
		/// boxes, so this also refreshes the P2ToP1 pause times, though not their DisplayState.
		/// Frame counts are shown as the model's Value strings, without unit conversion.
		/// </summary>
		private void UpdatePort1FlowControls()
		{
			this.SuspendLayout();
			m_txtP1ToP2MaximumPauseTime.DisplayState = this.m_macPort1PageModel.MaximumPauseTimeTyped.DisplayState;
			this.setMaxPauseTime();

			m_txtP1ToP2TotalPauseTime.DisplayState = this.m_macPort1PageModel.TotalPauseTimeTyped.DisplayState;
			this.setTotalPauseTime();


			m_txtP1ToP2PauseFramesRXCount.DisplayState = this.m_macPort1PageModel.PauseFramesRxCount.DisplayState;
			this.m_txtP1ToP2PauseFramesRXCount.Text = this.m_macPort1PageModel.PauseFramesRxCount.Value;

			m_txtP1ToP2AbortFramesRXCount.DisplayState = this.m_macPort1PageModel.AbortFramesRxCount.DisplayState;
			this.m_txtP1ToP2AbortFramesRXCount.Text = this.m_macPort1PageModel.AbortFramesRxCount.Value;

			m_txtP1ToP2TotalRXCount.DisplayState = this.m_macPort1PageModel.TotalRxFrameCount.DisplayState;
			this.m_txtP1ToP2TotalRXCount.Text = this.m_macPort1PageModel.TotalRxFrameCount.Value;

			this.ResumeLayout();
		}

		/// <summary>
		/// Mirror of the port 1 refresh for the P2ToP1 column.
		/// </summary>
		private void UpdatePort2FlowControls()
		{
			this.SuspendLayout();
			m_txtP2ToP1MaximumPauseTime.DisplayState = this.m_macPort2PageModel.MaximumPauseTimeTyped.DisplayState;
			this.setMaxPauseTime();

			m_txtP2ToP1TotalPauseTime.DisplayState = this.m_macPort2PageModel.TotalPauseTimeTyped.DisplayState;
			this.setTotalPauseTime();


			m_txtP2ToP1PauseFramesRXCount.DisplayState = this.m_macPort2PageModel.PauseFramesRxCount.DisplayState;
			this.m_txtP2ToP1PauseFramesRXCount.Text = this.m_macPort2PageModel.PauseFramesRxCount.Value;

			m_txtP2ToP1AbortFramesRXCount.DisplayState = this.m_macPort2PageModel.AbortFramesRxCount.DisplayState;
			this.m_txtP2ToP1AbortFramesRXCount.Text = this.m_macPort2PageModel.AbortFramesRxCount.Value;

			m_txtP2ToP1TotalRXCount.DisplayState = this.m_macPort2PageModel.TotalRxFrameCount.DisplayState;
			this.m_txtP2ToP1TotalRXCount.Text = this.m_macPort2PageModel.TotalRxFrameCount.Value;

			this.ResumeLayout();
		}

		/// <summary>
		/// Every label is taken from the port 1 StringLoader. The combo box is filled in the order
		/// of the available-unit array, and the saved unit picks the selection. For example, with a
		/// saved unit of ms the match is at i = 1, so index 1 is selected. If the saved value
		/// matches no entry, nIndex stays 0 and Quanta is shown.
		/// </summary>
		protected override void LoadStrings()
		{
			m_txtP1ToP2MaximumPauseTime.LabelText = m_macPort1PageModel.StringLoader.Maximum;
			m_txtP1ToP2TotalPauseTime.LabelText = m_macPort1PageModel.StringLoader.Total;
			m_lblUnit.Text = m_macPort1PageModel.StringLoader.ResultIn;
			m_txtP1ToP2PauseFramesRXCount.LabelText = m_macPort1PageModel.StringLoader.PauseFrames;
			m_txtP1ToP2AbortFramesRXCount.LabelText = m_macPort1PageModel.StringLoader.AbortFrames;
			m_txtP1ToP2TotalRXCount.LabelText = m_macPort1PageModel.StringLoader.Total;

			m_gbPauseTime.Text = m_macPort1PageModel.StringLoader.PauseTime;
			m_gbPauseCount.Text = m_macPort1PageModel.StringLoader.FrameCount;

			int nIndex=0;
			SuiConversionEthernet.PauseTimeUnit selPauseTimeUnit = (SuiConversionEthernet.PauseTimeUnit) m_pauseTimeUnit.Value;
			for (int i = 0; i < this.m_pauseTimeUnitAvailable.Length; i++ )
			{
				this.m_cbUnit.Items.Add(this.m_macPort1PageModel.StringLoader.GetPauseTimeUnitItem(this.m_pauseTimeUnitAvailable[i].ToString()));
				if ( this.m_pauseTimeUnitAvailable[i] == selPauseTimeUnit)
				{
					nIndex=i;
				}
			}
			this.m_cbUnit.SelectedIndex = nIndex;
			this.m_cbUnit.LabelText = m_macPort1PageModel.StringLoader.Unit;
		}

		private void setMaxPauseTime()
		{
			switch( (SuiConversionEthernet.PauseTimeUnit) this.m_pauseTimeUnit.Value )
			{
				case SuiConversionEthernet.PauseTimeUnit.Quanta:
					this.m_txtP1ToP2MaximumPauseTime.Text = this.m_macPort1PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
					this.m_txtP2ToP1MaximumPauseTime.Text = this.m_macPort2PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
					break;
				case SuiConversionEthernet.PauseTimeUnit.ms:
					Double nMaxPauseTime = Convert.ToDouble(m_macPort1PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
					this.m_txtP1ToP2MaximumPauseTime.Text = Convert.ToString(nMaxPauseTime * 1000);
					nMaxPauseTime = Convert.ToDouble(m_macPort2PageModel.MaximumPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
					this.m_txtP2ToP1MaximumPauseTime.Text = Convert.ToString(nMaxPauseTime * 1000);
					break;
			}
		}

		/// <summary>
		/// Follows the same unit rules as the maximum pause time, applied to the totals of both
		/// ports.
		/// </summary>
		private void setTotalPauseTime()
		{
			switch( (SuiConversionEthernet.PauseTimeUnit) this.m_pauseTimeUnit.Value )
			{
				case SuiConversionEthernet.PauseTimeUnit.Quanta:
					this.m_txtP1ToP2TotalPauseTime.Text = this.m_macPort1PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
					this.m_txtP2ToP1TotalPauseTime.Text = this.m_macPort2PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.Quanta);
					break;
				case SuiConversionEthernet.PauseTimeUnit.ms:
					Double nTotalPauseTime = Convert.ToDouble(m_macPort1PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
					this.m_txtP1ToP2TotalPauseTime.Text = Convert.ToString(nTotalPauseTime * 1000);
					nTotalPauseTime = Convert.ToDouble(m_macPort2PageModel.TotalPauseTimeTyped.GetValue(SuiConversionEthernet.PauseTimeUnit.s));
					this.m_txtP2ToP1TotalPauseTime.Text = Convert.ToString(nTotalPauseTime * 1000);
					break;
			}
		}

		/// <summary>
		/// An out-of-range index leaves the setting unchanged, but both pause-time fields are still
		/// reformatted with the current unit.
		/// </summary>
		private void m_cbUnit_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			int nIndex = this.m_cbUnit.SelectedIndex;
			if ( nIndex >=0 && nIndex < this.m_pauseTimeUnitAvailable.Length)
			{
				this.m_pauseTimeUnit.Value = (int) this.m_pauseTimeUnitAvailable[nIndex];
			}
			setMaxPauseTime();
			setTotalPauseTime();
		}
		/// <summary>
		/// Fills both columns, used once at the end of initialization.
		/// </summary>
		private void UpdateTextControls()
		{
			UpdatePort1FlowControls();
			UpdatePort2FlowControls();
		}
		#endregion
		#region ProtocolPage Override
		/// <summary>
		/// The models must be assigned before base.OnInitializeView and the first refresh, because
		/// both dereference them.
		/// </summary>
		protected override void OnInitializeView()
		{
			m_macPort1PageModel = (MacPort1PageModel)PageModelProvider.GetPageModel(new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(MacPort1PageModel), 1));
			m_macPort2PageModel = (MacPort2PageModel)PageModelProvider.GetPageModel(new Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(MacPort2PageModel), 1));

			// Every Request here is paired with a Release in Dispose.
			m_macPort1PageModel.Request();
			m_macPort2PageModel.Request();

			// The element order here fixes the combo box order and the meaning of each index.
			this.m_pauseTimeUnitAvailable = new SuiConversionEthernet.PauseTimeUnit[2];
			this.m_pauseTimeUnitAvailable[0] = SuiConversionEthernet.PauseTimeUnit.Quanta;
			this.m_pauseTimeUnitAvailable[1] = SuiConversionEthernet.PauseTimeUnit.ms;

			// The setting is looked up by name and cast to SuiSetting<int>; its int value is later
			// cast back to PauseTimeUnit.
			m_pauseTimeUnit = (SuiSetting<int>)this.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting( "ThroughMode_PauseTimeStatisticsUnit");
			base.OnInitializeView();
			// Runs after base initialization, so every box shows current model values before any
			// ModelChanged event fires.
			this.UpdateTextControls();
		}
		#endregion
		#endregion
	}
}
