/*
 * Builds an attachable block for each float element and flushes pending inlines at the end when
 * the block is composite. If the block has an attacher, the attacher decides how it joins the
 * parent. Only the value "before" installs a DefaultChildAttacher. "start" keeps the default
 * attachment, and any other value logs a warning and also falls back to the base behaviour.
 */
using torbera.logging;

/// <summary>
/// Handles fo:float elements.
/// </summary>
internal class FloatHandler : BlockElementHandler
{
	protected override BlockBox makeBlock(XmlContext context)
	{
		return new AttachableBlock(context.Renderer);
	}

	public override bool attachChildObjectToParent(XmlContext context, BlockBox block)
	{
		if (block is AttachableBlock)
		{
			AttachableBlock attachable = (AttachableBlock)block;
			ChildAttacher attacher = attachable.GetAttacher();
			if (attacher != null)
			{
				return attacher.attachChildObjectToParent(context, attachable);
			}
		}
		// Reached when the block is not attachable or has no attacher.
		return base.attachChildObjectToParent(context, block);
	}

	protected override void preEnd(XmlContext context, BlockBox block)
	{
		if (block is CompositeBlock)
		{
			((CompositeBlock)block).FlushPendingInlines();
		}
	}

	protected override void checkAttributesAndConfigure(BlockBox block)
	{
		string floatValue = block.getProperty(135).getString(block);
		if ("before".Equals(floatValue))
		{
			if (block is AttachableBlock)
			{
				AttachableBlock attachable = (AttachableBlock)block;
				attachable.SetAttacher(new DefaultChildAttacher());
			}
			return;
		}
		if ("start".Equals(floatValue))
		{
			return;
		}
		Logger.getLogger().warning("The only values of the float attribute which are supported are \"before\" and \"start\" ");
	}

	public FloatHandler()
	{
	}
}	// class //
