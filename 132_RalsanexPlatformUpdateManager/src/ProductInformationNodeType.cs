/*
 * Tells parent product information nodes apart from child nodes.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public enum ProductInformationNodeType
    {
        ParentType,
        ChildType
    }
}
