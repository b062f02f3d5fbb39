/// <summary>
/// Names the "active-state" property. getName returns the PropertyName string and getId a fixed
/// short, while initialise is left as inherited from Property.
/// </summary>
internal class ActiveStateProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "active-state"; }
        public override short getId() { return 154; }
        
	public ActiveStateProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
