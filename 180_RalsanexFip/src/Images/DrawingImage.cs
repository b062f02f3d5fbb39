/*
 * Holds an image as encoded bytes (PNG when built from a GDI+ Image), an optional GrayScaleBuffer
 * and a Size, and turns them back into GDI+ bitmaps on demand. Factory methods fill these through
 * the private constructor and object initializers; the grayscale ones call DrawingContext's static
 * converters. GetInternalImage and GetStreamInternal prefer the encoded bytes and fall back to
 * rendering the grayscale buffer. Scaling and 16-bit conversion decode, redraw and re-encode into
 * new instances.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Ralsanex.Fip.Images
{
	public class DrawingImage : DrawingImageBase
	{
		private static int _disposeCount;

		#region Constructors

		private DrawingImage()
		{
		}

		public DrawingImage(byte[] bytes) : base(bytes)
		{
		}

		/// <summary>
		/// Only the first lenght bytes of the array are used as image data.
		/// </summary>
		public DrawingImage(byte[] bytes, int lenght) : this(new MemoryStream(bytes, 0, lenght))
		{
		}

		public DrawingImage(MemoryStream stream) : base(stream)
		{
		}

		public DrawingImage(Stream stream) : this(CopyStream(stream))
		{
		}

		public DrawingImage(DrawingImageBase image) : this(new MemoryStream(image.GetBytes()))
		{
		}
		#endregion Constructors

		public static DrawingImage Create(Image image)
		{
			using (var stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				return new DrawingImage()
				{
					Size = image.Size,
					ImageBytes = stream.ToArray()
				};
			}
		}

		public void Update(Image image)
		{
			using (var stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Png);
				ImageBytes = stream.ToArray();
				Size = image.Size;
			}
		}

		public static DrawingImage Create(byte[] imageBytes, Size size)
		{
			return new DrawingImage(imageBytes) { Size = size };
		}

		/// <summary>
		/// When saveImageBytes is false, the instance keeps only the grayscale buffer, and encoded
		/// bytes are produced from it later. The cast requires image to be a Bitmap.
		/// </summary>
		public static DrawingImage CreateWithGrayScale(Image image, bool saveImageBytes)
		{
			byte[] imageBytes = null;

			if (saveImageBytes)
			{
				using (var stream = new MemoryStream())
				{
					image.Save(stream, ImageFormat.Png);
					imageBytes = stream.ToArray();
				}
			}

			return new DrawingImage()
			{
				ImageBytes = imageBytes,
				Size = image.Size,
				GrayScaleBuffer = DrawingContext.ExtractGrayScale((Bitmap)image)
			};
		}

		/// <summary>
		/// memStream.ToArray copies only the offset-to-offset+length slice, so ImageBytes holds
		/// just the image data.
		/// </summary>
		public static DrawingImage CreateWithGrayScale(byte[] imageBytes, int offset, int length)
		{
			using (var memStream = new MemoryStream(imageBytes, offset, length))
			using (var bmp = new Bitmap(memStream))
			{
				return new DrawingImage()
				{
					Size = bmp.Size,
					ImageBytes = memStream.ToArray(),
					GrayScaleBuffer = DrawingContext.ExtractGrayScale(bmp)
				};
			}
		}

		public static DrawingImage CreateWithGrayScale(GrayScaleBuffer grayScaleBuffer, bool generateImageBytes)
		{
			byte[] imageBytes = null;

			if (generateImageBytes)
			{
				using (Bitmap bmp = DrawingContext.CreateBitmapFromGrayScale(grayScaleBuffer))
				{
					using (var memoryStream = new MemoryStream())
					{
						bmp.Save(memoryStream, ImageFormat.Png);
						imageBytes = memoryStream.ToArray();
					}
				}
			}

			return new DrawingImage()
			{
				Size = grayScaleBuffer.Size,
				GrayScaleBuffer = grayScaleBuffer,
				ImageBytes = imageBytes
			};
		}

		/// <summary>
		/// Returns a new object on every call, which the caller must dispose. Encoded bytes win
		/// over the grayscale buffer, and null comes back when neither is set.
		/// </summary>
		public Image GetInternalImage()
		{
			Image image;

			if (ImageBytes != null)
			{
				using (var stream = new MemoryStream(ImageBytes))
				{
					image = new Bitmap(stream);
				}
			}
			else if (GrayScaleBuffer != null)
			{
				return DrawingContext.CreateBitmapFromGrayScale(GrayScaleBuffer);
			}
			else
			{
				return null;
			}
			return image;
		}

		/// <summary>
		/// For a grayscale-only image, this encodes PNG once and stores it in ImageBytes, so later
		/// calls take the last path. The returned stream is rewound to 0 so it can be read at once.
		/// </summary>
		protected override MemoryStream GetStreamInternal()
		{
			MemoryStream stream = null;

			if (ImageBytes == null && GrayScaleBuffer != null)
			{
				using (Bitmap bmp = DrawingContext.CreateBitmapFromGrayScale(GrayScaleBuffer))
				{
					stream = new MemoryStream();
					bmp.Save(stream, ImageFormat.Png);
					ImageBytes = stream.ToArray();
					stream.Position = 0;
					return stream;
				}
			}
			return ImageBytes == null ? null : new MemoryStream(ImageBytes);
		}

		#region Finalizer

		~DrawingImage()
		{
			_disposeCount++;
			Dispose(false);
		}
		#endregion Finalizer
		#region DrawingImageBase Implementations

		/// <summary>
		/// Fills the whole new bitmap with the background colour, then draws originalRect of the
		/// source into scaledRect, so uncovered space stays background. For example, newSize
		/// 100×100 with scaledRect (0, 25, 100, 50) leaves 25-px bands above and below.
		/// </summary>
		protected override DrawingImage ScaleInternal(Size newSize, Rectangle originalRect, Rectangle scaledRect, Color backgroundColor)
		{
			using (var originalImage = GetInternalImage())
			using (var newImage = new Bitmap(newSize.Width, newSize.Height, PixelFormat.Format24bppRgb))
			using (var gr = Graphics.FromImage(newImage))
			using (var brush = new SolidBrush(backgroundColor))
			{
				gr.FillRectangle(brush, 0, 0, newSize.Width, newSize.Height);
				gr.DrawImage(originalImage, scaledRect,
						originalRect, GraphicsUnit.Pixel);

				return Create(newImage);
			}
		}

		/// <summary>
		/// Converts the img argument, not this instance, and returns the 16-bit copy re-encoded
		/// through Create.
		/// </summary>
		public override DrawingImage ConvertTo16Bits(DrawingImage img)
		{
			// Copied pixel for pixel by Clone: Mono's GDI+ cannot draw on a 16-bit bitmap (Graphics.FromImage fails).
			using (var internalImage = img.GetInternalImage())
			using (var originalImage = new Bitmap(internalImage))
			using (var newImage = originalImage.Clone(new Rectangle(0, 0, img.Width, img.Height), PixelFormat.Format16bppRgb555))
			{
				return Create(newImage);
			}
		}

		/// <summary>
		/// Learns the size by decoding the encoded stream, which serves instances built from bytes
		/// without a size.
		/// </summary>
		public override void ComputeSize()
		{
			using (var image = new Bitmap(GetStream()))
			{
				Size = image.Size;
			}
		}
		#endregion DrawingImage Implementations
	}
}
