/// <summary>
/// Turns an fo:marker element into a Marker: the whole element is read as markup and kept as its
/// label, its root attributes are re-parsed from that string to initialise properties, and the
/// marker is registered with the renderer under its property 168 value and attached to its parent
/// and the current flow area. Any exception after the marker is created is logged and ends setup
/// early.
/// </summary>
internal class MarkerElementHandler : FoElementHandler
{
	public override void start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		System.Xml.XmlReader xmlReader = context.Reader;
		// ReadOuterXml consumes the whole element, children included, advancing the shared reader
		// past it.
		string outerXml = xmlReader.ReadOuterXml();
		context.Finished = true;
		Marker marker = new Marker(context.Renderer);
		marker.SetLabel(outerXml);
		try
		{
			System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(outerXml, System.Xml.XmlNodeType.Document, context.GetParserContext());
			// With XmlResolver null, the re-parse resolves no external entities or DTDs.
			xmlTextReader.XmlResolver = null;
			xslfo.collections.GenericMap genericMap = new xslfo.collections.GenericMap();
			if (System.Xml.XmlNodeType.Element == xmlTextReader.MoveToContent() && xmlTextReader.HasAttributes)
			{
				while (xmlTextReader.MoveToNextAttribute())
				{
					genericMap.Add(xmlTextReader.Name, (string)xmlTextReader.Value);
				}
			}
			xmlTextReader = null;
			marker.initialiseFromSource(genericMap, context);
			string markerClassName = marker.getProperty(168).getString(marker);
			if (markerClassName != null)
			{
				context.Renderer.AddBoundaryMarker(markerClassName, marker);
			}
			PageSequence pageSequence = marker.getPageSequence();
			if (pageSequence != null)
			{
				marker.SetKey(pageSequence.getSerial());
			}
			// A table key, when a table is found, replaces the page-sequence serial set just
			// before.
			TableBlock table = marker.getSelfOrTable();
			if (table != null)
			{
				marker.SetKey(table.GetTotalRowCount());
			}
			FormattingObject parent = marker.getParent();
			if (parent is FlowNode || parent is StaticContentNode)
			{
				marker.SetAtPageTop(true);
			}
			if (parent != null)
			{
				parent.addMarker(marker);
			}
			FormattingObject flowArea = context.GetFlowArea();
			if (flowArea != null)
			{
				flowArea.addMarker(marker);
			}
		}
		catch (System.Exception t)
		{
			torbera.logging.Logger.getLogger().warning("Failed to read attributes of fo:marker element", t);
		}
	}
}
