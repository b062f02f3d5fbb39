/// <summary>
/// Places an image XObject. writeAsPDF fills a zero width or height from the image's size in units,
/// then draws the image by name at the stored position, rotation and clip.
/// </summary>
internal class ImageXObjectPlacement : ImagePlacement, IImageObjectProvider
{
	private ImageXObject image;

	public ImageXObjectPlacement(ImageXObject image)
	{
		this.image = image;
	}

	public ImageXObject getImageXObject()
	{
		return image;
	}

	public PdfName GetImageStreamObject()
	{
		if (image != null)
		{
			return image.GetImageName();
		}
		return null;
	}

	public override void writeAsPDF(PdfWriter rc, PdfContentWriter pts)
	{
		if (height == 0)
		{
			height = image.GetHeightInUnits();
		}
		if (width == 0)
		{
			width = image.GetWidthInUnits();
		}
		pts.DrawXObject(rc, image.GetImageName(), positionX, positionY, width, height, rotation, clipRect);
	}
}
