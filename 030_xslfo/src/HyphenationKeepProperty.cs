/// <summary>
/// Names the "hyphenation-keep" property with a fixed id. It adds no default, and its constructor
/// only forwards the writer.
/// </summary>
internal class HyphenationKeepProperty : xslfo.properties.Property {

	//ATTLIST
	public static string PropertyName() { return "hyphenation-keep"; }
	public override short getId() { return 109; }
	public HyphenationKeepProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
