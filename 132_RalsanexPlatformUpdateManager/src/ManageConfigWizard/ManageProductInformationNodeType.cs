/*
 * Tells whether a node in the configuration wizard is a parent or a child.
 */
namespace Ralsanex.Platform.UpdateManager.ManageConfigWizard
{
    public enum ManageProductInformationNodeType
    {
        ParentType,
        ChildType
    }
}
