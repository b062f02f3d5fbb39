/*
 * Receives the element and text callbacks from AreaBuilder and routes them to formatting-object
 * handlers. startElement and endElement look up the qualified element name in the properties table
 * filled by the constructor and call that handler's start or end; an unknown element is logged and
 * skipped. Handlers share two stacks: objectStack holds formatting objects and is searched
 * innermost-first by the Find methods, while blockStack holds the inline containers that take
 * text. characters normalises whitespace and linefeeds according to the innermost block, splits
 * the result into runs and adds a TextNode for each run. AppendInline adds a node that has already
 * been built. A pending state set by BeginPropertyState stamps later text and inline nodes with
 * properties from its area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using xslfo.collections;

using torbera;
using torbera.exceptions;
using torbera.logging;

using xslfo;
using xslfo.collections;
using xslfo.datatypes;
using xslfo.flow;
using xslfo.layout;
using xslfo.layout.area;
using xslfo.layout.area.inline;
using xslfo.properties;

internal partial class AreaFactory : PropertyContainer, IFoEventHandler {
	/// <summary>
	/// Filled the first time GetLayoutManager is called and reused after that.
	/// </summary>
	private IPageSequenceRenderer pageRenderer;
	/// <summary>
	/// The AreaBuilder that created this factory and feeds it events.
	/// </summary>
	public AreaBuilder Reader;
	private XslDocumentRenderer document;
	/// <summary>
	/// Scratch buffer that SplitText uses on every characters call.
	/// </summary>
	private StringBuilder textBuffer = new StringBuilder();
	/// <summary>
	/// Reused output of SplitText; it holds the runs of the most recent characters call only.
	/// </summary>
	private VisitableList textSegments = new VisitableList();
	/// <summary>
	/// A Stack enumerates from top to bottom, so every search over it meets the most recently
	/// pushed, innermost object first.
	/// </summary>
	private Stack objectStack = new Stack();
	/// <summary>
	/// While IsPending is set and Area is not null, new text and inline nodes take their
	/// preserve-space flag and properties from Area.
	/// </summary>
	private PendingState pendingState = new PendingState();
	/// <summary>
	/// Each BeginPropertyState moves this on by two and stores the first step as the index.
	/// Starting from 100, the indices given out are 101, 103, 105 and so on.
	/// </summary>
	private int serialCounter = 100;
	/// <summary>
	/// The open inline containers. The top of the stack receives all text and inline nodes, so
	/// handlers must pop what they push.
	/// </summary>
	private Stack blockStack = new Stack();

	/// <summary>
	/// The keys are the qualified names produced by AreaBuilder.GetQualifiedName. Each name gets
	/// its own handler instance, which then serves every occurrence of that element, and a name
	/// with no entry is skipped by startElement.
	/// </summary>
	public AreaFactory(XslDocumentRenderer document, AreaBuilder parent) : base() {
		this.document = document;
		Reader = parent;
	
		properties["fo:block"] = (object) new BlockHandler();
		properties["fo:basic-link"] = (object) new BasicLinkElement();
		properties["fo:block-container"] = (object) new LeafBlockHandler();
		properties["fo:begin-index-range"] = (object) new BeginIndexRangeHandler();
		properties["fo:conditional-page-master-reference"] = (object) new ConditionalPageMasterReferenceElement();
		properties["fo:character"] = (object) new CharacterHandler();
		properties["fo:color-profile"] = (object) new ColorProfileElement();
		properties["fo:external-graphic"] = (object) new ExternalGraphicHandler();
		properties["fo:end-index-range"] = (object) new EndIndexRangeHandler();
		properties["fo:declarations"] = (object) new EmptyFlowObjectHandler();
		properties["fo:flow"] = (object) new FlowElementHandler();
		properties["fo:footnote"] = (object) new FootnoteHandler();
		properties["fo:footnote-body"] = (object) new FootnoteBodyHandler();
		properties["fo:float"] = (object) new FloatHandler();
		properties["fo:inline"] = (object) new BlockHandler2();
		properties["fo:inline-container"] = (object) new BlockHandler2();
		properties["fo:layout-master-set"] = (object) new EmptyFlowObjectHandler();
		properties["fo:leader"] = (object) new LeaderHandler();
		properties["fo:list-block"] = (object) new ListBlockElement();
		properties["fo:list-item"] = (object) new ListItemElement();
		properties["fo:list-item-body"] = (object) new ListItemBodyElement();
		properties["fo:list-item-label"] = (object) new ListItemLabelElement();
		properties["fo:index-item"] = (object) new IndexItemHandler();
		properties["fo:marker"] = (object) new MarkerElementHandler();
		properties["fo:title"] = (object) new TitleElement();
		properties["fo:table-and-caption"] = (object) new TableAndCaptionElement();
		properties["fo:table-caption"] = (object) new TableCaptionElement();
		properties["fo:instream-foreign-object"] = (object) new InstreamForeignObjectElement();
		properties["fo:page-sequence"] = (object) new PageSequenceHandler();
		properties["fo:page-sequence-master"] = (object) new PageSequenceMasterHandler();
		properties["fo:page-number"] = (object) new MarkerHandler();
		properties["fo:page-number-citation"] = (object) new PageNumberCitationHandler();
		properties["fo:page-index"] = (object) new InlineElementHandler();
		properties["fo:root"] = (object) new RootElement();
		properties["fo:region-body"] = (object) new RegionBodyElement();
		properties["fo:region-before"] = (object) new RegionBeforeElement();
		properties["fo:region-after"] = (object) new RegionAfterElement();
		properties["fo:region-start"] = (object) new RegionStartElement();
		properties["fo:region-end"] = (object) new RegionEndElement();
		properties["fo:repeatable-page-master-reference"] = (object) new RepeatablePageMasterReferenceElement();
		properties["fo:repeatable-page-master-alternatives"] = (object) new RepeatablePageMasterAlternativesElement();
		properties["fo:retrieve-marker"] = (object) new RetrieveMarkerElement();
		properties["fo:retrieve-table-marker"] = (object) new PassThroughElement();
		properties["fo:single-page-master-reference"] = (object) new SinglePageMasterReferenceHandler();
		properties["fo:simple-page-master"] = (object) new SimplePageMasterElementHandler();
		properties["fo:static-content"] = (object) new StaticContentElementHandler();
		properties["fo:table"] = (object) new TableHandler();
		properties["fo:table-body"] = (object) new TableBodyHandler();
		properties["fo:table-header"] = (object) new TableHeaderHandler();
		properties["fo:table-footer"] = (object) new TableFooterHandler();
		properties["fo:table-column"] = (object) new TableColumnHandler();
		properties["fo:table-cell"] = (object) new TableCellHandler();
		properties["fo:table-row"] = (object) new TableRowHandler();
		properties["fo:wrapper"] = (object) new BlockElementHandler2();
		properties["ibex:version"] = (object) new TextContentHandler();
		properties["ibex:custom"] = (object) new CustomPropertyHandler();
		properties["ibex:security"] = (object) new AttributeSetHandler();
		properties["ibex:properties"] = (object) new AttributeApplyHandler();
		properties["ibex:bookmark"] = (object) new BookmarkHandler();
		properties["ibex:mask"] = (object) new MaskHandler();
		properties["ibex:document-base-url"] = (object) new TagValueHandler();
		properties["ibex:pdfx"] = (object) new EmptyElementHandler();
		properties["ibex:custom-counter"] = (object) new CustomCounterHandler();
		properties["ibex:custom-counter-max"] = (object) new CustomCounterMaxHandler();
	}

	/// <summary>
	/// Trace: with serialCounter at 100, the first increment makes it 101, Index is set to 101 and
	/// the counter ends at 102. The previous pending area is replaced, not stacked.
	/// </summary>
	public void BeginPropertyState(bool a, PdfBlankElement area) {
		serialCounter++;
		pendingState.IsPending = true;
		pendingState.Area = area;
		pendingState.Index = serialCounter++;
	}

	/// <summary>
	/// Called once through AreaBuilder.FinishDocument after the last node has been processed.
	/// </summary>
	public void endDocument() {
		document.TerminateRenderer();
	}

	public XslDocumentRenderer GetDocument() {
		return document;
	}

	public bool HasBlocks() {
		return (blockStack.Count > 0);
	}

	/// <summary>
	/// A null node is ignored. With no block open the node is dropped and a warning names its
	/// source location.
	/// </summary>
	public void AppendInline(TextNode node) {
		if (node == null) {
			return;
		}
	
		if (blockStack.Count == 0) {
			Logger.getLogger().warning("found an inline element at " + node.getSourceLocation() + " which is not contained within a block-level element");
			return;
		}
		// Inline nodes always go to the innermost open block.
		IInlineContainer el = (IInlineContainer) blockStack.Peek();
	
		// This copy must stay in step with the one in characters(). While a pending state is set,
		// the node preserves its spaces and takes 159 and 161 when the pending area specifies
		// them. It always takes the pending index as 261.
		if (pendingState.IsPending && pendingState.Area != null) {
			node.setPreserveSpace(true);
			if (pendingState.Area.isPropertySpecified(159)) {
				node.setSpecifiedProperty((short) 159, pendingState.Area.getProperty(159).@getString(pendingState.Area));
			}
			if (pendingState.Area.isPropertySpecified(161)) {
				node.setSpecifiedProperty((short) 161, pendingState.Area.getProperty(161).@getString(pendingState.Area));
			}
			node.setSpecifiedProperty((short) 261, Convert.ToString(pendingState.Index, PdfStreamWriter.NumberFormat));
		}
		el.@append(node);
	}

	public void startElement(XmlContext context, string localname, GenericMap attrs) {
		// An element that is in the FO namespace but written with a different prefix arrives under
		// that prefix and finds no handler here.
		FoElementHandler element = (FoElementHandler) properties[localname];
	
		if (element != null) {
			element.@start(context, attrs);
			return;
		}
		Logger.getLogger().warning(context.GetLocationInfo() + " element '" + localname + "' is not a supported XSL-FO element and will be skipped");
	
		// The unsupported element is not passed to any handler; SkipCurrent is asked to move past
		// it.
		context.SkipCurrent();
	}

	public void endElement(XmlContext context, string localname) {
		FoElementHandler element = (FoElementHandler) properties[localname];
	
		// End tags with no handler are ignored without a message, which matches the skip done in
		// startElement.
		if (element != null) {
			element.@end(context);
		}
	}

	private void ApplyEncryptionOptions(GenericMap options) {
		if (document != null) {
			document.ApplyEncryption(options);
		}
	}

	/// <summary>
	/// PushBlock and PopBlock must be paired by the handlers. Unlike PopObject, PopBlock on an
	/// empty stack throws InvalidOperationException.
	/// </summary>
	public void PushBlock(IInlineContainer block) {
		blockStack.Push(block);
	}

	public void PopBlock() {
		blockStack.Pop();
	}

	/// <summary>
	/// Returns null when no block is open, so callers must check the result.
	/// </summary>
	public IInlineContainer PeekBlock() {
		if (blockStack.Count < 1) {
			return null;
		}
		return (IInlineContainer) blockStack.Peek();
	}

	public void characters(XmlContext context, string str) {
		// Text is dropped when it is null or empty, when no block is open, when the flow area is a
		// leader marker, or when that area does not accept character data.
		if (str == null || str.Length < 1) {
			return;
		}
		if (blockStack.Count == 0) {
			return;
		}
	
		FormattingObject currentSequence = context.GetFlowArea();
	
		// ignore markers
	
		if (currentSequence is ILeaderMarker) {
			return;
		}
	
		if (!currentSequence.canContainCharacterData()) {
			return;
		}
	
		IInlineContainer el = (IInlineContainer) blockStack.Peek();
	
		// The two arrays are both as long as the input and are passed in alternating positions
		// through the steps below. Each step returns the number of characters still in use, and a
		// result of zero ends the call.
		char[] initial_chars = str.ToCharArray();
		char[] ws_initial = new char[initial_chars.Length];
		int initial_cnt = WhitespaceUtil.NormalizeWhitespace(initial_chars, initial_chars.Length, ws_initial);
	
		if (initial_cnt == 0) {
			return;
		}
	
		initial_cnt = WhitespaceUtil.ApplyWhitespaceTreatment(ws_initial, initial_cnt, initial_chars, el.getWhitespaceTreatment());
		if (initial_cnt == 0) {
			return;
		}
	
		initial_cnt = WhitespaceUtil.ApplyLinefeedTreatment(initial_chars, initial_cnt, ws_initial, el.getLinefeedTreatment());
	
		if (initial_cnt == 0) {
			return;
		}
	
		// The collapse setting of the innermost block decides both the space collapsing here and
		// whether the blank runs in the loop below are dropped.
		bool ce = el.getWhitespaceCollapse();
		initial_cnt = WhitespaceUtil.CollapseSpaces(ws_initial, initial_cnt, initial_chars, ce);
	
		if (initial_cnt == 0) {
			return;
		}
	
		// SplitText fills textSegments from the processed characters. A run made of a single
		// Linefeed or BreakChar becomes a line break on the block, and every other non-empty run
		// becomes a TextNode.
		WhitespaceUtil.SplitText(textBuffer, initial_chars, initial_cnt, textSegments);
	
		// The top object, or null when the stack is empty. It is handed to both addLineFeed and
		// addText.
		FormattingObject current = PeekObject();
	
		bool collapse_ws;
	
		bool hasPreceding;
	
		foreach (String s in textSegments) {
			if (s.Length == 1 && s[0] == LinefeedChars.Linefeed) {
				el.@addLineFeed(current, LinefeedChars.Linefeed);
			} else if (s.Length == 1 && s[0] == LinefeedChars.BreakChar) {
				el.@addLineFeed(current, LinefeedChars.BreakChar);
			} else if (s.Length > 0) {
				collapse_ws = false;
				// With collapsing on, a run made only of spaces is dropped while the block reports
				// isEmpty. For example "   " is dropped in an empty block, but " a" is kept.
				if (ce) {
					hasPreceding = el.@isEmpty();
	
					// A CompositeBlock that still holds pending inlines counts as not empty, so
					// spaces that follow those inlines are kept.
					if (hasPreceding && el is CompositeBlock) {
						CompositeBlock fo = (CompositeBlock) el; // we cannot remove the preserved content from the text...
						if (fo.HasPendingInlines()) {
							hasPreceding = false;
						}
					}
					if (hasPreceding && StringUtil.IsBlank(s)) {
						collapse_ws = true;
					}
				}
	
				if (!collapse_ws) {
					TextNode text = new TextNode(context.Renderer, s);
	
					// A new run copies all properties of a TextNode on top of the object stack. A
					// PageNumberLeader on top instead yields a PageNumberLeader that takes its
					// page number, and the leader is flagged.
					if (objectStack.Count > 0) {
						Object o = objectStack.Peek();
						if (o is PageNumberLeader) {
							PageNumberLeader leader = (PageNumberLeader) o;
							leader.setFlagged(true);
							text = new PageNumberLeader(context.Renderer, s, leader.GetPageNumber());
							text.copyAllProperties((FormattingObject) o);
						}
						if (o is TextNode) {
							text.copyAllProperties((FormattingObject) o);
						}
					}
					if (pendingState.IsPending && pendingState.Area != null) {
						text.setPreserveSpace(true);
						if (pendingState.Area.isPropertySpecified(159)) {
							text.setSpecifiedProperty((short) 159, pendingState.Area.getProperty(159).@getString(pendingState.Area));
						}
						if (pendingState.Area.isPropertySpecified(161)) {
							text.setSpecifiedProperty((short) 161, pendingState.Area.getProperty(161).@getString(pendingState.Area));
						}
						text.setSpecifiedProperty((short) 261, Convert.ToString(pendingState.Index, PdfStreamWriter.NumberFormat));
					}
					// Each kept run is added to the innermost block along with the current top
					// object.
					el.@addText(text, current);
				}
			}
		}
	}

	// metadata
	public void AddPageMaster(SimplePageMaster master) {
		// Page masters are handed straight to the document; this factory keeps no copy of them.
		document.AddPageMaster(master);
	}

	public void AddPageSequenceMaster(PageSequenceMaster master) {
		document.AddPageMasterBase(master);
	}

	/// <summary>
	/// Returns the raw property of the innermost object that specifies propertyId itself, or null
	/// when none does. Inheritance is not applied.
	/// </summary>
	public Property FindProperty(short propertyId) {
		foreach (FormattingObject s in GetObjectStack()) {
			if (s.isPropertySpecified(propertyId)) {
				return s.getRawProperty(propertyId);
			}
		}
		return null;
	}

	public Stack GetObjectStack() {
		return objectStack;
	}

	/// <summary>
	/// Only the exact runtime type matches; a subclass of type is passed over. The innermost match
	/// wins.
	/// </summary>
	public FormattingObject FindObjectOfType(Type type) {
		foreach (FormattingObject s in GetObjectStack()) {
			if (s.GetType().Equals(type)) {
				return s;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the innermost object whose exact type appears anywhere in types, so the order of the
	/// array does not matter.
	/// </summary>
	public FormattingObject FindObjectOfType(Type[] types) {
		foreach (FormattingObject s in GetObjectStack()) {
			Type t = s.GetType();
			for (int i = 0; i < types.Length; i++) {
				if (t.Equals(types[i])) {
					return s;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Walks outward from the innermost object. It returns the first object whose type is in types, but
	/// returns null as soon as it reaches an object whose type is in stopTypes. A type listed in both
	/// counts as a match, since types is checked first.
	/// </summary>
	public FormattingObject FindObjectOfTypeExcluding(Type[] types, Type[] stopTypes) {
		foreach (FormattingObject s in GetObjectStack()) {
			Type t = s.GetType();
			for (int i = 0; i < types.Length; i++) {
				if (t.Equals(types[i])) {
					return s;
				}
			}
			for (int i = 0; i < stopTypes.Length; i++) {
				if (t.Equals(stopTypes[i])) {
					return null;
				}
			}
		}
		return null;
	}

	/// <returns> int representing the current size of the context stack </returns>
	public int GetObjectCount() {
		if (objectStack == null) {
			return 0;
		}
		return objectStack.Count;
	}

	public void EnumerateObjects() {
		foreach (Object o in objectStack) {
	
		}
	}

	/// <summary>
	/// Returns null on an empty stack instead of throwing.
	/// </summary>
	public FormattingObject PopObject() {
		if (objectStack.Count > 0) {
			return (FormattingObject) objectStack.Pop();
		}
		return null;
	}

	public void PushObject(FormattingObject area) {
		objectStack.Push(area);
	}

	public FormattingObject PeekObject() {
		if (objectStack.Count < 1) {
			return null;
		}
		return (FormattingObject) objectStack.Peek();
	}

	/// <summary>
	/// True only when the top object is an EmptyFlowObject or a subclass of it; false on an empty
	/// stack.
	/// </summary>
	public bool IsTopFlow() {
		if (objectStack.Count > 0) {
			Object o = objectStack.Peek();
			if (o is EmptyFlowObject) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The page assembler is fetched from the document's rendering context once and cached, so
	/// later calls return that same instance.
	/// </summary>
	public IPageSequenceRenderer GetLayoutManager() {
		if (pageRenderer == null) {
			pageRenderer = GetDocument().GetRenderingContext().GetPageAssembler();
		}
		return pageRenderer;
	}

	public void SetPageSequence(PageSequence sequence) {
		GetLayoutManager().setCurrentPageSequence(sequence);
	}

	/// <summary>
	/// Needs an object of exactly type PageSequence somewhere on the stack and throws
	/// TORBERAException when there is none.
	/// </summary>
	public PageMasterReferenceBase GetPageSequenceModel() {
		PageSequence psElement = (PageSequence) FindObjectOfType(typeof(PageSequence));
		if (psElement == null) {
			throw new TORBERAException("cannot find PageSequenceElement on stack");
		}
		return psElement.GetCurrentPageMaster();
	}
}
