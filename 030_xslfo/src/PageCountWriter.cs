/*
 * Writes nothing visible: it reads the strings of the properties numbered 222 and 226 from the run
 * and ends the writer's index range for them at the page's logical number, doing nothing when the
 * page has no render context.
 */
using torbera.visitor;

class PageCountWriter:AnnotationWriter
{
    public override void write(PdfPage page, object obj)
    {//flow -> writer
        PageCountRun rendererObject = (PageCountRun)obj;
        if (obj == null) return;
        PdfWriter rc = page.GetRenderContext();
        if (rc != null)
        {
            string backRef = rendererObject.getProperty(222).getString(rendererObject);
            string key = rendererObject.getProperty(226).getString(rendererObject);
            rc.EndIndexRange(backRef, key, page.GetPageSource().GetLogicalPageNumber());
        }
    }
}
