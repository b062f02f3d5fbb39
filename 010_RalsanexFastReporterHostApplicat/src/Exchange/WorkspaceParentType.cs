/*
 * A three-value internal enum; None is 0, so it is the default value.
 */
namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    internal enum WorkspaceParentType
    {
        None,
        Workspace,
        Organization
    }
}
