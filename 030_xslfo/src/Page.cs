using xslfo.collections;

/// <summary>
/// One page as it is laid out: the simple page master it follows, its size, and the regions the
/// master defines, placed on the page (y grows upward from the bottom edge). It also collects the
/// page's link annotations.
/// </summary>
internal class Page : PageMasterContainer, IVisitable
{
	private static bool compressionEnabled = true;
	private int pageNumber;
	private int logicalPageNumber;
	private SimplePageMaster master;
	private PageSequence sequence;
	private VisitableList regions = new VisitableList();
	private RegionArea bodyRegion;
	private GenericMap annotations = new GenericMap();
	private bool formFields;
	private bool hasContent;

	/// <summary>
	/// pageNumber is the number printed on the page; logicalPageNumber counts pages from the start
	/// of the document.
	/// </summary>
	public Page(PdfWriter rc, int pageNumber, int logicalPageNumber) : base(rc)
	{
		this.pageNumber = pageNumber;
		this.logicalPageNumber = logicalPageNumber;
	}

	/// <summary>
	/// Whether PDF content streams are Flate compressed.
	/// </summary>
	public static bool IsCompressionEnabled()
	{
		return compressionEnabled;
	}

	public int GetPageNumber()
	{
		return pageNumber;
	}

	public int GetLogicalPageNumber()
	{
		return logicalPageNumber;
	}

	public PdfWriter GetWriter()
	{
		return context;
	}

	public RenderedDocument GetDocument()
	{
		return context.GetRenderer();
	}

	/// <summary>
	/// The area the regions are placed in, which is the page itself.
	/// </summary>
	public FormattingObject GetPageArea()
	{
		return this;
	}

	public VisitableList GetRegions()
	{
		return regions;
	}

	public RegionArea GetBodyRegion()
	{
		return bodyRegion;
	}

	public void SetPageSequence(PageSequence value)
	{
		sequence = value;
	}

	public PageSequence GetPageSequence()
	{
		return sequence;
	}

	public void SetHasContent(bool value)
	{
		hasContent = value;
	}

	public bool HasContent()
	{
		return hasContent;
	}

	/// <summary>
	/// A digitally signed document carries a signature field on every page.
	/// </summary>
	public void EnableFormFields()
	{
		formFields = true;
	}

	public bool HasFormFields()
	{
		return formFields;
	}

	public GenericMap GetAnnotationMap()
	{
		return annotations;
	}

	/// <summary>
	/// The link annotation for an internal destination; all words of one link share it.
	/// </summary>
	public PdfPageObject2 GetOrCreateLinkAnnotation(string key)
	{
		PdfPageObject2 annotation = (PdfPageObject2)annotations[key];
		if (annotation == null)
		{
			annotation = new LinkAnnotation(GetDocument(), 0);
			annotations[key] = annotation;
		}
		return annotation;
	}

	/// <summary>
	/// The link annotation for an external destination; all words of one link share it.
	/// </summary>
	public PdfPageObject2 GetOrCreateUriAnnotation(string key)
	{
		PdfPageObject2 annotation = (PdfPageObject2)annotations[key];
		if (annotation == null)
		{
			annotation = new xslfo.WordHighlightObject(0);
			annotations[key] = annotation;
		}
		return annotation;
	}

	/// <summary>
	/// Takes the page size from the master's page-width and page-height.
	/// </summary>
	public void SetPageMaster(SimplePageMaster pm)
	{
		master = pm;
		int width = pm.getProperty(192).getMps(pm);
		int height = pm.getProperty(190).getMps(pm);
		PageMaster.Start = width;
		PageMaster.End = height;
		startOffset = width;
		inlineEndPosition = width;
		blockSize = height;
		blockEndPosition = height;
		xPosition = 0;
		yPosition = height;
	}

