/// <summary>
/// Declares "media-usage" with the default "auto". initialise hands DefaultValue's result to
/// setSpecified, and DefaultValue returns that constant whatever writer it receives.
/// </summary>
internal class MediaUsageProperty : xslfo.properties.Property {
	//ATTLIST
	public static string PropertyName() { return "media-usage"; }
	public override short getId() { return 188; }
        
	public MediaUsageProperty(PdfWriter rc) : base(rc) {
    }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, MediaUsageProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
		return "auto";
	}

	public override string getName() { return PropertyName(); }
} // class
