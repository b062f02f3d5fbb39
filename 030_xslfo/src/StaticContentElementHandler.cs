/// <summary>
/// Turns an fo:static-content element into a StaticContentNode added to the enclosing page
/// sequence. The element is consumed whole as markup, its root attributes are re-parsed from that
/// string into attrs, and the node is initialised from them together with the element's source
/// position.
/// </summary>
internal class StaticContentElementHandler : FoElementHandler
{
	public override void start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		// Position is captured before ReadOuterXml, which moves the reader past the element.
		int line = 0;
		int column = 0;
		if (context.Reader is System.Xml.IXmlLineInfo)
		{
			System.Xml.IXmlLineInfo xmlLineInfo = (System.Xml.IXmlLineInfo)context.Reader;
			if (xmlLineInfo.HasLineInfo())
			{
				line = xmlLineInfo.LineNumber;
				column = xmlLineInfo.LinePosition;
			}
		}
		System.Xml.XmlReader xmlReader = context.Reader;
		string outerXml = xmlReader.ReadOuterXml();
		context.Finished = true;
		FormattingObject flowArea = context.GetFlowArea();
		// Static content outside a page sequence throws; one arriving when SequenceNumber is above
		// 0 is still processed after a warning.
		if (!(flowArea is PageSequence))
		{
			throw new torbera.exceptions.TORBERAException(context.GetLocationInfo() + " Found a fo:static-content element not inside a fo:page-sequence element");
		}
		PageSequence pageSequence = flowArea as PageSequence;
		if (pageSequence.SequenceNumber() > 0)
		{
			torbera.logging.Logger.getLogger().warning(context.GetLocationInfo() + " found a fo:static-content after an fo:flow in an fo:page-sequence, the XSL-FO standard requires that fo:static-content elements come before fo:flow elements.  Output may be incorrect.");
		}
		System.Xml.XmlTextReader xmlTextReader;
		try
		{
			xmlTextReader = new System.Xml.XmlTextReader(outerXml, System.Xml.XmlNodeType.Document, context.GetParserContext());
			xmlTextReader.XmlResolver = null;
			// Re-parsed attributes go into the caller's attrs map, or a new one when none was
			// passed; with XmlResolver null no external entities are resolved.
			if (attrs == null)
			{
				attrs = new xslfo.collections.GenericMap();
			}
			if (System.Xml.XmlNodeType.Element == xmlTextReader.MoveToContent() && xmlTextReader.HasAttributes)
			{
				while (xmlTextReader.MoveToNextAttribute())
				{
					attrs.Add(xmlTextReader.Name, (string)xmlTextReader.Value);
				}
			}
			xmlTextReader = null;
		}
		catch (System.Exception t)
		{
			// A parse failure is logged and the element is dropped without creating a node.
			torbera.logging.Logger.getLogger().warning("failed to read attributes of fo:static-content", t);
			return;
		}
		string flowName = (string)attrs["flow-name"];
		// flow-name must be present and non-empty, otherwise processing stops with an exception.
		if (flowName == null || flowName.Length == 0)
		{
			throw new torbera.exceptions.TORBERAException(context.GetLocationInfo() + " fo:static-content has no flow-name attribute ");
		}
		StaticContentNode staticContent = new StaticContentNode(context.Renderer);
		staticContent.initialiseFromSource(attrs, context);
		staticContent.setSourceLocation(line, column);
		pageSequence.AddStaticContent(staticContent);
		staticContent.SetFlowName(outerXml);
	}

	public override void end(XmlContext context)
	{
		base.end(context);
	}
}
