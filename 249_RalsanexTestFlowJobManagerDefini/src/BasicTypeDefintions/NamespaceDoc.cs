namespace Ralsanex.TestFlow.JobManager.Definitions.BasicTypeDefintions
{
    /// <summary>
    /// Basic type definitions shared by the job manager and its file transfers. The file transfer
    /// code imports this namespace; no type of the tree is declared in it yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
