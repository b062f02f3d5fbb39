/*
 * Draws a two-state radio button by hand, choosing one of eight bitmaps from the check state and
 * the enabled, pressed and focus flags, with magenta pixels keyed out as transparent. A left press
 * or the Space key sets mouseDown and hitTest, and a left-button drag outside the control clears
 * hitTest. A release that still counts checks this button. Checking, whether by the user or by
 * either setter, first calls UncheckBrothers. That method clears every other RadioButton of this
 * class under the same Parent and notifies it, so siblings form one exclusive group.
 * CheckStateChanged fires only when a button's own state really changes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.Kernos.Windows.Forms.Properties;
using System.ComponentModel;

namespace Ralsanex.Selnerix.Windows.Forms
{
	/// <summary>
	/// Summary description for RadioButton.
	/// </summary>
	public class RadioButton : Control
	{
		#region Member Variables
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose; nothing in this class adds to
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;	
		/// <summary>
		/// Set by a left press or Space key-down and cleared on release; with hitTest it selects
		/// the Clicked images and arms the check.
		/// </summary>
		private bool mouseDown = false;
		/// <summary>
		/// False only while a left-button drag is outside the client area; each new press resets it
		/// to true.
		/// </summary>
		private bool hitTest = true;
		/// <summary>
		/// Holds only Checked or Unchecked, since both setters store any non-Checked value as
		/// Unchecked.
		/// </summary>
		private CheckState checkState = CheckState.Unchecked;

        /// <summary>
        /// Shared across instances and indexed by GetProperRadioButton: 0-3 unchecked, 4-7 checked,
        /// each group ordered normal, hover, clicked, disabled.
        /// </summary>
        private static readonly Bitmap[] rbImages = new Bitmap[8] 
        { 
            Resources.Radio00, 
            Resources.Radio01,
            Resources.Radio02,
            Resources.Radio03,
            Resources.Radio04,
            Resources.Radio05,
            Resources.Radio06,
            Resources.Radio07
        };
		#endregion

		#region Clean up
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised on this button when it becomes checked and on each sibling that UncheckBrothers
		/// clears.
		/// </summary>
		public event EventHandler CheckStateChanged;
		#endregion

		#region Constructor(s)

		public RadioButton()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Mouse Events

		/// <summary>
		/// Returning early while disabled also skips base.OnMouseDown, so MouseDown subscribers are
		/// not told.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if( !Enabled )
			{
				return;
			}
			if( e.Button==MouseButtons.Left )
			{
				this.mouseDown = true;
				this.hitTest = true;
				Invalidate();
			}
			else
			{
				this.mouseDown = false;
			}
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if( !Enabled )
			{
				return;
			}
			// A release only checks, never unchecks: clicking an already checked button leaves it
			// checked and raises no event.
			if (this.mouseDown && this.hitTest) 
			{
				CheckState oldState = this.checkState;
				// Siblings are cleared before this button is checked, so their CheckStateChanged
				// handlers run while this one still has its old state.
				UncheckBrothers();
				this.checkState = CheckState.Checked;
				// Repaint is requested unconditionally so the pressed image is replaced even when
				// the state did not change.
				Invalidate();
				if( oldState!=this.checkState )
				{
					OnCheckStateChanged (EventArgs.Empty);
				}
			}
			this.mouseDown = false;
			base.OnMouseUp (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if( !Enabled )
			{
				return;
			}
			// Space acts as a left press; any other key down disarms it.
			if (e.KeyCode==Keys.Space) 
			{
				this.mouseDown = true;
				this.hitTest = true;
				Invalidate();
			}
			else
			{
				this.mouseDown = false;
			}
			base.OnKeyDown (e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if( !Enabled )
			{
				return;
			}
			// Any key released while mouseDown is set checks the button; hitTest is not consulted
			// on this path.
			if (this.mouseDown) 
			{
				CheckState oldState = this.checkState;
				UncheckBrothers();
				this.checkState = CheckState.Checked;
				Invalidate();
				if( oldState!=this.checkState )
				{
					OnCheckStateChanged (EventArgs.Empty);
				}
			}
			this.mouseDown = false;
			base.OnKeyUp (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button==MouseButtons.Left) 
			{
				// The comparisons are strict, so a point exactly on the right or bottom edge still
				// counts as inside.
				if( e.X<0 || e.X > this.ClientSize.Width ||
					e.Y<0 || e.Y > this.ClientSize.Height )
				{
					// Repaints only when crossing between inside and outside.
					if( this.hitTest )
					{
						Invalidate();
					}
					this.hitTest = false;
				}
				else
				{
					if( !this.hitTest )
					{
						Invalidate();
					}
					this.hitTest = true;
				}
			}
			base.OnMouseMove (e);
		}

		/// <summary>
		/// Clicking takes focus, which repaints through OnGotFocus.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			this.Focus();
			base.OnClick (e);
		}
		#endregion
		#region Focus
		/// <summary>
		/// Focus selects the Hover images, so gaining or losing it needs a repaint.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			Invalidate();
			base.OnGotFocus (e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus (e);
		}
		#endregion

		protected override void OnResize(EventArgs e)
		{
			Invalidate();
			base.OnResize (e);
		}

		#region Overridden Stuff
		/// <summary>
		/// Overridden.  Paints the object.
		/// </summary>
		/// <param name="e">The event args.</param>
		protected override void OnPaint (PaintEventArgs e)
		{
			Bitmap radioButtonImage;

			// Disabled outranks pressed and pressed outranks focused; the else branch covers
			// Checked.
			if( this.CheckState==CheckState.Unchecked )
			{
				if( !this.Enabled )
				{
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.UncheckedDisabled );
				}
				else if( this.mouseDown && this.hitTest )
				{
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.UncheckedClicked );
				}
				else if( this.Focused ) 
				{
					// The Hover image is chosen by keyboard focus, not by where the pointer is.
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.UncheckedHover );
				}
				else
				{
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.UncheckedNormal );
				}
			}
			else
			{
				if( !this.Enabled )
				{
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.CheckedDisabled );
				}
				else if( this.mouseDown && this.hitTest ) 
				{
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.CheckedClicked );
				}
				else if (this.Focused) 
				{
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.CheckedHover );
				}
				else
				{
					radioButtonImage = RadioButton.GetProperRadioButton( RadioButtonState.CheckedNormal );
				}
			}

			using (ImageAttributes imageAttrs = new ImageAttributes())
			{
			// Magenta pixels of the radio bitmap are skipped when drawing, leaving the cleared
			// BackColor visible beneath.
			imageAttrs.SetColorKey (Color.Magenta, Color.Magenta);

			// A zero-sized client area would make the Bitmap constructor throw, so the whole paint
			// is skipped.
			if(this.ClientSize.Width > 0 && this.ClientSize.Height > 0)
			{
                using (Bitmap buffer = new Bitmap(ClientSize.Width, ClientSize.Height))
                using (Graphics graph = Graphics.FromImage(buffer))
                {
                    // Clear throws ExternalException when the native graphics context is lost; the
                    // pass then ends after writing debug output.
                    try
                    {
                        graph.Clear(BackColor);
                    }
                    catch (System.Runtime.InteropServices.ExternalException eExt)
                    {
                        Debug.WriteLine("win32 Graphics context lost in RadioButton.OnPaint()");
                        Debug.WriteLine(eExt.ToString());
                        return;
                    }

                    // Source and destination rectangles are both buffer-sized, so the image is
                    // drawn unscaled at x 0 and centred vertically: a 20-pixel control and a
                    // 12-pixel image give y = 10 - 6 = 4.
                    graph.DrawImage(radioButtonImage, new Rectangle(0, buffer.Height / 2 - radioButtonImage.Height / 2, 
                        buffer.Width, buffer.Height), 0, 0, buffer.Width, buffer.Height, GraphicsUnit.Pixel, imageAttrs);
                    // Text is centred on its measured height and raised one pixel: height 20 and a
                    // 15-pixel line give 10 - 1 - 7.5 = 1.5.
                    float txtYpos = buffer.Height / 2 - 1 - (graph.MeasureString(
                        this.Text, this.Font).Height / 2);

                    using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                    {
                        // Text begins 4 pixels right of the image; disabled text uses the system
                        // gray text colour.
                        graph.DrawString(Text, Font, brush, radioButtonImage.Width + 4.0F, txtYpos);
                    }

                    // Let everyone else have a go as well
                    base.OnPaint(new PaintEventArgs(graph, e.ClipRectangle));

                    // The buffer, including whatever Paint subscribers drew through base.OnPaint,
                    // reaches the screen in one copy.
                    e.Graphics.DrawImage(buffer, 0, 0);
                }
			}
			}
		}

		/// <summary>
		/// Overriden.  Redraws the control when the text changes.
		/// </summary>
		/// <param name="e">The event args.</param>
		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged (e);
		}
		#endregion
		
		#region CheckState, Checked
		public System.Windows.Forms.CheckState CheckState
		{
			get
			{
				return checkState;
			}
			set
			{
				CheckState oldState = this.checkState;
				// Any value other than Checked, Indeterminate included, is stored as Unchecked;
				// Checked always clears siblings, even if this button was already checked.
				if( value == CheckState.Checked) 
				{
					UncheckBrothers();
					this.checkState = CheckState.Checked;
				}
				else
				{
					this.checkState = CheckState.Unchecked;
				}
				// Repaint and event follow only a change of this button's own state; siblings
				// report their own changes from UncheckBrothers.
				if( this.checkState!=oldState )
				{
					Invalidate();
					OnCheckStateChanged (EventArgs.Empty);
				}
			}
		}

		public bool Checked
		{
			get
			{
				return checkState==CheckState.Checked;
			}
			set
			{
				// Same rules as the CheckState setter expressed as a bool: true clears siblings,
				// false just unchecks this button.
				CheckState oldState = this.checkState;
				if( value ) 
				{
					UncheckBrothers();
					this.checkState = CheckState.Checked;
				}
				else
				{
					this.checkState = CheckState.Unchecked;
				}
				if( this.checkState!=oldState )
				{
					Invalidate();
					OnCheckStateChanged (EventArgs.Empty);
				}
			}
		}
	
		protected virtual void OnCheckStateChanged(EventArgs e)
		{
			if( CheckStateChanged!=null )
				CheckStateChanged (this, e);
		}
		#endregion
		#region Private Methods

		/// <summary>
		/// Given the state of a radio button, returns the appropriate image.
		/// </summary>
		/// <param name="state">One of: UncheckedNormal, UncheckedHover, UncheckedClicked, UncheckedDisabled, CheckedNormal, CheckedHover, CheckedClicked, CheckedDisabled.</param>
		/// <returns>A radio button image.</returns>
		private static Bitmap GetProperRadioButton(RadioButtonState state)
		{
            // Maps each RadioButtonState value to its rbImages slot; values not listed return
            // null.
            switch (state)
            {
                case RadioButtonState.UncheckedNormal: return rbImages[0];
                case RadioButtonState.UncheckedHover: return rbImages[1];
                case RadioButtonState.UncheckedClicked: return rbImages[2];
                case RadioButtonState.UncheckedDisabled: return rbImages[3];

                case RadioButtonState.CheckedNormal: return rbImages[4];
                case RadioButtonState.CheckedHover: return rbImages[5];
                case RadioButtonState.CheckedClicked: return rbImages[6];
                case RadioButtonState.CheckedDisabled: return rbImages[7];

                default: return null;
            }
		}

        /// <summary>
        /// Called when the radiobutton is selected. Unselects all of the radiobutton's siblings.
        /// </summary>
        private void UncheckBrothers()
        {
            // A button with no Parent has no siblings, so nothing is cleared.
            if (Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    // Only instances of this RadioButton class are grouped; other controls in the
                    // same parent are left alone.
                    if (sibling is RadioButton && sibling != this)
                    {
                        RadioButton siblingRB = (RadioButton)sibling;
                        CheckState old = siblingRB.checkState;
                        // Writing the sibling's field directly instead of its setter keeps the
                        // sibling from calling UncheckBrothers in turn.
                        siblingRB.checkState = CheckState.Unchecked;
                        if (old != siblingRB.checkState)
                        {
                            // A cleared sibling raises its event before repainting, the reverse of
                            // the setters' order.
                            siblingRB.OnCheckStateChanged(EventArgs.Empty);
                            siblingRB.Invalidate();
                        }
                    }
                }
            }
        }
		/// <summary>
		/// Enabled switches to the Disabled images and gray text, so a change repaints.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}
		#endregion

	}
}
