/*
 * Presents the combined global status indicator: an alarm status with history, an optional
 * pass/fail verdict, and a running test timer. Connecting the view subscribes the click handler
 * and puts every part into a not-available, blank starting state. Connecting the models fetches
 * the globalization processor and subscribes the alarm, chronometer and expert-mode handlers at
 * one-tick-delayed delivery. The expert-mode handler is added only when the provider has an
 * ExpertModeStatisticID, and that ID also decides whether the pass/fail part is configured. A
 * click loads either the scenario deck view or the alarm indicator view, depending on whether the
 * global alarm full page is shown.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    #region GlobalStatusIndicatorPresenter

    public class GlobalStatusIndicatorPresenter : DbModelApplicationViewPresenter
    {
        #region Fields and constants
        /// <summary>
        /// Read at click time: IsGlobalAlarmFullPageShown picks between the two view IDs that this
        /// object also holds.
        /// </summary>
        private readonly IAlarmIndicatorViewIDLayoutParam m_viewIDLayoutParam;
        /// <summary>
        /// Loads the view chosen in OnGlobalStatusIndicatorViewClick.
        /// </summary>
        private readonly IViewActivationService m_viewActivationService;
        /// <summary>
        /// This is the same view passed to the base constructor, typed so the alarm, pass/fail and
        /// timer properties can be set on it.
        /// </summary>
        private readonly IGlobalStatusIndicatorView m_globalStatusIndicatorView;
        /// <summary>
        /// Supplies the three model IDs and the globalization processor.
        /// </summary>
        private readonly IGlobalStatusAndPassFailIndicatorModelProvider m_globalStatusIndicatorModelProvider;
        /// <summary>
        /// Set on model connect and nulled on model disconnect. Only the ErrorType and
        /// GlobalErrorAfterStart branches use it, to translate the condition text.
        /// </summary>
        private IDbApplicationGlobalizationProcessor m_dbApplicationGlobalizationProcessor;
        #endregion

        #region Contructors, Destructors
        ///<summary>
        ///Initializes a new instance of the GlobalStatusIndicatorPresenter class.
        ///</summary>
        ///<param name="view">The view.</param>
        ///<param name="modelProvider">The alarm indicator model provider.</param>
        ///<param name="viewActivationService">The view activation service.</param>
        ///<param name="param">The param.</param>
        ///<param name="modelDistributionManager">The model distribution manager.</param>
        ///<param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public GlobalStatusIndicatorPresenter(IGlobalStatusIndicatorView view, 
                                              IGlobalStatusAndPassFailIndicatorModelProvider modelProvider, 
                                              IViewActivationService viewActivationService, 
                                              IAlarmIndicatorViewIDLayoutParam param, 
                                              IModelDistributionManagerFactory modelDistributionManager,
                                              IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(param, "param");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_viewIDLayoutParam = param;
            m_viewActivationService = viewActivationService;
            m_globalStatusIndicatorView = view;
            m_globalStatusIndicatorModelProvider = modelProvider;

        }
        #endregion
        #region Base overrides
        protected sealed override void OnApplicationConnectView()
        {
            // The subscription made here is removed in OnApplicationDisconnectView, so each
            // connect and disconnect pair adds and removes one handler.
            m_globalStatusIndicatorView.Click += OnGlobalStatusIndicatorViewClick;
            // Until the first deliveries arrive, both status parts read as not available with
            // empty text, and only the alarm part is configured.
            m_globalStatusIndicatorView.AlarmStatus = XAlarmState.NotAvailable;
            m_globalStatusIndicatorView.AlarmStatusText = string.Empty;
            m_globalStatusIndicatorView.PassFailStatus = XAlarmState.NotAvailable;
            m_globalStatusIndicatorView.PassFailStatusText = string.Empty;
            m_globalStatusIndicatorView.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.AlarmStatusOnly;
            m_globalStatusIndicatorView.RunningTimerState = RunningTimerState.Normal;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The processor is fetched before the subscriptions are added, so it is already set
            // when any of the handlers added below runs.
            m_dbApplicationGlobalizationProcessor = m_globalStatusIndicatorModelProvider.ApplicationGlobalizationProcessor;
            // All subscriptions in this method use one-tick-delayed delivery.
            ModelDistributionOrder.Add(Distribution.Of(m_globalStatusIndicatorModelProvider.GlobalAlarmErrorStatisticID).
                                                             To(GlobalAlarmErrorStatisticReceivedHandler).
                                                             At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(m_globalStatusIndicatorModelProvider.TestChronometerID).
                                                             To(TestChronometerReceivedHandler).
                                                             At(DeliveryRate.OneTickDelayed));
            // With no expert-mode ID there is no verdict source, so only the alarm part is
            // configured. Otherwise both parts are configured, and
            // ExpertModeStatisticReceivedHandler can later narrow the view back to alarm-only for
            // each delivery.
            if (m_globalStatusIndicatorModelProvider.ExpertModeStatisticID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(m_globalStatusIndicatorModelProvider.ExpertModeStatisticID).
                                                                 To(ExpertModeStatisticReceivedHandler).
                                                                 At(DeliveryRate.OneTickDelayed));
                m_globalStatusIndicatorView.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.PassFailAndAlarmStatus;
            }
            else
            {
                m_globalStatusIndicatorView.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.AlarmStatusOnly;
            }
        }

        protected override void OnApplicationDisconnectModels()
        {
            // Pairs with the assignment in OnApplicationConnectModels, so the processor is held
            // only while the models are connected.
            m_dbApplicationGlobalizationProcessor = null;

        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // Undoes the subscription made in OnApplicationConnectView.
            m_globalStatusIndicatorView.Click -= OnGlobalStatusIndicatorViewClick;
        }
        #endregion

        #region Private methods

        private void OnGlobalStatusIndicatorViewClick(object sender, EventArgs e)
        {

            // When the global alarm full page is shown, a click loads the scenario deck view;
            // otherwise it loads the alarm indicator view.
            if (m_viewIDLayoutParam.IsGlobalAlarmFullPageShown)
            {
                m_viewActivationService.LoadView(m_viewIDLayoutParam.ScenarioDeckViewID);
            }
            else
            {
                m_viewActivationService.LoadView(m_viewIDLayoutParam.AlarmIndicatorViewID);
            }
        }


        /// <summary>
        /// Maps the global alarm/error statistic to the alarm status, the history status and the
        /// alarm text. A delivery of any other type is ignored by the null check.
        /// </summary>
        private void GlobalAlarmErrorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IGlobalAlarmErrorStatistic tmp = dataModel as IGlobalAlarmErrorStatistic;
            if (tmp != null)
            {
                // Only a Readonly or Editable condition type carries a usable value. Any other
                // state shows not available for both the alarm and the history, with '--' as the
                // text.
                if (tmp.ConditionType.State == DataState.Readonly || tmp.ConditionType.State == DataState.Editable)
                {

                    // ErrorType and GlobalErrorAfterStart give the same result, and AlarmType
                    // shows the fixed Alarms text. None and NoAlarmDetailled take the history
                    // state from HistoryPresent. Any other value leaves the view unchanged.
                    switch (tmp.ConditionType.Value)
                    {
                        case GlobalAlarmErrorConditionType.ErrorType:
                            {

                                m_globalStatusIndicatorView.AlarmStatus = XAlarmState.AlarmOn;
                                m_globalStatusIndicatorView.AlarmHistoryStatus = XHistoryState.AlarmOn;
                                // The translation key is the condition's enum type name, a dot,
                                // then its value name. For example, type 'A' and value 'B' give
                                // the key 'A.B', which is translated with the statistic's
                                // Position.
                                string xlatKey = tmp.ConditionEnumTypeAsString.Value + "."
                                    + tmp.ConditionEnumValueAsString.Value;
                                m_globalStatusIndicatorView.AlarmStatusText =
                                    m_dbApplicationGlobalizationProcessor.Translate(new TranslationInformation(xlatKey, tmp.Position.Value, true));
                                break;
                            }
                        case GlobalAlarmErrorConditionType.GlobalErrorAfterStart:
                            {

                                m_globalStatusIndicatorView.AlarmStatus = XAlarmState.AlarmOn;
                                m_globalStatusIndicatorView.AlarmHistoryStatus = XHistoryState.AlarmOn;
                                string xlatKey = tmp.ConditionEnumTypeAsString.Value + "."
                                    + tmp.ConditionEnumValueAsString.Value;
                                m_globalStatusIndicatorView.AlarmStatusText =
                                    m_dbApplicationGlobalizationProcessor.Translate(new TranslationInformation(xlatKey, tmp.Position.Value, true));
                                break;
                            }
                        case GlobalAlarmErrorConditionType.AlarmType:
                            {

                                m_globalStatusIndicatorView.AlarmStatus = XAlarmState.AlarmOn;
                                m_globalStatusIndicatorView.AlarmHistoryStatus = XHistoryState.AlarmOn;
                                m_globalStatusIndicatorView.AlarmStatusText = LanguageResources.Alarms;
                                break;
                            }
                        case GlobalAlarmErrorConditionType.None:
                            {
                                m_globalStatusIndicatorView.AlarmStatus = XAlarmState.AlarmOff;
                                // With the alarm off, a true HistoryPresent gives HistoryOn and a
                                // false one gives HistoryOff.
                                m_globalStatusIndicatorView.AlarmHistoryStatus = tmp.HistoryPresent.Value ?
                                    XHistoryState.HistoryOn : XHistoryState.HistoryOff;
                                m_globalStatusIndicatorView.AlarmStatusText = LanguageResources.NoAlarm;
                                break;
                            }
                        case GlobalAlarmErrorConditionType.NoAlarmDetailled:
                            {
                                // Unlike None, the alarm state itself is not available here and
                                // its text is '--', while the history still follows
                                // HistoryPresent.
                                m_globalStatusIndicatorView.AlarmStatus = XAlarmState.NotAvailable;
                                m_globalStatusIndicatorView.AlarmHistoryStatus = tmp.HistoryPresent.Value ?
                                    XHistoryState.HistoryOn : XHistoryState.HistoryOff;
                                m_globalStatusIndicatorView.AlarmStatusText = "--";
                                break;
                            }
                        default:
                            break;
                    }
                }
                else
                {
                    m_globalStatusIndicatorView.AlarmStatus = XAlarmState.NotAvailable;
                    m_globalStatusIndicatorView.AlarmHistoryStatus = XHistoryState.NotAvailable;
                    m_globalStatusIndicatorView.AlarmStatusText = "--";

                }
            }

        }


        /// <summary>
        /// Shows the expert-mode global verdict as the pass/fail part and decides on each delivery
        /// whether that part is visible.
        /// </summary>
        private void ExpertModeStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbExpertModeStatistic tmp = dataModel as IDbExpertModeStatistic;
            if (tmp != null)
            {
                DataState tmpState = tmp.GlobalVerdict.State;

                // A verdict the instrument does not support, or one not yet settled, hides the
                // pass/fail part. Only settled (Readonly, Editable) or Unavailable states show it.
                if (tmpState == DataState.Unsupported || tmpState == DataState.Pending)
                {
                    m_globalStatusIndicatorView.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.AlarmStatusOnly;
                }
                else
                {
                    m_globalStatusIndicatorView.GlobalAlarmStatusConfiguration = GlobalAlarmConfiguration.PassFailAndAlarmStatus;
                    if (tmpState == DataState.Unavailable)
                    {
                        m_globalStatusIndicatorView.PassFailStatus = XAlarmState.NotAvailable;
                    }

                    // GlobalVerdict holds an integer that is compared with the Verdict values.
                    // None shows '--' as not available, Pass shows the alarm-off state with the
                    // Pass text, and Fail shows the alarm-on state with the Fail text. Any other
                    // number is passed to Guard.Throw as an exception.
                    switch (tmp.GlobalVerdict.Value)
                    {
                        case (int)Verdict.None:
                            {
                                m_globalStatusIndicatorView.PassFailStatus = XAlarmState.NotAvailable;
                                m_globalStatusIndicatorView.PassFailStatusText = "--";
                                break;
                            }
                        case (int)Verdict.Pass:
                            {
                                m_globalStatusIndicatorView.PassFailStatus = XAlarmState.AlarmOff;
                                m_globalStatusIndicatorView.PassFailStatusText = LanguageResources.Pass;
                                break;
                            }
                        case (int)Verdict.Fail:
                            {
                                m_globalStatusIndicatorView.PassFailStatus = XAlarmState.AlarmOn;
                                m_globalStatusIndicatorView.PassFailStatusText = LanguageResources.Fail;
                                break;
                            }
                        default:
                            Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                            break;
                    }
                }
            }

        }


        /// <summary>
        /// Sets the elapsed test time from RunningTimer.Value, cast to int and taken as whole
        /// seconds. For example, 3725 becomes 1 h 2 min 5 s.
        /// </summary>
        private void TestChronometerReceivedHandler(IModelID modelID, IDbObject dataModel)
        {

            IDbTestChronometer tmp = dataModel as IDbTestChronometer;
            if (tmp != null)
            {
                // The timer state is set back to Normal on every delivery of a chronometer model.
                m_globalStatusIndicatorView.RunningTimerState = RunningTimerState.Normal;
                m_globalStatusIndicatorView.Time = new TimeSpan(0, 0,(int)tmp.RunningTimer.Value);
            }

        }
        #endregion

    }
    #endregion
}
