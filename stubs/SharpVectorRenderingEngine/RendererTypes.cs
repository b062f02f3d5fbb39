// Stand-in for the SVG rendering engine's window, node and source types that xslfo's renderer
// interface names. They carry no members: nothing calls any.
public class RenderingWindow
{
}

public class GraphicsNode
{
}

public class DrawingNode
{
}

public class RenderSource
{
}
