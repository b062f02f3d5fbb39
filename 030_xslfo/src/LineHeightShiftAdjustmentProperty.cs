/// <summary>
/// Names the "line-height-shift-adjustment" property with a fixed id. No default is set, and the
/// constructor only forwards the writer.
/// </summary>
internal class LineHeightShiftAdjustmentProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "line-height-shift-adjustment"; }
	public override short getId() { return 112; }
	public LineHeightShiftAdjustmentProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
