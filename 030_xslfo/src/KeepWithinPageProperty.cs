/// <summary>
/// Keep property named within-page; its static IsAlways returns that name.
/// </summary>
internal class KeepWithinPageProperty:KeepTogetherProperty {
public KeepWithinPageProperty(PdfWriter rc):base(rc){}
	public static string IsAlways(){return "within-page";}
	public override string getName(){return IsAlways();}
}
