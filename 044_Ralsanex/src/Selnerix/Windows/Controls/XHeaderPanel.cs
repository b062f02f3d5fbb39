/*
 * A UserControl that paints itself as a header strip. It lays a solid BackColor fill under a
 * vertical translucent gradient and a one-pixel border, then draws its Text in white, capped to
 * the control's size less a margin and placed by TextAlign. Painting is fully user-drawn and
 * double-buffered. It joins the Avs automation registry with an externally assigned control ID and
 * a registered flag, and does not support Flash.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Selnerix.Windows.Controls
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(XHeaderPanel), "Resources.XHeaderPanel.png")]
	public class XHeaderPanel : UserControl, IAvsLabel, IAvsControlRegistrationEntry
	{
		/// <summary>
		/// Pixels kept free on each side of the text. The text size is capped at the control's
		/// width and height minus twice this value.
		/// </summary>
		private const int TextMargins = 2;
		private Container components = null;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleLeft;
		private AvsControlID m_avsControlID = null;     //Will be passed externally
		private bool m_isRegister = false;

		public XHeaderPanel()
		{
			this.InitializeComponent();
			// Together with UserPaint and DoubleBuffer, this makes the whole control paint in
			// OnPaint into an off-screen buffer, with no separate background erase.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		[DefaultValue(ContentAlignment.MiddleLeft)]
		public virtual ContentAlignment TextAlign
		{
			get { return this.m_textAlign; }
			set
			{
				if(this.m_textAlign != value)
				{
					this.m_textAlign = value;
					// Changing the alignment needs a repaint, because the text position is worked
					// out only during painting.
					Invalidate();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			// The box must be drawn first, because DrawBox clears the whole surface.
			this.DrawBox(e);
			this.DrawText(e);
		}

		private void DrawText(PaintEventArgs e)
		{
			SizeF s = e.Graphics.MeasureString(this.Text, this.Font);

			// Example: in a control 100 pixels wide, the measured width is capped at 96, and
			// longer text is cut to that rectangle by DrawString.
			if(s.Width > this.Bounds.Width - (2*TextMargins))
			{
				s.Width = this.Bounds.Width - (2*TextMargins);
			}

			if(s.Height > this.Bounds.Height - (2*TextMargins))
			{
				s.Height = this.Bounds.Height - (2*TextMargins);
			}

			float x, y;
			// GraphicHelper works out the top-left corner from the capped size, the alignment and
			// the client rectangle.
			GraphicHelper.GetTextLocation(s, this.TextAlign, this.ClientRectangle, out x, out y, TextMargins, true);
			RectangleF r = new RectangleF(x, y, s.Width, s.Height);
			using(Brush t = new SolidBrush(Color.White))
			{
				e.Graphics.DrawString(this.Text, this.Font, t, r);
			}
		}

		private void DrawBox(PaintEventArgs e)
		{
			Brush b;

			Color cc = this.BackColor;
			Color frClr = Color.FromArgb(127, Color.White);
			Color toClr = Color.FromArgb(63, Color.Black);

			// Three stops: translucent white at the top, a fully transparent BackColor in the
			// middle, and translucent black at the bottom. Drawn over the solid fill, this
			// lightens the upper half and darkens the lower half.
			ColorBlend colors = new ColorBlend(3);
			colors.Colors[0] = frClr;
			colors.Colors[1] = Color.FromArgb(0, cc);
			colors.Colors[2] = toClr;

			colors.Positions[0] = 0f;
			colors.Positions[1] = 0.5f;
			colors.Positions[2] = 1f;

			// The two colors passed here are replaced by InterpolationColors on the next line.
			b = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, frClr, toClr, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			((System.Drawing.Drawing2D.LinearGradientBrush)b).InterpolationColors = colors;

			Color hb = Color.FromArgb(0, 51, 102);

			// Clearing first with the parent's BackColor means any pixel the fills and border
			// leave shows the parent color. Parent must be set when painting, or this line throws
			// NullReferenceException.
			e.Graphics.Clear(this.Parent.BackColor);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			using(Pen p = new Pen(hb, 1))
			using(b)
			using(Brush cb = new SolidBrush(cc))
			{
				e.Graphics.FillRectangle(cb, 0, 0, this.Width - 1, this.Height - 1);
				e.Graphics.FillRectangle(b, 0, 0, this.Width - 1, this.Height - 1);
				e.Graphics.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
			}
			// Smoothing is reset so DrawText, which runs next on the same Graphics, draws in the
			// default mode.
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
		}

		#region IAvsLabel Members

		string IAvsLabel.Text
		{
			get
			{
				return this.Text;
			}
		}

		bool IAvsControl.Enabled
		{
			get { return this.Enabled; }
		}

		bool IAvsControl.Visible
		{
			get { return this.Visible; }
		}

		#endregion

		#region IAvsControl Members

		IAvsControlID IAvsControl.ControlID
		{
			get
			{
				return this.m_avsControlID;
			}

			set
			{ 
				m_avsControlID = (AvsControlID)value;
			}
		}

		void IAvsControl.Flash()
		{
			throw new NotSupportedException();
		}
		#endregion

		#region IAvsControlRegistrationEntry Members

		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
			// A repeat Register while already registered returns early, before the null check.
			if (m_isRegister == true)
				return;

			if (registration == null)
			{
				throw new ArgumentNullException("registration", "Instance of IAvsControlRegistration cannot be NULL");
			}

			registration.RegisterControl(this.m_avsControlID,this);

			m_isRegister = true;
		}

		void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
		{
			if (registration == null)
			{
				throw new ArgumentNullException("registration", "Instance of IAvsControlRegistration cannot be NULL");
			}

			if (m_isRegister == true) 
			{
				registration.UnregisterControl(this.m_avsControlID);
				m_isRegister = false;
			}

		}

		private string m_avsRegistrationName;
		public string AvsRegistrationName
		{
			get { return m_avsRegistrationName; }
			set { m_avsRegistrationName = value; }
		}

        private bool m_avsExcluded = false;
		[DefaultValue(false)]
		public bool AvsExcluded
		{
			get { return m_avsExcluded; }
			set { m_avsExcluded = value; }
		}

		bool IAvsControlRegistrationEntry.Connected
		{
			get { return m_isRegister; }
		}

		private event EventHandler m_disconnectedEvent;
		event EventHandler IAvsControlRegistrationEntry.Disconnected
		{
			add
			{
				m_disconnectedEvent += value;
			}
			remove
			{
				m_disconnectedEvent -= value;
			}
		}

		#endregion
	}
}
