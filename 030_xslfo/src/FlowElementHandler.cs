using xslfo.collections;
using torbera.exceptions;
using torbera.logging;

/// <summary> This class handles a fo:flow element and creates the flow node of its page sequence.</summary>
class FlowElementHandler : FoElementHandler
{
	/// <summary> initialize the flow elements
	/// 
	/// </summary>
	/// <param name="context">the parsing context
	/// </param>
	/// <param name="attrs">attributes of the flow element
	/// </param>
	public override void  start(XmlContext context, GenericMap attrs)
	{
		FormattingObject parent = context.GetFlowArea();
		if (!(parent is PageSequence))
		{
			throw new TORBERAException(context.GetLocationInfo() + " Found a fo:flow element not inside a fo:page-sequence element");
		}
		
		PageSequence pageSequence = (PageSequence) parent;
		if (pageSequence.SequenceNumber() > 0)
		{
			torbera.logging.Logger.getLogger().warning("A page sequence with master-reference '" + pageSequence.getProperty(186).getString(pageSequence) + "' contains more than one fo:flow.  The XSL-FO standard requires that a fo:page-sequence contain exactly one fo:flow. All but the first one are ignored");
			context.SkipCurrent();
			return ;
		}
		else
		{
			pageSequence.IncrementSequenceNumber();
		}
		string flowName = attrs.getString("flow-name");
		if (StringUtil.IsNullOrEmpty(flowName))
		{
			throw new TORBERAException("fo:flow has no flow-name attribute ");
		}
		
		FlowNode block = new FlowNode(context.Renderer);
		block.initialiseFromSource(attrs, context);
		
		for (short i = 0; i < 305; i++)
		{
			if (i != 182 && !PropertyNames.IsInherited[i] && block.isPropertySpecified(i))
			{
				torbera.logging.Logger.getLogger().info("property " + PropertyNames.Names[i] + " is not applicable to a fo:flow");
			}
		}

		context.SetFlowArea(block);
		pageSequence.setFlowing(true);
		
		//This informs the page handler which region is associated with this flow
		context.PageHandler.setCurrentRegionName(flowName);
	}
}
