internal class MarkerElementHandler : FoElementHandler
{
	/// <summary>
	/// The raw XML becomes the marker's label; its attributes are reparsed to initialise its
	/// properties.
	/// </summary>
	public override void start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		System.Xml.XmlReader xmlReader = context.Reader;
		string text = xmlReader.ReadOuterXml();
		context.Finished = true;
		Marker obj = new Marker(context.Renderer);
		obj.SetLabel(text);
		try
		{
			System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(text, System.Xml.XmlNodeType.Document, context.GetParserContext());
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
			obj.initialiseFromSource(genericMap, context);
			string text2 = obj.getProperty(168).getString(obj);
			if (text2 != null)
			{
				context.Renderer.AddBoundaryMarker(text2, obj);
			}
			PageSequence pageSequence = obj.getPageSequence();
			if (pageSequence != null)
			{
				// When a table is present, its key overwrites the page-sequence key set just
				// before.
				obj.SetKey(pageSequence.getSerial());
			}
			TableBlock table = obj.getSelfOrTable();
			if (table != null)
			{
				obj.SetKey(table.resetCachedFlags());
			}
			FormattingObject parent = obj.getParent();
			// Markers directly under a flow or static content are flagged as at the top of the
			// page.
			if (parent is FlowNode || parent is StaticContentNode)
			{
				obj.SetAtPageTop(true);
			}
			if (parent != null)
			{
				parent.addMarker(obj);
			}
			FormattingObject obj2 = context.GetFlowArea();
			if (obj2 != null)
			{
				obj2.addMarker(obj);
			}
		}
		catch (System.Exception t)
		{
			torbera.logging.Logger.getLogger().warning("Failed to read attributes of fo:marker element", t);
		}
	}
}
