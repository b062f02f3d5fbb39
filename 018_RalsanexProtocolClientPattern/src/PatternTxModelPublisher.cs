/*
 * Publishes the model ID and the control operation for the pattern Tx configuration of the
 * ITAPatternTx object assigned to PatternTx. Activation is split into two independent pairs. The
 * model-ID pair turns PatternTx.ConfigurationID into an IModelID through the publication factory.
 * The processor pair copies PatternTx.ConfigurationOperation. Each Deactivate clears only its own
 * property, and PatternTx has to be assigned before either Activate call.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Manages the distribution of Pattern Tx models.
    /// </summary>
    public sealed class PatternTxModelPublisher : IPatternTxModelPublisher
    {
        /// <summary>
        /// Manages Instrument Model Publications
        /// </summary>
        private IModelPublicationFactory m_instrumentModelPublicationFactory;

        /// <summary>
        /// Constructor
        /// </summary>
        public PatternTxModelPublisher(IModelPublicationFactory instrumentModelPublicationFactory)
        {
            // Stored without a null check; ActivateForModelIDs is the only member here that uses
            // it.
            m_instrumentModelPublicationFactory = instrumentModelPublicationFactory;
        }

        #region IPatternTxModelPublisher Members
        /// <see cref="IPatternTxModelPublisher.PatternTx"/>
        public ITAPatternTx PatternTx { get; set; }

        /// <see cref="IModelTxPublisher.ActivateForModelIDs"/>
        public void ActivateForModelIDs()
        {
            // Throws through Guard when PatternTx has not been assigned yet.
            Guard.ThrowIfParamNull(PatternTx, "PatternTx must be set before Activate is called !!!");
            PatternTxConfigurationID = m_instrumentModelPublicationFactory.CreateModelID(PatternTx.ConfigurationID);
        }

        /// <see cref="IModelTxPublisher.DeactivateForModelIDs"/>
        public void DeactivateForModelIDs()
        {
            // Only the derived ID is cleared; PatternTx keeps its value, so activating again
            // rebuilds the ID from the same object.
            PatternTxConfigurationID = null;
        }

        /// <see cref="IModelTxPublisher.ActivateForProcessors"/>
        public void ActivateForProcessors()
        {
            Guard.ThrowIfParamNull(PatternTx, "PatternTx must be set before Activate is called !!!");
            // Copies the operation reference held by PatternTx rather than building anything
            // through the factory, unlike the model-ID path.
            PatternTxConfigurationOperation = PatternTx.ConfigurationOperation;
        }

        /// <see cref="IModelTxPublisher.DeactivateForProcessors"/>
        public void DeactivateForProcessors()
        {
            // Clears only the operation; PatternTxConfigurationID is unaffected, since the two
            // pairs are independent.
            PatternTxConfigurationOperation = null;
        }

        /// <see cref="IPatternTxModelPublisher.PatternTxConfigurationID"/>
        public IModelID PatternTxConfigurationID { get; private set; }

        /// <see cref="IPatternTxModelPublisher.PatternTxConfigurationOperation"/>
        public IDbPatternConfigurationTxCtrl PatternTxConfigurationOperation { get; private set; }
        #endregion
    }
}
