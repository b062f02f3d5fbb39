/// <summary>
/// Declares "line-stacking-strategy" with the default "max-height". initialise hands that string to
/// setSpecified, and DefaultValue is public and static and does not read its writer argument.
/// </summary>
internal class LineStackingStrategyProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "line-stacking-strategy"; }
	public override short getId() { return 113; }
	public LineStackingStrategyProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, LineStackingStrategyProperty.DefaultValue(rc));
        }
	public static string DefaultValue(PdfWriter rc) {
		return "max-height";
	}

	public override string getName() { return PropertyName(); }
} // class
