/// <summary>
/// Names the "destination-placement-offset" property with a fixed short id. It sets no default, so
/// initialise is inherited from Property.
/// </summary>
internal class DestinationPlacementOffsetProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "destination-placement-offset"; }
	public override short getId() { return 158; }

	public DestinationPlacementOffsetProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
