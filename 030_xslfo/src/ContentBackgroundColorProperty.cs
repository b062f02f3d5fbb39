/// <summary>
/// Transparent-color property named tx:content-background-color and initialised to the keyword
/// transparent; getName returns the same name as GetKeywordName.
/// </summary>
internal class ContentBackgroundColorProperty:TransparentColorProperty {public ContentBackgroundColorProperty(PdfWriter rc):base(rc){}
public static string GetKeywordName(){return "tx:content-background-color";}
public override string getName(){return GetKeywordName();}
public override void initialise(PdfWriter rc){setSpecified(rc,"transparent");}}
