/*
 * Borderless form, kept out of the taskbar, that shows one message on a panel filling the form,
 * colored with the warning message-box background. Setting Message first positions the form and
 * then updates the panel text. The form is centered over its Owner and clamped inside that
 * screen's working area, or set to center on the screen when there is no owner. Because
 * positioning happens in the setter, Owner must be assigned before Message for owner-centering to
 * apply.
 */
namespace Ralsanex.Otdr.F200.UI
{
	using System.Drawing;
	using System.Windows.Forms;

	using Ralsanex.Kernos.Forms;
	using Ralsanex.Kernos.Windows.Forms;

	/// <summary>
	/// Summary description for WaitDialog.
	/// </summary>
	public class WaitDialog : System.Windows.Forms.Form
	{
    private Ralsanex.Kernos.Windows.Forms.Panel panelWaitMessage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WaitDialog()
		{
			InitializeComponent();

      InitializeDesigner();

			BackColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.MessageBoxWarningBackground;
			this.panelWaitMessage.BackColor = this.BackColor;
		}

    private void InitializeDesigner()
    {
      this.ShowInTaskbar = false;
    }

		/// <summary>
		/// Centers the form on the owner's bounds, then pushes it back inside the working area on
		/// each axis. For example, an owner from x 100 to 900 and a 480-pixel-wide form give X =
		/// (100 + 900 - 480) / 2 = 260.
		/// </summary>
		private void CenterForm()
		{
			if (Owner == null)
			{
				StartPosition = FormStartPosition.CenterScreen;
				return;
			}

			StartPosition = FormStartPosition.Manual;

			Point centerPoint = new Point();		
			Size dialogSize = this.Size;

			Rectangle screen = Screen.GetWorkingArea(Owner);
			Rectangle owner = Owner.Bounds;

			// Calculate X
			centerPoint.X = ((owner.Left + owner.Right) - dialogSize.Width) / 2;

			if (centerPoint.X < screen.X)
			{
				centerPoint.X = screen.X;
			}
			else if ((centerPoint.X + dialogSize.Width) > (screen.X + screen.Width))
			{
				centerPoint.X = screen.X + screen.Width - dialogSize.Width;
			}

			// Calculate Y
			centerPoint.Y = ((owner.Top + owner.Bottom) - dialogSize.Height) / 2;

			if (centerPoint.Y < screen.Y)
			{
				centerPoint.Y = screen.Y;
			}
			else if ((centerPoint.Y + dialogSize.Height) > (screen.Y + screen.Height))
			{
				centerPoint.Y = screen.Y + screen.Height - dialogSize.Height;
			}

			this.Location = centerPoint;
		}

    public string Message
    {
      get
      {
        return this.panelWaitMessage.Text;
      }
      set
      {
        CenterForm();
        this.panelWaitMessage.Text = value;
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
      this.panelWaitMessage = new Ralsanex.Kernos.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panelWaitMessage
      // 
      this.panelWaitMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelWaitMessage.Font = new System.Drawing.Font("Tahoma", 9F);
      this.panelWaitMessage.Location = new System.Drawing.Point(0, 0);
      this.panelWaitMessage.Name = "panelWaitMessage";
      this.panelWaitMessage.Size = new System.Drawing.Size(480, 60);
      this.panelWaitMessage.TabIndex = 0;
      this.panelWaitMessage.Text = "panel1";
      // 
      // WaitDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(480, 60);
      this.ControlBox = false;
      this.Controls.Add(this.panelWaitMessage);
      this.Font = new System.Drawing.Font("Tahoma", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WaitDialog";
      this.Text = "WaitDialog";
      this.ResumeLayout(false);

		}
		#endregion
	}
}
