namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// A structure candidate: the connector and interface the modify-structure pages edit, with the names of the
    /// connector interfaces.
    /// </summary>
    // Declared nowhere; written from StructureCandidateModel, which implements it, and its regions.
    public interface IStructureCandidateModel : IStructureCandidateModelProvider
    {
    }
}
