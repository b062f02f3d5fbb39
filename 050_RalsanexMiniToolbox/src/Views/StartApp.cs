/*
 * Small borderless, topmost splash form that stays off the taskbar and out of the task switcher
 * and draws its own frame and centred caption. The caption is copied from Text once, right after
 * the resources are applied. The form disposes itself as soon as it loses activation, so an owner
 * has to watch its Disposed event rather than assume it stays open.
 */
namespace Ralsanex.MiniToolbox.Views {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Ralsanex.Cfw.UI.Win32;

    public class StartApp : Form {
		#region Variables
		/// <summary>
		/// Win32 index of the extended window style, and the tool-window style bit that OnShown
		/// adds.
		/// </summary>
		private const Int32 GWL_EXSTYLE = -20;
		private const Int32 WS_EX_TOOLWINDOW = 0x80;
		private System.ComponentModel.IContainer components;
        private String caption;
		#endregion

		#region Methods - Protected
		/// <summary>
		/// Overrides the <see cref="Dispose"/> method.
		/// </summary>
		/// <param name="disposing">Clean up any resources being used.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// The caption is copied from Text right after this runs, so whatever Text the resources
		/// assign becomes the painted caption.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartApp));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartApp";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor
		public StartApp() {
			this.InitializeComponent();
            // Later changes to Text are not painted, because OnPaint draws this copy.
            this.caption = this.Text;
        }
		#endregion

		#region Events
        protected override void OnShown(EventArgs e)
        {
            // The style is read, the bit ORed in and the result written back, so existing extended
            // styles are kept.
            Int32 windowStyle = SafeNativeMethods.GetWindowLong(this.Handle, GWL_EXSTYLE);
            windowStyle |= WS_EX_TOOLWINDOW;
            SafeNativeMethods.SetWindowLong(this.Handle, GWL_EXSTYLE, windowStyle);
            base.OnShown(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            this.Dispose();
            base.OnDeactivate(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen borderPen = new Pen(SystemColors.WindowFrame)) {
                using (SolidBrush textBrush = new SolidBrush(SystemColors.ControlText)) {

                    // The size comes from the client rectangle and the origin is fixed at 0,0, so
                    // the border always matches the form, even on a partial repaint.
                    Rectangle formRectangle = new Rectangle(0,0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                    // Subtracting one keeps the right and bottom edges inside the client area: a
                    // 200 by 80 client gives the rectangle 0,0,199,79, whose edges fall on column
                    // 199 and row 79.
                    e.Graphics.DrawRectangle(borderPen, formRectangle);

                    SizeF textSize = e.Graphics.MeasureString(this.caption, this.Font);

                    // Centres the text on the frame: with a frame width of 199 and a text width of
                    // 60, x is 99.5 - 30 - 1 = 68.5.
                    RectangleF textRectangle = new RectangleF(formRectangle.Width / 2f - textSize.Width / 2f - 1, formRectangle.Height / 2f - textSize.Height / 2f, textSize.Width, textSize.Height);
                    e.Graphics.DrawString(this.caption, this.Font, textBrush, textRectangle);
                }
            }
		}
		#endregion
	}
}
