/*
 * The base for placed images. It holds the position, size, rotation, clip rectangle and owning
 * formatting object, which callers set before writeAsPDF draws the image. Subclasses treat a width
 * or height of 0 as a request for the image's own size.
 */
using xslfo.utils;

internal abstract partial class ImagePlacement : IPdfStreamWritable, IPrioritized
{
	protected ClipRect clipRect;

	protected int positionX;

	protected int positionY;

	protected int width;

	protected int height;

	protected FormattingObject owner;

	public abstract void writeAsPDF(PdfWriter rc, PdfContentWriter pts);

	public void SetOwner(FormattingObject value)
	{
		owner = value;
	}

	/// <summary>
	/// The priority comes from the owner when the owner is IPrioritized; otherwise, and when there
	/// is no owner, it is -1.
	/// </summary>
	public int getPriority()
	{
		if (owner == null)
		{
			return -1;
		}
		if (owner is IPrioritized)
		{
			return ((IPrioritized)owner).getPriority();
		}
		return -1;
	}

	public void SetPositionX(int value)
	{
		positionX = value;
	}

	public void SetPositionY(int value)
	{
		positionY = value;
	}

	public void SetSize(int newWidth, int newHeight)
	{
		width = newWidth;
		height = newHeight;
	}

	public void SetRotation(Orientation value)
	{
		rotation = value;
	}

	public void SetClipRect(ClipRect value)
	{
		clipRect = value;
	}

	protected ImagePlacement()
	{
		rotation = 0;
	}
}
