/// <summary>
/// Places a form XObject and draws it by its image name through DrawXObject, using a horizontal and
/// vertical scale that default to 1.
/// </summary>
internal class FormXObjectPlacement : ImagePlacement, IImageFormProvider
{
	private PdfPageObject3 form;

	private float scaleX = 1f;

	private float scaleY = 1f;

	public FormXObjectPlacement(PdfPageObject3 image)
	{
		form = image;
	}

	public PdfPageObject3 getImageFormXObject()
	{
		return form;
	}

	public void SetScale(float horizontal, float vertical)
	{
		scaleX = horizontal;
		scaleY = vertical;
	}

	public PdfName GetFormStreamObject()
	{
		if (form != null)
		{
			return form.GetImageName();
		}
		return null;
	}

	/// <summary>
	/// A zero height or width is filled from the form's GetStreamIndex and GetRevision. DrawXObject
	/// then receives the scale factors times 1000, truncated, in the two arguments where
	/// ImageXObjectPlacement passes width and height; for example, 0.5 becomes 500.
	/// </summary>
	public override void writeAsPDF(PdfWriter rc, PdfContentWriter pts)
	{
		if (height == 0)
		{
			height = form.GetStreamIndex();
		}
		if (width == 0)
		{
			width = form.GetRevision();
		}
		pts.DrawXObject(rc, form.GetImageName(), positionX, positionY, (int)(scaleX * 1000f), (int)(scaleY * 1000f), rotation, clipRect);
	}
}
