/*
 * Text run marked dynamic on creation that never counts as whitespace, does nothing on update or
 * position dump, and is written by ObjectWriters.PatternWriter. ClearDynamicContent ignores its
 * page argument and only clears the flag.
 */
using xslfo.formatting;

class PageCountRun:TextRun,IDynamicResult,IWriterProvider
{
		public PageCountRun(PdfWriter rc, float fontSize, Page page):base(rc, fontSize, page)
		{
				setHasDynamicContent(true);
		}

		public override bool isWhiteSpace()
		{
				return false;
		}

		public void ClearDynamicContent(int page)
		{
				setHasDynamicContent(false);
		}

		public override void updateDynamicContent(PdfWriter rc)
		{
		}

		public override void dumpPosition()
		{
		}
		
		public override IObjectWriter getWriter()
		{
				return ObjectWriters.PatternWriter;
		}

}
