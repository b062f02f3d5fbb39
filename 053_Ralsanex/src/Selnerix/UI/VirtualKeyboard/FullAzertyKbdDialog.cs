using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.UI.VirtualKeyboard
{
	internal class FullAzertyKbdDialog : BaseKeyboardDialog
	{
		private FullFrKeyboard _qwertyKbd;
		private System.ComponentModel.IContainer components = null;

		public FullAzertyKbdDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, never from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Called whether or not disposing, so the base form always releases its own resources.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._qwertyKbd = new Ralsanex.Selnerix.UI.VirtualKeyboard.FullFrKeyboard();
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
			// FullAzertyKbdDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(770, 253);
			this.Controls.Add(this._qwertyKbd);
			this.Name = "FullAzertyKbdDialog";
			this.Controls.SetChildIndex(this._qwertyKbd, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
