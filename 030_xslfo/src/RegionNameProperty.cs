/// <summary>
/// Names the "region-name" property with a fixed id. It sets no default, and its constructor only
/// forwards the writer.
/// </summary>
internal class RegionNameProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "region-name"; }
	public override short getId() { return 194; }
        
	public RegionNameProperty(PdfWriter rc) : base(rc) {
    }
	public override string getName() { return PropertyName(); }
} // class
