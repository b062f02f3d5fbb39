namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// A structure candidate with one content mapping.
    /// </summary>
    // Declared nowhere; written from SingleMappingStructureCandidateModel, which implements it, and the scenario
    // manager installer that registers it as its model provider.
    public interface ISingleMappingStructureCandidateModel<TMappingCtrl> : IStructureCandidateModel, ISingleMappingStructureCandidateModelProvider<TMappingCtrl>
    {
    }
}
