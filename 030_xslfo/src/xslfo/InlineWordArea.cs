/*
 * An inline area that can carry a loaded image, with display and intrinsic sizes and an optional
 * clip rectangle. Scale factors are display size divided by intrinsic size. Positioning an
 * image-bearing area adds the inline start indent to x and subtracts the height from y. The size
 * setters return the instance for chaining.
 */
using System;
using xslfo.utils;

namespace xslfo {
sealed partial class InlineWordArea:PositionedArea2, System.ICloneable, IPrioritized, IWriterProvider
{
	private xslfo.utils.ClipRect clip;
	private int width, height, intrinsicWidth, intrinsicHeight;
	private LoadedImage image = null;
	/// <summary>
	/// Copies pageBase from the image area; getPriority returns it later.
	/// </summary>
	public InlineWordArea(PdfWriter rc, InlineImageArea word):base(rc)
	{
		orientation = 0;
		pageBase = word.pageBase;
	}
	public InlineWordArea(PdfWriter rc):base(rc)
	{
		orientation = 0;
	}
	public void SetImageSource(LoadedImage text)
	{
		image = text;
	}
	public LoadedImage GetObjectId()
	{
		return image;
	}
	public int GetWidthAdjustment()
	{
		return width;
	}
	public int GetHeightAdjustment()
	{
		return height;
	}
	public void setContainer(Orientation altStyle)
	{
		orientation = altStyle;
	}
	public Orientation GetWriterKind()
	{
		return orientation;
	}
	override public void positionObjectsOnPage(Page page)
	{
		if (image != null)
		{
			// The adjusted values are written back, so each further call moves the area again.
			int savedLeft = xPosition + layoutTraits.inlineStart;
			int savedTop = yPosition;
			savedTop = savedTop - height;
			xPosition = savedLeft;
			yPosition = savedTop;
		}
	}
	public PositionedArea2 CloneWord()
	{
		return (InlineWordArea) this.Clone();
	}
	public override System.Object Clone()
	{
		return base.Clone();
	}
	/// <summary>
	/// Without an image anything fits. With one, it fits only when blockSize is at most the given
	/// amount, so 12000 against 10000 returns false.
	/// </summary>
	public override bool willAnyContentFitInWithoutForcingImpl(int mps)
	{
		if (image == null)
		{
			return true;
		}
		if (blockSize <= mps)
		{
			return true;
		}
		return false;
	}
	public InlineWordArea SetWidth(int w)
	{
		width = w;
		return this;
	}
	public InlineWordArea SetHeight(int h)
	{
		height = h;
		return this;
	}
	public InlineWordArea SetIntrinsicWidth(int newWidth)
	{
		intrinsicWidth = newWidth;
		return this;
	}
	public InlineWordArea SetIntrinsicHeight(int newHeight)
	{
		intrinsicHeight = newHeight;
		return this;
	}
	public xslfo.utils.ClipRect GetClipRect()
	{
		return clip;
	}
	public void SetClipRect(xslfo.utils.ClipRect _clip)
	{
		// Replacing an existing clip logs a severe message naming both rectangles, but the new
		// clip is still stored.
		if (clip != null)
		{
			torbera.logging.Logger.getLogger().severe("our existing clip:" + clip + "\nthe new (dirt) clip:" + _clip);
		}
		clip = _clip;
	}
	public int getPriority()
	{
		return pageBase;
	}
	public float GetScaleX()
	{
		// A zero intrinsic size yields a scale of 1 instead of a division by zero. Otherwise, a
		// width of 200 over an intrinsic width of 100 gives 2.
		if (intrinsicWidth == 0)
		{
			return 1;
		}
		return (float) width / (float) intrinsicWidth;
	}
	public float GetScaleY()
	{
		if (intrinsicHeight == 0)
		{
			return 1;
		}
		return (float) height / (float) intrinsicHeight;
	}
	public IObjectWriter getWriter()
	{
		return new  BlockAreaWriter();
	}
}
}
