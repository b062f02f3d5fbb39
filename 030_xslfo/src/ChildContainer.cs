/// <summary>
/// Formatting object marked IPositioned, adding nothing beyond its constructor.
/// </summary>
internal class ChildContainer : FormattingObject, IPositioned { public ChildContainer(PdfWriter rc):base(rc){}}
