/// <summary>
/// Node marked dynamic from construction whose CreateText yields a PageCountRun for the writer's
/// current page at the given font size.
/// </summary>
class PageCountFactory:PlaceholderTextNode,ISizeMaker
{
		public PageCountFactory(PdfWriter rc):base(rc)
		{
				setHasDynamicContent(true);
		}

		public TextRun CreateText(float fontSize, PdfWriter rc)
		{
				return new PageCountRun(rc, fontSize, rc.GetCurrentPage());
		}
}
