/// <summary>
/// Specializes ColorProperty as "color" and takes its default from
/// xslfo.RenderingDefaults.DefaultForegroundColor. Changing that shared setting changes the value
/// initialise passes to setSpecified.
/// </summary>
internal class ColorProperty2 : ColorProperty {

	//ATTLIST
	public static string PropertyName() { return "color"; }
	public override short getId() { return 131; }

	public ColorProperty2(PdfWriter rc) : base(rc) {}
	public override void initialise(PdfWriter rc) {
		setSpecified(rc, ColorProperty2.DefaultValue(rc));
	}
	public static string DefaultValue(PdfWriter rc) { return xslfo.RenderingDefaults.DefaultForegroundColor; }
	public override string getName() { return ColorProperty2.PropertyName(); }
} // class
