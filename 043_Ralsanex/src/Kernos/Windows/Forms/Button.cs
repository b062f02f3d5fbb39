/*
 * A custom-drawn Windows Forms button that paints its whole face in OnPaint: background fill and
 * image, foreground image, border and text are drawn onto an off-screen bitmap and copied to the
 * screen in one call. The mouse handlers keep a pressed flag (left button down with the pointer
 * inside) and a flag for a press that began inside, and every draw step picks its colors and
 * images from those flags and Enabled. The Text setter splits the text into lines that DrawText
 * lays out one below the other. Property setters and margin change events call Invalidate so that
 * edits repaint.
 */
#region Directive

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

#endregion // using Directives

namespace Ralsanex.Kernos.Windows.Forms
{
	#region Class Button : Control
	public class Button : System.Windows.Forms.Control
	{
		#region Class Data

		/// <summary>
		/// True only while the left button is held and the pointer is inside the client area; every
		/// draw step uses it to choose the pressed colors and images.
		/// </summary>
		private bool					isMouseDown;
		private Margins					imageMargins = new Margins();
		private Margins					textMargins = new Margins();
		/// <summary>
		/// Chooses which corner pixel TransparentColorKey samples to find the color that is made
		/// transparent.
		/// </summary>
		private PixelSelection			imageTransparentPixel;
		private Color					activeBackColor = SystemColors.ControlText; 
		private Color					disabledBackColor = SystemColors.Control; 
		private System.Drawing.Image	backgroundImage;
		private System.Drawing.Image	backgroundImagePressed;
		private System.Drawing.Image	backgroundImageDisabled;
		private BorderStyle				borderStyle = BorderStyle.FixedSingle;
		private Color					borderColor = Color.Black; 
		private Color					disabledBorderColor = SystemColors.GrayText; 
		private DialogResult			dialogResult;
		private System.Drawing.Image	image;
		private System.Drawing.Image	imageMouseDown;
		private System.Drawing.Image	disabledImage;
		private Color					activeForeColor = Color.Silver; 
		private Color					disabledForeColor = SystemColors.GrayText; 
		private ContentAlignment		imageAlign = ContentAlignment.MiddleCenter;
		private ContentAlignment		textAlign = ContentAlignment.MiddleCenter;
		private bool					transparentImage = true;
		/// <summary>
		/// Text split into lines by the Text setter; while it is empty, DrawText draws nothing.
		/// </summary>
		private string[]				textLines = new string[0];
		/// <summary>
		/// Set by a right-button press and cleared only by a right-button release; while set, left
		/// presses, Click and double-click are ignored.
		/// </summary>
		private bool					rightMouse = false;
		/// <summary>
		/// Set by a left press inside the control and cleared on any button release, so that
		/// OnMouseMove can restore the pressed look when the pointer is dragged back inside.
		/// </summary>
		private bool					realMouseDown;

		#endregion // Class Data

		#region Public Properties

		/// <summary>
		/// The Windows Forms designer finds this by its ShouldSerialize name; the pixel choice is
		/// written to designer code only when it is not TopLeft.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeImageTransparentPixel() { return imageTransparentPixel != PixelSelection.TopLeft; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetImageTransparentPixel() { imageTransparentPixel = PixelSelection.TopLeft; }

		public PixelSelection ImageTransparentPixel { get { return imageTransparentPixel; } set { imageTransparentPixel = value; Invalidate(); } } 

		/// <summary>
		/// Read-only: callers edit the sides of this object, and its PropertyChange event (hooked
		/// in the constructor) repaints the button.
		/// </summary>
		public Margins ImageMargins { get { return imageMargins; } }

		/// <summary>
		/// Compares against a freshly built Margins, so the value is serialized only when some side
		/// differs from what a new Margins holds.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeImageMargins() { Margins margins = new Margins(); return !(margins.Equals(imageMargins)); }

		/// <summary>
		/// Reset sets all four sides to 3 rather than replacing the object, so the PropertyChange
		/// subscription stays attached.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetImageMargins() { imageMargins.Top = 3; imageMargins.Left = 3; imageMargins.Right = 3; imageMargins.Bottom = 3; }

