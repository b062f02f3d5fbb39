/// <summary>
/// Positioned formatting object with a public IntRange field named PageMaster.
/// </summary>
internal class PageMasterContainer:FormattingObject, IPositioned {
	public IntRange PageMaster;public PageMasterContainer(PdfWriter rc):base(rc){}
	}
