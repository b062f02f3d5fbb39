/*
 * Builds a bookmark area from an element's attributes and attaches it to the current flow area.
 * The flow area may be an enclosing area container, or the document renderer, in which case the
 * bookmark goes to the ancestors as an attachment. A missing destination or title only logs a
 * warning.
 */
using System;

namespace xslfo {
class BookmarkHandler:FoElementHandler
{
	override public void  start(XmlContext context, xslfo.collections.GenericMap attrs)
	{
		System.String id = attrs.getString("internal-destination");
		System.String title = attrs.getString("title");

		// The area is created before validation, so even a rejected bookmark becomes the flow area
		// at the end and any nested content still gets a parent.
		AreaContainer bookmark = new  AreaContainer(context.Renderer);
		if (id == null || id.Length == 0)
		{
			torbera.logging.Logger.getLogger().warning(context.GetLocationInfo() + " an ibex:bookmark tag has no internal-destination attribute");
		}
		else if (title == null || title.Length == 0)
		{
			torbera.logging.Logger.getLogger().warning(context.GetLocationInfo() + " an ibex:bookmark tag has no title attribute");
		}
		else
		{
			bookmark.initialiseFromSource(attrs, context);

			System.Object containingParent = context.GetFlowArea();
			if (containingParent is  AreaContainer)
			{
				 AreaContainer tmp = (AreaContainer) containingParent;
				tmp.AddChild(bookmark);
			}
			else if (containingParent is  XslDocumentRenderer)
			{
				context.Ancestors.AddAttachment(bookmark);
			}
			else
			{
				torbera.logging.Logger.getLogger().warning(context.GetLocationInfo() + " found a ibex:bookmark element which is not an immediate child of either fo:root or another ibex:bookmark element");
			}
		}
		// This runs on every path, including each warning path.
		context.SetFlowArea(bookmark);
	}
}
}
