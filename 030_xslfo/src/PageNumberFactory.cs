/// <summary>
/// Node marked dynamic from construction whose CreateText yields a PageNumberRun for the writer's
/// current page at the given font size.
/// </summary>
class PageNumberFactory:PlaceholderTextNode,ISizeMaker
{
		public PageNumberFactory(PdfWriter rc):base(rc)
		{
				setHasDynamicContent(true);
		}

		public TextRun CreateText(float fontSize, PdfWriter rc)
		{
				return new PageNumberRun(rc, fontSize, rc.GetCurrentPage());
		}
}
