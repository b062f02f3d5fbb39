/// <summary>
/// Lower-case, hyphen-joined names for fourteen font faces: Courier, Helvetica and Times, each in
/// regular, bold, italic and bold-italic forms, plus Symbol and ZapfDingbats. They are static
/// readonly fields rather than constants, so they are read at run time and cannot be used as switch
/// case labels or attribute arguments.
/// </summary>
internal class StandardFontNames {
  public static readonly string Courier = "courier";

  public static readonly string CourierBold = "courier-bold";

  public static readonly string CourierItalic = "courier-italic";

  public static readonly string CourierBoldItalic = "courier-bold-italic";

  public static readonly string Helvetica = "helvetica";

  public static readonly string HelveticaBold = "helvetica-bold";

  public static readonly string HelveticaItalic = "helvetica-italic";

  public static readonly string HelveticaBoldItalic = "helvetica-bold-italic";

  public static readonly string Times = "times";

  public static readonly string TimesBold = "times-bold";

  public static readonly string TimesItalic = "times-italic";

  public static readonly string TimesBoldItalic = "times-bold-italic";

  public static readonly string ZapfDingbats = "zapfdingbats";

  public static readonly string Symbol = "symbol";
}
