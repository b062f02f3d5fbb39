/*
 * Tracks whether the logger is to be included in a report by watching the report details model.
 * DoConnectModels subscribes the handler with instant delivery. The handler copies LoggerInReport
 * into IncludeLogger and returns true only when the value actually changed, so a repeated delivery
 * of the same value reports no change.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Application.Core;

    public class ReportStructureAdaptiveContent : ModelDistributionAdaptiveContent<IReportStructureAdaptiveContent, IReportStructureAdaptiveContentModelProvider>, IReportStructureAdaptiveContent
    {
        #region IReportStructureAdaptiveContent implementation

        public ReportStructureAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager) {}

        /// <summary>
        /// Starts false, the bool default, so a first update carrying false reports no change.
        /// </summary>
        public bool IncludeLogger { get; private set; }

        #endregion

        protected override void DoConnectModels(IReportStructureAdaptiveContentModelProvider modelProvider) {
            AddModelForNotification(Delivery.Of(modelProvider.ReportDetailsModelID).At(DeliveryRate.Instant), OnReportDetailsModelChanged);
        }

        private bool OnReportDetailsModelChanged(IDbObject dataModel)
        {
            IDbReportDetailsModel model = (IDbReportDetailsModel)dataModel;
            bool hasChanged = false;

            if (IncludeLogger != model.LoggerInReport.Value)
            {
                IncludeLogger = model.LoggerInReport.Value;
                hasChanged = true;
            }
            
            return hasChanged;
        }
    }
}
