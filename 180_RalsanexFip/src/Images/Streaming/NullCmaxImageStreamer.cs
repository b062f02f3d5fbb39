/*
 * Stores images in a plain dictionary, with no eviction or disk use, and disposes any previous
 * image when a handle is given a new one.
 */
using System.Collections.Generic;

namespace Ralsanex.Fip.Images.Streaming
{
	internal class NullCmaxImageStreamer:ICmaxImageStreamer
	{
		private readonly Dictionary<CmaxImage, DrawingImage> _images;

		public NullCmaxImageStreamer()
		{
			_images = new Dictionary<CmaxImage, DrawingImage>();
		}

		public void SetImage(CmaxImage key, DrawingImage value)
		{
			DrawingImage image;
			if (_images.TryGetValue(key, out image) && image != null)
			{
				image.Dispose();
			}

			_images[key] = value;
		}

		/// <summary>
		/// The key is present because every CmaxImage constructor calls SetImage. A null entry is
		/// rebuilt from the handle's function and cached.
		/// </summary>
		public DrawingImage GetImage(CmaxImage key)
		{
			if (_images[key] == null)
			{
				_images[key] = key.CreateDynamicImage();
			}

			return _images[key];
		}
	}
}
