/// <summary>
/// Declares "scaling" with the default "uniform". initialise passes that string to setSpecified,
/// and DefaultValue returns it whatever writer it receives.
/// </summary>
internal class ScalingProperty : xslfo.properties.Property {

	//ATTLIST
	public static string PropertyName() { return "scaling"; }
	public override short getId() { return 106; }
	public ScalingProperty(PdfWriter rc) : base(rc) {
        }
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, ScalingProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
            return "uniform";
	}
        
	public override string getName() { return PropertyName(); }
} // class
