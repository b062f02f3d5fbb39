/*
 * Records one image slot: the live image, the reference last written to disk, and where its bytes
 * sit in the temp file. Position −1 with Length 0 means nothing has been written yet. LoadImage
 * disposes the current image first; with saved true, it marks the new image as matching its disk
 * copy.
 */
namespace Ralsanex.Fip.Images.Streaming
{
	internal class CmaxImageInfo
	{
		public CmaxImage Key { get; private set; }
		public DrawingImage Image { get; private set; }
		public DrawingImage ImageSaved { get; set; }
		public long Position { get; set; }
		public int Length { get; set; }

		public CmaxImageInfo(CmaxImage key, DrawingImage image)
		{
			Key = key;
			Image = image;
			Position = -1;
			Length = 0;
		}

		public void Unload()
		{
			if (Image != null)
			{
				Image.Dispose();
			}

			ImageSaved = Image = null;
		}

		public void LoadImage(DrawingImage image, bool saved)
		{
			Unload();
			Image = image;

			if (saved)
			{
				ImageSaved = Image;
			}
		}
	}
}
