/*
 * Reads an XSL-FO document from a stream with an XmlReader and turns each XML node into
 * start-element, end-element and character callbacks on an IFoEventHandler, which starts out as an
 * AreaFactory built in the constructor. ReadDocument drives the whole pass: it creates the reader,
 * fills an XmlContext with the reader, the factory, the renderer and its page assembler, then
 * sends every node except comments and XML declarations through ProcessNode. When the input runs
 * out it calls FinishDocument, which lets the handler's endDocument run. Element names are
 * normalised to a "fo:" qualified form so that handlers can be looked up by fixed strings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

using xslfo;
using xslfo.collections;

using torbera.logging;

internal class AreaBuilder {
	private Stream documentStream;
	private IFoEventHandler handler;
	private XmlReader reader;
	private XslDocumentRenderer document;
	/// <summary>
	/// Scratch buffer reused by GetQualifiedName to build prefixed names.
	/// </summary>
	private StringBuilder nameBuffer = new StringBuilder();
	/// <summary>
	/// One map is shared by every element: ReadAttributes clears and refills this instance and
	/// returns it, so the next element overwrites what an earlier handler received.
	/// </summary>
	private GenericMap attributes = new GenericMap();
	/// <summary>
	/// The handler starts as an AreaFactory whose parent is this builder. GetTreeBuilder and
	/// ReadDocument cast it back to AreaFactory, so any handler set through SetHandler before
	/// ReadDocument must be an AreaFactory or the cast throws InvalidCastException.
	/// </summary>
	public AreaBuilder(XslDocumentRenderer document, Stream documentStream) {
		this.document = document;
		this.documentStream = documentStream;
		handler = new AreaFactory(document, this);
	}

	public AreaFactory GetTreeBuilder() {
		return (AreaFactory) handler;
	}

	public void SetHandler(IFoEventHandler a) {
		handler = a;
	}

	public void FinishDocument() {
		handler.endDocument();
	}

	/// <summary>
	/// Copies every attribute of the current element into the shared map as name to value; an
	/// element with no attributes gives an empty map. The loop leaves the reader on the last
	/// attribute, so facts about the element itself have to be read before this is called.
	/// </summary>
	public GenericMap ReadAttributes(XmlReader a) {
		attributes.Clear();
	
		if (a.HasAttributes) {
			while (a.MoveToNextAttribute()) {
				attributes.Add(a.Name, a.Value);
			}
		}
		return attributes;
	}

	private XmlReader CreateReader(RenderedDocument a) {
		XmlReader reader = null;
	 	try {
			// A MemoryStream that has already been read is rewound so the document can be parsed
			// again. Any other stream stays where it is and only a warning is logged. Exceptions
			// thrown by reading Position, for example on a stream that cannot seek, are swallowed.
			if (documentStream.Position != 0) {
	            if (documentStream is MemoryStream) 
	            {
	                MemoryStream mstream = (MemoryStream)documentStream;
	                mstream.Position = 0;
	            }
	            else
    				Logger.getLogger().warning("XML stream position at start of processing is not zero");
			}
		} catch (Exception) {
			//ignore
		}
		
	 	// can only reuse input stream if it was a memory-based stream...
	 	
	   	XmlTextReader textReader = new XmlTextReader(documentStream);
	   	// With the resolvers cleared, the reader fetches no external DTDs or entities. Known
	   	// entities are expanded inline and no validation is done.
	   	textReader.XmlResolver = null;
   		XmlValidatingReader validatingReader = new XmlValidatingReader(textReader);   
   		
	    validatingReader.Namespaces = true;
        validatingReader.EntityHandling = EntityHandling.ExpandEntities;
        validatingReader.ValidationType = ValidationType.None;
        validatingReader.XmlResolver = null;
        
        reader = validatingReader;
     
		return reader;
	}

	/// <summary>
	/// Examples: &lt;fo:block&gt; gives "fo:block", and &lt;block&gt; in the default FO namespace
	/// also gives "fo:block". &lt;x:block&gt; gives "x:block" whatever namespace x is bound to, and
	/// an unprefixed element in any other namespace gives its bare local name.
	/// </summary>
	private String GetQualifiedName(XmlReader a) {
		String name = a.LocalName;
	
		if (a.Prefix != null && a.Prefix.Length > 0) {
			nameBuffer.Length = 0;
			nameBuffer.Append(a.Prefix).Append(":").Append(a.LocalName);
			name = nameBuffer.ToString();
		} else if (RootElement.FoNamespaceUri.Equals(a.NamespaceURI)) {
			//its possible that the document will contain the fo uri as a default namespace and not have fo: prefix on the elements
			nameBuffer.Length = 0;
			nameBuffer.Append("fo:").Append(a.LocalName);
			name = nameBuffer.ToString();
		}
		return name;
	}

	public void ProcessNode(XmlContext a, IFoEventHandler b) {
		XmlReader reader = a.Reader;

		switch (reader.NodeType) {
			case XmlNodeType.Element:
				String name = GetQualifiedName(reader);
				// The empty flag has to be read before ReadAttributes moves the reader onto the
				// attributes, because once the reader stands on an attribute it no longer reports
				// the element's IsEmptyElement.
				bool isEmpty = reader.IsEmptyElement;
				GenericMap attrs = null;
				// Handlers for these three elements get null in place of an attribute map.
				if (!"fo:static-content".Equals(name) && !"fo:marker".Equals(name) && !"fo:title".Equals(name)) {
					attrs = ReadAttributes(reader);
				}
				b.@startElement(a, name, attrs);
				// A self-closing element such as <fo:block/> produces no EndElement node, so
				// endElement is called here straight after startElement. It is skipped when the
				// start handler has set context.Finished.
				if (!isEmpty || a.Finished) {
					break;
				}
				b.@endElement(a, name);
				break;

			case XmlNodeType.EndElement:
				name = GetQualifiedName(reader);
				b.@endElement(a, name);
				break;

			case XmlNodeType.Text:
			case XmlNodeType.CDATA:
			case XmlNodeType.Whitespace:
			case XmlNodeType.SignificantWhitespace:
				b.@characters(a, reader.Value);
				break;

			case XmlNodeType.EntityReference:
				// A reference named "document" is ignored. Only an XmlNodeReader can resolve a
				// reference in place; for any other reader the reference is just logged.
				if ("document".Equals(reader.Name)) {
					break;
				}
	
				if (reader is XmlNodeReader) {
					XmlNodeReader nodeReader = reader as XmlNodeReader;
					nodeReader.ResolveEntity();
				} else {
					Logger.getLogger().info("did not handle EntityReference name=" + reader.Name);
				}
				break;
			default:
				// no-opp all of these.
				break;
		}
	}

	public void ReadDocument() {
		reader = CreateReader((RenderedDocument) document);
	 	XmlContext context = new XmlContext();
	   	context.Reader = reader;
	   	context.SaxImpl = (AreaFactory) handler;
	   	context.Ancestors = document;
		context.Renderer = document.GetRenderingContext();
		context.PageHandler = context.Renderer.GetPageAssembler();
		
	   	context.Finished = false;
        context.FoEventSink = this;
	   	
	   	try {
		   	// When a handler sets context.Finished, the next pass skips reader.Read() and
		   	// processes the node the reader already stands on. The flag is cleared at once, so
		   	// only one read is skipped.
		   	while (context.Finished || reader.Read()) {
	       		if (context.Finished) {
	       			context.Finished = false;
	       		}
	        	if (reader.NodeType != XmlNodeType.Comment && reader.NodeType != XmlNodeType.XmlDeclaration) {
		   			ProcessNode(context, handler);
	        	}
           	}
		} catch (XmlException spe) {
			// The exception is logged and rethrown, so FinishDocument is not reached and
			// endDocument does not run for a malformed document.
			Logger.getLogger().severe("XML Exception " + spe.Message);
			throw spe;
		} 
		FinishDocument();
	}
}