		public Margins TextMargins { get { return textMargins; } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeTextMargins() { Margins margins = new Margins(); return !(margins.Equals(textMargins)); }

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetTextMargins() { textMargins.Top = 3; textMargins.Left = 3; textMargins.Right = 3; textMargins.Bottom = 3; }

		public bool TransparentImage { get { return transparentImage; } set { transparentImage = value; Invalidate(); } }

		public Color ActiveBackColor { get { return activeBackColor; } set { activeBackColor = value; Invalidate(); } }

		public Color DisabledBackColor { get { return disabledBackColor; } set { disabledBackColor = value; Invalidate(); } }

		public BorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }

		public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }

		public Color DisabledBorderColor { get { return disabledBorderColor; } set { disabledBorderColor = value; Invalidate(); } }

		public System.Drawing.Image BackgroundImagePressed { get { return backgroundImagePressed; } set { backgroundImagePressed = value; Invalidate(); } }

		public System.Drawing.Image BackgroundImageDisabled { get { return backgroundImageDisabled; } set { backgroundImageDisabled = value; Invalidate(); } }

		/// <summary>
		/// No Invalidate here, because the value is only read by OnClick and never affects drawing.
		/// </summary>
		public DialogResult DialogResult { get { return dialogResult; } set { dialogResult = value; } }

		public Color ActiveForeColor { get { return activeForeColor; } set { activeForeColor = value; Invalidate(); } }

		public Color DisabledForeColor { get { return disabledForeColor; } set { disabledForeColor = value; Invalidate(); } }

		public System.Drawing.Image Image { get { return image; } set { image = value; Invalidate(); } }

		public System.Drawing.Image ImageMouseDown { get { return imageMouseDown; } set { imageMouseDown = value; Invalidate(); } }

		public System.Drawing.Image DisabledImage { get { return disabledImage; } set { disabledImage = value; Invalidate(); } }

