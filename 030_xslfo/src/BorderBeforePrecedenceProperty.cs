/// <summary>
/// Names the "border-before-precedence" property with a fixed id. With no initialise override, this
/// type gives no default value of its own.
/// </summary>
internal class BorderBeforePrecedenceProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "border-before-precedence"; }
	public override short getId() { return 196; }
        
	public BorderBeforePrecedenceProperty(PdfWriter rc) : base(rc) {
    }
	public override string getName() { return PropertyName(); }
} // class
