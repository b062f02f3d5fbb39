/// <summary>
/// Names the "auto-restore" property. getName defers to the static PropertyName, getId returns a
/// fixed short, and initialise is not overridden.
/// </summary>
internal class AutoRestoreProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "auto-restore"; }
        public override short getId() { return 155; }
	public AutoRestoreProperty(PdfWriter rc) : base(rc) {
	}
	public override string getName() { return PropertyName(); }
} // class
