/*
 * Shows the fields of the S1 overhead byte in a read-only panel: a group box holds seven read-only
 * text boxes, which are the labels and value cells for the Res and SSM bits plus a multiline
 * decoded message. The constructor builds the controls and then replaces their designer texts with
 * localized strings. Callers fill the panel through the IS1OhByteDetailViewItem setters. Each
 * setter writes one text box, except the layer setter, which recolors all seven.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	/// Summary description for S1ByteDetailsControl.
	/// </summary>
	public class S1ByteDetailsControl : Ralsanex.Kernos.Windows.Controls.XUserControl, IS1OhByteDetailViewItem
	{
		private System.ComponentModel.IContainer components;
		private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbS1Name;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbResLabel;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBits1_4;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbRes;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbBits5_8;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbMessage;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbSSMLabel;
		private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbSsm;

		public S1ByteDetailsControl()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because the text boxes it writes are created there.
			this.LoadStrings();
		}

		#region IViewItem Members

		/// <summary>
		/// Forwards to the control's own Enabled, so the framework interface and WinForms share one
		/// state.
		/// </summary>
		bool Ralsanex.Protocol.Application.FrameworkTypes.IViewItem.Enabled
		{
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}

		bool Ralsanex.Protocol.Application.FrameworkTypes.IViewItem.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		#endregion // IViewItem Members


		private void LoadStrings()
		{
			this.m_tbBits1_4.Text = LanguageResources.Bits1_4;
			this.m_tbBits5_8.Text = LanguageResources.Bits5_8;
			this.m_tbResLabel.Text = LanguageResources.Res;
			this.m_tbSSMLabel.Text = LanguageResources.SSM;
			// A later SetByteName call replaces this localized title.
			this.m_gbS1Name.Text = LanguageResources.S1;
		}

		#region IS1OhByteDetailViewItem Members

		public void SetByteName(string byteName)
		{
			m_gbS1Name.Text = byteName;
		}

		public void SetByteLayer( OhByteLayer layer )
		{
			// Every text box gets this same color, labels included, so the panel shows one layer.
			// The group box keeps its own color.
			Color color = OhByteLayerColorConverter.FromOhByteLayer( layer );
			this.m_tbBits1_4.BackColor = color;
			this.m_tbBits5_8.BackColor = color;
			this.m_tbMessage.BackColor = color;
			this.m_tbRes.BackColor = color;
			this.m_tbResLabel.BackColor = color;
			this.m_tbSsm.BackColor = color;
			this.m_tbSSMLabel.BackColor = color;
		}

		public void SetResBits(string value)
		{
			// The text is shown as given, with no formatting or checks.
			this.m_tbRes.Text = value;
		}

		public void SetSsmBits(string value)
		{
			this.m_tbSsm.Text = value;
		}

		public void SetDecodedMessage(string message)
		{
			// The message box is multiline, so longer decoded text wraps inside it.
			this.m_tbMessage.Text = message;
		}

		#endregion
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				 // InitializeComponent never assigns components, so it can be null here.
				 if( components != null )
					components.Dispose();
  			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_gbS1Name = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
			this.m_tbMessage = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_tbSSMLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_tbBits5_8 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_tbSsm = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_tbResLabel = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_tbBits1_4 = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_tbRes = new Ralsanex.Kernos.Windows.Controls.XTextBox();
			this.m_gbS1Name.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_gbS1Name
			// 
			this.m_gbS1Name.AvsRegistrationName = null;
			this.m_gbS1Name.Controls.Add(this.m_tbMessage);
			this.m_gbS1Name.Controls.Add(this.m_tbSSMLabel);
			this.m_gbS1Name.Controls.Add(this.m_tbBits5_8);
			this.m_gbS1Name.Controls.Add(this.m_tbSsm);
			this.m_gbS1Name.Controls.Add(this.m_tbResLabel);
			this.m_gbS1Name.Controls.Add(this.m_tbBits1_4);
			this.m_gbS1Name.Controls.Add(this.m_tbRes);
			this.m_gbS1Name.Location = new System.Drawing.Point(0, 0);
			this.m_gbS1Name.Name = "m_gbS1Name";
			this.m_gbS1Name.Size = new System.Drawing.Size(152, 129);
			this.m_gbS1Name.TabIndex = 202;
			this.m_gbS1Name.TabStop = false;
			this.m_gbS1Name.Text = "S1";
			// 
			// m_tbMessage
			// 
			this.m_tbMessage.AvsRegistrationName = null;
			this.m_tbMessage.BackColor = System.Drawing.Color.Khaki;
			this.m_tbMessage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbMessage.Location = new System.Drawing.Point(8, 66);
			this.m_tbMessage.Multiline = true;
			this.m_tbMessage.Name = "m_tbMessage";
			this.m_tbMessage.ReadOnly = true;
			this.m_tbMessage.Size = new System.Drawing.Size(136, 54);
			this.m_tbMessage.TabIndex = 198;
			this.m_tbMessage.TabStop = false;
			this.m_tbMessage.Text = "Provisionable by the Network Operator (PNO)";
			this.m_tbMessage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_tbMessage.TextInputManager = null;
			// 
			// m_tbSSMLabel
			// 
			this.m_tbSSMLabel.AvsRegistrationName = null;
			this.m_tbSSMLabel.BackColor = System.Drawing.Color.Khaki;
			this.m_tbSSMLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbSSMLabel.Location = new System.Drawing.Point(59, 43);
			this.m_tbSSMLabel.Name = "m_tbSSMLabel";
			this.m_tbSSMLabel.ReadOnly = true;
			this.m_tbSSMLabel.Size = new System.Drawing.Size(48, 22);
			this.m_tbSSMLabel.TabIndex = 197;
			this.m_tbSSMLabel.TabStop = false;
			this.m_tbSSMLabel.Text = "SSM";
			this.m_tbSSMLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_tbSSMLabel.TextInputManager = null;
			// 
			// m_tbBits5_8
			// 
			this.m_tbBits5_8.AvsRegistrationName = null;
			this.m_tbBits5_8.BackColor = System.Drawing.Color.Khaki;
			this.m_tbBits5_8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbBits5_8.Location = new System.Drawing.Point(8, 43);
			this.m_tbBits5_8.Name = "m_tbBits5_8";
			this.m_tbBits5_8.ReadOnly = true;
			this.m_tbBits5_8.Size = new System.Drawing.Size(50, 22);
			this.m_tbBits5_8.TabIndex = 195;
			this.m_tbBits5_8.TabStop = false;
			this.m_tbBits5_8.Text = "Bits 5-8";
			this.m_tbBits5_8.TextInputManager = null;
			// 
			// m_tbSsm
			// 
			this.m_tbSsm.AvsRegistrationName = null;
			this.m_tbSsm.BackColor = System.Drawing.Color.Khaki;
			this.m_tbSsm.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbSsm.Location = new System.Drawing.Point(108, 43);
			this.m_tbSsm.Name = "m_tbSsm";
			this.m_tbSsm.ReadOnly = true;
			this.m_tbSsm.Size = new System.Drawing.Size(36, 22);
			this.m_tbSsm.TabIndex = 196;
			this.m_tbSsm.TabStop = false;
			this.m_tbSsm.Text = "0000";
			this.m_tbSsm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_tbSsm.TextInputManager = null;
			// 
			// m_tbResLabel
			// 
			this.m_tbResLabel.AvsRegistrationName = null;
			this.m_tbResLabel.BackColor = System.Drawing.Color.Khaki;
			this.m_tbResLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbResLabel.Location = new System.Drawing.Point(59, 20);
			this.m_tbResLabel.Name = "m_tbResLabel";
			this.m_tbResLabel.ReadOnly = true;
			this.m_tbResLabel.Size = new System.Drawing.Size(48, 22);
			this.m_tbResLabel.TabIndex = 194;
			this.m_tbResLabel.TabStop = false;
			this.m_tbResLabel.Text = "Res";
			this.m_tbResLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_tbResLabel.TextInputManager = null;
			// 
			// m_tbBits1_4
			// 
			this.m_tbBits1_4.AvsRegistrationName = null;
			this.m_tbBits1_4.BackColor = System.Drawing.Color.Khaki;
			this.m_tbBits1_4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbBits1_4.Location = new System.Drawing.Point(8, 20);
			this.m_tbBits1_4.Name = "m_tbBits1_4";
			this.m_tbBits1_4.ReadOnly = true;
			this.m_tbBits1_4.Size = new System.Drawing.Size(50, 22);
			this.m_tbBits1_4.TabIndex = 183;
			this.m_tbBits1_4.TabStop = false;
			this.m_tbBits1_4.Text = "Bits 1-4";
			this.m_tbBits1_4.TextInputManager = null;
			// 
			// m_tbRes
			// 
			this.m_tbRes.AvsRegistrationName = null;
			this.m_tbRes.BackColor = System.Drawing.Color.Khaki;
			this.m_tbRes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_tbRes.Location = new System.Drawing.Point(108, 20);
			this.m_tbRes.Name = "m_tbRes";
			this.m_tbRes.ReadOnly = true;
			this.m_tbRes.Size = new System.Drawing.Size(36, 22);
			this.m_tbRes.TabIndex = 193;
			this.m_tbRes.TabStop = false;
			this.m_tbRes.Text = "0000";
			this.m_tbRes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.m_tbRes.TextInputManager = null;
			// 
			// S1ByteDetailsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
			this.Controls.Add(this.m_gbS1Name);
			this.Name = "S1ByteDetailsControl";
			this.Size = new System.Drawing.Size(177, 134);
			this.m_gbS1Name.ResumeLayout(false);
			this.m_gbS1Name.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
