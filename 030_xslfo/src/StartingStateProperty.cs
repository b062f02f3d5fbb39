/// <summary>
/// Names the "starting-state" property with a fixed id. It adds no default, since initialise is not
/// overridden.
/// </summary>
internal class StartingStateProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "starting-state"; }
	public override short getId() { return 163; }
	public StartingStateProperty(PdfWriter rc) : base(rc) {
    }
	public override string getName() { return PropertyName(); }
} // class
