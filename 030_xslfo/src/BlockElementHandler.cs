/*
 * Handles the start and end of a block-level formatting object while the source is parsed. start
 * asks the subclass for a block through makeBlock, fills it from the attributes, runs the
 * configuration hook and makes it the context's current flow area, adding it as the inline
 * container too when it takes text. It then links the block under an ancestor and copies flow-name
 * property 182 from the parser, throwing if none is in scope. end reads that same current flow
 * area, so start must have run first for the element; outside static content it decides when a
 * block gets static page layout.
 */
using torbera.exceptions;
using torbera.logging;
using xslfo.collections;
using xslfo.properties;

internal abstract class BlockElementHandler : FoElementHandler {
	protected abstract BlockBox makeBlock( XmlContext context );
	protected virtual void checkAttributesAndConfigure( BlockBox block ) {
	}
	/// <summary>
	/// By default only marks a flow parent's border as suppressed; a null block is ignored.
	/// </summary>
	protected virtual void checkPositionInParent( XmlContext context, BlockBox block ) {
		if ( block == null ) {
			return;
		}
		if ( block.getParent() is FlowNode ) {
			((FlowNode)block.getParent()).setBorderSuppressed(true);
		}
	}
	/// <summary>
	/// Performs the same flow-name copy that start ends with, and throws when the parser has no
	/// property 182 in scope.
	/// </summary>
	protected void AssignFlowName( XmlContext context, BlockBox block ) {
		Property flowName = context.SaxImpl.FindProperty((short)182);
		if ( flowName == null ) {
			throw new TORBERAException( block.getSourceLocation() + " fo:block error, cannot determine flow name " );
		}
		block.setProperty((short)182, flowName);
	}
	/// <summary>
	/// Marks the block as at the page top when its direct parent is a flow or static content, then
	/// climbs to the first ancestor that keeps a child list and adds the block there. The
	/// child-list test runs first, so a FlowNode with a child list still receives the block; any
	/// other FlowNode stops the climb with false.
	/// </summary>
	public virtual bool attachChildObjectToParent( XmlContext context, BlockBox block ) {
		FormattingObject parent = block.getParent();
		if ( parent != null && ( parent is FlowNode || parent is StaticContentNode ) ) {
			block.SetAtPageTop(true);
		}
		while ( parent != null ) {
			if ( parent is IChildList ) {
				((IChildList)parent).AddChild( block );
				return true;
			}
			if ( parent is FlowNode ) {
				return false;
			}
			parent = parent.getParent();
		}
		return false;
	}
	public override void start( XmlContext context, GenericMap attrs ) {
		string elementName = context.GetLocalName();
		BlockBox block = makeBlock( context );
		block.initialiseFromSource( attrs, context );
		checkAttributesAndConfigure( block );
		block.updateAfterAttributesSet();
		string keepValue = block.getProperty( 147 ).getString( block );
		if ( "all".Equals( keepValue ) && !( block.getParent() is FlowNode ) ) {
			Logger.getLogger().warning( "A block level element  has " + PropertyNames.Names[ 147 ] + "='all'.  This should only be done on blocks which are immediately children of fo:flow blocks ", null );
		}
		context.SetFlowArea( block );
		if ( block.isTextDestination() ) {
			context.SetInlineContainer( (IInlineContainer)block );
		}
		checkPositionInParent( context, block );
		bool attached = attachChildObjectToParent( context, block );
		if ( attached ) {
			// A block stored under an ancestor has its border flag set, and end uses that flag to
			// choose its path.
			block.setBorderSuppressed(true);
		}
		Property flowName = context.SaxImpl.FindProperty( (short)182 );
		if ( flowName == null ) {
			if ( elementName == null ) {
				elementName = "block level";
			}
			throw new TORBERAException( block.getSourceLocation() + " error with '" + elementName + "' element, cannot determine flow name, is element outside of an fo:flow element?" );
		}
		block.setProperty( (short)182, flowName );
	}
	protected virtual void preEnd( XmlContext context, BlockBox block ) {
	}
	public override void end( XmlContext context ) {
		preEnd( context, (BlockBox)context.GetFlowArea() );
		BlockBox block = (BlockBox)context.GetFlowArea();
		StaticContentNode staticContent = (StaticContentNode)context.SaxImpl.FindObjectOfType( typeof(StaticContentNode) );
		if ( staticContent == null ) {
			if ( !block.getBorderSuppressed() ) {
				context.Ancestors.SetStaticPageLayout( context, block );
			}
			else {
				// The context counts these ends, and the depth check runs at counts 50, 150, 250
				// and so on, since Depth % 100 == 50.
				context.Depth++;
				if ( context.Depth % 100 == 50 ) {
					FormattingObject ancestor = block.getParent();
					// Climbs to the ancestor whose parent is a FlowNode; if there is none,
					// ancestor ends up null and nothing is laid out.
					while ( ancestor != null ) {
						if ( ancestor.getParent() is FlowNode ) {
							break;
						}
						ancestor = ancestor.getParent();
					}
					if ( ancestor != null && ancestor is IDepthEstimable && ancestor is BlockBox ) {
						IDepthEstimable estimable = (IDepthEstimable)ancestor;
						int depth = estimable.getEstimatedDepth();
						if ( estimable is BlockBox ) {
							BlockBox box = (BlockBox)estimable;
							box.SetFlagOne(true);
						}
						// The rendering default is multiplied by 1000 before it is compared with
						// the estimated depth.
						if ( depth > xslfo.RenderingDefaults.EstimatedDepthBeforeRenderingPts * 1000 ) {
							context.Ancestors.SetStaticPageLayout( context, (BlockBox)ancestor );
						}
					}
				}
			}
		}
		context.GetPendingArea();
		if ( block.isTextDestination() ) {
			// Cleared only for text destinations, matching start, which set those as the inline
			// container.
			context.ClearCurrent();
		}
	}
	protected BlockElementHandler() {
	}
}
