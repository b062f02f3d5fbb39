/// <summary>
/// Declares "span" with the default "none". initialise hands DefaultValue's result to setSpecified,
/// and the same string is returned for any writer.
/// </summary>
internal class SpanProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "span"; }
        public override short getId() { return 147; }
	public SpanProperty(PdfWriter rc) : base(rc) {
    }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, SpanProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "none";
        }
        
	public override string getName() { return PropertyName(); }
} // class
