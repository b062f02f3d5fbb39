/*
 * Turns the instrument's OpticLaneTx descriptor into two model IDs, which consumers read through
 * the provider interfaces. OpticLaneTx must be assigned before either Activate call.
 * ActivateForModelIDs builds the IDs through the injected factory and DeactivateForModelIDs resets
 * them to null, while the processor pair only checks that precondition.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public sealed class OpticLaneTxModelPublisher : IOpticLaneTxModelPublisher, IMultiLaneLaserOnOffOpticLaneTxProvider, ISinglePortInterfaceOpticLaneTxProvider
    {
        /// <summary>
        /// Factory injected at construction and used only by ActivateForModelIDs; it is not
        /// null-checked here.
        /// </summary>
        private IModelPublicationFactory m_instrumentModelPublicationFactory;

        public OpticLaneTxModelPublisher(IModelPublicationFactory instrumentModelPublicationFactory)
        {
            m_instrumentModelPublicationFactory = instrumentModelPublicationFactory;
        }

        #region IOpticLaneTxModelPublisher

        public ITAOpticLaneTx OpticLaneTx { get; set; }

        public void ActivateForModelIDs()
        {
            // Throws if OpticLaneTx was never set; the two IDs are valid only between this call
            // and DeactivateForModelIDs.
            Guard.ThrowIfParamNull(OpticLaneTx, "OpticLanesTx must be set before Activate is called !!!");

            OpticLaneTxLaserInjectionID = m_instrumentModelPublicationFactory.CreateModelID(OpticLaneTx.LaserInjectionID);
            OpticLaneTxLaserStatisticID = m_instrumentModelPublicationFactory.CreateModelID(OpticLaneTx.LaserStatisticID);
        }

        public void DeactivateForModelIDs()
        {
            OpticLaneTxLaserInjectionID = null;
            OpticLaneTxLaserStatisticID = null; 
        }

        public void ActivateForProcessors()
        {
            Guard.ThrowIfParamNull(OpticLaneTx, "OpticLanesTx must be set before Activate is called !!!");
        }

        public void DeactivateForProcessors()
        { }

        #endregion

        #region IMultiLaneLaserOnOffOpticLaneTxProvider

        /// <summary>
        /// Null before ActivateForModelIDs and again after DeactivateForModelIDs, so readers must
        /// allow for null.
        /// </summary>
        public IModelID OpticLaneTxLaserInjectionID { get; private set; }
        public IModelID OpticLaneTxLaserStatisticID { get; private set; }

        #endregion

        #region ISinglePortInterfaceOpticLaneTxProvider
        #endregion
    }
}
