using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Ralsanex.Kernos.Windows.Forms
{
	/// <summary>
	/// Summary description for PictureBox.
	/// </summary>
	public class PictureBox : System.Windows.Forms.PictureBox
	{
		#region Private Fields

		/// <summary>
		/// The default is TopLeft. ShouldSerializeTransparentPixel and ResetTransparentPixel let
		/// the designer omit the default and offer Reset.
		/// </summary>
		private PixelSelection transparentPixel = PixelSelection.TopLeft;
		private System.Drawing.Icon icon = null;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Windows.Forms.PictureBox class.
		/// </summary>
		public PictureBox() : base()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the icon in this picture box.
		/// </summary>
		public Icon Icon
		{
			get { return icon; }
			set
			{
				icon = value;

				// Force a repaint
				this.Invalidate();
			}
		}

		/// <summary>
		/// The designer finds this method by its name through reflection, so it works although it
		/// is private.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Never)]
		private bool ShouldSerializeTransparentPixel()
		{
			return this.transparentPixel!=PixelSelection.TopLeft;
		}

		[EditorBrowsable (EditorBrowsableState.Never)]
		private void ResetTransparentPixel()
		{
			this.transparentPixel = PixelSelection.TopLeft;
		}
		
		/// <summary>
		/// Gets or sets the pixel that should be considered transparent in this picture-box.
		/// Valid values are the top-left and bottom-left of the image.
		/// </summary>
		public PixelSelection TransparentPixel
		{
			get { return this.transparentPixel; }
			set
			{
				this.transparentPixel = value;

				// Force a repaint
				this.Invalidate();
			}
		}

		#endregion
		#region Overridden Methods
		#region OnPaintBackground

		/// <summary>
		/// Fills the client area with the parent's back colour instead of this control's own, so a
		/// Parent must be set before painting.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Paint the background using the parents so that mouse events to l3 don't do weird things.
			using(SolidBrush brush = new SolidBrush(this.Parent.BackColor))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
		}

		#endregion
		#region OnPaint
		
		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.Image != null)
			{
				ImageAttributes imageAttrs = new ImageAttributes();

				// The key colour is sampled from the current image on every paint, so changing the
				// image changes the transparent colour.
				Color key = this.TransparentColorKey();

				// An all-zero colour turns keying off. Color.Empty, returned for an unlisted
				// selection, also lands here, as does a transparent-black corner pixel.
				if (key.A == 0 && key.R == 0 && key.G == 0 && key.B == 0)
				{
					imageAttrs.ClearColorKey();
				}
				else
				{
					imageAttrs.SetColorKey(key, key);
				}

				Rectangle destlocation;
				// Normal draws at native size from the origin. CenterImage centres the image,
				// giving negative offsets when the image is larger than the control. Every other
				// mode fills the client rectangle.
				switch (this.SizeMode)
				{
					case PictureBoxSizeMode.Normal :
						destlocation = new Rectangle (0, 0, this.Image.Width, this.Image.Height);
						break;
					case PictureBoxSizeMode.CenterImage :
						destlocation = new Rectangle (this.Width / 2 - this.Image.Width / 2, 
							this.Height / 2 - this.Image.Height / 2, this.Image.Width, this.Image.Height);
						break;
					default :
						destlocation = this.ClientRectangle;
						break;
				}

				if(this.DesignMode)
				{
					// NotImplmentedExceptions get thrown when trying to use ImageAttributes in design mode
					// (for whatever ungodly reason) if there's a transparent color that isn't in the image.
					// The build-in picture boxes are pretty goofy in this respect.
					try
					{
						e.Graphics.DrawImage (this.Image, destlocation, 0, 0, 
							this.Image.Width, this.Image.Height, GraphicsUnit.Pixel, imageAttrs);
					}
					catch
					{
						imageAttrs.ClearColorKey();

						e.Graphics.DrawImage (this.Image, destlocation, 0, 0, 
							this.Image.Width, this.Image.Height, GraphicsUnit.Pixel, imageAttrs);
					}
				}
				else if(this.Enabled)
				{
					e.Graphics.DrawImage (this.Image, destlocation, 0, 0, 
						this.Image.Width, this.Image.Height, GraphicsUnit.Pixel, imageAttrs);
				}
				else
				{
					using (Bitmap scaled = new Bitmap (this.Image, destlocation.Size))
					{
						ControlPaint.DrawImageDisabled (e.Graphics, scaled, destlocation.X, destlocation.Y, this.BackColor);
					}
				}

				imageAttrs.Dispose();
			}
			else if (icon != null)
			{
				// An icon is drawn only when no Image is set. Stretch and Zoom still draw it at
				// native size at the origin.
				switch (this.SizeMode)
				{
					case PictureBoxSizeMode.CenterImage :
					{
						e.Graphics.DrawIcon(icon, this.Width / 2 - icon.Width / 2, this.Height / 2 - icon.Height / 2);
						break;
					}
					default : // Cope with stretch and normal		
					{
						e.Graphics.DrawIcon(icon, 0, 0);

						break;
					}
				}
			}
		}
		
		#endregion

		#region TransparentColorKey

		/// <summary>
		/// Copies the whole image into a new bitmap on each call, so the cost grows with image
		/// size. BottomLeft reads the last row, Height - 1.
		/// </summary>
		private System.Drawing.Color TransparentColorKey()
		{
			using (Bitmap bmp = new Bitmap (this.Image))
			{
				switch (this.transparentPixel)
				{
					case PixelSelection.TopLeft :
						return bmp.GetPixel(0, 0);
					case PixelSelection.BottomLeft :
						return bmp.GetPixel(0, this.Image.Height - 1);
					default :
						return Color.Empty;
				}
			}
		}

		#endregion
		
		#region OnResize

		protected override void OnResize(EventArgs e)
		{
			// Force a repaint
			this.Invalidate();

			base.OnResize (e);
		}
		#endregion
		#endregion

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			
			base.Dispose( disposing );
		}

		#endregion
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
