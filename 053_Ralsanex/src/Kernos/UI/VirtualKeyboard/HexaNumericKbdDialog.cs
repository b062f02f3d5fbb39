using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Controls.Win;


namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Summary description for HexaNumericKbdDialog.
	/// </summary>
	internal class HexaNumericKbdDialog : BaseKeyboardDialog
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private NumericKeyboard kbdPad;

		public HexaNumericKbdDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public NumKeyboardType NumericKbdType
		{
			get
			{
				return kbdPad.NumKbdType; 
			}
			set
			{
				// Only hexadecimal, MAC address and time pads are accepted. Any other type is
				// ignored, and the pad keeps its current type, which is MacAddress until set.
				if(value == NumKeyboardType.HexadecimalValues || 
					value == NumKeyboardType.MacAddress ||
					value == NumKeyboardType.TimeValues)
					kbdPad.NumKbdType = value;
			}
		}

		private bool showAmPm = false;
		public bool ShowAmPm
		{
			get
			{
				return showAmPm; 
			}
			set
			{
				// The getter returns this field rather than the pad's setting, so both must be set
				// together.
				showAmPm = value;
				kbdPad.ShowAmPm = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.kbdPad = new Ralsanex.Selnerix.UI.VirtualKeyboard.NumericKeyboard();
			this.SuspendLayout();
			// 
			// kbdPad
			// 
			this.kbdPad.AllowNegative = false;
			this.kbdPad.LinkedControl = this.txtField;
			this.kbdPad.Location = new System.Drawing.Point(6, 52);
			this.kbdPad.Name = "kbdPad";
			this.kbdPad.NegativeExponential = true;
			this.kbdPad.NumKbdType = Ralsanex.Selnerix.UI.VirtualKeyboard.NumKeyboardType.MacAddress;
			this.kbdPad.Size = new System.Drawing.Size(276, 160);
			this.kbdPad.TabIndex = 4;
			// 
			// HexaNumericKbdDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(465, 215);
			this.Controls.Add(this.kbdPad);
			this.Name = "HexaNumericKbdDialog";
			this.Text = "Enter a value";
			this.Controls.SetChildIndex(this.kbdPad, 0);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
