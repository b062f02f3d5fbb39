/*
 * A positioned area for a solid rectangle between two corner points in the given colour.
 * startOffset becomes the horizontal span. blockSize becomes topLeft.Y minus bottomRight.Y, which
 * is positive when the top corner has the larger Y. The position is anchored at the top-left
 * corner, and the second constructor also stores the priority in pageBase.
 */
using System;
using torbera.logging;

class RectangleBlock
    : PositionedArea , IWriterProvider {

    public RectangleBlock(PdfWriter rc, IntPoint topLeft, IntPoint bottomRight, ColorValue color)
    : base( rc ) {
        startOffset = bottomRight.X - topLeft.X;
        blockSize = topLeft.Y - bottomRight.Y;
        xPosition = topLeft.X;
        yPosition = topLeft.Y;
        layoutTraits.Color = color;
    }
    
    public RectangleBlock(PdfWriter rc, IntPoint topLeft, IntPoint bottomRight, ColorValue color, int prior)
    : base( rc ) {
        startOffset = bottomRight.X - topLeft.X;
        blockSize = topLeft.Y - bottomRight.Y;
        xPosition = topLeft.X;
        yPosition = topLeft.Y;
        layoutTraits.Color = color;
        pageBase = prior;
    }
        
    /// <summary>
    /// Nothing to place, since the corners already fix the position.
    /// </summary>
    public override void positionObjectsOnPage(Page page) { 
    }

    public override int recalculateBlockProgressionDimension() {
        // Takes the larger of offsetY and blockSize and makes it non-negative. For example,
        // offsetY 30 and blockSize 20 give 30.
        blockSize = System.Math.Abs( System.Math.Max( offsetY, blockSize ) ); 
        return blockSize;
    }
    
    /// <summary>
    /// Returns a new StreamWriter2 on every call.
    /// </summary>
    public IObjectWriter getWriter() {
        return new StreamWriter2();
    }
}
