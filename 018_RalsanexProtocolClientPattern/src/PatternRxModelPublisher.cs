/*
 * Holds the model IDs and control operations of one receive pattern object, PatternRx, for other
 * code to read. PatternRx must be set before either activate method. ActivateForModelIDs builds a
 * model ID for each of its seven IDs through the publication factory, and ActivateForProcessors
 * copies its two operation objects. Each deactivate method clears only its own group to null, so
 * the two groups are activated and cleared independently.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public sealed class PatternRxModelPublisher : IPatternRxModelPublisher, IPatternRxLaneAlarmErrorSummaryModelProvider
    {
        //
        // Members
        //
        private IModelPublicationFactory m_instrumentModelPublicationFactory;



        /// <summary>
        /// Initializes a new instance of the <see cref="PatternRxModelPublisher"/> class.
        /// </summary>
        /// <param name="instrumentModelPublicationFactory"></param>
        public PatternRxModelPublisher(IModelPublicationFactory instrumentModelPublicationFactory)
        {
            m_instrumentModelPublicationFactory = instrumentModelPublicationFactory;
        }



        #region IPatternRxModelPublisher Members

        /// <summary>
        /// Changing PatternRx does not update IDs or operations already taken from it; they reflect
        /// the object as of the last activate call.
        /// </summary>
        public ITAPatternRx PatternRx { get; set; }

        /// <summary>
        /// Activates for model i ds.
        /// </summary>
        public void ActivateForModelIDs()
        {
            // Throws through Guard when PatternRx is null, before any ID is created, so a failed
            // call leaves the earlier IDs in place.
            Guard.ThrowIfParamNull(PatternRx, "PatternRx must be set before Activate is called !!!");

            // Instrument ModelIDs
            PatternRxConfigurationID = m_instrumentModelPublicationFactory.CreateModelID(PatternRx.ConfigurationID);
            // Each call asks the factory again and replaces any IDs from an earlier call.
            PatternRxStatisticID = m_instrumentModelPublicationFactory.CreateModelID(PatternRx.StatisticID);
            PatternRxThresholdInjectionID = m_instrumentModelPublicationFactory.CreateModelID(PatternRx.ThresholdInjectionID);
            PatternRxThresholdStatisticID = m_instrumentModelPublicationFactory.CreateModelID(PatternRx.ThresholdStatisticID);
            PatternRxEpmsStatisticG821NearID = m_instrumentModelPublicationFactory.CreateModelID(PatternRx.EpmsStatisticG821NearID);
            PatternRxEpmsStatisticM2100OosmNearID = m_instrumentModelPublicationFactory.CreateModelID(PatternRx.EpmsStatisticM2100OosmNearID);
            PatternRxSignalAutoDetectStatisticID = m_instrumentModelPublicationFactory.CreateModelID(PatternRx.SignalAutoDetectStatisticID);
        }

        /// <summary>
        /// Deactivates and reset the Pattern model producer id's .
        /// </summary>
        public void DeactivateForModelIDs()
        {
            // After this, every ID property reads null until ActivateForModelIDs runs again. The
            // operation properties are not affected.
            PatternRxConfigurationID = null;
            PatternRxStatisticID = null;
            PatternRxThresholdInjectionID = null;
            PatternRxThresholdStatisticID = null;
            PatternRxEpmsStatisticG821NearID = null;
            PatternRxEpmsStatisticM2100OosmNearID = null;
            PatternRxSignalAutoDetectStatisticID = null;
        }

        /// <summary>
        /// Activates the model provider for the Processors.
        /// </summary>
        public void ActivateForProcessors()
        {
            Guard.ThrowIfParamNull(PatternRx, "PatternRx must be set before Activate is called !!!");

            // The operations are taken from PatternRx as they are, not created through the
            // factory.
            PatternRxConfigurationOperation = PatternRx.ConfigurationOperation;
            PatternRxThresholdInjectionOperation = PatternRx.ThresholdInjectionOperation;
        }

        public void DeactivateForProcessors()
        {
            // Clears only the two operations; the model IDs stay as they were.
            PatternRxConfigurationOperation = null;
            PatternRxThresholdInjectionOperation = null;
        }

        #endregion

        #region ModelIDs

        /// <summary>
        /// The setters are private, so these properties change only through the activate and
        /// deactivate methods.
        /// </summary>
        public IModelID PatternRxConfigurationID { get; private set; }
        public IModelID PatternRxStatisticID { get; private set; }
        public IModelID PatternRxThresholdInjectionID { get; private set; }
        public IModelID PatternRxThresholdStatisticID { get; private set; }
        public IModelID PatternRxEpmsStatisticG821NearID { get; private set; }
        public IModelID PatternRxEpmsStatisticM2100OosmNearID { get; private set; }
        public IModelID PatternRxSignalAutoDetectStatisticID { get; private set; }

        #endregion

        #region Processors

        /// <summary>
        /// Gets the pattern rx configuration operation.
        /// </summary>
        /// <value>The pattern rx configuration operation.</value>
        public IDbPatternConfigurationRxCtrl PatternRxConfigurationOperation { get; private set; }
        /// <summary>
        /// Gets the pattern rx threshold injection operation.
        /// </summary>
        /// <value>The pattern rx threshold injection operation.</value>
        public IDbPatternThresholdInjectionCtrl PatternRxThresholdInjectionOperation { get; private set; }

        #endregion
    }
}
