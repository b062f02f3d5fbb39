namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    /// <summary>
    /// A Dorlerex Exchange workspace: its names, its place under an organization or another workspace, and the
    /// organization it belongs to once resolved.
    /// </summary>
    public sealed class Workspace
    {
        internal string DisplayName { get; set; }

        internal string WorkspaceId { get; set; }

        internal string ParentWorkspaceId { get; set; }

        internal WorkspaceParentType ParentType { get; set; }

        internal string FullDisplayName { get; set; }

        internal string FullParentDisplayName { get; set; }

        internal string FullWorkspaceId { get; set; }

        internal Organization Organization { get; set; }
    }
}