	/// <summary>
	/// Places the master's regions (XSL 1.1, 6.4.13): the body inside the page margins less its own
	/// margins, before and after across the top and bottom of the content rectangle, start and end
	/// down its sides, each as deep as its extent.
	/// </summary>
	public void CreateRegions()
	{
		regions.Clear();
		bodyRegion = null;
		if (master == null)
		{
			return;
		}
		int width = PageMaster.Start;
		int height = PageMaster.End;
		int left = getProperty(82).getMps(this);
		int right = getProperty(83).getMps(this);
		int top = getProperty(80).getMps(this);
		int bottom = getProperty(81).getMps(this);
		int x0 = left;
		int y0 = height - top;
		int contentWidth = width - left - right;
		int contentHeight = height - top - bottom;
		RegionBlock[] definitions = master.GetMasterName();
		for (int i = 0; i < definitions.Length; i++)
		{
			RegionBlock definition = definitions[i];
			if (definition == null)
			{
				continue;
			}
			string name = definition.getProperty(194).getString(definition);
			RegionArea region;
			int extent = 0;
			if (i != 4)
			{
				extent = definition.getProperty(181).getMps(definition);
				region = new StaticRegionArea(context, this, name, i);
			}
			else if (definition.getProperty(179).getInteger() > 1)
			{
				region = new AreaRegion(context, this, name, i);
			}
			else
			{
				region = new BodyRegionArea(context, this, name, i);
			}
			region.copyAllProperties(definition);
			switch (i)
			{
				case 0:
					place(region, x0, y0, contentWidth, extent);
					break;
				case 1:
					place(region, x0, y0 - contentHeight + extent, contentWidth, extent);
					break;
				case 2:
					place(region, x0, y0, extent, contentHeight);
					break;
				case 3:
					place(region, x0 + contentWidth - extent, y0, extent, contentHeight);
					break;
				default:
					int bodyLeft = definition.getProperty(82).getMps(definition);
					int bodyRight = definition.getProperty(83).getMps(definition);
					int bodyTop = definition.getProperty(80).getMps(definition);
					int bodyBottom = definition.getProperty(81).getMps(definition);
					place(region, x0 + bodyLeft, y0 - bodyTop, contentWidth - bodyLeft - bodyRight, contentHeight - bodyTop - bodyBottom);
					bodyRegion = region;
					break;
			}
			regions.Add(region);
		}
	}

	private static void place(RegionArea region, int x, int y, int width, int height)
	{
		region.xPosition = x;
		region.yPosition = y;
		region.startOffset = width;
		region.blockSize = height;
	}

	/// <summary>
	/// Computes each region's traits and content rectangle.
	/// </summary>
	public void LayoutRegions()
	{
		foreach (RegionArea region in regions)
		{
			region.calculateTraits(absoluteOrientation);
			region.ComputeLayout();
		}
	}

	/// <summary>
	/// Switches to another simple page master of the document, as for the last page of a sequence;
	/// the regions are made anew and are empty.
	/// </summary>
	public void ChangePageMaster(string masterName)
	{
		object found = ((XslDocumentRenderer)GetDocument()).GetPageMasters()[masterName];
		if (!(found is SimplePageMaster))
		{
			torbera.logging.Logger.getLogger().warning("page master '" + masterName + "' is not a simple page master");
			return;
		}
		SimplePageMaster pm = (SimplePageMaster)found;
		copyAllProperties(pm);
		SetPageMaster(pm);
		CreateRegions();
		LayoutRegions();
	}

	public RegionArea GetRegion(string name, bool includeUnnamed)
	{
		foreach (RegionArea region in regions)
		{
			if (name != null && name.Equals(region.GetRegionName()))
			{
				return region;
			}
		}
		return null;
	}

	public void accept(IVisitor visitor)
	{
		foreach (RegionArea region in regions)
		{
			region.accept(visitor);
		}
	}

	public void Dispose()
	{
		foreach (RegionArea region in regions)
		{
			region.Dispose();
		}
		regions.Clear();
		annotations.Clear();
		bodyRegion = null;
	}
}
