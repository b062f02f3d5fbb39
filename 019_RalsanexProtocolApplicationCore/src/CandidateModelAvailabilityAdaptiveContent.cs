using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides information about Candidate Model availability
    /// </summary>
    public class CandidateModelAvailabilityAdaptiveContent : ModelDistributionAdaptiveContent<ICandidateModelAvailabilityAdaptiveContent, ICandidateModelAvailabilityAdaptiveContentModelProvider>, ICandidateModelAvailabilityAdaptiveContent, ICandidateModelAvailabilityAdaptiveModelContentController
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="userInputBlocker">An User input Blocker</param>
        /// <param name="modelDistributionManager">The model distribution manager</param>
        public CandidateModelAvailabilityAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {

        }

        /// <summary>
        /// Gets the candidate model availability
        /// </summary>
        public bool CandidateModelAvailability { get; private set; }

        /// <summary>
        /// Registers all the model to be distributed and managed by the receiver
        /// </summary>
        /// <param name="modelProvider"></param>
        protected override void DoConnectModels(ICandidateModelAvailabilityAdaptiveContentModelProvider modelProvider)
        {
            // Only one model is registered. The handler reports a change only when the value
            // differs.
            AddModelForNotification(Delivery.Of(modelProvider.CandidateModelAvailabilityId).At(0), OnCandidateModelAvailabilityChanged);
        }

        private bool OnCandidateModelAvailabilityChanged(IDbObject dataModel)
        {
            // Expects a DbCandidateModelAvailabilitySettings. Any other model type makes the cast
            // yield null and this access throw.
            var newCandidateModelAvailability = (dataModel as DbCandidateModelAvailabilitySettings).CandidateModelAvailability.Value;
            // The property starts at false, so a first delivery of false reports no change. The
            // ContentChanged raised after the first full delivery still covers it.
            if (CandidateModelAvailability != newCandidateModelAvailability)
            {
                CandidateModelAvailability = newCandidateModelAvailability;
                return true;
            }
            return false;
        }
    }
}
