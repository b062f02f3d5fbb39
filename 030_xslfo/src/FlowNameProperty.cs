/// <summary>
/// Names the "flow-name" property with a fixed id. It has no default of its own, since initialise
/// is inherited.
/// </summary>
internal class FlowNameProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "flow-name"; }
	public override short getId() { return 182; }
        
	public FlowNameProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
