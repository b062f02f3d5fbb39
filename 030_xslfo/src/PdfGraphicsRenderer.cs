/*
 * Translates GDI-style drawing calls (containers, transforms, path fills and strokes) into PDF
 * content-stream operators, written as text into an in-memory stream. InitializeStream has to run
 * before anything that writes an operator, since all output goes through the private Write helper.
 * Write drops everything from a percent sign on, so the descriptive comments passed to it never
 * reach the output. Fills, strokes and most transforms first force a viewport: either one set by
 * ClipToViewport or SetViewport, or the user agent's default SVG size, which emits a y flip, a 0.8
 * scale and a clip. Fills and strokes track the bounds of the points they visit, and
 * GetWidth/GetHeight report either the viewport size or those bounds, while the patterns and
 * transparency states used by fills collect in a resource builder that GetResources hands back.
 */
using System;

using System.IO;
using System.Text;
using SharpVectors.Dom.Events;
using System.Drawing.Text;
using SharpVectors.Dom.Svg;
using SharpVectors.Dom.Views;
using SharpVectors.Dom.Stylesheets;

internal class PdfGraphicsRenderer
{
    /// <summary>
    /// Source of the user agent defaults and of the pattern and graphics-state resource entries;
    /// the constructor stores it as given.
    /// </summary>
    private PdfWriter writer;
    /// <summary>
    /// Bounds of the points visited by FillPath and DrawPath. They start at 0, so the origin is
    /// always inside them: points spanning x 10 to 50 give a width of 50, not 40.
    /// </summary>
    private double minX;
    private double minY;
    private double maxX;
    private double maxY;
    /// <summary>
    /// Becomes true only when SetViewport receives a positive width and height; until then
    /// EnsureViewport tries the default size again on every call.
    /// </summary>
    private bool viewportSet = false;
    /// <summary>
    /// Number of q operators opened by BeginContainer and not yet closed by EndContainer.
    /// </summary>
    private int containerDepth = 0;
    /// <summary>
    /// Container depth at which the current viewport operators were written; EndContainer compares
    /// it with containerDepth to tell when a Q has undone them.
    /// </summary>
    private int viewportDepth = 0;
    /// <summary>
    /// Last size passed to SetViewport, stored even when it was rejected as non-positive.
    /// </summary>
    private double width;
    private double height;
    private System.IO.MemoryStream stream;
    private System.IO.StreamWriter streamWriter;
    /// <summary>
    /// Kept only so the getter can return it; it has no effect on the output.
    /// </summary>
    private System.Drawing.Drawing2D.SmoothingMode smoothingMode;
    /// <summary>
    /// Collects the Pattern and ExtGState entries that the content stream refers to by name;
    /// GetResources returns this same instance.
    /// </summary>
    private EntryGroupBuilder resources = new EntryGroupBuilder();
    public PdfGraphicsRenderer(PdfWriter rc)
    {
        this.writer = rc;
    }

    /// <summary>
    /// Starts a fresh stream; anything written earlier stays in the previous stream object and is
    /// no longer reachable through GetContentStream.
    /// </summary>
    public void InitializeStream()
    {
        this.stream = new System.IO.MemoryStream();
        this.streamWriter = new System.IO.StreamWriter(stream);
        // AutoFlush pushes each write straight into the MemoryStream, so GetContentStream sees all
        // output without an explicit flush.
        this.streamWriter.AutoFlush = true;
        this.streamWriter.NewLine = "\n";
    }

    public System.IO.MemoryStream GetContentStream()
    {
        // Returns the live stream, whose position sits after the last byte written, so a reader
        // has to rewind it or copy it with ToArray.
        return stream;
    }

    private void Write(System.Text.StringBuilder text)
    {
        this.Write(text.ToString());
    }

    private void EnsureViewport()
    {
        // Falls back to the user agent's default SVG size. If that size is not positive the
        // viewport stays unset, so this branch logs and runs again on the next call; the marker
        // line itself writes nothing.
        if (viewportSet == false)
        {
            var userAgent = writer.GetUserAgent();
            torbera.logging.Logger.getLogger().info("SVG image has no width or height attribute, using UserAgent.SVGDefaultWidthPixels(" + userAgent.SVGDefaultWidthPixels + ") x ua.SVGDefaultHeightPixels(" + userAgent.SVGDefaultHeightPixels + ")");
            this.Write("% arbitrary sizing");
            System.Drawing.RectangleF size = new System.Drawing.RectangleF();
            size.Width = (float)userAgent.SVGDefaultWidthPixels;
            size.Height = (float)userAgent.SVGDefaultHeightPixels;
            this.SetViewport(size);
        }
    }

