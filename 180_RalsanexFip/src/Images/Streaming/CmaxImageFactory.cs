/*
 * Builds CmaxImage handles and picks where each stores its image: a shared streamer that spills
 * images to a temp file, or a private in-memory store. The static options and shared streamer are
 * read at creation, so changing them affects only handles created afterwards.
 */
using Ralsanex.Fip.Serialization;
using System;

namespace Ralsanex.Fip.Images.Streaming
{
	public static class CmaxImageFactory
	{
		private static CmaxImageStreamer _imageStreamer = new CmaxImageStreamer();
		private static CmaxImageFactoryOptions _imageFactoryOptions = new CmaxImageFactoryOptions();

		/// <summary>
		/// Handles created earlier keep the streamer they were given.
		/// </summary>
		public static void Reset()
		{
			_imageStreamer = new CmaxImageStreamer();
		}

		public static void Dispose()
		{
			_imageStreamer.Dispose();
		}

		internal static CmaxImage CreateImage(DrawingImage image, FileReadInfo fileReadInfo = null)
		{
			return new CmaxImage(GetCmaxImageStreamer(fileReadInfo), image);
		}

		internal static CmaxImage CreateImage(Func<DrawingImage> dynamicImage, FileReadInfo fileReadInfo = null)
		{
			return new CmaxImage(GetCmaxImageStreamer(fileReadInfo), dynamicImage);
		}

		private static ICmaxImageStreamer GetCmaxImageStreamer(FileReadInfo fileReadInfo)
		{
			if (!_imageFactoryOptions.UseImageStreamer)
			{
				return new NullCmaxImageStreamer();
			}

			// A non-default FileReadType opts the image out of the shared streamer and gives it a
			// private store.
			if (fileReadInfo != null && fileReadInfo.FileReadType != default(FileReadType))
			{
				return new NullCmaxImageStreamer();
			}

			return _imageStreamer;
		}

		public static CmaxImageFactoryOptions ImageFactoryOptions
		{
			get { return _imageFactoryOptions; }
			set { _imageFactoryOptions = value; }
		}
	}

	public class CmaxImageFactoryOptions
	{
		public CmaxImageFactoryOptions()
		{
			UseImageStreamer = true;
		}

		public bool UseImageStreamer { get; set; }
	}
}
