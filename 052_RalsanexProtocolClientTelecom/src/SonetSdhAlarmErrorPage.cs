/*
 * Builds the SONET/SDH alarm and error page from five display controls, which InitializeComponent
 * creates, sizes and places on a 670 by 415 surface. The constructor registers each control with
 * the base page and then exposes the same instances through the view-interface properties. A
 * presenter reads those properties to attach its own child presenters. LoEnabled shows or hides
 * the lower-order zoom box directly.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
	public class SonetSdhAlarmErrorPage : AlarmErrorPage, ISonetSdhAlarmErrorView
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private InterfaceAlarmsErrorsDetailedAppControl m_interfaceAlarmsErrorsDetailedAppControl;
		private global::Ralsanex.Protocol.Client.SonetSdh.RsMsAlarmsErrorsDetailedDisplay2AppControl m_rsMsAlarmsErrorsDetailedDisplay2AppControl;
		private PatternSinglePortAlarmsErrorsAppControl m_patternSinglePortAlarmsErrorsAppControl;
		private global::Ralsanex.Protocol.Client.SonetSdh.HopAlarmsErrorsZoomInBoxAppControl m_hopAlarmsErrorsZoomInBoxAppControl;
		private global::Ralsanex.Protocol.Client.SonetSdh.LopAlarmsErrorsZoomInBoxAppControl m_lopAlarmsErrorsZoomInBoxAppControl;

		#endregion

		#region Constructors

		public SonetSdhAlarmErrorPage() : base()
		{
			// This must run first, because the control fields stay null until it creates them, so
			// the registration calls and property assignments below depend on it.
			this.InitializeComponent();

			// Register all ApplicationControls
			this.RegisterApplicationControl(m_interfaceAlarmsErrorsDetailedAppControl);
			this.RegisterApplicationControl(m_rsMsAlarmsErrorsDetailedDisplay2AppControl);
			this.RegisterApplicationControl(m_patternSinglePortAlarmsErrorsAppControl);

			this.RegisterApplicationControl(m_hopAlarmsErrorsZoomInBoxAppControl);
			this.RegisterApplicationControl(m_lopAlarmsErrorsZoomInBoxAppControl);

			// These properties hand out the very control instances just registered, typed by view
			// interface; the presenter reads them in its constructor, so they must be set before
			// the page is passed to it.
			InterfaceAlarmsErrorsView = m_interfaceAlarmsErrorsDetailedAppControl;
			RsMsAlarmsErrorsView = m_rsMsAlarmsErrorsDetailedDisplay2AppControl;
			PatternSinglePortAlarmsErrorsView = m_patternSinglePortAlarmsErrorsAppControl;
			HopAlarmsErrorsZoomInBoxView = m_hopAlarmsErrorsZoomInBoxAppControl;
			LopAlarmsErrorsZoomInBoxView = m_lopAlarmsErrorsZoomInBoxAppControl;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Left empty, so this page adds no view-item wrapping of its own and its controls stay as
		/// InitializeComponent placed them.
		/// </summary>
		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
		}

		#endregion

		#region Properties

		public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView
		{
			get;
			private set;
		}

		public IRsMsAlarmsErrorsView RsMsAlarmsErrorsView
		{
			get;
			private set;
		}

		public IPatternSinglePortAlarmsErrorsView PatternSinglePortAlarmsErrorsView
		{
			get;
			private set;
		}

		public IHopAlarmsErrorsZoomInBoxView HopAlarmsErrorsZoomInBoxView { get; private set; }

		public ILopAlarmsErrorsZoomInBoxView LopAlarmsErrorsZoomInBoxView
		{
			get;
			private set;
		}

		/// <summary>
		/// No backing field: the value is read from and written to the lower-order zoom box's
		/// Visible property, so changing it only shows or hides that control.
		/// </summary>
		public bool LoEnabled
		{
			get
			{
				return m_lopAlarmsErrorsZoomInBoxAppControl.Visible;
			}

			set
			{
				m_lopAlarmsErrorsZoomInBoxAppControl.Visible = value;
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			m_rsMsAlarmsErrorsDetailedDisplay2AppControl = new global::Ralsanex.Protocol.Client.SonetSdh.RsMsAlarmsErrorsDetailedDisplay2AppControl();
			m_patternSinglePortAlarmsErrorsAppControl = new PatternSinglePortAlarmsErrorsAppControl();
			m_hopAlarmsErrorsZoomInBoxAppControl = new global::Ralsanex.Protocol.Client.SonetSdh.HopAlarmsErrorsZoomInBoxAppControl();
			m_lopAlarmsErrorsZoomInBoxAppControl = new global::Ralsanex.Protocol.Client.SonetSdh.LopAlarmsErrorsZoomInBoxAppControl();
			m_interfaceAlarmsErrorsDetailedAppControl = new InterfaceAlarmsErrorsDetailedAppControl();
			this.SuspendLayout();
			// 
			// m_rsMsAlarmsErrorsDetailedDisplay2AppControl
			// 
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Location = new System.Drawing.Point(3, 150);
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Name = "m_rsMsAlarmsErrorsDetailedDisplay2AppControl";
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.Size = new System.Drawing.Size(305, 200);
			this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl.TabIndex = 50;
			// 
			// m_patternSinglePortAlarmsErrorsAppControl
			// 
			this.m_patternSinglePortAlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_patternSinglePortAlarmsErrorsAppControl.Location = new System.Drawing.Point(312, 304);
			this.m_patternSinglePortAlarmsErrorsAppControl.Name = "m_patternSinglePortAlarmsErrorsAppControl";
			this.m_patternSinglePortAlarmsErrorsAppControl.Size = new System.Drawing.Size(309, 110);
			this.m_patternSinglePortAlarmsErrorsAppControl.TabIndex = 51;
			// 
			// m_hopAlarmsErrorsZoomInBoxAppControl
			// 
			this.m_hopAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_hopAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(313, 3);
			this.m_hopAlarmsErrorsZoomInBoxAppControl.Name = "m_hopAlarmsErrorsZoomInBoxAppControl";
			this.m_hopAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(178, 302);
			this.m_hopAlarmsErrorsZoomInBoxAppControl.TabIndex = 52;
			// 
			// m_lopAlarmsErrorsZoomInBoxAppControl
			// 
			this.m_lopAlarmsErrorsZoomInBoxAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lopAlarmsErrorsZoomInBoxAppControl.Location = new System.Drawing.Point(492, 3);
			this.m_lopAlarmsErrorsZoomInBoxAppControl.Name = "m_lopAlarmsErrorsZoomInBoxAppControl";
			this.m_lopAlarmsErrorsZoomInBoxAppControl.Size = new System.Drawing.Size(178, 302);
			this.m_lopAlarmsErrorsZoomInBoxAppControl.TabIndex = 52;
			// 
			// m_interfaceAlarmsErrorsDetailedAppControl
			// 
			this.m_interfaceAlarmsErrorsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_interfaceAlarmsErrorsDetailedAppControl.Location = new System.Drawing.Point(3, 3);
			this.m_interfaceAlarmsErrorsDetailedAppControl.Name = "m_interfaceAlarmsErrorsDetailedAppControl";
			this.m_interfaceAlarmsErrorsDetailedAppControl.Size = new System.Drawing.Size(305, 163);
			this.m_interfaceAlarmsErrorsDetailedAppControl.TabIndex = 49;
			// 
			// SonetSdhAlarmErrorPage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.Controls.Add(this.m_hopAlarmsErrorsZoomInBoxAppControl);
			this.Controls.Add(this.m_lopAlarmsErrorsZoomInBoxAppControl);
			this.Controls.Add(this.m_patternSinglePortAlarmsErrorsAppControl);
			this.Controls.Add(this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl);
			this.Controls.Add(this.m_interfaceAlarmsErrorsDetailedAppControl);
			this.Name = "SonetSdhAlarmErrorPage";
			this.Size = new System.Drawing.Size(670, 415);
			this.Controls.SetChildIndex(this.m_interfaceAlarmsErrorsDetailedAppControl, 0);
			this.Controls.SetChildIndex(this.m_rsMsAlarmsErrorsDetailedDisplay2AppControl, 0);
			this.Controls.SetChildIndex(this.m_patternSinglePortAlarmsErrorsAppControl, 0);
			this.Controls.SetChildIndex(this.m_lopAlarmsErrorsZoomInBoxAppControl, 0);
			this.Controls.SetChildIndex(this.m_hopAlarmsErrorsZoomInBoxAppControl, 0);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// The components container is released only on an explicit dispose and only when it
		/// exists; the base call still runs in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        
	}
}
