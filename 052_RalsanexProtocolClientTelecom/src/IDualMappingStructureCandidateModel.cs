namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// A structure candidate with a primary and a secondary content mapping.
    /// </summary>
    // Declared nowhere; written from DualMappingStructureCandidateModel, which implements it.
    public interface IDualMappingStructureCandidateModel<TPrimaryMappingCtrl, TSecondaryMappingCtrl> : IStructureCandidateModel, IDualMappingStructureCandidateModelProvider<TPrimaryMappingCtrl, TSecondaryMappingCtrl>
    {
    }
}
