/*
 * Partial view accessor exposing two getter-only ViewID values and one OrganizationID; as a
 * partial interface, an implementer must satisfy all of its declarations together.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework.Types;

    // Joined with the declaration in BaseApplicationShellUILayoutOrganizer.cs (it declares SetupTabWorkspaceViewID).
    public partial interface IApplicationShellSetupTabWorkspaceViewIdAccessor : IViewAccessor
    {
        ViewID TestApplicationSelectionViewID { get; }
        ViewID ApplicationDeckWorkspaceID { get; }
        OrganizationID SetupFolderOrganizationID { get; }
    }
}
