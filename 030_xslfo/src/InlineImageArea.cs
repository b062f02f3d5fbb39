/*
 * Lays out an inline image as a text run on a line. calculateWidth must run first: it gets the
 * intrinsic size from the loaded image, derives the scaled width and height from properties 99 and
 * 98, and sets the inline extent (startOffset), clamped to the ancestor block. The block-direction
 * methods, reduceWidthTo and CreateImageArea all work from those scaled values. CreateImageArea
 * passes them to the InlineWordArea used for drawing.
 */
using xslfo;
using xslfo.properties;

internal class InlineImageArea : TextRun, IWidthReducible, System.ICloneable, IWriterProvider
{
	private LoadedImage image;

	/// <summary>
	/// The scaled size after properties and clamping. It stays 0 until calculateWidth runs.
	/// </summary>
	private int scaledWidth;

	private int scaledHeight;

	/// <summary>
	/// The image's own size as reported after computeDimensions.
	/// </summary>
	private int intrinsicWidth;

	private int intrinsicHeight;

	public InlineImageArea(PdfWriter rc, float fontSize, LoadedImage image, Page page)
		: base(rc, fontSize, page)
	{
		this.image = image;
	}

	public override object Clone()
	{
		return base.Clone();
	}

	public override bool isWhiteSpace()
	{
		return false;
	}

	public override HeightSource getHeightSource()
	{
		return HeightSource.IMAGE;
	}

	public override bool isReferenceArea()
	{
		return true;
	}

	public LoadedImage GetImage()
	{
		return image;
	}

	/// <summary>
	/// With both properties auto, the intrinsic size is kept. With one auto, that side is scaled to
	/// keep the aspect ratio: intrinsic 200000 x 100000 with property 99 giving 100000 yields a
	/// height of 50000. With neither auto, both values are taken as given. A zero intrinsic size
	/// leaves the derived side at its previous value.
	/// </summary>
	public override void calculateWidth(PdfWriter rc, TextRun previousOnLine)
	{
		Property widthProperty = getProperty(99);
		Property heightProperty = getProperty(98);
		// Dimensions must be computed before getWidth() and getHeight() give the intrinsic size.
		image.computeDimensions(rc, this);
		intrinsicWidth = image.getWidth();
		intrinsicHeight = image.getHeight();
		if (widthProperty.isAuto() && heightProperty.isAuto())
		{
			scaledWidth = intrinsicWidth;
			scaledHeight = intrinsicHeight;
		}
		else if (heightProperty.isAuto())
		{
			scaledWidth = widthProperty.getMps(this, intrinsicWidth);
			if (intrinsicWidth != 0)
			{
				double widthRatio = (double)scaledWidth / (double)intrinsicWidth;
				scaledHeight = (int)((double)intrinsicHeight * widthRatio);
			}
		}
		else if (widthProperty.isAuto())
		{
			scaledHeight = heightProperty.getMps(this, intrinsicHeight);
			if (intrinsicHeight != 0)
			{
				double heightRatio = (double)scaledHeight / (double)intrinsicHeight;
				scaledWidth = (int)((double)intrinsicWidth * heightRatio);
			}
		}
		else
		{
			scaledWidth = widthProperty.getMps(this, intrinsicWidth);
			scaledHeight = heightProperty.getMps(this, intrinsicHeight);
		}
		// Property 101, or its 281 component when compound, sets the inline extent when it is not
		// auto. Otherwise the extent is the scaled width when the blocks are aligned, and the
		// scaled height when they are not.
		Property dimensionProperty = getProperty(101);
		if (dimensionProperty is CompoundProperty)
		{
			dimensionProperty = dimensionProperty.@get(281);
		}
		if (!dimensionProperty.isAuto())
		{
			startOffset = dimensionProperty.getMps(this);
		}
		else if (ReferenceOrientationHelper.AreBlocksAligned(this, getParent()))
		{
			startOffset = scaledWidth;
		}
		else
		{
			startOffset = scaledHeight;
		}
		FormattingObject span = ((FormattingObject)this).getAncestorBlock();
		// The total block extent is added, and the sum is clamped to the ancestor block's
		// startOffset. The height shrinks by the same factor: 300000 against a limit of 200000
		// gives about 0.667, so a height of 150000 becomes 100000. The width is set to the limit
		// itself.
		startOffset += getTotalBlockExtent();
		if (startOffset > span.startOffset)
		{
			int originalOffset = startOffset;
			startOffset = span.startOffset;
			scaledWidth = span.startOffset;
			float shrinkFactor = (float)startOffset / (float)originalOffset;
			scaledHeight = (int)(shrinkFactor * (float)scaledHeight);
		}
	}

	/// <summary>
	/// Returns the inline extent last set by calculateWidth or reduceWidthTo.
	/// </summary>
	public override int recalculateWidth()
	{
		return startOffset;
	}

