/*
 * A page that hosts one detailed DS3 alarms-and-errors display at (5, 5) and exposes it as the
 * view's DS3AlarmsErrorsView. The constructor builds the display and registers it as a child
 * application control. The wrap override publishes the display, and the unwrap override resets the
 * property to null. The page is 666 by 363, with the error-injection strip placed at y = 315,
 * below the 225-pixel-high display.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	/// <summary>
	/// Page that provides the DS3 alarms status zoomin functionality.
	/// </summary>
    public class DS3AlarmsErrorsZoomInPage : AlarmErrorPage, IDS3AlarmsErrorsZoomInView
	{
		public DS3AlarmsErrorsZoomInPage()
		{
			InitializeComponent();

			RegisterApplicationControl(m_dS3AlarmsErrorsDetailedDisplay1AppControl);
		}

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			DS3AlarmsErrorsView = m_dS3AlarmsErrorsDetailedDisplay1AppControl;
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			DS3AlarmsErrorsView = null;
		}

		/// <summary>
		/// Null outside the window between wrap and unwrap, so any reader must run after wrapping.
		/// </summary>
		public IDS3AlarmsErrorsView DS3AlarmsErrorsView { get; private set; }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_dS3AlarmsErrorsDetailedDisplay1AppControl = new DS3AlarmsErrorsDetailedDisplay1AppControl();
			this.SuspendLayout();
			// 
			// m_dS3AlarmsErrorsDetailedDisplay1AppControl
			// 
			this.m_dS3AlarmsErrorsDetailedDisplay1AppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_dS3AlarmsErrorsDetailedDisplay1AppControl.Location = new System.Drawing.Point(5, 5);
			this.m_dS3AlarmsErrorsDetailedDisplay1AppControl.Name = "m_dS3AlarmsErrorsDetailedDisplay1AppControl";
			this.m_dS3AlarmsErrorsDetailedDisplay1AppControl.Size = new System.Drawing.Size(305, 225);
			this.m_dS3AlarmsErrorsDetailedDisplay1AppControl.TabIndex = 2;
			// 
			// DS3AlarmsErrorsZoomInPage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_dS3AlarmsErrorsDetailedDisplay1AppControl);
			this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
			this.Name = "DS3AlarmsErrorsZoomInPage";
			this.Size = new System.Drawing.Size(666, 363);
			this.Controls.SetChildIndex(this.m_dS3AlarmsErrorsDetailedDisplay1AppControl, 0);
			this.ResumeLayout(false);

		}

		#endregion

		private IContainer components;
		private DS3AlarmsErrorsDetailedDisplay1AppControl m_dS3AlarmsErrorsDetailedDisplay1AppControl;
	}
}
