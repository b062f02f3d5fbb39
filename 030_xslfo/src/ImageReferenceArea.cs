/// <summary>
/// A placeholder node for an inline image. It holds the loaded image, reports itself as a reference
/// area, and creates an InlineImageArea for the current page when text runs are made.
/// </summary>
internal class ImageReferenceArea : PlaceholderTextNode, ISizeMaker
{
	private LoadedImage image;

	public ImageReferenceArea(PdfWriter rc)
		: base(rc)
	{
	}

	public void SetImageSource(LoadedImage value)
	{
		image = value;
	}

	public override bool isReferenceArea()
	{
		return true;
	}

	public TextRun CreateText(float fontSize, PdfWriter rc)
	{
		return new InlineImageArea(rc, fontSize, image, rc.GetCurrentPage());
	}

	/// <summary>
	/// If no image is set, the mask is dropped and a warning is logged.
	/// </summary>
	public void SetMask(SoftMask mask)
	{
		if (image != null)
		{
			image.setAssociatedAlpha(mask);
		}
		else
		{
			torbera.logging.Logger.getLogger().warning("failed to set mask, image is null");
		}
	}
}
