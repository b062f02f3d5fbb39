/*
 * Base for content-bearing formatting objects, adding one flag for dynamic content. The page
 * number and page count factories and runs set it in their constructors, ClearDynamicContent
 * clears it, and while it is set TextRun.willAnyContentFitIn reports that nothing fits.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using xslfo.collections;
using torbera.fonts;
using torbera.svg;
using xslfo.properties;
using xslfo.properties.apply;
using xslfo.shorthands;
using xslfo.datatypes.calculate;
using torbera;
using torbera.utf8;
using xslfo.formatting;
using torbera.visitor;
using torbera.utf8.bidi;
using torbera.boxModel;
using torbera.structures;
using torbera.text;
using torbera.links;
using torbera.definition;
using torbera.util;

abstract class ContentNode:FormattingObject,ICloneable
{
    private bool hasDynamicContent;

    public ContentNode(PdfWriter rc):base(rc)
    {}

    public virtual bool getHasDynamicContent()
    {
        return hasDynamicContent;
    }
        
    public virtual void setHasDynamicContent(bool value)
    {
        hasDynamicContent = value;
    }
        
    public override object Clone()
    {
        return (ContentNode) base.Clone();
    }
}
