using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Summary description for FullAbcdefKbdDialog.
	/// </summary>
	internal class FullAbcdefKbdDialog : BaseKeyboardDialog
	{
        private FullAbcKeyboard _qwertyKbd;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The QWERTY pad types into the inherited txtField and accepts Enter. There is no
		/// SetReturnValue override, so the base dialog decides what is returned.
		/// </summary>
		public FullAbcdefKbdDialog()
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
            this._qwertyKbd = new Ralsanex.Kernos.UI.VirtualKeyboard.FullAbcKeyboard();
            this.SuspendLayout();
            // 
            // _qwertyKbd
            // 
            this._qwertyKbd.AcceptsEnter = true;
            this._qwertyKbd.LinkedControl = this.txtField;
            this._qwertyKbd.Location = new System.Drawing.Point(6, 51);
            this._qwertyKbd.Name = "_qwertyKbd";
            this._qwertyKbd.Size = new System.Drawing.Size(580, 196);
            this._qwertyKbd.TabIndex = 4;
            // 
            // FullAbcdefKbdDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(770, 253);
            this.Controls.Add(this._qwertyKbd);
            this.Name = "FullAbcdefKbdDialog";
            this.Controls.SetChildIndex(this._qwertyKbd, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
