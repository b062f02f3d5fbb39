/// <summary>
/// Keep property named within-line; its static IsAlways returns that name.
/// </summary>
internal class KeepWithinLineProperty:KeepTogetherProperty {
public KeepWithinLineProperty(PdfWriter rc):base(rc){}
	public static string IsAlways(){return "within-line";}
	public override string getName(){return IsAlways();}
}
