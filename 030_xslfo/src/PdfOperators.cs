/// <summary>
/// Holds the PDF content-stream operators as shared ASCII byte arrays, plus abstract getters
/// through which a subclass picks its gray and colour operators. Most arrays hold only the
/// operator, so callers write the separating spaces and operands themselves, as ColorWriter does.
/// </summary>
internal abstract class PdfOperators
{
	/// <summary>
	/// BT and ET open and close a text object. The ET array carries its own leading space and
	/// trailing newline.
	/// </summary>
	public static readonly byte[] BeginTextBytes = PdfStreamWriter.GetAsciiBytes("BT");

	public static readonly byte[] EndTextBytes = PdfStreamWriter.GetAsciiBytes(" ET\n");

	public static readonly byte[] EmptyBytes = new byte[0];

	public static readonly byte[] SpaceBytes = PdfStreamWriter.GetAsciiBytes(" ");

	public static readonly byte[] PercentBytes = PdfStreamWriter.GetAsciiBytes("%");

	/// <summary>
	/// W sets the clipping path from the current path; 'W n' clips and ends the path without
	/// painting it.
	/// </summary>
	public static readonly byte[] ClipBytes = PdfStreamWriter.GetAsciiBytes("W");

	public static readonly byte[] ClipEndPathBytes = PdfStreamWriter.GetAsciiBytes("W n");

	public static readonly byte[] EndPathBytes = PdfStreamWriter.GetAsciiBytes("n");

	public static readonly byte[] ClosePathBytes = PdfStreamWriter.GetAsciiBytes("h");

	/// <summary>
	/// These matrix prefixes still need their two translation operands and then cm or Tm. The
	/// second one flips the y axis.
	/// </summary>
	public static readonly byte[] IdentityMatrixBytes = PdfStreamWriter.GetAsciiBytes("1 0 0 1");

	public static readonly byte[] FlipYMatrixBytes = PdfStreamWriter.GetAsciiBytes("1 0 0 -1");

	public static readonly byte[] SetLeadingBytes = PdfStreamWriter.GetAsciiBytes("TL");

	public static readonly byte[] MoveTextPositionBytes = PdfStreamWriter.GetAsciiBytes("Td");

	/// <summary>
	/// TJ shows an array of strings with positioning and ends with a newline; Tj shows a single
	/// string.
	/// </summary>
	public static readonly byte[] ShowTextArrayBytes = PdfStreamWriter.GetAsciiBytes("TJ\n");

	public static readonly byte[] ShowTextBytes = PdfStreamWriter.GetAsciiBytes("Tj");

	/// <summary>
	/// Sets text rendering mode 1, stroke only, with the operand already included.
	/// </summary>
	public static readonly byte[] StrokeTextModeBytes = PdfStreamWriter.GetAsciiBytes("1 Tr");

	public static readonly byte[] SetLineWidthBytes = PdfStreamWriter.GetAsciiBytes("w");

	public static readonly byte[] SetHorizontalScalingBytes = PdfStreamWriter.GetAsciiBytes("Tz");

	public static readonly byte[] SetCharSpacingBytes = PdfStreamWriter.GetAsciiBytes("Tc");

	public static readonly byte[] SetWordSpacingBytes = PdfStreamWriter.GetAsciiBytes("Tw");

	public static readonly byte[] SetTextRiseBytes = PdfStreamWriter.GetAsciiBytes("Ts");

	public static readonly byte[] MoveToBytes = PdfStreamWriter.GetAsciiBytes("m");

	public static readonly byte[] LineToBytes = PdfStreamWriter.GetAsciiBytes("l");

	public static readonly byte[] CurveToBytes = PdfStreamWriter.GetAsciiBytes("c");

	public static readonly byte[] StrokePathBytes = PdfStreamWriter.GetAsciiBytes("S");

	public static readonly byte[] CloseStrokePathBytes = PdfStreamWriter.GetAsciiBytes("s");

	public static readonly byte[] RectangleBytes = PdfStreamWriter.GetAsciiBytes("re");

	public static readonly byte[] FillPathBytes = PdfStreamWriter.GetAsciiBytes("f");

	public static readonly byte[] FillPathEvenOddBytes = PdfStreamWriter.GetAsciiBytes("f*");

	/// <summary>
	/// q and Q save and restore the graphics state; the Q array includes a newline.
	/// </summary>
	public static readonly byte[] SaveStateBytes = PdfStreamWriter.GetAsciiBytes("q");

	public static readonly byte[] RestoreStateBytes = PdfStreamWriter.GetAsciiBytes("Q\n");

	public static readonly byte[] InvokeXObjectBytes = PdfStreamWriter.GetAsciiBytes("Do");

	public static readonly byte[] ConcatMatrixBytes = PdfStreamWriter.GetAsciiBytes("cm");

	public static readonly byte[] SetTextMatrixBytes = PdfStreamWriter.GetAsciiBytes("Tm");

	public static readonly byte[] SetFontBytes = PdfStreamWriter.GetAsciiBytes("Tf");

	/// <summary>
	/// The gray, RGB and CMYK colour operators. Lowercase sets the non-stroking colour and
	/// uppercase the stroking colour. ColorWriter.WriteColor identifies the CMYK pair by reference,
	/// so callers must pass these exact arrays.
	/// </summary>
	public static readonly byte[] SetGrayNonStrokingBytes = PdfStreamWriter.GetAsciiBytes("g");

	public static readonly byte[] SetGrayStrokingBytes = PdfStreamWriter.GetAsciiBytes("G");

	public static readonly byte[] SetRgbStrokingBytes = PdfStreamWriter.GetAsciiBytes("RG");

	public static readonly byte[] SetRgbNonStrokingBytes = PdfStreamWriter.GetAsciiBytes("rg");

	public static readonly byte[] SetCmykNonStrokingBytes = PdfStreamWriter.GetAsciiBytes("k");

	public static readonly byte[] SetCmykStrokingBytes = PdfStreamWriter.GetAsciiBytes("K");

	/// <summary>
	/// Subclasses return one of the arrays above for gray and for colour, stroking and
	/// non-stroking.
	/// </summary>
	public abstract byte[] getSetNonStrokingGrayBytes();

	public abstract byte[] getSetStrokingGrayBytes();

	public abstract byte[] getSetNonStrokingColorBytes();

	public abstract byte[] getSetStrokingColorBytes();
}
