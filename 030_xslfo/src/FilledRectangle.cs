/// <summary>
/// Holds a box (x, y, width, height) and a fill colour. On writeAsPDF it passes them to the content
/// writer's WriteRotatedColorText and then calls ApplyDefaultLineWidth. The priority goes to the
/// base class, and the two sub-priorities come from y and x.
/// </summary>
class FilledRectangle : PdfRenderable
    , IPdfStreamWritable
    , IPrioritized
    , ISubPrioritized
{
    private int x, y, width, height;
    private ColorValue fillColor;
    
    public override void writeAsPDF(PdfWriter rc, PdfContentWriter pts) {
        pts.WriteRotatedColorText( rc, x, y, width, height , fillColor );
        pts.ApplyDefaultLineWidth( rc );
    }
    
    public FilledRectangle( int priority, int x, int y, int width, int height, ColorValue fillColor ) 
    : base( priority )
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
        this.fillColor = fillColor;
    }
    
    public int getSubPriority() {
        // Negated, so a higher y gives a lower value: y=700 gives -700, which is below the -100
        // that y=100 gives.
        return - y;
    }
    
    public int getSubSubPriority() {
        return x;
    }

}
