/*
 * Holds the values that describe one structure candidate as plain settable properties with no
 * logic of their own. StructureCandidateModel carries the connector, interface and correlator IDs,
 * the two setup controllers, the transmission direction, the topology and a name globalization
 * processor. SingleMappingStructureCandidateModel adds a content ID and a content controller whose
 * type is left generic. DsnPdhModifyStructureModelProvider fixes that type to IDbDsnPdhSetupCtrl
 * and adds a layer-and-mapping globalization processor. Every property holds its type's default
 * until something assigns it.
 */
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Not sealed, so the single-mapping model below can extend it; all members are auto-properties
    /// and nothing checks assigned values for null.
    /// </summary>
    internal class StructureCandidateModel : IStructureCandidateModel
    {
        #region IStructureCandidateModel Members

        #region IStructureCandidateModelProvider Members

        public IModelID ConnectorId
        {
            get;
            set;
        }

        public IModelID InterfaceId
        {
            get;
            set;
        }

        public IModelID ConnectorInterfaceCorrelatorId
        {
            get;
            set;
        }

        public IDbConnectorSetupCtrl ConnectorOperation
        {
            get;
            set;
        }

        public IDbInterfaceSetupCtrl InterfaceOperation
        {
            get;
            set;
        }

        public TransmissionDirection TransmissionDirection
        {
            get;
            set;
        }

        public Instrument.FrameworkTypes.TestSetup.Topology Topology
        {
            get;
            set;
        }

        #endregion

        #region IConnectorInterfaceNameMappingModelProvider Members

        public IDbConnectorInterfaceNameGlobalizationProcessor InterfaceNameGlobalizationProcessor
        {
            get;
            set;
        }


        #endregion

        #endregion
    }

    /// <summary>
    /// TMappingCtrl has no constraint, so ContentOperation can hold whatever controller type the
    /// closing subclass chooses.
    /// </summary>
    internal class SingleMappingStructureCandidateModel<TMappingCtrl> : StructureCandidateModel, ISingleMappingStructureCandidateModel<TMappingCtrl>
    {
        #region ISingleMappingStructureCandidateModel Members

        #region ISingleMappingStructureCandidateModelProvider<TMappingCtrl> Members

        public IModelID ContentId
        {
            get;
            set;
        }

        public TMappingCtrl ContentOperation
        {
            get;
            set;
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// Sealed end of the chain; the layout organizer's modify structure pages are built for
    /// IDsnPdhModifyStructureModelProvider, the interface this class implements.
    /// </summary>
    internal sealed class DsnPdhModifyStructureModelProvider : SingleMappingStructureCandidateModel<IDbDsnPdhSetupCtrl>, IDsnPdhModifyStructureModelProvider
    {
        #region IDsnPdhModifyStructureModelProvider Members

        #region IDsnPdhModifyStructureModelProvider Member

        public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
        {
            get;
            set;
        }

        #endregion

        #endregion
    }
}
