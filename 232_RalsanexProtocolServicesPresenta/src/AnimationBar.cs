using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Busy indicator whose gradient peak sweeps left and right across the control, one frame per
	/// timer tick.
	/// </summary>
	public class AnimationBar : System.Windows.Forms.UserControl
	{
		private enum Direction 
		{ 
			Forward, 
			Backward 
		}

		private System.Windows.Forms.Timer m_timer;

		private float m_frameStep = 0.1F;

		private AnimationBar.Direction m_direction = AnimationBar.Direction.Forward;

		private int m_currentPos = 0;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public AnimationBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Self-painting with double buffering avoids flicker on every tick; ResizeRedraw
			// repaints the whole gradient when the width changes.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			m_timer.Start();
		}

		/// <summary>
		/// Milliseconds between frames, passed straight to the timer.
		/// </summary>
		public int AnimationSpeed
		{
			get { return m_timer.Interval; }
			set { m_timer.Interval = value; }
		}

		/// <summary>
		/// Fraction of the width the peak moves per frame; 0.1 gives about ten frames per sweep.
		/// </summary>
		public float FrameStep
		{
			get { return m_frameStep; }
			set 
			{ 
				// Zero would freeze the peak and a value above one would leave the zero to one
				// range at once.
				if (value <= 0 || value > 1)
					throw new ArgumentOutOfRangeException("The FrameStep can only be between 0.0 and 1.0.");

				m_frameStep = value; 
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(m_timer != null)
				{
					m_timer.Stop();
					m_timer.Enabled = false;
					m_timer.Dispose();
					m_timer = null;
				}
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
			this.components = new System.ComponentModel.Container();
			this.m_timer = new System.Windows.Forms.Timer(this.components);
			// 
			// m_timer
			// 
			this.m_timer.Enabled = true;
			this.m_timer.Tick += new System.EventHandler(this.m_timer_Tick);
			// 
			// AnimationBar
			// 
			this.Name = "AnimationBar";
			this.Size = new System.Drawing.Size(100, 5);

		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, this.BackColor, this.ForeColor, LinearGradientMode.Horizontal);
			// The blend focus must lie between 0 and 1; at step 0.1 and position 5 the peak sits
			// at the centre.
			brush.SetBlendTriangularShape(m_currentPos * m_frameStep);
			e.Graphics.FillRectangle(brush, ClientRectangle);
			brush.Dispose();
		}

		private void Animate()
		{
			if (m_direction == Direction.Forward) 
			{
				// The check looks at the next position, so the direction reverses before the
				// position product can go past 1.
				if ((m_currentPos + 1) * m_frameStep > 1)
				{
					m_currentPos--;
					m_direction = Direction.Backward;
				}
				else
					m_currentPos++;
			} 
			else if (m_direction == Direction.Backward) 
			{
				// Reversing at zero or below keeps the focus from staying negative.
				if (m_currentPos * m_frameStep <= 0)
				{
					m_currentPos++;
					m_direction = Direction.Forward;
				}
				else
					m_currentPos--;
			}

			// The new position only shows once the next paint runs.
			Invalidate();
		}

		private void m_timer_Tick(object sender, System.EventArgs e)
		{
			Animate();
		}
	}
}
