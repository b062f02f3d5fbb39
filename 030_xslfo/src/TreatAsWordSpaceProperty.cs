/// <summary>
/// Names the "treat-as-word-space" property with a fixed id. It sets no default, since initialise
/// is inherited from Property.
/// </summary>
internal class TreatAsWordSpaceProperty : xslfo.properties.Property {
	public static string PropertyName() { return "treat-as-word-space"; }
	public override short getId() { return 129; }
	public TreatAsWordSpaceProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