    /// <summary>
    /// Emits one operator followed by a separating space. Text from the first percent sign on
    /// counts as a comment: "1 0 0 1 5 5 cm % move" becomes "1 0 0 1 5 5 cm ", and text starting
    /// with a percent sign writes nothing at all.
    /// </summary>
    private void Write(string text)
    {
        if (text == null || text.Length < 1)
        {
            return;
        }

        var commentStart = text.IndexOf("%");
        if (commentStart == -1)
        {
            streamWriter.Write(text);
            streamWriter.Write(" ");
            return;
        }

        if (commentStart == 0)
        {
            return;
        }

        // The cut also drops the one character before the percent sign, which in the callers'
        // strings is the space in front of it. For " % graphics::DrawImage" nothing is left, so
        // only the separating space is written.
        text = text.Substring(0, commentStart - 1);
        streamWriter.Write(text);
        streamWriter.Write(" ");
    }

    public void ClearGraphics(System.Drawing.Color color)
    {
        // Writes nothing; only the two cm operators below reach the stream.
        this.Write("% graphics::Clear");
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // A y-axis flip: (x, y) becomes (x, -y).
        sb.Append("1 0 0 -1 0 0 cm % rotate 180% in ::clear");
        this.Write(sb);
        sb.Length = 0;
        // Then a shift of -800 along y inside the flipped system, so a point at y = 0 ends up at
        // 800 and one at y = 800 at the previous origin.
        sb.Append("1 0 0 1 -0 -800 cm % move origin of coord system");
        this.Write(sb);
    }

    /// <summary>
    /// Saves the graphics state with q. EndContainer ignores the returned wrapper itself; what
    /// matters is that each call is paired with exactly one EndContainer so q/Q and containerDepth
    /// stay balanced.
    /// </summary>
    public SharpVectors.Renderer.PDF.GraphicsContainerWrapper BeginContainer()
    {
        this.Write("q % graphics::BeginContainer");
        this.containerDepth++;
        var container = new SharpVectors.Renderer.PDF.GraphicsContainerWrapper();
        container.mainGraphicsContainer = null;
        return container;
    }

    public void EndContainer(SharpVectors.Renderer.PDF.GraphicsContainerWrapper container)
    {
        this.Write("Q % graphics::EndContainer");
        this.containerDepth--;
        // If the viewport was written inside the container just closed, Q discarded its transform
        // and clip, so they are written again at the outer level from the stored size. Example:
        // viewport set at depth 1, closing brings depth to 0, 1 > 0, and SetViewport reruns and
        // records depth 0.
        if (this.viewportSet && this.viewportDepth > this.containerDepth)
        {
            this.SetViewport(new System.Drawing.RectangleF(0, 0, (float)this.width, (float)this.height));
        }
    }

    public System.Drawing.Drawing2D.SmoothingMode SmoothingMode
    {
        get
        {
            return this.smoothingMode;
        }
        set
        {
            // Only a comment, so changing the mode writes nothing to the stream.
            this.Write("% graphics::_set_SmoothingMode");
            this.smoothingMode = value;
        }
    }

    public System.Drawing.Drawing2D.Matrix Transform
    {
        get
        {
            // The accumulated transform is never reported back; callers always get null.
            return null;
        }
        set
        {
            // The identity matrix is skipped, so it neither forces a viewport nor writes an
            // operator. value must not be null, since its elements are read directly.
            if (value.Elements[0] == 1f &&
               value.Elements[1] == 0f &&
               value.Elements[2] == 0f &&
               value.Elements[3] == 1f &&
               value.Elements[4] == 0f &&
               value.Elements[5] == 0f)
            {
                return;
            }

            this.EnsureViewport();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // GDI+ matrix elements come in the order m11, m12, m21, m22, dx, dy, which matches the
            // PDF cm operands a b c d e f; a scale of 2 with offset (10, 20) gives "2 0 0 2 10 20
            // cm".
            for (var n = 0; n < 6; n++)
            {
                sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", value.Elements[n]).Append(" ");
            }

            sb.Append("cm");
            this.Write(sb + " % graphics::_set_Transform");
        }
    }

    /// <summary>
    /// Like the other clip methods below, this writes only a comment, so no clip operator reaches
    /// the stream.
    /// </summary>
    public void SetClip4(System.Drawing.Drawing2D.GraphicsPath path)
    {
        this.Write("% graphics::SetClip(path)");
    }

