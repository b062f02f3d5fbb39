/// <summary>
/// Names the "character" property with a fixed id. Its construction and initialisation are
/// inherited unchanged from Property.
/// </summary>
internal class CharacterProperty : xslfo.properties.Property {
	public static string PropertyName() { return "character"; }
	public override short getId() { return 121; }
	public CharacterProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
