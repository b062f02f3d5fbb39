/*
 * Draws a fading orange border around a button while the button has focus. The constructor
 * subscribes to the button's focus events and creates an alpha animation whose levels step down
 * from 145 to 60 over seven values. GotFocus starts the animation. Each ProcessFrame invalidates
 * the button's bounds, grown by 2 pixels, on the parent, and the parent's paint code must then
 * call Paint, which draws the border at the current AlphaLevel. LostFocus invalidates the whole
 * parent, so the border is erased. Dispose unsubscribes and drops the animation, and its null
 * check makes a second call do nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Selnerix.Windows.Controls;
using Ralsanex.Selnerix.UI.Framework.TextInput.Properties;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    // This class will help animate the focused button in a panel of assorted shortcut buttons.
    public class ButtonSelectionAnimationHelper : IDisposable
    {
        #region fields

        Button  m_button;
        // Color used for fading the selection rectangle around focused buttons.
        Color   m_hightlightColor = Color.Orange;
        // Fading the selection rectangle lighter and darker.
        AlphaAnimation m_selectionAnimation;

        #endregion

        #region construction / disposal

        public ButtonSelectionAnimationHelper(Button button)
        {
            m_button = button;

            m_button.LostFocus += new EventHandler(m_button_LostFocus);
            m_button.GotFocus += new EventHandler(m_button_GotFocus);

            // Each frame reads one of these alpha levels, so the border fades from 145 to 60 out
            // of 255.
            m_selectionAnimation = new AlphaAnimation(new List<int>(new int[] { 145, 130, 115, 100, 85, 70, 60}), 60);
            m_selectionAnimation.ProcessFrame += new AlphaAnimationEventHandler(m_selectionAnimation_ProcessFrame);
        }

        #endregion

        #region event handling

        private void m_button_GotFocus(object sender, EventArgs e)
        {
            m_selectionAnimation.Animate();
        }

        private void m_button_LostFocus(object sender, EventArgs e)
        {
            // Repaints the whole parent rather than only the border area, so the last drawn frame
            // disappears.
            m_button.Parent.Invalidate();
        }

        private void m_selectionAnimation_ProcessFrame(object sender, AlphaAnimationEventArgs args)
        {
            // Dispose sets the animation to null, so frames that arrive after disposal are
            // ignored.
            if (m_selectionAnimation != null)
            {
                Rectangle regionToPaint = m_button.Bounds;
                // Inflate by two pixels to have some room to paint something.
                regionToPaint.Inflate(2, 2);
                // A button with no parent has no surface to repaint, so the frame is skipped.
                if (m_button.Parent != null)
                {
                    m_button.Parent.Invalidate(regionToPaint);
                }
            }
        }
        
        #endregion

        #region methods

        /// <summary>
        /// Must be called from the parent's paint handler with the parent's Graphics, because
        /// Bounds is in parent coordinates. It draws only while the button is focused.
        /// </summary>
        public void Paint(PaintEventArgs e)
        {
            if (m_button.Focused)
            {
                // Keeps the orange RGB and applies the animation's current alpha, so each repaint
                // shows the current frame's transparency.
                Color selectionColor = Color.FromArgb(m_selectionAnimation.AlphaLevel, m_hightlightColor);
                Rectangle detailRectangle = m_button.Bounds;
                using (Pen borderPen = new Pen(selectionColor, 2.0f))
                {
                    Rectangle rect = detailRectangle;
                    // Draw doubled rectangle for the effect being constantly highlighted.
                    e.Graphics.DrawLine(borderPen, detailRectangle.X - 1, detailRectangle.Y - 1, detailRectangle.X - 1, detailRectangle.Y + detailRectangle.Height + 1);
                    // The lines sit 1 pixel outside the bounds. For bounds (10,10,40,40), the
                    // right line runs at x=51 from y=9 to y=51, and the 2-pixel pen widens it
                    // further into the 2-pixel inflated area that ProcessFrame invalidates.
                    e.Graphics.DrawLine(borderPen, detailRectangle.X + detailRectangle.Width + 1, detailRectangle.Y - 1, detailRectangle.X + detailRectangle.Width + 1, detailRectangle.Y + detailRectangle.Height + 1);
                    e.Graphics.DrawLine(borderPen, detailRectangle.X - 1, detailRectangle.Y - 1, detailRectangle.X + detailRectangle.Width + 1, detailRectangle.Y - 1);
                    e.Graphics.DrawLine(borderPen, detailRectangle.X - 1, detailRectangle.Y + detailRectangle.Height + 1, detailRectangle.X + detailRectangle.Width + 1, detailRectangle.Y + detailRectangle.Height + 1);

                    // Draws a second frame on the bounds themselves, inside the outer lines, so
                    // the border looks doubled.
                    e.Graphics.DrawRectangle(borderPen, rect);
                }
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Note: we may be disposed more than once (from parent containers and from ourselves)
            if (m_selectionAnimation != null)
            {
                // Removing a new delegate works because delegates compare equal when target and
                // method match.
                m_button.LostFocus -= new EventHandler(m_button_LostFocus);
                m_button.GotFocus -= new EventHandler(m_button_GotFocus);
                m_selectionAnimation.Dispose();
                m_selectionAnimation = null;
            }
        }

        #endregion
    }
}
