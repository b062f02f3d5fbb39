namespace Ralsanex.TestFlow.QM.ServerCommunication.Entities
{
    /// <summary>
    /// Entities exchanged with the quality management server. The file transfer operations import
    /// this namespace; no type of the tree is declared in it yet.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
