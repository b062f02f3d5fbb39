/*
 * Publishes the model ID for an optic receive lane's laser statistic to a single-port interface
 * provider. OpticLaneRx must be assigned before ActivateForModelIDs, which builds the ID with the
 * injected publication factory. DeactivateForModelIDs clears the ID to null, and the two processor
 * hooks are empty.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public sealed class OpticLaneRxModelPublisher :
        IOpticLaneRxModelPublisher,
        ISinglePortInterfaceOpticLaneRxProvider
    {
        private IModelPublicationFactory m_instrumentModelPublicationFactory;

        public OpticLaneRxModelPublisher(IModelPublicationFactory instrumentModelPublicationFactory)
        {
            m_instrumentModelPublicationFactory = instrumentModelPublicationFactory;
        }

        #region IOpticLaneRxModelPublisher Members

        public ITAOpticLaneRx OpticLaneRx { get; set; }

        /// <summary>
        /// Guard throws while OpticLaneRx is null; otherwise the ID is replaced by the factory's
        /// result for the lane's LaserStatisticID.
        /// </summary>
        public void ActivateForModelIDs()
        {
            Guard.ThrowIfParamNull(OpticLaneRx, "OpticLanesTx must be set before Activate is called !!!");
            OpticLaneRxLaserStatisticID  = m_instrumentModelPublicationFactory.CreateModelID(OpticLaneRx.LaserStatisticID);
        }

        public void DeactivateForModelIDs()
        {
            OpticLaneRxLaserStatisticID  = null;
        }

        public void ActivateForProcessors()
        {
            
        }

        public void DeactivateForProcessors()
        {
            
        }

        #endregion

        #region ISinglePortInterfaceOpticLaneRxProvider Members

        public IModelID OpticLaneRxLaserStatisticID
        {
            get;
            private set;
        }

        #endregion
    }
}
