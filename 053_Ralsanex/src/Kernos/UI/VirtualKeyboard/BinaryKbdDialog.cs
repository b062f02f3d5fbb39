using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Summary description for BinaryKbdDialog.
	/// </summary>
	internal class BinaryKbdDialog : BaseKeyboardDialog
	{
        private NumericKeyboard kbdPad;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The pad types into the inherited txtField. Negative input is disabled, so entry rests on
		/// the BinaryNumber pad type alone.
		/// </summary>
		public BinaryKbdDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are freed only on explicit disposal; base.Dispose runs either way.
			if( disposing )
			{
                if (components != null)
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
            this.kbdPad.NumKbdType = Ralsanex.Selnerix.UI.VirtualKeyboard.NumKeyboardType.BinaryNumber;
            this.kbdPad.Size = new System.Drawing.Size(156, 76);
            this.kbdPad.TabIndex = 4;
            // 
            // BinaryKbdDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(345, 189);
            this.Controls.Add(this.kbdPad);
            this.Name = "BinaryKbdDialog";
            this.Text = "Enter a binary value";
            this.Controls.SetChildIndex(this.kbdPad, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
