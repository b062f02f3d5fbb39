/*
 * Keeps each image behind a CmaxImage handle. The handle holds no pixels; it asks its
 * ICmaxImageStreamer for them and passes itself as the key, so the streamer decides where the
 * image lives. A handle can also carry a function that rebuilds its image when the streamer has
 * none. The extension methods accept a null handle and create one through CmaxImageFactory when an
 * image is first set, so callers must keep the handle they return.
 */
using Ralsanex.Fip.Serialization;
using System;
using System.Drawing;

namespace Ralsanex.Fip.Images.Streaming
{
	internal class CmaxImage
	{
		private readonly ICmaxImageStreamer _imageStreamer;
		private readonly Func<DrawingImage> _dynamicImageFunc;

		public CmaxImage(ICmaxImageStreamer imageStreamer, DrawingImage image) : this(imageStreamer, image, null)
		{
		}

		public CmaxImage(ICmaxImageStreamer imageStreamer, Func<DrawingImage> dynamicImageFunc)
			: this(imageStreamer, null, dynamicImageFunc)
		{
		}

		/// <summary>
		/// Registers with the streamer at once, even with a null image, so the streamer knows this
		/// key before Image is first read.
		/// </summary>
		private CmaxImage(ICmaxImageStreamer imageStreamer, DrawingImage image, Func<DrawingImage> dynamicImageFunc)
		{
			_imageStreamer = imageStreamer;
			_dynamicImageFunc = dynamicImageFunc;
			_imageStreamer.SetImage(this, image);
		}

		/// <summary>
		/// CmaxImage overrides neither Equals nor GetHashCode, so streamer dictionaries key on this
		/// object's reference.
		/// </summary>
		public DrawingImage Image
		{
			get { return _imageStreamer.GetImage(this); }
			set { _imageStreamer.SetImage(this, value); }
		}

		/// <summary>
		/// Returns null when no rebuild function was given.
		/// </summary>
		public DrawingImage CreateDynamicImage()
		{
			if (_dynamicImageFunc == null)
			{
				return null;
			}

			return _dynamicImageFunc.Invoke();
		}
	}

	internal static class CmaxImageExtensions
	{
		/// <summary>
		/// With both a null handle and a null image, nothing is created and null is returned.
		/// </summary>
		public static CmaxImage SetImage(this CmaxImage cmaxImage, DrawingImage image, FileReadInfo fileReadInfo = null)
		{
			if (cmaxImage == null)
			{
				if (image == null)
				{
					return null;
				}

				return CmaxImageFactory.CreateImage(image, fileReadInfo);
			}

			cmaxImage.Image = image;
			return cmaxImage;
		}

		public static DrawingImage GetImage(this CmaxImage cmaxImage)
		{
			return cmaxImage == null ? null : cmaxImage.Image;
		}

		public static DrawingImage Copy(this CmaxImage cmaxImage)
		{
			if (cmaxImage == null)
			{
				return null;
			}

			var image = GetImage(cmaxImage);

			if (image == null)
			{
				return null;
			}

			return new DrawingImage(image);
		}

		/// <summary>
		/// Returns a GDI+ image decoded for this call, which the caller disposes.
		/// </summary>
		public static Image GetInternalImage(this CmaxImage cmaxImage)
		{
			if (cmaxImage == null || cmaxImage.Image == null)
			{
				return null;
			}

			return cmaxImage.Image.GetInternalImage();
		}

		/// <summary>
		/// A null image returns null even when a handle exists, and leaves that handle untouched.
		/// </summary>
		public static CmaxImage SetInternalImage(this CmaxImage cmaxImage, Image image, FileReadInfo fileReadInfo)
		{
			if (image == null)
			{
				return null;
			}

			var cmaxImageValue = DrawingImage.Create(image);

			if (cmaxImage == null)
			{
				return CmaxImageFactory.CreateImage(cmaxImageValue, fileReadInfo);
			}

			cmaxImage.SetImage(cmaxImageValue, fileReadInfo);
			return cmaxImage;
		}

		/// <summary>
		/// Decodes the stored image and re-encodes it, so the bytes are PNG whatever format was
		/// stored.
		/// </summary>
		public static byte[] GetInternalImageBytes(this CmaxImage cmaxImage)
		{
			if (cmaxImage == null || cmaxImage.Image == null)
			{
				return null;
			}

			var image = cmaxImage.Image.GetInternalImage();

			using (var ms = new System.IO.MemoryStream())
			{
				image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
				return ms.ToArray();
			}
		}
	}
}
