using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.MiniToolbox.Views
{
	/// <summary>
	/// A button that stays down once pushed: a click checks it, and it raises OnSelection when it
	/// gets the focus. It shows its image centered, on a highlighted square while checked.
	/// </summary>
	public class PushDownButton : UserControl
	{
		private Image image;
		private bool isChecked;
		private bool paintSelection;

		public event EventHandler CheckedChanged;

		public event EventHandler OnSelection;

		public PushDownButton()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Image Image
		{
			get { return this.image; }
			set { this.image = value; this.Invalidate(); }
		}

		public bool Checked
		{
			get { return this.isChecked; }
			set
			{
				if (this.isChecked != value)
				{
					this.isChecked = value;
					this.paintSelection = value;
					this.Invalidate();
					if (this.CheckedChanged != null)
						this.CheckedChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Whether the button shows its selection (set with Checked). Clearing it releases the
		/// button, so that a later push checks it again.
		/// </summary>
		public bool PaintSelection
		{
			get { return this.paintSelection; }
			set
			{
				this.paintSelection = value;
				if (!value)
					this.isChecked = false;
				this.Invalidate();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			this.Focus();
			this.Checked = true;
			base.OnClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space)
				this.Checked = true;
			base.OnKeyDown(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			this.Invalidate();
			if (this.OnSelection != null)
				this.OnSelection(this, EventArgs.Empty);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle bounds = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			if (this.paintSelection)
			{
				using (Brush brush = new SolidBrush(SystemColors.Highlight))
					e.Graphics.FillRectangle(brush, bounds);
			}
			if (this.image != null)
			{
				e.Graphics.DrawImage(this.image, (this.Width - this.image.Width) / 2, (this.Height - this.image.Height) / 2,
					this.image.Width, this.image.Height);
			}
			if (this.Focused)
				ControlPaint.DrawFocusRectangle(e.Graphics, bounds);
		}
	}
}
