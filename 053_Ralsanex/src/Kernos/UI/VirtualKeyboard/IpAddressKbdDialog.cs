using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Summary description for IpAddressKbdDialog.
	/// </summary>
	internal class IpAddressKbdDialog : BaseKeyboardDialog
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set to the IPAddress type at construction, and no member here changes that.
		/// </summary>
		private NumericKeyboard kbdEdit;

		/// <summary>
		/// The pad writes into txtField, which the base dialog provides.
		/// </summary>
		public IpAddressKbdDialog()
		{
			InitializeComponent();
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
			this.kbdEdit = new Ralsanex.Selnerix.UI.VirtualKeyboard.NumericKeyboard();
			this.SuspendLayout();
			// 
			// kbdEdit
			// 
			this.kbdEdit.AllowNegative = false;
			this.kbdEdit.LinkedControl = this.txtField;
			this.kbdEdit.Location = new System.Drawing.Point(6, 52);
			this.kbdEdit.Name = "kbdEdit";
			this.kbdEdit.NegativeExponential = true;
			this.kbdEdit.NumKbdType = Ralsanex.Selnerix.UI.VirtualKeyboard.NumKeyboardType.IPAddress;
			this.kbdEdit.Size = new System.Drawing.Size(196, 160);
			this.kbdEdit.TabIndex = 4;
			// 
			// IpAddressKbdDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(385, 211);
			this.Controls.Add(this.kbdEdit);
			this.Name = "IpAddressKbdDialog";
			this.Controls.SetChildIndex(this.kbdEdit, 0);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
