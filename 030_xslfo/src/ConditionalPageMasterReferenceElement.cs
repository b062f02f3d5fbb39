/*
 * Creates a ConditionalPageMaster for an fo:conditional-page-master-reference, adds it to the
 * enclosing repeatable alternatives and makes it the current flow area.
 */
using xslfo.collections;
using torbera.exceptions;
using System;
internal class ConditionalPageMasterReferenceElement : FoElementHandler
{
	public override void start(XmlContext context, GenericMap attrs)
	{
		string ref_ = attrs.getString("master-reference");
		// A missing master-reference throws System.Exception; wrong nesting throws
		// TORBERAException with location info.
		if (ref_ == null)
		{
			throw new Exception("fo:conditional-page-master-reference is missing master-reference"
			);
		}

		if (!((context.GetFlowArea() is RepeatableMasterAlternatives)))
		{
			throw new TORBERAException(context.GetLocationInfo() + " Found fo:conditional-page-master-reference not contained in a fo:repeatable-page-master-alternatives"
			);
		}

		RepeatableMasterAlternatives selectors = (RepeatableMasterAlternatives)context.GetFlowArea();
		ConditionalPageMaster reference = new ConditionalPageMaster(context.Renderer);
		reference.applyAttributes(context, attrs);
		// Records the context's current offset before the reference becomes the flow area.
		reference.pageBase = context.GetCurrentOffset();
		selectors.AddConditionalReference(reference);
		context.SetFlowArea(reference);
	}
}
