/// <summary>
/// Names the "rendering-intent" property with a fixed id. It has no default of its own, since
/// initialise is inherited.
/// </summary>
internal class RenderingIntentProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "rendering-intent"; }
	public override short getId() { return 133; }
	public RenderingIntentProperty(PdfWriter rc) : base(rc) {}
	public override string getName() { return PropertyName(); }
} // class