	/// <summary>
	/// The block size comes from property 97, or its 281 part, when that is not auto. Otherwise it
	/// is the scaled height for a quarter-turn orientation and the scaled width for any other.
	/// ErrorReporter() is then added, and the total is capped by the ancestor region.
	/// </summary>
	public override int recalculateBlockProgressionDimension()
	{
		Property property = getProperty(97);
		if (property is CompoundProperty)
		{
			property = property.@get(281);
		}
		if (!property.isAuto())
		{
			blockSize = property.getMps(this);
		}
		else if (ReferenceOrientationHelper.IsQuarterTurn(absoluteOrientation))
		{
			blockSize = scaledHeight;
		}
		else
		{
			blockSize = scaledWidth;
		}
		int extent = ErrorReporter();
		blockSize += extent;
		FormattingObject region = ((FormattingObject)this).getAncestorRegion();
		// A region blockEndPosition of 0 applies no cap; otherwise the room left is that position
		// minus the added extent. An ExcludedArea with no room defers to its own ancestor region,
		// whose blockEndPosition is used without subtracting the extent.
		int available = region.blockEndPosition == 0 ? 0 : region.blockEndPosition - extent;
		if (region is ExcludedArea && available == 0)
		{
			region = region.getAncestorRegion();
			available = region.blockEndPosition;
		}
		if (available != 0)
		{
			blockSize = System.Math.Min(blockSize, available);
		}
		return blockSize;
	}

	/// <summary>
	/// Works like recalculateBlockProgressionDimension, with two differences: the orientation test
	/// is AreBlocksAligned against the parent, and blockEndPosition records the size before the
	/// extent is added.
	/// </summary>
	public int ComputeBlockExtent()
	{
		Property property = getProperty(97);
		if (property is CompoundProperty)
		{
			property = property.@get(281);
		}
		if (!property.isAuto())
		{
			blockSize = property.getMps(this);
		}
		else if (ReferenceOrientationHelper.AreBlocksAligned(this, getParent()))
		{
			blockSize = scaledHeight;
		}
		else
		{
			blockSize = scaledWidth;
		}
		blockEndPosition = blockSize;
		int extent = ErrorReporter();
		blockSize += extent;
		FormattingObject region = ((FormattingObject)this).getAncestorRegion();
		int available = region.blockEndPosition == 0 ? 0 : region.blockEndPosition - extent;
		if (region is ExcludedArea && available == 0)
		{
			region = region.getAncestorRegion();
			available = region.blockEndPosition;
		}
		if (available != 0)
		{
			blockSize = System.Math.Min(blockSize, available);
		}
		return blockSize;
	}

	private float computeAspectRatio()
	{
		float result = 0f;
		if (scaledHeight > 0)
		{
			result = (float)scaledWidth / (float)scaledHeight;
		}
		return result;
	}

	/// <summary>
	/// The ratio must be read before scaledWidth is overwritten, because computeAspectRatio uses
	/// the current scaled size. If that ratio is 0, it falls back to the image's own ratio and then
	/// to the intrinsic ratio. For example, 200 x 100 reduced to 100 gives ratio 2 and a height of
	/// 50. If all three ratios are 0, the height is left unchanged.
	/// </summary>
	public void reduceWidthTo(int mps, bool force)
	{
		startOffset = mps;
		double ratio = computeAspectRatio();
		scaledWidth = mps;
		if (ratio == 0.0)
		{
			ratio = image.GetAspectRatio();
		}
		if (ratio == 0.0 && intrinsicHeight != 0)
		{
			ratio = (double)intrinsicWidth / (double)intrinsicHeight;
		}
		if (ratio != 0.0)
		{
			scaledHeight = (int)((double)scaledWidth / ratio);
		}
	}

	/// <summary>
	/// The area fits only when the available extent is at most the scaled width.
	/// </summary>
	public override bool willAnyContentFitIn(int mps)
	{
		return mps <= scaledWidth;
	}

	/// <summary>
	/// No overflow part is ever returned, so the image is not split.
	/// </summary>
	public override TextRun shrinkAndReturnOverflow(PdfWriter rc, int mps, bool forced)
	{
		return null;
	}

	/// <summary>
	/// The image area drawn for this inline image: the loaded image at its scaled size, turned
	/// with this area's reference orientation, with its lower-left corner below this area's
	/// top-left corner by the height of the (turned) image box. Its priority is this area's page
	/// base.
	/// </summary>
	public InlineWordArea CreateImageArea()
	{
		InlineWordArea area = new InlineWordArea(context, this);
		bool upright = ReferenceOrientationHelper.IsQuarterTurn(absoluteOrientation);
		int boxHeight = upright ? scaledHeight : scaledWidth;
		area.xPosition = xPosition;
		area.yPosition = yPosition - boxHeight;
		area.startOffset = upright ? scaledWidth : scaledHeight;
		area.blockSize = boxHeight;
		area.SetImageSource(image);
		area.SetWidth(scaledWidth);
		area.SetHeight(scaledHeight);
		area.SetIntrinsicWidth(intrinsicWidth);
		area.SetIntrinsicHeight(intrinsicHeight);
		area.setContainer(absoluteOrientation);
		return area;
	}

	public override bool isAWordWhichIsNotText()
	{
		return true;
	}

	/// <summary>
	/// Records the image box as a source word. The position and the first size value are
	/// integer-divided by 1000, so an xPosition of 72500 gives 72; the last two values are passed
	/// undivided.
	/// </summary>
	public override void appendTextObjectsToAnnotation(PdfPageObject2 anno)
	{
		if (anno != null)
		{
			InlineWordArea wordArea = CreateImageArea();
			FixedSourceWord word = new FixedSourceWord(wordArea.xPosition / 1000, wordArea.yPosition / 1000, wordArea.blockSize / 1000, wordArea.startOffset, wordArea.blockSize);
			anno.AddSourceWord(word);
		}
	}

	public override IObjectWriter getWriter()
	{
		return new RuleWriter();
	}

	public override int getImpliedIPD()
	{
		return startOffset;
	}
}
