/// <summary>
/// Attaches the block to the parent found by findParentNode, marks it as at the top of the page,
/// and returns false.
/// </summary>
internal class DefaultChildAttacher : ChildAttacher
{
	public override bool attachChildObjectToParent(XmlContext context, AttachableBlock block)
	{
		AbstractFoNode parent = block.findParentNode();
		block.setParent(parent);
		((BlockBox)block).SetAtPageTop(true);
		return false;
	}
}
