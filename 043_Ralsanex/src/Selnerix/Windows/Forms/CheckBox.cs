/*
 * Draws a three-state check box by hand, picking one of twelve bitmaps from the check state and
 * the enabled, pressed and focus flags. A left press or the Space key sets mouseDown and hitTest.
 * A release while both are set toggles checkState, raises CheckStateChanged and repaints.
 * OnMouseMove clears hitTest while a left-button drag is outside the control, so releasing there
 * changes nothing. The setters and the user toggle share the checkState field and raise the event
 * only on a real change, while focus, text, size and enabled changes just invalidate.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// Summary description for CheckBox.
	/// </summary>
	public class CheckBox : Control
	{
		#region Member Variables
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose; nothing in this class adds to
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;	
		/// <summary>
		/// True from a left press or Space key-down until the matching release; together with
		/// hitTest it selects the Clicked images and arms the toggle.
		/// </summary>
		private bool mouseDown = false;
		/// <summary>
		/// False only while a left-button drag is outside the client area; each new press resets it
		/// to true.
		/// </summary>
		private bool hitTest = true;
		/// <summary>
		/// Backing state for both CheckState and Checked; user toggling only yields Checked or
		/// Unchecked, so Indeterminate can only come from the CheckState setter.
		/// </summary>
		private CheckState checkState = CheckState.Unchecked;

        /// <summary>
        /// Shared by every instance and indexed by GetProperCheckbox: 0-3 unchecked, 4-7 checked,
        /// 8-11 indeterminate, each group ordered normal, hover, clicked, disabled.
        /// </summary>
        private static readonly Bitmap[] chkImage = new Bitmap[12] 
        { 
            Kernos.Windows.Forms.Properties.Resources.Checkbox00, 
            Kernos.Windows.Forms.Properties.Resources.Checkbox01,
            Kernos.Windows.Forms.Properties.Resources.Checkbox02,
            Kernos.Windows.Forms.Properties.Resources.Checkbox03,
            Kernos.Windows.Forms.Properties.Resources.Checkbox04,
            Kernos.Windows.Forms.Properties.Resources.Checkbox05,
            Kernos.Windows.Forms.Properties.Resources.Checkbox06,
            Kernos.Windows.Forms.Properties.Resources.Checkbox07,
            Kernos.Windows.Forms.Properties.Resources.Checkbox08,
            Kernos.Windows.Forms.Properties.Resources.Checkbox09,
            Kernos.Windows.Forms.Properties.Resources.Checkbox10,
            Kernos.Windows.Forms.Properties.Resources.Checkbox11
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
		/// Raised after checkState changes, from the setters and from user toggles, and not when
		/// the new value equals the old one.
		/// </summary>
		public event EventHandler CheckStateChanged;
		#endregion

		#region Constructor(s)

		public CheckBox()
		{
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Overridden Stuff
		/// <summary>
		/// Within each state the checks run in order, so disabled beats pressed and pressed beats
		/// focused; a focused box held down shows its Clicked image.
		/// </summary>
		protected override void OnPaint (PaintEventArgs e)
		{
			Bitmap checkBoxImage;

			if( CheckState==CheckState.Unchecked )
			{
				if( !this.Enabled )
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.UncheckedDisabled );
				}
				else if( mouseDown && hitTest )
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.UncheckedClicked );
				}
				else if( this.Focused ) 
				{
					// The Hover image is chosen by keyboard focus, not by where the pointer is.
					checkBoxImage = GetProperCheckbox( CheckboxState.UncheckedHover );
				}
				else
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.UncheckedNormal );
				}
			}
			else if (this.checkState==CheckState.Checked) 
			{
				if( !this.Enabled )
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.CheckedDisabled );
				}
				else if (this.mouseDown && this.hitTest) 
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.CheckedClicked );
				}
				else if (this.Focused) 
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.CheckedHover );
				}
				else 
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.CheckedNormal );
				}
			}
			else // is indeterminate
			{
				if( !Enabled )
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.UnknownDisabled );
				}
				else if (mouseDown && hitTest) 
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.UnknownClicked );
				}
				else if (Focused) 
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.UnknownHover );
				}
				else 
				{
					checkBoxImage = GetProperCheckbox( CheckboxState.UnknownNormal );
				}
			}
			
			// A zero-sized client area would make the Bitmap constructor throw, so painting is
			// skipped entirely then.
			if(ClientSize.Width > 0 && ClientSize.Height > 0)
			{
                // The frame is composed in an off-screen bitmap of client size and copied to the
                // screen in one DrawImage at the end.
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
                        Debug.WriteLine("win32 Graphics context lost in CheckBox.OnPaint()");
                        Debug.WriteLine(eExt.ToString());
                        return;
                    }

                    // The image sits at x 0, centred vertically with integer division: a
                    // 20-pixel-high control and a 13-pixel image give y = 10 - 6 = 4.
                    graph.DrawImage(checkBoxImage, 0, buffer.Height / 2 - checkBoxImage.Height / 2);

                    // Text is centred on its measured height and raised one pixel: height 20 and a
                    // 15-pixel line give 10 - 1 - 7.5 = 1.5.
                    float txtYpos = buffer.Height / 2 - 1 - (graph.MeasureString(this.Text, this.Font).Height / 2);

                    using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                    {
                        // Text starts 4 pixels right of the image; disabled text uses the system
                        // gray text colour instead of ForeColor.
                        graph.DrawString(Text, Font, brush, checkBoxImage.Width + 4.0F, txtYpos);
                    }

                    // Let everyone else have a go as well
                    base.OnPaint(new PaintEventArgs(graph, e.ClipRectangle));

                    // Base painting was handed the buffer's Graphics, so anything Paint
                    // subscribers drew reaches the screen in this same copy.
                    e.Graphics.DrawImage(buffer, 0, 0);
                }
			}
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
				// A press of any other button disarms a pending left-button toggle.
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
			// Toggling maps Checked to Unchecked and both Unchecked and Indeterminate to Checked,
			// writing the field directly rather than through the setter.
			if (this.mouseDown && this.hitTest) 
			{
                    this.checkState = this.checkState == CheckState.Checked 
                        ? CheckState.Unchecked 
                        : CheckState.Checked;
                    
                // The event is raised before the repaint is requested, the reverse of the setters'
                // order.
                OnCheckStateChanged (EventArgs.Empty);
				Invalidate();
			}
			// Cleared on every enabled release so the next paint shows a non-pressed image.
			this.mouseDown = false;
			base.OnMouseUp (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if( !Enabled )
			{
				return;
			}
			// Space acts like a left press; any other key down disarms it.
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
			// Any key released while mouseDown is set performs the toggle, not only Space, and
			// hitTest is not consulted on this path.
			if (this.mouseDown) 
			{
                    this.checkState = this.checkState == CheckState.Checked 
                        ? CheckState.Unchecked 
                        : CheckState.Checked;

                OnCheckStateChanged (EventArgs.Empty);
				Invalidate();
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
					// Invalidates only when crossing between inside and outside, so moving within
					// one region does not repaint.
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
		/// Clicking takes focus, which runs OnGotFocus and repaints with the focused image.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			this.Focus();
			base.OnClick (e);
		}
		#endregion
		#region Focus

		/// <summary>
		/// Focus switches between the Hover and Normal images, so both gaining and losing it
		/// repaint.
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

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged (e);
		}

		protected override void OnResize(EventArgs e)
		{
			Invalidate();	
			base.OnResize (e);
		}

		/// <summary>
		/// Any value, Indeterminate included, is stored as given; repaint and event follow only
		/// when it differs from the old state.
		/// </summary>
		public System.Windows.Forms.CheckState CheckState
		{
			get
			{
				return checkState;
			}
			set
			{
				CheckState oldState = this.checkState;
				this.checkState = value;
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
			// Setting false from Indeterminate yields Unchecked and raises the event; setting true
			// when already Checked does nothing.
			set
			{
				CheckState oldState = this.checkState;
				if( value ) 
				{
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

        /// <summary>
        /// Maps each CheckboxState value to its chkImage slot; values not listed return null.
        /// </summary>
        internal static Bitmap GetProperCheckbox(CheckboxState state)
        {
            switch (state)
            {
                case CheckboxState.UncheckedNormal: return chkImage[0];
                case CheckboxState.UncheckedHover: return chkImage[1];
                case CheckboxState.UncheckedClicked: return chkImage[2];
                case CheckboxState.UncheckedDisabled: return chkImage[3];

                case CheckboxState.CheckedNormal: return chkImage[4];
                case CheckboxState.CheckedHover: return chkImage[5];
                case CheckboxState.CheckedClicked: return chkImage[6];
                case CheckboxState.CheckedDisabled: return chkImage[7];

                case CheckboxState.UnknownNormal: return chkImage[8];
                case CheckboxState.UnknownHover: return chkImage[9];
                case CheckboxState.UnknownClicked: return chkImage[10];
                case CheckboxState.UnknownDisabled: return chkImage[11];

                default: return null;
            }
        }

		/// <summary>
		/// Enabled chooses between the normal and Disabled images and between ForeColor and gray
		/// text, so a change repaints.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

	}
}
