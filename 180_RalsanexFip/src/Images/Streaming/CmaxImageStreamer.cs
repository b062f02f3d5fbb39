/*
 * Combines the 30-slot memory ring with the temp-file store. Setting or reading an image places
 * its record in the ring, and whatever the ring evicts is saved to disk and its memory released. A
 * read that misses the ring reloads from disk and rebuilds dynamic images if needed. All work runs
 * under a lock on the ring.
 */
using System;

namespace Ralsanex.Fip.Images.Streaming
{
	internal class CmaxImageStreamer : ICmaxImageStreamer, IDisposable
	{
		private CmaxImageBuffer _inMemoryBuffer;
		private CmaxImageStream _imageStream;

		public CmaxImageStreamer()
		{
			_inMemoryBuffer = new CmaxImageBuffer();
			_imageStream = new CmaxImageStream();
		}

		public void SetImage(CmaxImage key, DrawingImage value)
		{
			if (_inMemoryBuffer == null)
			{
				return;
			}

			lock (_inMemoryBuffer)
			{
				var imageInfoToUnload = _inMemoryBuffer.SetImage(key, value);

				_imageStream.UnloadInfo(imageInfoToUnload);
			}
		}

		public DrawingImage GetImage(CmaxImage key)
		{
			if (_inMemoryBuffer == null)
			{
				return null;
			}

			lock (_inMemoryBuffer)
			{
				bool inBuffer;
				var image = _inMemoryBuffer.GetImage(key, out inBuffer);

				if (!inBuffer)
				{
					var info = _imageStream.LoadInfo(key);

					if (info == null)
					{
						return null;
					}

					if (info.Image == null)
					{
						_inMemoryBuffer.TryCreateDynamicImage(info);
					}

					var imageInfoToUnload = _inMemoryBuffer.SetImage(info);
					_imageStream.UnloadInfo(imageInfoToUnload);
					image = info.Image;
				}

				return image;
			}
		}

		/// <summary>
		/// After disposal both stores are null, so SetImage does nothing and GetImage returns null.
		/// </summary>
		public void Dispose()
		{
			if (_inMemoryBuffer != null)
			{
				_inMemoryBuffer.Flush();
				_inMemoryBuffer = null;
			}

			if (_imageStream != null)
			{
				_imageStream.Dispose();
				_imageStream = null;
			}
		}
	}
}
