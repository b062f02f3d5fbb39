/*
 * Hosts the condensed DS3 alarms and errors controls inside a zoom-in box of the same 135 by 205
 * size, and exposes all three through the view interface. The constructor builds the controls and
 * registers both condensed controls as children. The wrap override then publishes them and the
 * zoom box through the three view properties, and the unwrap override sets all three back to null,
 * so the properties hold values only between those two calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	/// <summary>
	/// Application control that displays the combined DS3 alarms and errors status.
	/// </summary>
	public class DS3AlarmsErrorsZoomInBoxAppControl : ApplicationControl, IDS3AlarmsErrorsZoomInBoxView
	{
		public DS3AlarmsErrorsZoomInBoxAppControl()
		{
			InitializeComponent();

			// This must run after InitializeComponent, because both fields are null until the
			// designer code creates the controls.
			RegisterApplicationControl(m_dS3AlarmsCondensedAppControl);
			RegisterApplicationControl(m_dS3ErrorsCondensedAppControl);
		}

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			DS3AlarmsView	= m_dS3AlarmsCondensedAppControl;
			DS3ErrorsView	= m_dS3ErrorsCondensedAppControl;
			DS3ZoomBox		= m_zbDs3;
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			DS3AlarmsView	= null;
			DS3ErrorsView	= null;
			DS3ZoomBox		= null;
		}

		public IDS3AlarmsView	DS3AlarmsView	{ get; private set; }
		public IDS3ErrorsView	DS3ErrorsView	{ get; private set; }
		public IZoomInBox		DS3ZoomBox		{ get; private set; }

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
			this.m_zbDs3 = new Ralsanex.Protocol.Application.UI.ZoomInBox();
			this.m_dS3AlarmsCondensedAppControl = new DS3AlarmsCondensedAppControl();
			this.m_dS3ErrorsCondensedAppControl = new DS3ErrorsCondensedAppControl();
			this.m_zbDs3.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_zbDs3
			// 
			this.m_zbDs3.Action = null;
			this.m_zbDs3.Controls.Add(this.m_dS3ErrorsCondensedAppControl);
			this.m_zbDs3.Controls.Add(this.m_dS3AlarmsCondensedAppControl);
			this.m_zbDs3.ForeColor = System.Drawing.Color.White;
			this.m_zbDs3.Location = new System.Drawing.Point(0, 0);
			this.m_zbDs3.Margin = new System.Windows.Forms.Padding(0);
			this.m_zbDs3.Name = "m_zbDs3";
			this.m_zbDs3.PaintSelection = false;
			this.m_zbDs3.Size = new System.Drawing.Size(135, 205);
			this.m_zbDs3.TabIndex = 1;
			// 
			// m_dS3AlarmsCondensedAppControl
			// 
			this.m_dS3AlarmsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_dS3AlarmsCondensedAppControl.Location = new System.Drawing.Point(25, 29);
			this.m_dS3AlarmsCondensedAppControl.Name = "m_dS3AlarmsCondensedAppControl";
			this.m_dS3AlarmsCondensedAppControl.Size = new System.Drawing.Size(90, 81);
			this.m_dS3AlarmsCondensedAppControl.TabIndex = 0;
			// 
			// m_dS3ErrorsCondensedAppControl
			// 
			this.m_dS3ErrorsCondensedAppControl.BackColor = System.Drawing.Color.Transparent;
			this.m_dS3ErrorsCondensedAppControl.Location = new System.Drawing.Point(25, 116);
			this.m_dS3ErrorsCondensedAppControl.Name = "m_dS3ErrorsCondensedAppControl";
			this.m_dS3ErrorsCondensedAppControl.Size = new System.Drawing.Size(90, 82);
			this.m_dS3ErrorsCondensedAppControl.TabIndex = 1;
			// 
			// DS3AlarmsErrorsZoomInBoxAppControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_zbDs3);
			this.Name = "DS3AlarmsErrorsZoomInBoxAppControl";
			this.Size = new System.Drawing.Size(135, 205);
			this.m_zbDs3.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private IContainer components;
		private Application.UI.ZoomInBox m_zbDs3;
		private DS3AlarmsCondensedAppControl m_dS3AlarmsCondensedAppControl;
		private DS3ErrorsCondensedAppControl m_dS3ErrorsCondensedAppControl;
	}
}