    public void SetClip3(System.Drawing.RectangleF rect)
    {
        this.Write("% graphics::SetClip(rect)");
    }

    public void SetClip2(System.Drawing.Region region, System.Drawing.Drawing2D.CombineMode combineMode)
    {
        this.Write("% graphics::SetClip(region)");
    }

    public void TranslateClip(float dx, float dy)
    {
        this.Write("% graphics::TranslateClip");
    }

    public void ResetClip()
    {
        this.Write("% graphics::ResetClip");
    }

    public bool IsViewportUnset()
    {
        return !this.viewportSet;
    }

    private void AddPattern(INamed pattern)
    {
        // Pattern and ExtGState are the PDF resource categories in which the scn and gs operators
        // look up the names written by FillPath.
        this.resources.AddEntry("Pattern", pattern);
    }

    private void AddGraphicsState(GraphicsStateResource graphicsState)
    {
        this.resources.AddEntry("ExtGState", graphicsState);
    }

    /// <summary>
    /// Width and height are stored even when not positive. In that case viewportSet stays false and
    /// GetWidth/GetHeight fall back to the drawn bounds. Each successful call concatenates another
    /// flip, so the shown callers only call it while no viewport is in effect.
    /// </summary>
    public void SetViewport(System.Drawing.RectangleF rect)
    {
        this.width = rect.Width;
        this.height = rect.Height;
        if (this.width <= 0 || this.height <= 0)
        {
            return;
        }

        torbera.logging.Logger.getLogger().info("SVG image size is " + this.width + " " + this.height);
        // viewportDepth records the q level holding these operators, which EndContainer relies on
        // to write them again after a Q.
        this.viewportSet = true;
        this.viewportDepth = this.containerDepth;
        var scale = 0.8;
        var sb = new System.Text.StringBuilder();
        // Scales by 0.8 and mirrors y in a single cm.
        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###} 0 0 {1:####0.###} 0 0 cm", scale, -scale);
        this.Write(sb);
        sb.Length = 0;
        // move it back to MediaBox upper left corner
        sb.AppendFormat(PdfStreamWriter.NumberFormat, "1 0 0 1 0 {0:####0.###} cm", -this.height);
        this.Write(sb);
        sb.Length = 0;
        // Combined effect for width 100, height 50: a point (x, y) is shifted to (x, y - 50) and
        // then scaled to (0.8x, -0.8(y - 50)), so y = 0 lands at 40 and y = 50 at 0. The re W n
        // clips to the 100 by 50 rectangle without painting it.
        sb.AppendFormat(PdfStreamWriter.NumberFormat, "0 0 {0:####0.###} {1:####0.###} re W n % clip to image size", this.width, this.height);
        this.Write(sb);
    }

    public void ClipToViewport(System.Drawing.RectangleF rect)
    {
        torbera.logging.Logger.getLogger().info("SVG clipping to " + rect.Width + " " + rect.Height);
        // A non-positive clip rectangle is ignored before any viewport is forced.
        if (rect.Width <= 0 || rect.Height <= 0)
        {
            return;
        }

        // An existing viewport is never replaced or narrowed here; in that case the call only
        // logs.
        if (!this.viewportSet)
        {
            this.SetViewport(rect);
        }

        torbera.logging.Logger.getLogger().info("SVG after clipping size is " + width + " " + height);
    }

