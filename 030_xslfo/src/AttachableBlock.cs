/*
 * A composite block that holds a ChildAttacher and a keep value set by callers, and can measure
 * the widest block span among its reference-area children.
 */
using xslfo.properties;

internal class AttachableBlock : NonTextCompositeBlock, IPositioned
{
	private ChildAttacher attacher;

	private int keepValue;

	public AttachableBlock(PdfWriter rc)
		: base(rc)
	{
	}

	public void SetAttacher(ChildAttacher value)
	{
		attacher = value;
	}

	public void setKeepValue(int value)
	{
		keepValue = value;
	}

	public int getKeepValue()
	{
		return keepValue;
	}

	public ChildAttacher GetAttacher()
	{
		return attacher;
	}

	/// <summary>
	/// Takes the maximum, over ReferenceAreaBlock children that specify property 101, of that
	/// property (its 283 component when compound) plus the child's total block extent. For example,
	/// 5000+1000 and 3000+4000 give 7000. With no such child the result is 0.
	/// </summary>
	public int getAncestorSpan()
	{
		int maximum = 0;
		foreach (IBlockLevelNode item in base.getChildList())
		{
			if (!(item is ReferenceAreaBlock))
			{
				continue;
			}
			ReferenceAreaBlock referenceArea = (ReferenceAreaBlock)item;
			if (((FormattingObject)referenceArea).isPropertySpecified(101))
			{
				Property property = referenceArea.getProperty(101);
				if (property is CompoundProperty)
				{
					property = property.@get(283);
				}
				int extent = property.getMps((FormattingObject)referenceArea);
				extent += referenceArea.getTotalBlockExtent();
				maximum = System.Math.Max(maximum, extent);
			}
		}
		return maximum;
	}
}
