/*
 * Draws no text: it reads the strings of the properties numbered 222 and 221 from the run and
 * starts an index range for them at the page's logical number, doing nothing when the page has no
 * render context.
 */
using torbera.visitor;

class PageNumberWriter:AnnotationWriter
{
    public override void write(PdfPage page, object obj)
    {//flow -> writer
        PageNumberRun rendererObject = (PageNumberRun)obj;
        if (obj == null) return;
        PdfWriter rc = page.GetRenderContext();
        if (rc != null)
        {
            string backRef = rendererObject.getProperty(222).getString(rendererObject);
            string key = rendererObject.getProperty(221).getString(rendererObject);
            rc.AddIndexRangeStart(backRef, key, page.GetPageSource().GetLogicalPageNumber());
        }
    }
}
