/// <summary>
/// Declares "text-align" with the default "start". initialise hands that constant to setSpecified,
/// and DefaultValue returns it for any writer.
/// </summary>
internal class TextAlignProperty : xslfo.properties.Property {

	//ATTLIST
		public static string PropertyName() { return "text-align"; }
	public override short getId() { return 116; }
	public TextAlignProperty(PdfWriter rc) : base(rc) {
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, TextAlignProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "start";
	}
	public override string getName() { return PropertyName(); }
} // class
