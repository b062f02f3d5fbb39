/*
 * Draws onto a GDI+ bitmap in two ways: direct pixel writes through a raw pointer, and Graphics
 * calls for text, images and a watermark. Pixel writes need the bitmap locked first. The start and
 * end pixel-drawing hooks lock the bits as 32-bit pixels and release them, while the
 * Graphics-based calls work on the unlocked bitmap. Results leave as PNG-encoded DrawingImage
 * snapshots. Static helpers convert between 24-bit bitmaps and single-channel GrayScaleBuffer
 * arrays, row padding included, and DrawingImage uses them to build its grayscale form.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Ralsanex.Fip.Images
{
	public class DrawingContext : DrawingContextBase
	{
		#region Fields
		/// <summary>
		/// Bytes per pixel in the locked buffer. This matches the 32bpp format passed to LockBits,
		/// not the bitmap's stored format.
		/// </summary>
		private int _pixSize;
		/// <summary>
		/// Bytes per row of the locked buffer, width × 4; a 100-px-wide image gives 400. A 32bpp
		/// row is already a multiple of 4 bytes, so this equals the stride with no padding.
		/// </summary>
		private int _lineSize;

		private BitmapData _bitmapData;
		/// <summary>
		/// Start of the locked pixel buffer, set only between StartPixelDrawingInternal and
		/// EndPixelDrawingInternal.
		/// </summary>
		private unsafe byte *_pBase;
		private readonly Bitmap _workingBitmap;
		private Bitmap _watermarkBitmap;
		private Rectangle _bounds;
		#endregion Fields

		#region Constructors
		public DrawingContext(Size size, bool reused) : base(size)
		{
			_workingBitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);

			UnsafeInitialize();
		}

		/// <summary>
		/// GetInternalImage decodes a fresh Bitmap, so drawing here does not alter the original
		/// DrawingImage's bytes until a snapshot is taken.
		/// </summary>
		public DrawingContext(DrawingImage original) : base(original.Size)
		{
			_workingBitmap = (Bitmap)original.GetInternalImage();
			UnsafeInitialize();
		}
		#endregion Constructors

		private void UnsafeInitialize()
		{
			_pixSize = 4;
			_bounds = new Rectangle(0, 0, _workingBitmap.Size.Width, _workingBitmap.Size.Height);
			_lineSize = _bounds.Width * _pixSize;
		}

		protected override unsafe void StartPixelDrawingInternal()
		{
			// Locking as Format32bppRgb gives a 4-byte-per-pixel view whatever the stored format.
			// GDI+ converts the buffer back into the bitmap's own format at UnlockBits.
			_bitmapData = _workingBitmap.LockBits(_bounds, ImageLockMode.ReadWrite, PixelFormat.Format32bppRgb);
			_pBase = (byte*)_bitmapData.Scan0.ToPointer();
		}
		
		protected override unsafe void EndPixelDrawingInternal()
		{
			_workingBitmap.UnlockBits(_bitmapData);
			_bitmapData = null;
			_pBase = null;
		}

		/// <summary>
		/// Writes the colour as one 32-bit int. On a little-endian machine, ToArgb's 0xAARRGGBB
		/// lands in memory as B, G, R, A, which is the byte order of a 32bpp GDI+ pixel. The point
		/// must lie inside the bitmap and the bits must be locked, because the address comes
		/// straight from _pBase. For example, (3, 2) on a 100-px-wide image is offset 2 × 400 + 3 ×
		/// 4 = 812.
		/// </summary>
		public override unsafe void DrawPixel(Point point, Color col)
		{
			var vi = (int *)(_pBase + point.Y * _lineSize + point.X * _pixSize);
			*vi = col.ToArgb();
		}

		public override void DrawPixel(PointF point, Color col)
		{
			// Fractions are truncated toward zero, so (2.9, 1.5) writes pixel (2, 1).
			DrawPixel(new Point((int)point.X, (int)point.Y), col);
		}

		/// <summary>
		/// Reads the shared watermark once and keeps that bitmap for later calls. Pixels equal to
		/// Color.Transparent are keyed out, so only the mark itself is drawn, at the position
		/// WatermarkHelper picks for this image size.
		/// </summary>
		public override void ApplyWatermark()
		{
			if (_watermarkBitmap == null)
			{
				_watermarkBitmap = (Bitmap)WatermarkHelper.Watermark.GetInternalImage();
			}

			var watermarkPosition = WatermarkHelper.GetWatermarkPosition(Size, WatermarkHelper.Watermark.Size);
			var destRect = new Rectangle(watermarkPosition.X, watermarkPosition.Y, 
				_watermarkBitmap.Width, _watermarkBitmap.Height);

			using (var attributes = new ImageAttributes())
			using (var g = Graphics.FromImage(_workingBitmap))
			{
				attributes.SetColorKey(Color.Transparent, Color.Transparent);
				g.DrawImage(_watermarkBitmap, destRect, 0, 0, 
					_watermarkBitmap.Width, _watermarkBitmap.Height, GraphicsUnit.Pixel, attributes);
			}
		}

		/// <summary>
		/// Copies the area the watermark will cover before drawing it, so the caller gets that
		/// corner without the mark. Swapping the two calls would hand back watermarked pixels.
		/// </summary>
		public override void ApplyWatermark(out DrawingImage watermarkCorner)
		{
			var watermarkSize = WatermarkHelper.Watermark.Size;
			var watermarkPosition = WatermarkHelper.GetWatermarkPosition(Size, watermarkSize);
			var rect = new Rectangle(watermarkPosition.X, watermarkPosition.Y, watermarkSize.Width, watermarkSize.Height);
			watermarkCorner = ExtractImage(rect);
			ApplyWatermark();
		}

		protected override void DrawTextInternal(string text, int size, Color color, Point position)
		{
			DrawText(text, size, color, position, "Arial");
		}

		/// <summary>
		/// The Font constructor used here reads size as an em size in points.
		/// </summary>
		protected override void DrawTextInternal(string text, int size, Color color, Point position, string fontName)
		{
			using (Graphics g = Graphics.FromImage(_workingBitmap))
			{
				using (Font font = new Font(fontName, size, FontStyle.Regular))
				{
					using (SolidBrush sb = new SolidBrush(color))
					{
						g.DrawString(text, font, sb, position.X, position.Y);
					}
				}
			}
		}

		protected override void DrawImageInternal(DrawingImage image, Point position)
		{
			DrawImageInternal(image, position, true);
		}

		protected override void DrawImageInternal(DrawingImage image, Point position, bool transparency)
		{
			// GetInternalImage decodes a new Bitmap on each call, so disposing it here leaves the
			// DrawingImage intact.
			using (var img = image.GetInternalImage())
			{
				using (var gr = Graphics.FromImage(_workingBitmap))
				{
					// The source is drawn 1:1 at its own Width and Height. With transparency on,
					// pixels equal to Color.Transparent are skipped; otherwise they are painted.
					var outline = new Rectangle(position.X, position.Y, image.Width, image.Height);

					if (transparency)
					{
						using (var ia = new ImageAttributes())
						{
							ia.SetColorKey(Color.Transparent, Color.Transparent);
							gr.DrawImage(img, outline, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
						}
					}
					else
					{
						gr.DrawImage(img, outline, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
					}
				}
			}
		}

		/// <summary>
		/// Copies the rectangle's pixels to the origin of a new 24-bit bitmap of the same size and
		/// returns that bitmap PNG-encoded.
		/// </summary>
		protected override DrawingImage ExtractImageInternal(Rectangle rectangle)
		{
			var bmp = new Bitmap(rectangle.Width, rectangle.Height, PixelFormat.Format24bppRgb);

			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.DrawImage(_workingBitmap, 0, 0, rectangle, GraphicsUnit.Pixel);
			}

			return DrawingImage.Create(bmp);
		}

		/// <summary>
		/// Snapshots the current working bitmap as PNG, so later drawing does not change the
		/// returned image.
		/// </summary>
		protected override DrawingImage GetWorkingImage()
		{
			return (DrawingImage.Create(_workingBitmap));
		}

		/// <summary>
		/// Locks as 24bpp so each pixel is three bytes whatever the stored format, and unlocks even
		/// if the copy throws. The result is row-major, with width × height bytes.
		/// </summary>
		public static GrayScaleBuffer ExtractGrayScale(Bitmap bmp)
		{
			byte[] buffer = null;
			int width = bmp.Width;
			int height = bmp.Height;
			int length = width * height;

			PixelFormat pixelFormat = PixelFormat.Format24bppRgb;

			BitmapData bitmapData = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, pixelFormat);

			try
			{
				buffer = ExtractGrayScale(bitmapData, length);
			}
			finally
			{
				bmp.UnlockBits(bitmapData);
			}
			
			return buffer == null ? null : new GrayScaleBuffer(buffer, width, height);
		}

		private static unsafe byte[] ExtractGrayScale(BitmapData bitmapData, int length)
		{
			var stride = bitmapData.Stride;
			var width = bitmapData.Width;
			// Bytes per pixel are worked out from the locked pixel format; e.g. 24bpp gives 3.
			var pixSize = Image.GetPixelFormatSize(bitmapData.PixelFormat) / 8;
			var buffer = new byte[length];
			var currentLineBytes = (byte*)bitmapData.Scan0.ToPointer();
			// Byte 1 of each B, G, R triple is green, so the grey value is the green channel;
			// bytes (10, 200, 30) give 200.
			currentLineBytes += 1; // BGR

			for (var i = 0; i < length; i++)
			{
				buffer[i] = *currentLineBytes;
				// The pointer moves on by pixSize and skips the row padding at the end of each row.
				currentLineBytes += pixSize;
				// Example: a 5-px-wide row at 3 bytes per pixel is 15 bytes with a stride of 16,
				// so after every fifth pixel one padding byte is skipped.
				if ((i + 1) % width == 0)
					currentLineBytes += stride - width * pixSize;
			}

			return buffer;
		}

		/// <summary>
		/// Builds a 24-bit bitmap whose B, G and R bytes all equal the buffer value, so each pixel
		/// shows grey. The caller owns the returned bitmap.
		/// </summary>
		public static unsafe Bitmap CreateBitmapFromGrayScale(GrayScaleBuffer grayScaleBuffer)
		{
			var height = grayScaleBuffer.Height;
			var width = grayScaleBuffer.Width;
			const PixelFormat pixelFormat = PixelFormat.Format24bppRgb;

			var bmp = new Bitmap(width, height, pixelFormat);
			var rectangle = new Rectangle(0, 0, width, height);

			var bitmapData = bmp.LockBits(rectangle, ImageLockMode.WriteOnly, pixelFormat);

			var stride = bitmapData.Stride;
			var pixSize = stride / bitmapData.Width;
			var currentLineBytes = (byte*)bitmapData.Scan0;

			var buffer = grayScaleBuffer.Buffer;
			var length = height * width;

			try
			{
				for (var i = 0; i < length; i++)
				{
					var value = buffer[i];
					*(currentLineBytes++) = value;
					*(currentLineBytes++) = value;
					*(currentLineBytes++) = value;
					// Skips row padding the same way as the extractor: stride minus width × 3
					// bytes.
					if ((i + 1) % width == 0)
						currentLineBytes += stride - width * 3;
				}
			}
			finally
			{
				bmp.UnlockBits(bitmapData);
			}

			return bmp;
		}

		/// <summary>
		/// Decodes the image's encoded bytes into a temporary bitmap, which is disposed once the
		/// grayscale copy is made.
		/// </summary>
		public override GrayScaleBuffer ExtractGrayScale(DrawingImageBase image)
		{
			using (var stream = new MemoryStream(image.ImageBytes))
			using (var bmp = new Bitmap(stream))
			{
				return ExtractGrayScale(bmp);
			}
		}
	}
}
