#region Using Directives
using System;
using System.Windows.Forms;
using System.Drawing;

using Ralsanex.Kernos.Windows.Controls;
#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Helper class to show animations for the virtual keypad.
    /// </summary>
	internal class ButtonSelectionAnimationHelper : IDisposable
	{
        /// <summary>
        /// The button to perform animations with.
        /// </summary>
		private Button m_button;

        /// <summary>
        /// The selection highlight animation.
        /// </summary>
        private AlphaAnimation m_selectionAnimation;

        /// <summary>
        /// The hightlight color.
        /// </summary>
        private Color m_hightlightColor = Color.Orange;

		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonSelectionAnimationHelper"/> class.
		/// </summary>
		/// <param name="button">The button to animate.</param>
        public ButtonSelectionAnimationHelper(Button button)
		{
			this.m_button = button;
            // LostFocus is handled so the last highlight frame is erased. Paint draws nothing once
            // the button is unfocused.
            this.m_button.LostFocus += new EventHandler(this.m_button_LostFocus);
			this.m_button.GotFocus += new EventHandler(this.m_button_GotFocus);
            // Seven alpha levels fall from 145 to 60, so the orange border fades after the button
            // gains focus.
            this.m_selectionAnimation = new AlphaAnimation(new System.Collections.Generic.List<int>(new int[] { 145, 130, 115, 100, 85, 70, 60 }), 60);
            this.m_selectionAnimation.ProcessFrame += new AlphaAnimationEventHandler(this.m_selectionAnimation_ProcessFrame);
		}

		/// <summary>
		/// Handles the GotFocus event of the button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void m_button_GotFocus(object sender, EventArgs e)
		{
            this.m_selectionAnimation.Animate();
		}

        /// <summary>
        /// Handles the LostFocus event of the button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_button_LostFocus(object sender, EventArgs e)
        {
            // The whole parent is repainted, not just the area around the button. This erases
            // every pixel the highlight drew.
            this.m_button.Parent.Invalidate();
        }

		#region Animation stuff

		/// <summary>
		/// Handles the ProcessFrame event of the m_selectionAnimation control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="args">The <see cref="Ralsanex.Kernos.Windows.Controls.AlphaAnimationEventArgs"/> instance containing the event data.</param>
		private void m_selectionAnimation_ProcessFrame(object sender, AlphaAnimationEventArgs args)
		{
			// Dispose sets the animation to null. A frame that arrives afterwards repaints
			// nothing.
			if(this.m_selectionAnimation != null)
			{
                    Rectangle rect = this.m_button.Bounds;
				    // The border lines sit 1 px outside the bounds and use a 2 px pen, so they
				    // reach 2 px beyond the button. Invalidating only Bounds would leave their
				    // outer edge stale.
				    rect.Inflate(2, 2);
                    if (this.m_button.Parent != null)
                    {
                        this.m_button.Parent.Invalidate(rect);
                    }
			}
		}

		/// <summary>
		/// Performs the paint operation for the control.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.PaintEventArgs"/> that contains the event data.
		/// </param>
		public void Paint(PaintEventArgs e)
		{
            if (this.m_button.Focused)
            {
                // AlphaLevel must be within 0..255, or FromArgb throws.
                Color color = Color.FromArgb(this.m_selectionAnimation.AlphaLevel, this.m_hightlightColor);
			    // Bounds are in the parent's coordinates, so e must come from the parent's paint,
			    // as it does in OhByteEditionControl.OnPaint.
			    Rectangle rect = this.m_button.Bounds;

			    using(Pen pen = new Pen(color, 2.0f))
			    {
				    Rectangle r = rect;
                    e.Graphics.DrawLine(pen, rect.X - 1, rect.Y - 1, rect.X - 1, rect.Y + rect.Height + 1);
                    e.Graphics.DrawLine(pen, rect.X + rect.Width + 1, rect.Y - 1, rect.X + rect.Width + 1, rect.Y + rect.Height + 1);
                    e.Graphics.DrawLine(pen, rect.X - 1, rect.Y - 1, rect.X + rect.Width + 1, rect.Y - 1);
                    e.Graphics.DrawLine(pen, rect.X - 1, rect.Y + rect.Height + 1, rect.X + rect.Width + 1, rect.Y + rect.Height + 1);
				    e.Graphics.DrawRectangle(pen, r);
			    }
            }
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public void Dispose()
		{
			if(this.m_selectionAnimation != null)
			{
				this.m_selectionAnimation.Dispose();
				this.m_selectionAnimation = null;
			}
		}
		#endregion
	}
}
