namespace xslfo {
partial class BoxAlignmentAdjuster
{
	/// <summary>
	/// Moves the row's children to the text-align value given. Sideways rows move along x, upright
	/// rows along y. Start needs no move for upright rows as content is already placed at the
	/// start. Returns whether anything moved.
	/// </summary>
	private bool AlignInParent(string textAlign, PdfWriter page, CompositeBlock row, FormattingObject parent)
	{
		VisitableList children = row.getChildList();
		bool sideways = ReferenceOrientationHelper.IsSideways(row);
		bool rtl = parent != null && parent.isRightToLeft;
		if ("left".Equals(textAlign))
		{
			textAlign = rtl ? "end" : "start";
		}
		else if ("right".Equals(textAlign))
		{
			textAlign = rtl ? "start" : "end";
		}
		switch (textAlign)
		{
			case "center":
				return sideways ? AlignCenterFromStart(row, children) : AlignMiddle(row, children);
			case "end":
				return sideways ? AlignEnd(row, children) : AlignAfter(row, children);
			case "start":
				return sideways && AlignStart(row, children);
			default:
				return false;
		}
	}
}
}
