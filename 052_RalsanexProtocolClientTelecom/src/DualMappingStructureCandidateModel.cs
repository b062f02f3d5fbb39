/*
 * A data holder on top of StructureCandidateModel that carries model IDs and operation values for
 * primary and secondary content, generic over the two operation types and exposed through the
 * dual-mapping interface.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class DualMappingStructureCandidateModel<TPrimaryMappingCtrl, TSecondaryMappingCtrl>
        : StructureCandidateModel, IDualMappingStructureCandidateModel<TPrimaryMappingCtrl, TSecondaryMappingCtrl>
    {
        #region IDualMappingStructureCandidateModel Members

        public IModelID PrimaryContentId { get; set; }

        public IModelID SecondaryContentId { get; set; }

        public TPrimaryMappingCtrl PrimaryContentOperation { get; set; }

        public TSecondaryMappingCtrl SecondaryContentOperation { get; set; }

        #endregion
    }
}
