/*
 * A PDF stream built with base argument 0 and nothing more.
 */
namespace xslfo {
class ZeroWidthBox:PdfStream
{
	public ZeroWidthBox():base(0)
	{
	}
}
}