		public ContentAlignment ImageAlign { get { return imageAlign; } set { imageAlign = value; Invalidate(); } }
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeImageAlign() { return imageAlign != ContentAlignment.MiddleCenter; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetImageAlign() { imageAlign = ContentAlignment.MiddleCenter; }
	
		public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }
	
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeTextAlign() { return textAlign != ContentAlignment.MiddleCenter; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ResetTextAlign() { textAlign = ContentAlignment.MiddleCenter; }

		#endregion // Public Properties

		#region Constructors
		public Button()
		{
            // Creates the components container that Dispose releases.
            InitializeComponent(); 

			// Implement listeners
			textMargins.PropertyChange += new EventHandler(margins_PropertyChange);
			// Both margin objects share one handler, so a change to any side of either one
			// triggers a repaint.
			imageMargins.PropertyChange += new EventHandler(margins_PropertyChange);
		}
		#endregion // Constructors

		#region Event Handling
		private void margins_PropertyChange(object sender, EventArgs e)
		{
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Paint the contents of the Button
			if (ClientSize.Width > 0 && ClientSize.Height > 0)
			{
				// Skipped for a zero-sized client area, because a Bitmap cannot be created with
				// zero width or height.
				using (Bitmap graphicsBufferImage = new Bitmap(ClientSize.Width, ClientSize.Height))
				{
					// The order matters: the background step clears the buffer, so it must come
					// first, and the text is drawn last so that it sits above the images and the
					// border.
					using (System.Drawing.Graphics graphicsBuffer = Graphics.FromImage(graphicsBufferImage))
					{
						// Paint the background image
						DrawBackgroundImage(graphicsBuffer);

						// Paint the image, if the user made one
						DrawImage(graphicsBuffer);

						// Paint the borders
						DrawBorders(graphicsBuffer); 

						// Paint the text
						DrawText(graphicsBuffer);

						// The finished frame is copied in one call, so the partly drawn
						// intermediate steps never appear on screen.
						e.Graphics.DrawImage(graphicsBufferImage, 0, 0);
					} //using (graphicsBuffer)
				} //using (graphicsBufferImage)
			} //if (ClientSize.Width > 0)

			base.OnPaint(e);
		} //protected override void OnPaint(PaintEventArgs e)

		/// <summary>
		/// The image comes from the state: disabled uses backgroundImageDisabled, pressed uses
		/// backgroundImagePressed, and otherwise backgroundImage is used. A null choice leaves only
		/// the solid fill, even if another of the images is set.
		/// </summary>
		private void DrawBackgroundImage(System.Drawing.Graphics graphicsBuffer)
		{
			System.Drawing.Image useImage; 
			if (!Enabled) 
			{ 
				useImage = backgroundImageDisabled; 
			} 
			else 
			{ 
				if (isMouseDown)
				{ 
					useImage = backgroundImagePressed; 
				} 
				else 
				{ 
					useImage = backgroundImage; 
				} 
			} 

			if (Enabled) 
			{ 
				Color backColor = activeBackColor; 
				if (!isMouseDown) 
				{ 
					backColor = this.BackColor; 
				} 

				// If GDI+ fails while clearing, the rest of the background step is abandoned and
				// painting continues with the image, border and text.
				try 
				{ 
					graphicsBuffer.Clear(backColor); 
				} 
				catch (ExternalException) 
				{ 
					return; 
				} 
			} 
			else 
			{ 
				try 
				{ 
					graphicsBuffer.Clear(disabledBackColor); 
				} 
				catch (ExternalException) 
				{ 
					return; 
				} 
			} 

			if (useImage != null) 
			{ 
				// Color map for the image 
				Color transparentkey = TransparentColorKey(useImage); 
				using (ImageAttributes attr = new ImageAttributes()) 
				{ 
				// A key whose A, R, G and B are all zero, as Color.Empty from TransparentColorKey
				// is, counts as no key; so does turning TransparentImage off.
				if ((transparentkey.A == 0 && transparentkey.R == 0 && transparentkey.G == 0 &&
					transparentkey.B == 0) || !transparentImage) 
				{ 
					attr.ClearColorKey(); 
				} 
				else 
				{ 
					// The same color is passed as both the low and the high bound, so only pixels
					// of exactly that color become transparent.
					attr.SetColorKey(transparentkey, transparentkey); 
				} 
			
				// In the designer, a draw that throws with the color key is retried without the
				// key, so the image still shows.
				if (DesignMode)
				{
					try
					{
						graphicsBuffer.DrawImage(useImage, ClientRectangle, 0, 0, 
							useImage.Width, useImage.Height, GraphicsUnit.Pixel, attr);
					}
					catch
					{
						attr.ClearColorKey(); 
						graphicsBuffer.DrawImage(useImage, ClientRectangle, 0, 0, 
							useImage.Width, useImage.Height, GraphicsUnit.Pixel, attr);
					}
				}
				else
				{
					// The source is the whole image and the destination is the full client
					// rectangle, so the background image is stretched to fit the control.
					graphicsBuffer.DrawImage(useImage, ClientRectangle, 0, 0, 
						useImage.Width, useImage.Height, GraphicsUnit.Pixel, attr);
				}
				} 
			} 
		} 
		

		/// <summary>
		/// Draws the foreground image at its own size at the spot GetImageLocation computes;
		/// nothing is drawn unless an image exists for the current enabled state.
		/// </summary>
		private void DrawImage(System.Drawing.Graphics graphicsBuffer)
		{
			// Make sure something got assigned to this Button
			if ((image != null && Enabled) || (disabledImage != null && !Enabled)) 
			{ 
				System.Drawing.Image displayedImage; 
				if (Enabled) 
				{ 
					displayedImage = image; 
				} 
				else 
				{ 
					displayedImage = disabledImage; 
				} 

				// The mouse-down image replaces the chosen image whenever the pressed flag is set
				// and that image exists.
				if (isMouseDown && imageMouseDown != null)
				{ 
					displayedImage = imageMouseDown; 
				} 
				
				Point imgLocation = GetImageLocation(displayedImage); 
	 
				// Color map for the image 
				Color transparentkey = TransparentColorKey(displayedImage); 
				Rectangle r = new Rectangle(imgLocation.X, imgLocation.Y, 
					displayedImage.Width, displayedImage.Height); 
				using (ImageAttributes attr = new ImageAttributes()) 
				{ 
				if ((transparentkey.A == 0 && transparentkey.R == 0 && transparentkey.G == 0 &&
					transparentkey.B == 0) || !transparentImage) 
				{ 
					attr.ClearColorKey(); 
				} 
				else 
				{ 
					attr.SetColorKey(transparentkey, transparentkey); 
				} 
			
				if (DesignMode)
				{
					try
					{
						graphicsBuffer.DrawImage(displayedImage, r, 0, 0, 
							displayedImage.Width, displayedImage.Height, GraphicsUnit.Pixel, attr);
					}
					catch
					{
						attr.ClearColorKey(); 
						graphicsBuffer.DrawImage(displayedImage, r, 0, 0, 
							displayedImage.Width, displayedImage.Height, GraphicsUnit.Pixel, attr);
					}
				}
				else
				{
					graphicsBuffer.DrawImage(displayedImage, r, 0, 0, 
						displayedImage.Width, displayedImage.Height, GraphicsUnit.Pixel, attr);
				}
				} 
			} 
		} 
		
		/// <summary>
		/// Draws each line at the spot GetTextLocation gives for a single line, then shifts it
		/// vertically so that the lines stack as a block with the chosen alignment.
		/// </summary>
		private void DrawText(System.Drawing.Graphics graphicsBuffer)
		{
			if (textLines.Length != 0) 
			{ 
				SizeF lineSize = graphicsBuffer.MeasureString(textLines[0], this.Font); 

				// Can we paint all the lines of text?
				int maxLines = (int)((Height - textMargins.Top - textMargins.Bottom) / lineSize.Height);
				if (maxLines > textLines.Length)maxLines = textLines.Length;
				// At least one line is always drawn, even when the margins leave no room for a
				// full line.
				if (maxLines == 0)maxLines = 1;

				for (int loop = 0; loop < maxLines; ++loop)
				{ 
					SizeF sz = graphicsBuffer.MeasureString(textLines[loop], this.Font); 
					float x_loc = 0.0F, y_loc = 0.0F;
					GetTextLocation(sz, out x_loc, out y_loc); 

					switch (textAlign)
					{ 
						case ContentAlignment.MiddleLeft: 
						case ContentAlignment.MiddleCenter: 
						case ContentAlignment.MiddleRight: 
							// This centers the block. With 3 lines of height 10, the shifts are
							// -10, 0 and +10, so the middle line sits where a single centered line
							// would be.
							y_loc -= ((sz.Height/2) * (maxLines - 1)) - loop * sz.Height; 
							break; 
						case ContentAlignment.BottomLeft: 
						case ContentAlignment.BottomCenter: 
						case ContentAlignment.BottomRight: 
							// The block ends at the bottom position. With 3 lines of height 10,
							// the shifts are -20, -10 and 0, so the last line sits where a single
							// bottom-aligned line would be.
							y_loc -= ((sz.Height) * (maxLines - 1)) - loop * sz.Height; 
							break; 
						default: 
							// For top alignments and any other value, each line moves down by its
							// own height times its index.
							y_loc += sz.Height * loop; 
							break; 
					} 

					RectangleF textLocationF = new RectangleF(x_loc, y_loc, sz.Width, sz.Height); 
					Brush b; 
					if (this.Enabled) 
					{ 
						if (isMouseDown) 
						{ 
							b = new SolidBrush(activeForeColor); 
						} 
						else 
						{ 
							b = new SolidBrush(this.ForeColor); 
						} 
					} 
					else 
					{ 
						b = new SolidBrush(disabledForeColor); 
					} 
					// A new brush is created for each line and disposed right after that line is
					// drawn.
					using (b) 
					{ 
						graphicsBuffer.DrawString(textLines[loop], this.Font, b, textLocationF); 
					}
				}
			}
		} 

		/// <summary>
		/// Fixed3D draws an outline plus an inner top-left edge and an outer bottom-right edge, and
		/// swaps the two system-color pens when pressed so the edge shading flips. Any style other
		/// than Fixed3D and FixedSingle draws nothing.
		/// </summary>
		private void DrawBorders(System.Drawing.Graphics graphicsBuffer)
		{
			// Make sure we want to draw borders
			if (BorderStyle != BorderStyle.None) 
			{ 
				using (Pen drawPen = Enabled?new Pen(borderColor) : new Pen(disabledBorderColor)) 
				{ 
					using (Pen topLeftPen = new Pen(SystemColors.WindowFrame)) 
					{ 
						using (Pen bottomRightPen = new Pen(SystemColors.ControlLight)) 
						{ 
							switch (borderStyle) 
							{ 
								case BorderStyle.Fixed3D: 
									if (isMouseDown) 
									{ 
										// We are pressed.
										graphicsBuffer.DrawRectangle(drawPen, 0, 0, Bounds.Width - 2, Bounds.Height - 2); 
										graphicsBuffer.DrawLine(topLeftPen, 1, 1, Width - 3, 1); 
										graphicsBuffer.DrawLine(topLeftPen, 1, 1, 1, Height - 3); 
										graphicsBuffer.DrawLine(bottomRightPen, 0, Height - 1, Width - 1, Height - 1); 
										graphicsBuffer.DrawLine(bottomRightPen, Width - 1, 0, Width - 1, Height - 1); 
									} 
									else 
									{ 
										// We are not pressed.
										graphicsBuffer.DrawRectangle(drawPen, 0, 0, Bounds.Width - 2, Bounds.Height - 2); 
										graphicsBuffer.DrawLine(bottomRightPen, 1, 1, Width - 3, 1); 
										graphicsBuffer.DrawLine(bottomRightPen, 1, 1, 1, Height - 3); 
										graphicsBuffer.DrawLine(topLeftPen, 0, Height - 1, Width - 1, Height - 1); 
										graphicsBuffer.DrawLine(topLeftPen, Width - 1, 0, Width - 1, Height - 1); 
									} 
									break; 
								case BorderStyle.FixedSingle: 
									// The width and height are reduced by 1 because GDI+ outlines
									// cover one pixel more than the given size; this keeps the
									// right and bottom edges inside the bitmap.
									graphicsBuffer.DrawRectangle(drawPen, 0, 0, Bounds.Width - 1, Bounds.Height - 1); 
									break; 
							} 
						} 
					} 
				}  
			}  
		}  

		/// <summary>
		/// The centered axis ignores margins, and MiddleCenter ignores all of them. The sizes are
		/// integers, so Width 75 and an image 16 wide give 37 - 8 = 29.
		/// </summary>
		private Point GetImageLocation(System.Drawing.Image displayedImage) 
		{ 
			float x_loc = 0.0F, y_loc = 0.0F; 
			switch (imageAlign) 
			{ 
				case ContentAlignment.BottomCenter: 
					x_loc = Width / 2 - displayedImage.Width / 2; 
					y_loc = Height - displayedImage.Height; 
					y_loc -= imageMargins.Bottom; 
					break; 
				case ContentAlignment.BottomLeft: 
					y_loc = Height - displayedImage.Height; 
					x_loc += imageMargins.Left; 
					y_loc -= imageMargins.Bottom; 
					break; 
				case ContentAlignment.BottomRight: 
					x_loc = Width - displayedImage.Width; 
					y_loc = Height - displayedImage.Height; 
					x_loc -= imageMargins.Right; 
					y_loc -= imageMargins.Bottom; 
					break; 
				case ContentAlignment.MiddleCenter: 
					x_loc = Width / 2 - displayedImage.Width / 2; 
					y_loc = Height / 2 - displayedImage.Height / 2; 
					break; 
				case ContentAlignment.MiddleLeft: 
					y_loc = Height / 2 - displayedImage.Height / 2; 
					x_loc += imageMargins.Left; 
					break; 
				case ContentAlignment.MiddleRight: 
					x_loc = Width - displayedImage.Width; 
					y_loc = Height / 2 - displayedImage.Height / 2; 
					x_loc -= imageMargins.Right; 
					break; 
				case ContentAlignment.TopCenter: 
					x_loc = Width / 2 - displayedImage.Width / 2; 
					y_loc += imageMargins.Top; 
					break; 
				case ContentAlignment.TopRight: 
					x_loc = Width - displayedImage.Width; 
					x_loc -= imageMargins.Right; 
					y_loc += imageMargins.Top; 
					break; 
				case ContentAlignment.TopLeft: 
					x_loc += imageMargins.Left; 
					y_loc += imageMargins.Top; 
					break; 
				// Values that are not one of the nine alignments are placed like TopLeft.
				default: 
					x_loc += imageMargins.Left; 
					y_loc += imageMargins.Top; 
					break; 
			} 
			return new Point((int)x_loc, (int)y_loc); 
		} 

		private void GetTextLocation(SizeF sz, out float x_loc, out float y_loc) 
		{ 
			x_loc = 0.0F; 
			y_loc = 0.0F; 
			switch (textAlign) 
			{ 
				case ContentAlignment.BottomCenter: 
					x_loc = ClientSize.Width / 2 - sz.Width / 2; 
					y_loc = ClientSize.Height - sz.Height; 
					y_loc = y_loc - textMargins.Bottom; 
					break; 
				case ContentAlignment.BottomLeft: 
					y_loc = ClientSize.Height - sz.Height; 
					x_loc = x_loc + textMargins.Left; 
					y_loc = y_loc - textMargins.Bottom; 
					break; 
				case ContentAlignment.BottomRight: 
					x_loc = ClientSize.Width - sz.Width; 
					y_loc = ClientSize.Height - sz.Height; 
					x_loc = x_loc - textMargins.Right; 
					y_loc = y_loc - textMargins.Bottom; 
					break; 
				case ContentAlignment.MiddleCenter: 
					x_loc = ClientSize.Width / 2 - sz.Width / 2; 
					y_loc = ClientSize.Height / 2 - sz.Height / 2; 
					break; 
				case ContentAlignment.MiddleLeft: 
					y_loc = ClientSize.Height / 2 - sz.Height / 2; 
					x_loc = x_loc + textMargins.Left; 
					break; 
				case ContentAlignment.MiddleRight: 
					x_loc = ClientSize.Width - sz.Width; 
					y_loc = ClientSize.Height / 2 - sz.Height / 2; 
					x_loc = x_loc - textMargins.Right; 
					break; 
				case ContentAlignment.TopCenter: 
					x_loc = ClientSize.Width / 2 - sz.Width / 2; 
					y_loc = y_loc + textMargins.Top; 
					break; 
				case ContentAlignment.TopRight: 
					x_loc = ClientSize.Width - sz.Width; 
					x_loc = x_loc - textMargins.Right; 
					y_loc = y_loc + textMargins.Top; 
					break; 
				case ContentAlignment.TopLeft: 
					x_loc = x_loc + textMargins.Left; 
					y_loc = y_loc + textMargins.Top; 
					break; 
				default: 
					x_loc = x_loc + textMargins.Left; 
					y_loc = y_loc + textMargins.Top; 
					break; 
			}
		} // private void GetTextLocation(SizeF sz, out float x_loc, out float y_loc)

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// rightMouse is cleared only when the right button itself is released.
			if (e.Button == MouseButtons.Right)
			{
				rightMouse = false; 
			} 
			realMouseDown = false; 
			isMouseDown = false; 
			// Refresh repaints right away, so the released look shows before Click handlers run.
			this.Refresh(); 
			
			base.OnMouseUp(e);
		} 

