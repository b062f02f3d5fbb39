/// <summary>
/// Handler for fo:retrieve-marker. Static content is parsed again for every page, so when this
/// element is met the marker chosen by retrieve-class-name, retrieve-position and
/// retrieve-boundary for the current page is looked up and its children are parsed in place of
/// the retrieve-marker, with the same handlers as the rest of the document.
/// </summary>
internal class RetrieveMarkerElement : FoElementHandler
{
	public override void start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		string className = attrs != null ? attrs.getString("retrieve-class-name") : null;
		if (className == null || className.Length == 0)
		{
			torbera.logging.Logger.getLogger().warning(context.GetLocationInfo() + " fo:retrieve-marker has no retrieve-class-name attribute");
			return;
		}
		string position = attrs.getString("retrieve-position");
		if (position == null || position.Length == 0)
		{
			position = "first-starting-within-page";
		}
		string boundary = attrs.getString("retrieve-boundary");
		if (boundary == null || boundary.Length == 0)
		{
			boundary = "page-sequence";
		}
		PdfWriter writer = context.Renderer;
		Page page = writer != null ? writer.GetCurrentPage() : null;
		if (page == null)
		{
			return;
		}
		long sequenceKey = 0L;
		FormattingObject flowArea = context.GetFlowArea();
		PageSequence sequence = flowArea != null ? flowArea.getPageSequence() : null;
		if (sequence != null)
		{
			sequenceKey = sequence.getSerial();
		}
		Marker marker = writer.FindBoundaryMarker(className, position, page.GetLogicalPageNumber(), boundary, sequenceKey);
		if (marker == null)
		{
			return;
		}
		string content = marker.getCitation();
		AreaBuilder sink = context.FoEventSink;
		if (content == null || sink == null)
		{
			return;
		}
		bool wasFinished = context.Finished;
		context.Finished = false;
		bool pushed = false;
		try
		{
			context.PushReaderFromString(content);
			pushed = true;
			while (context.Finished || context.Reader.Read())
			{
				if (context.Finished)
				{
					context.Finished = false;
				}
				System.Xml.XmlNodeType type = context.Reader.NodeType;
				if (type == System.Xml.XmlNodeType.Whitespace || type == System.Xml.XmlNodeType.Comment || type == System.Xml.XmlNodeType.XmlDeclaration)
				{
					continue;
				}
				// The fo:marker wrapper itself is not content.
				if ((type == System.Xml.XmlNodeType.Element || type == System.Xml.XmlNodeType.EndElement) && "marker".Equals(context.Reader.LocalName))
				{
					continue;
				}
				sink.ProcessNode(context, (IFoEventHandler)context.SaxImpl);
			}
		}
		catch (System.Exception e)
		{
			torbera.logging.Logger.getLogger().warning("Exception retrieving marker \"" + className + "\" at " + context.GetLocationInfo(), e);
		}
		finally
		{
			if (pushed)
			{
				context.PopReader();
			}
			context.Finished = wasFinished;
		}
	}

	public override void end(XmlContext context)
	{
		// Nothing was pushed as the current area, so there is nothing to close.
	}
}
