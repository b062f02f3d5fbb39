/// <summary>
/// Declares "scaling-method" with the default "auto". initialise hands DefaultValue's constant to
/// setSpecified, and DefaultValue is public and static and does not read its writer argument.
/// </summary>
internal class ScalingMethodProperty : xslfo.properties.Property {

	//ATTLIST
	public static string PropertyName() { return "scaling-method"; }
	public override short getId() { return 107; }
	public ScalingMethodProperty(PdfWriter rc) : base(rc) {        
	}
	public override void initialise(PdfWriter rc) {
            setSpecified(rc, ScalingMethodProperty.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) {
               return "auto";
        }

	public override string getName() { return PropertyName(); }
} // class
