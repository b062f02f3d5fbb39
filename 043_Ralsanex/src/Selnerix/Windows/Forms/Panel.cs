/*
 * Paints a bordered panel that can show an image and multi-line text, each placed by a
 * ContentAlignment plus margins. OnPaint draws into an off-screen bitmap in a fixed order:
 * background, image, one-pixel border, then text. The border therefore lies over the image and the
 * text over both. The buffer is then handed to Paint handlers and copied to the screen. The Text
 * setter fills the textLines cache that DrawText reads. Every property setter calls Invalidate,
 * and so do changes raised by either Margins object. The private ShouldSerialize and Reset pairs
 * tell the designer which values to persist and how to restore them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ralsanex.Kernos.Windows.Forms
{
	public class Panel : ContainerControl
	{
		Image image;
		/// <summary>
		/// Exposed read-only through ImageMargins, so callers edit this same object. The
		/// constructor's PropertyChange subscription is what makes those edits repaint.
		/// </summary>
		readonly Margins imageMargins = new Margins();
		/// <summary>
		/// Chooses which corner pixel of the image supplies the transparent colour; see
		/// TransparentColorKey.
		/// </summary>
		PixelSelection imageTransparentPixel;
		readonly Margins textMargins = new Margins();
		Color flatBorderColor = SystemColors.ControlDarkDark;
		ContentAlignment imageAlign = ContentAlignment.MiddleCenter;
		ContentAlignment textAlign = ContentAlignment.MiddleCenter;
		bool transparentImage = true;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Text split into lines by the Text setter; DrawText reads this instead of splitting Text
		/// itself.
		/// </summary>
		private string[] textLines = new string[0];

		public Panel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.imageMargins.PropertyChange += new System.EventHandler(this.margins_PropertyChange);
			this.textMargins.PropertyChange += new System.EventHandler(this.margins_PropertyChange);
		}

		#region General Control Overridden Methods

		#region Overridden Events
		protected override void OnPaint(PaintEventArgs e)
		{
			// A Bitmap cannot be created with zero width or height, so nothing is painted while
			// either client dimension is zero.
			if (this.ClientSize.Width > 0 && this.ClientSize.Height > 0)
			{
				using (Bitmap memoryImage = new Bitmap(this.ClientSize.Width, this.ClientSize.Height))
				using (Graphics graphics = Graphics.FromImage(memoryImage))
				{
					// A GDI+ failure while clearing the buffer ends this paint without drawing
					// anything.
					try
					{
						graphics.Clear(this.BackColor);
					}
					catch (System.Runtime.InteropServices.ExternalException)
					{
						return;
					}
					// draw image
					if (image != null)
					{
						this.DrawImage(graphics);
					}

					using (Pen framePen = new Pen(this.flatBorderColor))
					{
						// Width and height are one less because DrawRectangle covers one pixel
						// past them. Otherwise the right and bottom edges would fall outside the
						// bitmap.
						graphics.DrawRectangle(framePen, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
					}
					// now draw any editor text
					if (this.Text.Length > 0)
					{
						this.DrawText(graphics);
					}

					// Handlers of the Paint event draw onto the buffer, so their output is
					// included in the copy made on the next line.
					base.OnPaint(new PaintEventArgs(graphics, e.ClipRectangle));
					e.Graphics.DrawImage(memoryImage, 0, 0);
				}
			}
		}

		private void DrawText(Graphics graphicsBuffer)
		{
			// only take the 1st line into  account
			if (this.textLines.Length > 0)
			{
				// The height of the first line sets the line pitch used to decide how many lines
				// fit. A single space is measured when that line is empty, so the height is not
				// zero.
				SizeF textSize = graphicsBuffer.MeasureString(textLines[0].Length > 0 ? textLines[0] : " ", this.Font);
				// Counts whole lines that fit between the top and bottom text margins. Height 100,
				// margins 3 and 3, line height 15 gives 94 / 15 = 6.
				int iDisplayLines = (int)((this.Height - this.textMargins.Top - this.textMargins.Bottom) / textSize.Height);
				// Never draws more lines than exist, and always draws at least one, even when not
				// one full line fits.
				if (iDisplayLines > this.textLines.Length)
				{
					iDisplayLines = this.textLines.Length;
				}
				if (iDisplayLines == 0)
				{
					iDisplayLines = 1;
				}

				for (int iLine = 0 ; iLine < iDisplayLines ; iLine ++)
				{
					textSize = graphicsBuffer.MeasureString(textLines[iLine], this.Font);
					float left;
					float top;
					// GetTextLocation places each line as if it were the only line. The switch
					// below shifts it within the block of iDisplayLines lines.
					this.GetTextLocation(textSize, out left, out top);
					switch (this.textAlign)
					{
						case ContentAlignment.BottomCenter:
						case ContentAlignment.BottomLeft:
						case ContentAlignment.BottomRight:
							top -= textSize.Height * (iDisplayLines - 1) - (iLine * textSize.Height);
							break;
						case ContentAlignment.MiddleCenter:
						case ContentAlignment.MiddleLeft:
						case ContentAlignment.MiddleRight:
							top -= ((textSize.Height / 2) * (iDisplayLines - 1)) - (iLine * textSize.Height);
							break;
						default:
							// Top alignments and any other value: lines stack downward from the
							// single-line position.
							top += (iLine * textSize.Height);
							break;
					}

					RectangleF layoutRectangle = new RectangleF(left, top, textSize.Width, textSize.Height);
					using (Brush brush = new SolidBrush(this.ForeColor))
					{
						graphicsBuffer.DrawString(textLines[iLine], this.Font, brush, layoutRectangle);
					}
				}
			}
		}

		/// <summary>
		/// Returns the top-left point for one line of size stringSize in the client area. On a
		/// centred axis the margins are ignored; at an edge the matching margin is added or
		/// subtracted. ClientSize.Width / 2 is integer division, so a width of 101 centres on 50.
		/// </summary>
		private void GetTextLocation(SizeF stringSize, out float x, out float y)
		{
			// set defualt values
			x = 0;
			y = 0;

			switch (this.textAlign)
			{
				case ContentAlignment.BottomCenter:
					x = ((this.ClientSize.Width / 2) - (stringSize.Width / 2)) ;
					y = ((this.ClientSize.Height) - (stringSize.Height));
					y = (y) - this.textMargins.Bottom;
					break;
				case ContentAlignment.BottomLeft:
					y = (this.ClientSize.Height) - (stringSize.Height);
					x = x + this.textMargins.Left;
					y = (y) - this.textMargins.Bottom;
					break;
				case ContentAlignment.BottomRight:
					x = (this.ClientSize.Width) - (stringSize.Width);
					y = (this.ClientSize.Height) - (stringSize.Height);
					x = (x) - this.textMargins.Right;
					y = (y) - this.textMargins.Bottom;
					break;
				case ContentAlignment.MiddleCenter:
					x = ((this.ClientSize.Width / 2) - (stringSize.Width / 2)) ;
					y = ((this.ClientSize.Height / 2) - (stringSize.Height / 2)) ;
					break;
				case ContentAlignment.MiddleLeft:
					y = ((this.ClientSize.Height / 2) - (stringSize.Height / 2)) ;
					x = x + this.textMargins.Left;
					break;
				case ContentAlignment.MiddleRight:
					x = (this.ClientSize.Width) - (stringSize.Width);
					y = ((this.ClientSize.Height / 2) - (stringSize.Height / 2)) ;
					x = (x) - this.textMargins.Right;
					break;
				case ContentAlignment.TopCenter:
					x = ((this.ClientSize.Width / 2) - (stringSize.Width / 2)) ;
					y = y + this.textMargins.Top;
					break;
				case ContentAlignment.TopRight:
					x = (this.ClientSize.Width) - (stringSize.Width);
					x = (x) - this.textMargins.Right;
					y = y + this.textMargins.Top;
					break;
				case ContentAlignment.TopLeft:
					x = x + this.textMargins.Left;
					y = y + this.textMargins.Top;
					break;
				default:
					x = x + this.textMargins.Left;
					y = y + this.textMargins.Top;
					break;
			}
		}

		/// <summary>
		/// Places the image by imageAlign, using the control's full Width and Height rather than
		/// ClientSize, with the same margin rules as GetTextLocation. The result is truncated to
		/// whole pixels. The colour key is sampled from the image on every call.
		/// </summary>
		private void DrawImage(Graphics oGraphics)
		{
			float x = 0;
			float y = 0;
			switch (imageAlign)
			{
				case ContentAlignment.BottomCenter:
					x = ((this.Width / 2) - (image.Width / 2));
					y = (this.Height - this.image.Height);
					y =  (y - this.imageMargins.Bottom);
					break;
				case ContentAlignment.BottomLeft:
					y = (this.Height - this.image.Height);
					x += this.imageMargins.Left;
					y =  y - this.imageMargins.Bottom;
					break;
				case ContentAlignment.BottomRight:
					x = this.Width - this.image.Width;
					y = (this.Height - this.image.Height);
					x = x - this.imageMargins.Right;
					y = (y - this.imageMargins.Bottom);
					break;
				case ContentAlignment.MiddleCenter:
					x = ((this.Width / 2) - (image.Width / 2));
					y = ((this.Height / 2) - (image.Height / 2));
					break;
				case ContentAlignment.MiddleLeft:
					y = ((this.Height / 2) - (image.Height / 2));
					x += this.imageMargins.Left;
					break;
				case ContentAlignment.MiddleRight:
					x = (this.Width - this.image.Width);
					y = ((this.Height / 2) - (image.Height / 2));
					x = (x - this.imageMargins.Right);
					break;
				case ContentAlignment.TopCenter:
					x = ((this.Width / 2) - (image.Width / 2));
					y +=  this.imageMargins.Top;
					break;
				case ContentAlignment.TopRight:
					x = x = (this.Width - this.image.Width);
					x = (x - this.imageMargins.Right);
					y += this.imageMargins.Top;
					break;
				case ContentAlignment.TopLeft:
					x += this.imageMargins.Left;
					y += this.imageMargins.Top;
					break;
				default:
					x += this.imageMargins.Left;
					y += this.imageMargins.Top;
					break;
			}
			Point location = new Point((int)x, (int)y);

			// prepare image
			Color oTransparentImageColorKey = TransparentColorKey(this.image);
			Rectangle destRectangle = new Rectangle(location.X, location.Y, this.image.Width, this.image.Height);
			ImageAttributes transparency_attributes = new ImageAttributes();
			// No colour key is applied when TransparentImage is false or the sampled colour has
			// all four ARGB components zero. Otherwise exactly that one colour is drawn as
			// transparent.
			if((oTransparentImageColorKey.A == 0 && oTransparentImageColorKey.R == 0 && oTransparentImageColorKey.G == 0 && oTransparentImageColorKey.B == 0) || !this.transparentImage)
			{
				transparency_attributes.ClearColorKey();
			}
			else
			{
				transparency_attributes.SetColorKey(oTransparentImageColorKey, oTransparentImageColorKey);
			}
			// In the designer, a failed keyed draw is retried once without the key. At run time
			// the draw is attempted once, and any exception leaves OnPaint.
			if (this.DesignMode)
			{
				try
				{
					oGraphics.DrawImage(this.image, destRectangle, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, transparency_attributes); 
				}
					// leave in general exception as we dont know all the exceptions that could be thrown from here either way as there are many and we still want it to work :)
				catch
				{
					// Jump here if we did not work above!
					transparency_attributes.ClearColorKey();
					oGraphics.DrawImage(this.image, destRectangle, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, transparency_attributes); 
				}
			}
			else
			{
				oGraphics.DrawImage(this.image, destRectangle, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, transparency_attributes); 
			}
			transparency_attributes.Dispose();
		}
		/// <summary>
		/// Text layout and image placement depend on size, so a resize repaints everything.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.Invalidate();
			base.OnResize(e);
		}
		protected override void OnTextChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnTextChanged(e);
		}

		/// <summary>
		/// Copies the image into a Bitmap to read one pixel. TopLeft samples (0, 0), BottomLeft
		/// samples (0, Height - 1), and any other value yields Color.Empty.
		/// </summary>
		private Color TransparentColorKey(Image imageToRead)
		{
			Color oReturnColor;
			using (Bitmap imageBitmap = new Bitmap(imageToRead))
			{
				switch (this.imageTransparentPixel)
				{
					case PixelSelection.TopLeft:
						oReturnColor = imageBitmap.GetPixel(0, 0);
						break;
					case PixelSelection.BottomLeft:
						oReturnColor = imageBitmap.GetPixel(0, imageToRead.Height - 1);
						break;
					default:
						oReturnColor = Color.Empty;
						break;
				}
			}
			return oReturnColor;
		}

		#endregion
		#endregion

		#region Public Properties
		
		#region Display Property methods

		#region DefaultValue and Serialisation methods

		/// <summary>
		/// The designer persists ImageTransparentPixel only when it differs from TopLeft. The Reset
		/// method assigns the field directly, so it does not call Invalidate.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		bool ShouldSerializeImageTransparentPixel() 
		{
			return (this.imageTransparentPixel!=PixelSelection.TopLeft);
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		void ResetImageTransparentPixel()
		{
			this.imageTransparentPixel = PixelSelection.TopLeft;
		}

		#endregion

		/// <summary>
		/// Summary for ImageTransparentPixel property
		/// </summary>
		public PixelSelection ImageTransparentPixel
		{
			get{return this.imageTransparentPixel;}
			set
			{
				this.imageTransparentPixel = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Summary for TransparentImage property
		/// </summary>
		public bool TransparentImage
		{
			get{return this.transparentImage;}
			set
			{
				this.transparentImage = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Summary for Image property
		/// </summary>
		public Image Image
		{
			get{return this.image;}
			set
			{
				this.image = value;
				this.Invalidate();
			}
		}

		#region DefaultValue and Serialisation methods

		/// <summary>
		/// Same pattern for ImageAlign, with MiddleCenter as the value that is not persisted and
		/// that Reset restores.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		bool ShouldSerializeImageAlign() 
		{
			return (this.imageAlign!=ContentAlignment.MiddleCenter);
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		void ResetImageAlign()
		{
			this.imageAlign = ContentAlignment.MiddleCenter;
		}

		#endregion

		/// <summary>
		/// Summary for ImageAlign property
		/// </summary>
		public ContentAlignment ImageAlign
		{
			get{return this.imageAlign;}
			set
			{
				this.imageAlign = value;
				this.Invalidate();
			}
		}

		#region DefaultValue and Serialisation methods

		[EditorBrowsable(EditorBrowsableState.Never)]
		bool ShouldSerializeTextAlign() 
		{
			return (this.textAlign!=ContentAlignment.MiddleCenter);
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		void ResetTextAlign()
		{
			this.textAlign = ContentAlignment.MiddleCenter;
		}
		
		#endregion

		/// <summary>
		/// Summary for TextAlign property
		/// </summary>
		public ContentAlignment TextAlign
		{
			get{return this.textAlign;}
			set
			{
				this.textAlign = value;
				this.Invalidate();
			}
		}
		#region DefaultValue and Serialisation methods

		/// <summary>
		/// Persisted only when the margins differ, through Equals, from a newly constructed
		/// Margins. Reset instead sets each side to 3 and edits the existing object in place, since
		/// the field is readonly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		bool ShouldSerializeImageMargins() 
		{
			Margins oDefautlMargins = new Margins();
			return (!oDefautlMargins.Equals(this.imageMargins));
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		void ResetImageMargins()
		{
			this.imageMargins.Top = 3;
			this.imageMargins.Left = 3;
			this.imageMargins.Right = 3;
			this.imageMargins.Bottom = 3;
		}

		#endregion

		/// <summary>
		/// Property which exposes the control image margins
		/// </summary>
		/// <value>Margins</value>
		public Margins ImageMargins
		{
			get{return this.imageMargins;}
		}

		#region DefaultValue and Serialisation methods

		[EditorBrowsable(EditorBrowsableState.Never)]
		bool ShouldSerializeTextMargins() 
		{
			Margins oDefautlMargins = new Margins();
			return (!oDefautlMargins.Equals(this.textMargins));
		}

		[EditorBrowsable(EditorBrowsableState.Never)] 
		void ResetTextMargins()
		{
			this.textMargins.Top = 3;
			this.textMargins.Left = 3;
			this.textMargins.Right = 3;
			this.textMargins.Bottom = 3;
		}

		#endregion

		/// <summary>
		/// Property which exposes the control text margins
		/// </summary>
		/// <value>Margins</value>
		public Margins TextMargins
		{
			get{return this.textMargins;}
		}


		/// <summary>
		/// Normalises line breaks before splitting: first \r\n, then a lone \r. For example
		/// "a\r\nb\rc" gives ["a", "b", "c"]. Replacing \r first would turn \r\n into two breaks
		/// and add an empty line. Null clears the line cache and is still passed to base.Text.
		/// </summary>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// test for null!
				if (value != null)
				{
					value = value.Replace("\r\n", "\n");
					value = value.Replace("\r", "\n");
					string [] textLines = value.Split('\n');
					this.textLines = textLines;
				}
				else
				{
					textLines = new string[0];
				}
				base.Text = value;
				this.Invalidate();
			}
		}
		#endregion

		#region Border Property methods

		/// <summary>
		/// Summary for FlatBorderColor property
		/// </summary>
		public Color FlatBorderColor
		{
			get{return this.flatBorderColor;}
			set
			{
				this.flatBorderColor = value;
				this.Invalidate();
			}
		}

		#endregion

		#endregion

		#region ComponentModel methods
		/// <summary>
		/// Shared by both Margins objects, so editing either set of margins triggers a repaint.
		/// </summary>
		private void margins_PropertyChange(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		protected override void Dispose( bool disposing )
		{
			// dispose of the following:
			if (disposing )
			{
				// An Image assigned through the Image property is disposed together with the
				// panel.
				if (this.image != null)
				{
					this.image.Dispose();
				}
				if (components != null) 
				{
					components.Dispose();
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
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
