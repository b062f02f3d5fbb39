/// <summary>
/// Builds "column-count" on NameProperty with the default "1". initialise passes that string to
/// setSpecified, and the same literal is returned for any writer.
/// </summary>
internal class ColumnCountProperty : NameProperty {
	//ATTLIST
	public static string PropertyName() { return "column-count"; }
	public override short getId() { return 179; }
        
	public ColumnCountProperty(PdfWriter rc) : base(rc) {	
    }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, ColumnCountProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "1";
	}

	public override string getName() { return PropertyName(); }
} // class
