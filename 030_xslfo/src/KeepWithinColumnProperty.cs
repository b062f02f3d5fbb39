/// <summary>
/// Keep property named within-column; its static IsAlways returns that name, not a flag.
/// </summary>
internal class KeepWithinColumnProperty:KeepTogetherProperty {
public KeepWithinColumnProperty(PdfWriter rc):base(rc){}
	public static string IsAlways(){return "within-column";}
	public override string getName(){return IsAlways();}
}
