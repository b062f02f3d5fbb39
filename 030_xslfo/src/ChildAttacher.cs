/// <summary>
/// The strategy through which an AttachableBlock is attached to its parent.
/// </summary>
internal abstract class ChildAttacher
{
	public abstract bool attachChildObjectToParent(XmlContext context, AttachableBlock block);
}