		/// <remarks>
		/// This allows it to act like a button and not just a repeater of mouse down
		/// </remarks>
		protected override void OnDoubleClick(EventArgs e)
		{
			if (!rightMouse)
			{
				// base.OnClick is called directly, so Click is raised but this class's OnClick
				// override, including its DialogResult handling, is skipped for the second click.
				base.OnClick(e); 
				base.OnDoubleClick(e); 
			}
		} // protected override void OnDoubleClick(EventArgs e)

		protected override void OnClick(EventArgs e)
		{
			if (rightMouse)return; 

			// When the top-level control is a Form, its DialogResult is set before Click is
			// raised, which for a form shown with ShowDialog ends the dialog.
			if (this.DialogResult != DialogResult.None)
			{
				if (this.TopLevelControl is Form)
				{
					((Form)TopLevelControl).DialogResult = this.DialogResult; 
				} 
			} 

			base.OnClick(e);
		} 

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate(); 
			base.OnEnabledChanged(e);
		} 

		/// <summary>
		/// A right press only records rightMouse and does not raise MouseDown. Presses of other
		/// buttons, left presses while the right button is held, and left presses outside the
		/// client rectangle are ignored entirely.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				rightMouse = true; 
			}
			else if (!rightMouse && e.Button == MouseButtons.Left)
			{
				if (this.ClientRectangle.Contains(e.X, e.Y))
				{
					realMouseDown = true;
					isMouseDown = true; 
					if (!this.Focused)
					{ 
						// The button takes focus on a press, so that OnLostFocus can later clear
						// the pressed look.
						this.Focus(); 
					} 
					Refresh(); 
					base.OnMouseDown(e); 
				}
			}
		} 

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Dragging out while pressed drops the pressed look, and dragging back in restores
				// it as long as the press began inside (realMouseDown).
				if (isMouseDown)
				{
					Rectangle r = this.ClientRectangle; 
					if (!r.Contains(e.X, e.Y)) 
					{ 
						isMouseDown = false; 
						Invalidate(); 
					} 
				}
				else if (realMouseDown)
				{ 
					if (this.ClientRectangle.Contains(e.X, e.Y)) 
					{ 
						isMouseDown = true; 
						Invalidate(); 
					} 
				}
			}
			else
			{
				// With the left button not held, any pressed look left over is cleared.
				if (isMouseDown)
				{
					isMouseDown = false; 
					Invalidate(); 
				} 
			}

			base.OnMouseMove(e);
		} 

		public override string Text
		{
			get { return base.Text; }
			set 
			{ 
				if (value != null) 
				{ 
					// Both \r\n and a lone \r become \n before splitting, so "a\r\nb" yields the
					// two lines "a" and "b" rather than a line that ends in \r.
					value = value.Replace("\r\n", "\n"); 
					value = value.Replace("\r", "\n"); 
					textLines = value.Split('\n'); 
				} 
				else 
				{ 
					textLines = new string[0]; 
				} 
				// The base control stores the normalized text, so reading Text returns the \n
				// form.
				base.Text = value; 
				Invalidate(); 
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate(); 
			base.OnTextChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			Invalidate();
			
			base.OnResize(e);
		}

		// Control doesnt invalidate when focus is lost by AltTab
		protected override void OnLostFocus(EventArgs e) 
		{
			// Only the pressed look is cleared; realMouseDown is left as it is.
			isMouseDown = false;
			Invalidate();

			base.OnLostFocus (e);
		}

		/// <summary>
		/// Copies the image into a Bitmap so a single pixel can be read. The selection picks the
		/// top-left or bottom-left pixel; any other selection gives Color.Empty, which the callers
		/// treat as no key.
		/// </summary>
		private Color TransparentColorKey(System.Drawing.Image imageToRead) 
		{ 
			using (Bitmap image = new Bitmap(imageToRead)) 
			{ 
				switch (imageTransparentPixel) 
				{ 
					case PixelSelection.TopLeft:
						return image.GetPixel(0, 0);
					case PixelSelection.BottomLeft:
						return image.GetPixel(0, imageToRead.Height - 1);
				}
			} 
			return Color.Empty;
		} 

		public override System.Drawing.Image BackgroundImage
		{
			// Stored in this class's own field rather than in the base control, so only
			// DrawBackgroundImage ever paints it.
			get { return backgroundImage; } set { backgroundImage = value; Invalidate();}
		} 

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Releases the container created in InitializeComponent.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion // Windows Form Designer generated code

		#endregion // Event Handling
	} // public class Button
	#endregion // class Button : Control
} // namespace Ralsanex.Kernos.Windows.Forms
