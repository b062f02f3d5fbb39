using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Dual-receiver BERT report. It shows a global pass/fail verdict and pattern loss and bit
    /// errors for port 1 and port 2. All updates stop while the receiver is live.
    /// </summary>
    public class DualRxBertResultsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Private fields 
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenterP1;
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenterP2; 
        #endregion 

        #region Constructors 

        #region DualRxBertResultsReportPresenter
        /// <summary>
        /// Initializes a new instance of the <see cref="DualRxBertResultsReportPresenter"/> class.
        /// </summary>
        /// <param name="view">The view asscoiated with this presenter.</param>
        /// <param name="modelProvider">The model provider asscoiated with this presenter.</param>
        public DualRxBertResultsReportPresenter(IDualRxBertResultsReportView view,
                                                IDualRxBertResultsReportModelProvider modelProvider,
                                                IModelDistributionManagerFactory modelDistributionManagerFactory,
                                                IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        } 
        #endregion 

        #endregion 

        #region Properties 

        #region View

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        /// <value>The view.</value>
        /// <date>06/22/2009 9:39 GMT</date>
        private IDualRxBertResultsReportView View
        {
            get;
            set;
        }

        #endregion

        #region ModelProvider

        /// <summary>
        /// Gets or sets the model provider.
        /// </summary>
        /// <value>The model provider.</value>
        /// <date>06/22/2009 9:39 GMT</date>
        private IDualRxBertResultsReportModelProvider ModelProvider
        {
            get;
            set;
        } 
        #endregion 

        #endregion 

        #region Methods

        #region OnRegisterViewItemPresenter
        /// <summary>
        /// Called when registering the view item presenters.
        /// <para>
        /// Anyone inheriting this class must create its required view item presenters
        /// here and register it in the collection
        /// </para>
        /// </summary>
        /// <date>11/06/2008 11:27 GMT</date>
        sealed protected override void OnRegisterViewItemPresenter()
        {
            // Each port gets its own pair of presenters, and P1 and P2 must stay bound to their
            // own view items. The fields are filled here because OnApplicationConnectView and the
            // data handlers use them.
            m_patternLossPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P1PatternLoss);
            m_bitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1BitError);
            m_patternLossPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.P2PatternLoss);
            m_bitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2BitError);

            RegisterViewItemPresenter(m_patternLossPresenterP1);
            RegisterViewItemPresenter(m_bitErrorPresenterP1);
            RegisterViewItemPresenter(m_patternLossPresenterP2);
            RegisterViewItemPresenter(m_bitErrorPresenterP2);
        }

        #endregion

        #region OnApplicationConnectView
        /// <summary>
        /// Called when connecting the views.
        /// <para>
        /// Anyone inheriting this class connecting its view (if any) must override this method.
        /// All view section stuffs must all be written in this method only. If the presenter holds
        /// a reference to a view it must attach it to all of its services in this method only.
        /// </para>
        /// </summary>
        sealed protected override void OnApplicationConnectView()
        {
            // The translators are shared by both ports. Seconds and counts are shown as decimals,
            // and the bit-error rate uses the exponential receive mask.
            ValueTranslatorDecimal decimalValueTranslator = new ValueTranslatorDecimal();
            ValueTranslatorExponential exponentialValueTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            // Pattern loss is an alarm, so only its seconds are managed. Bit errors also get a
            // count and a rate.
            m_patternLossPresenterP1.EnableSecondsManagement(decimalValueTranslator);
            m_bitErrorPresenterP1.EnableSecondsManagement(decimalValueTranslator);
            m_bitErrorPresenterP1.EnableCountManagement(decimalValueTranslator);
            m_bitErrorPresenterP1.EnableRateManagement(exponentialValueTranslator);

            m_patternLossPresenterP2.EnableSecondsManagement(decimalValueTranslator);
            m_bitErrorPresenterP2.EnableSecondsManagement(decimalValueTranslator);
            m_bitErrorPresenterP2.EnableCountManagement(decimalValueTranslator);
            m_bitErrorPresenterP2.EnableRateManagement(exponentialValueTranslator);
        }
        #endregion

        #region OnApplicationDisconnectView

        sealed protected override void OnApplicationDisconnectView()
        {
            // Once cleared, a statistic that arrives after disconnect while the receiver is not
            // live would hit a null presenter. This relies on the models being disconnected first.
            m_patternLossPresenterP1 = null;
            m_bitErrorPresenterP1 = null;
            m_patternLossPresenterP2 = null;
            m_bitErrorPresenterP2 = null;
        } 
        #endregion

        #region OnApplicationConnectModels
        /// <summary>
        /// Called when connecting the models.
        /// <para>
        /// Anyone inheriting this class must override this method if it is connected to any model/dala.
        /// All activities belonging to connecting to a model/data operation should happen here. If 
        /// presenter is directly or indirectly connected to any model it will be a good idea to attach 
        /// model with corresponding event listeners. 
        /// </para>
        /// </summary>
        /// <date>06/22/2009 12:16 GMT</date>
        sealed protected override void OnApplicationConnectModels()
        {
            // The configuration is registered first because it sets IsRxLive, which every other
            // handler checks before it updates anything.
            ModelDistributionOrder.Add(Distribution
                                      .Of(ModelProvider.PatternConfigurationID)
                                      .To(PatternConfigurationReceivedHandler)
                                      .At(DeliveryRate.OneTickDelayed));
            // All four models come at the slow rate, which suits a report view rather than live
            // tracking.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerExpertModeStatisticID).
                                            To(ExpertModeStatisticReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRxID).
                                    To(PatternStatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRx2ID).
                                To(PatternStatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        #endregion

        #region OnApplicationDisconnectModels
        /// <summary>
        /// Called when disconnecting the models.
        /// <para>
        /// Anyone inheriting this class must override this method if it is connected to any model/dala.
        /// All activities belonging to disconnecting a model/data operation should happen here.
        /// </para>
        /// </summary>
        /// <date>06/22/2009 12:16 GMT</date>
        sealed protected override void OnApplicationDisconnectModels()
        {
        } 
        #endregion

        #region PatternConfigurationReceivedHandler
        private void PatternConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbPatternConfigurationRx patternConfigurationRx = dataModel as IDbPatternConfigurationRx;
            // Anything other than a receive configuration throws here, so this handler accepts no
            // other model type.
            Guard.ThrowIfParamNull(patternConfigurationRx, "patternConfigurationRx");
            // While the receiver is live, the verdict and per-port results are frozen at their
            // last values.
            View.IsRxLive = patternConfigurationRx.ReceiveLiveStatus.Value;
        }

        #endregion

        #region ExpertModeStatisticReceivedHandler
        /// <summary>
        /// Called when expert mode statistic model is received.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void ExpertModeStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A soft cast, so an unexpected type is skipped without error below. The statistic
            // handlers use hard casts instead.
            IDbExpertModeStatistic expertModeStatistic = (dataModel as IDbExpertModeStatistic);
            
            if(View.IsRxLive)
                return;

            if (expertModeStatistic != null)
            {
                // Unavailable data is shown as Disabled, the same as value 0.
                if (expertModeStatistic.GlobalVerdict.State == DataState.Unavailable)
                {
                    View.BertPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Disabled);
                }
                else
                {
                    switch (expertModeStatistic.GlobalVerdict.Value)
                    {
                        // The verdict mapping is 0 for Disabled, 1 for Pass and 2 for Fail. Any
                        // other value throws.
                        case 0:
                            View.BertPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Disabled);
                            break;
                        case 1:
                            View.BertPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Pass);
                            break;
                        case 2:
                            View.BertPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Fail);
                            break;
                        default:
                            Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                            break;
                    }
                }
            }
        }
        #endregion

        #region PatternStatisticRxReceivedHandler
        /// <summary>
        /// Pattern statisitc Rx model received event handler.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void PatternStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A hard cast, so a model of the wrong type throws InvalidCastException. It runs even
            // when the receiver is live.
            IDbPatternStatisticRx patternStatisticRx = (IDbPatternStatisticRx)dataModel;

            if (View.IsRxLive)
            {
                return;
            }

            // Pattern loss is read from the packet loss-of-synchronization alarm.
            m_patternLossPresenterP1.SetDbData(patternStatisticRx.Alarms[PatternAlarmType.Lss]);
            m_bitErrorPresenterP1.SetDbData(patternStatisticRx.Errors[PatternErrorType.BitError]);
        }
        #endregion

        #region PatternStatisticRx2ReceivedHandler
        /// <summary>
        /// Pattern statistic Rx model2 received event handler.
        /// </summary>
        /// <param name="modelID">The model ID.</param>
        /// <param name="dataModel">The data model.</param>
        private void PatternStatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same as the port 1 handler, but it reads the second receive statistic and updates
            // only the P2 presenters.
            IDbPatternStatisticRx patternStatisticRx = (IDbPatternStatisticRx)dataModel;

            if (View.IsRxLive)
            {
                return;
            }

            m_patternLossPresenterP2.SetDbData(patternStatisticRx.Alarms[PatternAlarmType.Lss]);
            m_bitErrorPresenterP2.SetDbData(patternStatisticRx.Errors[PatternErrorType.BitError]);
        }
        #endregion 

        #endregion 
    }
}
