namespace Ralsanex.TestFlow.PersistencyLocalDisk.SQLite.Job
{
    /// <summary>
    /// The job part of the local SQLite persistency. The job deserializer imports this namespace;
    /// no type of the tree is declared in it yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