    public void FillPath(PdfContentContext context, System.Drawing.Brush brush, System.Drawing.Drawing2D.GraphicsPath path)
    {
        // An empty path writes nothing and does not force a viewport.
        if (path.PointCount == 0)
        {
            return;
        }

        this.EnsureViewport();
        this.Write("%");
        this.Write("% starting graphics::FillPath");
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        System.Drawing.Color color = new System.Drawing.Color();
        // Alternate maps to the even-odd fill f*, every other mode to the nonzero-winding fill f.
        var fillOperator = path.FillMode == System.Drawing.Drawing2D.FillMode.Alternate ? "f* % fill the path " : "f % fill the path ";
        // Set when a q was written for transparency, so that a matching Q follows the fill.
        var restoreState = false;
        if (brush is System.Drawing.SolidBrush)
        {
            var solidBrush = brush as System.Drawing.SolidBrush;
            sb.Length = 0;
            color = solidBrush.Color;
            double red = color.R;
            double green = color.G;
            double blue = color.B;
            // Components are divided by 255: 128 gives about 0.502, and 255 gives 1.
            red /= 255.0f;
            green /= 255.0f;
            blue /= 255.0f;
            // Any alpha below 255 adds an ExtGState, saved with q and restored after the fill;
            // 255 needs none. If no entry comes back, the fill is painted without one.
            if (color.A != 255 && writer != null)
            {
                var graphicsState = writer.CreateResourceEntry(resources, color.A, false);
                if (graphicsState != null)
                {
                    // drawing with alpha transparency
                    sb.Append("q /" + graphicsState.getName() + " gs\n");
                    this.AddGraphicsState(graphicsState);
                    restoreState = true;
                }
            }

            // Seven decimals keep the divided components precise: (255, 64, 0) gives "1 0.2509804
            // 0 rg".
            sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######} {1:####0.#######} {2:####0.#######} rg", red, green, blue);
            this.Write(sb + " % set non stroking color");
        }
        else if (brush is System.Drawing.Drawing2D.LinearGradientBrush)
        {
            var gradientBrush = (System.Drawing.Drawing2D.LinearGradientBrush)brush;
            var blend = gradientBrush.InterpolationColors;
            // Only a blend with interpolation colors is converted; otherwise no color operator is
            // written and the fill uses whatever non-stroking color is current.
            if (blend.Colors != null && blend.Colors.Length > 0)
            {
                var positions = blend.Positions;
                var rect = gradientBrush.Rectangle;
                // need to transform brush coords by workspace transformation
                var transform = gradientBrush.Transform;
                // The axis runs along the rectangle's top edge, from left to right, after the
                // brush transform is applied.
                var coords = new VisitableList();
                System.Drawing.PointF[] points = new System.Drawing.PointF[2];
                points[0].X = rect.Left;
                points[0].Y = rect.Top;
                points[1].X = rect.Left + rect.Width;
                points[1].Y = rect.Top;
                transform.TransformPoints(points);
                coords.Add(points[0].X);
                coords.Add(points[0].Y);
                coords.Add(points[1].X);
                coords.Add(points[1].Y);
                var stops = new VisitableList();
                var colors = new VisitableList();
                // Every blend color becomes a pattern color with its alpha dropped, but only inner
                // positions become stops: colors at 0, 0.4 and 1 give one stop, 0.4.
                for (var i = 0; i < blend.Colors.Length; i++)
                {
                    var stopColor = blend.Colors[i];
                    ColorValue colorValue = ColorFactory.FromRgb((int)stopColor.R, (int)stopColor.G, (int)stopColor.B);
                    colors.Add(colorValue);
                    if (i > 0 && i < blend.Colors.Length - 1)
                    {
                        // positions only, not including endpoints
                        stops.Add(positions[i]);
                    }
                }

                // The pattern is registered in resources so that the name later selected with scn
                // has a matching entry.
                var pattern = writer.CreateLinkedResource(this.resources, false, colors, stops, coords);
                this.AddPattern(pattern);
                sb.Length = 0;
                // Selecting the Pattern color space first is what lets scn take a pattern name
                // instead of color components.
                sb.Append("/Pattern cs % select non-stroking color space");
                this.Write(sb);
                sb.Length = 0;
                sb.Append("/" + pattern.getName() + " scn % select non-stroking color space");
                this.Write(sb);
            }
            else
            {
                this.Write("% no interpolation colors in blend");
            }
        }
        else
        {
            // Any other brush type uses the default Color, whose components are all 0, so this
            // writes "0 0 0 rg", black.
            this.Write("% ** Brush of a type not handled in FillPath " + brush.GetType().Name);
            sb.Length = 0;
            float red = color.R;
            red /= 256.0f;
            float green = color.G;
            green /= 256.0f;
            float blue = color.B;
            blue /= 256.0f;
            sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###} {1:####0.###} {2:####0.###} rg", red, green, blue);
            this.Write(sb + " % set non stroking color");
        }

        var pathPoints = path.PathPoints;
        var pathTypes = path.PathTypes;
        var afterClose = false;
        for (var index = 0; index < path.PointCount; index++)
        {
            var point = pathPoints[index];
            // Bounds only see points the loop visits: in a Bezier triple the second and third
            // points are consumed by the index jump and never reach these lines.
            this.minX = Math.Min(point.X, this.minX);
            this.minY = Math.Min(point.Y, this.minY);
            this.maxX = Math.Max(point.X, this.maxX);
            this.maxY = Math.Max(point.Y, this.maxY);
            var pointType = pathTypes[index];
            // The low two bits give the segment kind (0 start, 1 line, 3 Bezier in GDI+ path
            // types); bit 128 marks the point that closes a subpath.
            var segmentType = this.GetPointType(pointType);
            var closesSubpath = !((pointType & 128) == 0);
            // A point right after a close always starts a new subpath with m, whatever its own
            // type.
            if (afterClose || segmentType == 0)
            {
                // start path
                if (afterClose)
                {
                    afterClose = false;
                }

                sb.Length = 0;
                sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.X).Append(" ");
                sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.Y).Append(" m");
                this.Write(sb + " % move ");
            }
            else
            {
                if (segmentType == 1)
                {
                    sb.Length = 0;
                    sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.X).Append(" ");
                    sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.Y).Append(" l");
                    this.Write(sb + " % line ");
                    if (closesSubpath)
                    {
                        sb.Length = 0;
                        sb.Append("h ");
                        this.Write(sb + " % close subpath ");
                        // this flag handles that the point following a close cubpath is a move
                        afterClose = true;
                    }
                }
                else if (segmentType == 3)
                {
                    // assume bezier, and handle three points at once.
                    if (index > 0 && index + 2 < path.PointCount)
                    {
                        // A Bezier point with two following points becomes one c operator; a first
                        // point, or one with fewer than two points after it, writes nothing. The
                        // close flag on the third point is not checked in this loop, and PDF fill
                        // operators close open subpaths anyway.
                        sb.Length = 0;
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index].X).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index].Y).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 1].X).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 1].Y).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 2].X).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 2].Y).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, " c");
                        this.Write(sb + " % bezier ");
                        index = index + 2;
                    }
                }
            }
        }

        // The fill operator ends the path; Q then pops the transparency state pushed before the
        // color, so it does not carry over to later drawing.
        this.Write(fillOperator);
        if (restoreState)
        {
            this.Write("Q % restore graphics state");
        }
        this.Write("% ending graphics::FillPath");
        this.Write("%");
    }

    /// <summary>
    /// Keeps the two lowest bits by shifting them to the top of a 32-bit unsigned value and back:
    /// 0x83 becomes 3 and 0x81 becomes 1.
    /// </summary>
    private int GetPointType(int pointType)
    {
        uint bits = (uint)pointType;
        bits = bits << 30;
        bits = bits >> 30;
        return (int)(bits);
    }

    public void DrawPath(PdfContentContext context, System.Drawing.Pen pen, System.Drawing.Drawing2D.GraphicsPath path)
    {
        if (path.PointCount == 0)
        {
            return;
        }

        this.EnsureViewport();
        this.Write("% graphics::DrawPath");
        // The pen's alpha is not used; only R, G and B reach the RG operator, each divided by 255.
        System.Drawing.Color color = pen.Color;
        // draw the path
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        float red = color.R;
        red /= 255.0f;
        float green = color.G;
        green /= 255.0f;
        float blue = color.B;
        blue /= 255.0f;
        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######} {1:####0.#######} {2:####0.#######} RG", red, green, blue);
        this.Write(sb + " % set stroking color");
        var dashed = false;
        sb.Length = 0;
        // Width keeps up to two decimals, so 1.25 gives "1.25 w" and 0.333 gives "0.33 w".
        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:##0.##} w", pen.Width);
        this.Write(sb + " % set stroking width");
        // Only the first two entries of a custom pattern are written, each multiplied by the pen
        // width: {3, 1} at width 2 gives "[6 2] 0 d". A one-entry pattern still sets dashed, so
        // the reset after the stroke is written without a matching d.
        if (pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Custom && pen.DashPattern != null && pen.DashPattern.Length > 0)
        {
            // note, no other styles are rendered.
            dashed = true;
            System.Text.StringBuilder dash = new System.Text.StringBuilder();
            if (pen.DashPattern.Length >= 2)
            {
                dash.Append("[").AppendFormat(PdfStreamWriter.NumberFormat, "{0:####.##}", pen.DashPattern[0] * pen.Width).AppendFormat(PdfStreamWriter.NumberFormat, " {0:####.##}", pen.DashPattern[1] * pen.Width).Append("] 0 d ");
                this.Write(dash + " % set dash pattern ");
            }
        }

        var pathPoints = path.PathPoints;
        var pathTypes = path.PathTypes;
        var afterClose = false;
        for (var index = 0; index < path.PointCount; index++)
        {
            var point = pathPoints[index];
            this.minX = Math.Min(point.X, this.minX);
            this.minY = Math.Min(point.Y, this.minY);
            this.maxX = Math.Max(point.X, this.maxX);
            this.maxY = Math.Max(point.Y, this.maxY);
            var pointType = pathTypes[index];
            var segmentType = this.GetPointType(pointType);
            var closesSubpath = !((pointType & 128) == 0);
            if (afterClose || segmentType == 0)
            {
                // start path
                if (afterClose)
                {
                    afterClose = false;
                }

                sb.Length = 0;
                sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.X).Append(" ");
                sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.Y).Append(" m");
                this.Write(sb + " % move ");
            }
            else
            {
                if (segmentType == 1)
                {
                    sb.Length = 0;
                    sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.X).Append(" ");
                    sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###}", point.Y).Append(" l");
                    this.Write(sb + " % line ");
                    if (closesSubpath)
                    {
                        sb.Length = 0;
                        sb.Append("h ");
                        this.Write(sb + " % close subpath ");
                        // this flag handles that the point following a close cubpath is a move
                        afterClose = true;
                    }
                }
                else if (segmentType == 3)
                {
                    // assume bezier, and handle three points at once.
                    if (index > 0 && index + 2 < path.PointCount)
                    {
                        sb.Length = 0;
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index].X).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index].Y).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 1].X).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 1].Y).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 2].X).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.#######}", pathPoints[index + 2].Y).Append(" ");
                        sb.AppendFormat(PdfStreamWriter.NumberFormat, " c");
                        this.Write(sb + " % bezier ");
                        // Here a close flag on the last Bezier point closes the subpath with h,
                        // and the next point then starts a new one with m.
                        if ((pathTypes[index + 2] & 128) != 0)
                        {
                            this.Write("h % close subpath ");
                            afterClose = true;
                        }
                        index = index + 2;
                    }
                }
            }
        }

        // One S strokes every subpath written above; the dash reset that follows keeps the pattern
        // from applying to later strokes.
        this.Write("S % stroke the line ");
        if (dashed)
        {
            this.Write(" [] 0 d % reset dash pattern ");
        }
    }

    public void TranslateTransform(float dx, float dy)
    {
        this.EnsureViewport();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Offsets are rounded to four places and then printed with at most three: 1.23456 becomes
        // 1.2346, written as 1.235.
        sb.AppendFormat(PdfStreamWriter.NumberFormat, "1 0 0 1 {0:####0.###} {1:####0.###} cm % graphics::TranslateTransform", this.Round(dx), this.Round(dy));
        this.Write(sb);
    }

    public void ScaleTransform(float sx, float sy)
    {
        // The viewport is forced even when the scale below is then skipped.
        this.EnsureViewport();
        // A zero factor would collapse every later coordinate onto a line or a point, so such a
        // scale is dropped entirely.
        if (sx == 0 || sy == 0)
        {
            return;
        }

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.AppendFormat(PdfStreamWriter.NumberFormat, "{0:####0.###} 0 0 {1:####0.###} 0 0 cm % graphics::ScaleTransform", this.Round(sx), this.Round(sy));
        this.Write(sb);
    }

    private double Round(double value)
    {
        // Math.Round without a mode rounds midpoints to the even neighbour.
        return Math.Round((double)value, 4);
    }

    private double Round(float value)
    {
        return Math.Round((double)value, 4);
    }

    public void RotateTransform(float angle)
    {
        // Write leaves only the separating space, so no rotation operator is emitted.
        this.Write(" % graphics::RotateTransform");
    }

    public void DrawImage(System.Drawing.Image image, System.Drawing.Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, System.Drawing.GraphicsUnit srcUnit, System.Drawing.Imaging.ImageAttributes imageAttributes)
    {
        // As with rotation, only a space is written and no image is drawn.
        this.Write(" % graphics::DrawImage");
    }

    public int GetWidth()
    {
        // Without a viewport the size is the span of visited points, which always includes the
        // origin; with one it is the stored width, truncated toward zero, so 99.9 gives 99.
        if (!this.viewportSet)
        {
            return (int)(this.maxX - this.minX);
        }

        return (int)(this.width);
    }

    public int GetHeight()
    {
        if (!this.viewportSet)
        {
            return (int)(this.maxY - this.minY);
        }

        return (int)(this.height);
    }

    public EntryGroupBuilder GetResources()
    {
        return resources;
    }
}
