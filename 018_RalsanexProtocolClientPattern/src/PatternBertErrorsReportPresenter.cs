/*
 * Drives the bit-error row of a BERT errors report in the same way the alarms presenter drives its
 * pattern-loss row, but with three value columns. One alarm/error-appendage item presenter is
 * built around the view's BitErrorError item and given translators for seconds, count and rate. It
 * is fed from the pattern Rx statistic model named by the model provider. Each delivered statistic
 * is narrowed to its BitError entry. m_bitErrorPresenter is created at registration, used by the
 * view-connect hook and the model callback, and cleared at view disconnect.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    [CoverageExcludeAttribute]
    public class PatternBertErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        private IPatternBertErrorsReportView View { get; set; }

        private IPatternBertErrorsReportModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">the view for this presenter</param>
        /// <param name="modelProvider">the model provider</param>
        /// <param name="modelDistributionManagerFactory">the model distribution mgr factory</param>
        /// <param name="viewItemPresenterFactory">the view item presenter factory</param>
        public PatternBertErrorsReportPresenter(IPatternBertErrorsReportView view, IPatternBertErrorsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Shared between the hooks below; null before registration and after view disconnect.
        /// </summary>
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenter = null;

        /// <see cref="DbModelApplicationViewPresenter.OnRegisterViewItemPresenter()"/>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_bitErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BitErrorError);
            RegisterViewItemPresenter(m_bitErrorPresenter);
        }

        /// <see cref="DbModelApplicationViewPresenter.OnApplicationConnectView()"/>
        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal valueTransDecimal = new ValueTranslatorDecimal();
            // One decimal translator instance serves both the seconds and the count columns.
            m_bitErrorPresenter.EnableSecondsManagement(valueTransDecimal);
            m_bitErrorPresenter.EnableCountManagement(valueTransDecimal);
            // The rate column uses an exponential translator built from the ExponentialFormatRx
            // mask instead of the decimal one.
            m_bitErrorPresenter.EnableRateManagement(new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
        }

        /// <summary>
        /// Override to provide for abstract connection of view related behavior.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_bitErrorPresenter = null;
        }

        /// <see cref="DbModelApplicationViewPresenter.OnApplicationConnectModels()"/>
        protected sealed override void OnApplicationConnectModels()
        {
            // Pattern status stream Rx
            ModelDistributionOrder.Add(Distribution
                                           .Of(ModelProvider.PatternStatisticRxID)
                                           .To(OnPatternAlamErrorChanged)
                                           .At(DeliveryRate.Instant));
        }

        /// <see cref="ApplicationViewPresenter.OnApplicationDisconnectModels()"/>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #region Pattern Alam/Error
        private void OnPatternAlamErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            // A direct cast, unlike the alarms presenter's as-cast with a guard. A model of
            // another type throws InvalidCastException here, and a null model passes the cast and
            // then fails on the member access below.
            IDbPatternStatisticRx patternStatisticRx = (IDbPatternStatisticRx)dataModel;
            
            // Only the BitError entry of the Errors collection is forwarded to the row.
            m_bitErrorPresenter.SetDbData(patternStatisticRx.Errors[PatternErrorType.BitError]);
        }
        #endregion
    }
}
