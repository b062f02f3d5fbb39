using System;
using torbera.logging;

/// <summary> This class represents a fo:static-content element, that will be later on used to generate a BoundedBox.
/// Note that it's just a box, that may be kind of empty. The content
/// will be generated when the pagination is done and needed by the page formatter.
/// </summary>
class StaticContentNode : AbstractFoNode,IChildList,ContainerWrapper
{
	private string name;
	private VisitableList tbc = new VisitableList();
	private VisitableList contentList = new VisitableList();
	
	/// <summary> Static-Content Block creator.
	/// 
	/// </summary>
	/// <param name="rc">the writer this static content renders into.
	/// </param>
	public StaticContentNode(PdfWriter rc)
        : base(rc)
	{
	}
	public void SetFlowName(string name)
	{
		this.name = name;
	}
	public void  AddChild(BlockBox child)
	{
		contentList.Add(child);
	}
	public string GetFlowName()
	{
		return name;
	}
	public VisitableList GetChildBlocks()
	{
		return contentList;
	}
	
	public bool HasFlowName()
	{
		return !(name == null);
	}
	
	public BlockBox getLastChild()
	{
		if (contentList != null && contentList.Count > 0)
		{
            return (BlockBox)contentList.PeekLast();
		}
		return null;
	}
	
	public BlockBox getFirstChild()
	{
		if (contentList != null && contentList.Count > 0)
		{
            return (BlockBox)contentList.PeekFirst();
		}
		return null;
	}
	public override void  dumpPosition()
	{
		FormattingObject parent = this.getParent();
		System.Diagnostics.Trace.IndentLevel += 1;
		foreach (BlockBox b in contentList)
		{
			b.dumpPosition();
		}
		System.Diagnostics.Trace.IndentLevel -= 1;
	}
	public bool isContentEmpty()
	{
		return (contentList == null) || contentList.Count == 0;
	}
	public void LayoutStaticContent(RegionArea pageRenderContext, XmlContext context)
	{
		if (pageRenderContext == null || context == null)
		{
			return ;
		}
		
		//because the child blocks are referencable, they can be expected to be "re-parsed" after a re-pagination.
		//so I clear the child blocks here for whenever this method is called.  
		this.GetChildBlocks().Clear();
		string staticContentName = this.GetFlowName();
		
		AreaBuilder dcs = context.FoEventSink;
		if (staticContentName != null && dcs != null)
		{
			bool decmark = false;
			try
			{
				context.PushReaderFromString(staticContentName);
				decmark = true;

				FormattingObject parent = context.GetFlowArea();
				this.setParent(parent);
				context.SetFlowArea(this);

                while (context.Finished || context.Reader.Read())
				{
                    if (context.Finished)
					{
						context.Finished = false;
					}
                    if (context.Reader.NodeType != System.Xml.XmlNodeType.Whitespace && context.Reader.NodeType != System.Xml.XmlNodeType.Comment && context.Reader.NodeType != System.Xml.XmlNodeType.XmlDeclaration)
					{
                        if (context.Reader.NodeType != System.Xml.XmlNodeType.Element || !"static-content".Equals(context.Reader.LocalName))
						{
                            if (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement && "static-content".Equals(context.Reader.LocalName))
							{
								pageRenderContext.addBlocks(GetChildBlocks());
							}
							else
							{
								dcs.ProcessNode(context, (IFoEventHandler) context.SaxImpl);
							}
						}
					}
				}
				
			}
			catch (System.Exception e)
			{
				torbera.logging.Logger.getLogger().warning("Exception creating static content from fo:static-content at " + getSourceLocation(), e);
			}
			finally
			{
				if (decmark)
				{
					context.PopReader();
				}
				if (context.GetFlowArea() is StaticContentNode)
				{
					context.GetPendingArea();
				}
			}
		}
	}
}
