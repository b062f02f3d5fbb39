/// <summary>
/// Builds "column-gap" on LengthProperty and passes the writer and 0 to the base constructor.
/// initialise records the default "12pt" from DefaultValue through setSpecified.
/// </summary>
internal class ColumnGapProperty : LengthProperty {
	//ATTLIST
	public static string PropertyName() { return "column-gap"; }
	public override short getId() { return 180; }        
	public ColumnGapProperty(PdfWriter rc) : base(rc, 0) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, ColumnGapProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "12pt";
	}
	public override string getName() { return PropertyName(); }
} // class
