/*
 * Shows a per-lane summary of receive alarms and errors for a pattern: pattern loss, bit error,
 * mismatch 0 and mismatch 1. Three selector combo boxes choose whether each error column is shown
 * in seconds, count or rate. The constructor sizes lane-indexed state from the model provider's
 * lane count. Registration then builds four presenters per lane, the three selectors and the
 * m_selectorFinder lookup. Connecting models subscribes one statistic distribution per lane and
 * one selector-settings distribution, and each delivery stores its data and redraws the affected
 * cells. Selector changes are written back to the settings operation, and the display mode changes
 * only when the settings handler runs.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    using System.Collections.Generic;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.PerformanceMonitoring;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;

    /// <summary>
    /// Pattern Lanes Alarm Error Summary presenter. 
    /// </summary>
    public class PatternLanesAlarmErrorSummaryPresenter : DbModelApplicationViewPresenter
    {
        #region Private Fields

        /// <summary>The list of Alarm View Item Presenter m_patternLossPresenters</summary>
        private readonly List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter> m_patternLossPresenters = new List<IDbDataAlarmAlarmErrorAppendageViewItemPresenter>();

        /// <summary>The list of Error View Item Presenter m_bitErrorPresenters</summary>
        private readonly List<IDbDataErrorAlarmErrorAppendageViewItemPresenter> m_bitErrorPresenters = new List<IDbDataErrorAlarmErrorAppendageViewItemPresenter>();

        /// <summary>The list of Error View Item Presenter m_mismatchPresenters</summary>
        private readonly List<IDbDataErrorAlarmErrorAppendageViewItemPresenter> m_mismatchPresenters = new List<IDbDataErrorAlarmErrorAppendageViewItemPresenter>();

        /// <summary>
        /// Per-lane presenters for the mismatch 1 column. As in the other three lists, position i
        /// is lane i; m_mismatchPresenters serves the mismatch 0 column through m_selectorFinder.
        /// </summary>
        private readonly List<IDbDataErrorAlarmErrorAppendageViewItemPresenter> m_mismatch1Presenters = new List<IDbDataErrorAlarmErrorAppendageViewItemPresenter>();

        /// <summary>
        /// Created in OnRegisterViewItemPresenter and set to null on view disconnect. The settings
        /// handler dereferences all three, so it relies on registration having happened first.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ErrorAlarmDisplaySelector> m_mismatch1SelectorPresenter;

        private IDbDataValidListViewItemPresenter<ErrorAlarmDisplaySelector> m_mismatch0SelectorPresenter;

        private IDbDataValidListViewItemPresenter<ErrorAlarmDisplaySelector> m_bitErrorSelectorPresenter;

        /// <summary>
        /// One slot per lane, null until that lane's statistic is delivered. The update methods
        /// skip null slots, so a lane without data is left untouched.
        /// </summary>
        private readonly List<IDbPatternStatisticRx> m_lstPatternStatisticRx = new List<IDbPatternStatisticRx>();

        /// <summary>
        /// Set once in the constructor and used as the loop bound for every per-lane list and view
        /// lookup.
        /// </summary>
        private int m_numberOfLane;

        /// <summary>
        /// The three selector values are enums and are copied by value into PatternErrorTypeItem.
        /// Assigning a field alone does not change the lookup, which is why the settings handler
        /// also rebuilds each entry.
        /// </summary>
        private ErrorAlarmDisplaySelector m_bitErrorDisplaySelector;

        private ErrorAlarmDisplaySelector m_mismatch1DisplaySelector;

        private ErrorAlarmDisplaySelector m_mismatch0DisplaySelector;

        /// <summary>
        /// Maps each error type to its per-lane presenter list, current display selector and
        /// selector presenter. Entries exist only between registration and view disconnect; the
        /// dictionary indexer throws KeyNotFoundException if the lookup is read outside that
        /// window.
        /// </summary>
        private readonly Dictionary<PatternErrorType, PatternErrorTypeItem> m_selectorFinder = new Dictionary<PatternErrorType, PatternErrorTypeItem>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternLanesAlarmErrorSummaryPresenter"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        /// <param name="modelProvider">
        /// The model provider.
        /// </param>
        /// <param name="modelDistributionManager">
        /// The model distribution manager.
        /// </param>
        /// <param name="viewItemPresenterFactory">
        /// The view item presenter factory.
        /// </param>
        public PatternLanesAlarmErrorSummaryPresenter(IPatternLanesAlarmErrorSummaryView view, IPatternLanesAlarmErrorSummaryModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Argument
            Guard.ThrowIfParamNull(view, FrameworkTools.GetMemberName(() => view));
            // Only the view and model provider are checked here; the factories are passed straight
            // to the base class.
            Guard.ThrowIfParamNull(modelProvider, FrameworkTools.GetMemberName(() => modelProvider));

            View = view;
            ModelProvider = modelProvider;

            // Example: a provider with 4 lanes gives m_numberOfLane = 4 and four null statistic
            // slots, and the view is told 4.
            m_numberOfLane = modelProvider.Lanes.Count;
            for (int i = 0; i < m_numberOfLane; i++)
            {
                m_lstPatternStatisticRx.Add(null);
            }

            // OnRegisterViewItemPresenter later asks the view for each lane's controls by index,
            // from 0 up to this count minus one.
            view.SetNumberOfLanes(m_numberOfLane);
        }

        /// <summary>Gets the model provider</summary>
        private IPatternLanesAlarmErrorSummaryModelProvider ModelProvider { get; set; }

        /// <summary>Gets the view.</summary>
        private IPatternLanesAlarmErrorSummaryView View { get; set; }

        /// <summary>
        /// Called when BeginShipmentDelivery
        /// </summary>
        protected sealed override void OnBeginShipmentDelivery()
        {
        }

        /// <summary>
        /// Called when AllObjectsDeliveredOnce
        /// </summary>
        protected sealed override void OnAllObjectsDeliveredOnce()
        {
        }

        /// <summary>
        /// Called when SomeObjectsPendingFirstDelivery
        /// </summary>
        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
        }
      
        /// <summary>
        /// This method is called when [register view item presenter] is called to manage event subscription
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each pass appends one presenter to each of the four lists, so list position equals
            // lane index. This relies on the lists being empty on entry, which the view disconnect
            // ensures.
            for (int index = 0; index < m_numberOfLane; ++index)
            {
                m_patternLossPresenters.Add(ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PatternLossAlmLane(index)));
                m_bitErrorPresenters.Add(ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BitErrorLaneAlmLane(index)));
                m_mismatchPresenters.Add(ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.MismatchLaneAlmLane(index)));
                m_mismatch1Presenters.Add(ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.Mismatch1LaneAlmLane(index)));

                RegisterViewItemPresenter(m_patternLossPresenters[index]);
                RegisterViewItemPresenter(m_bitErrorPresenters[index]);
                RegisterViewItemPresenter(m_mismatchPresenters[index]);
                RegisterViewItemPresenter(m_mismatch1Presenters[index]);
            }

            // Each selector gets its own reference list and a callback that writes the chosen
            // value to the settings operation.
            m_mismatch1SelectorPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.Mismatch1SelectorCb, new ValidListReferenceErrorAlarmDisplaySelector().ReferenceList, OnMismatch1SelectorCbChanged);
            m_mismatch0SelectorPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.Mismatch0SelectorCb, new ValidListReferenceErrorAlarmDisplaySelector().ReferenceList, OnMismatch0SelectorCbChanged);
            m_bitErrorSelectorPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(View.BitErrorSelectorCb, new ValidListReferenceErrorAlarmDisplaySelector().ReferenceList, OnBitErrorSelectorCbChanged);
            RegisterViewItemPresenter(m_mismatch1SelectorPresenter);
            RegisterViewItemPresenter(m_mismatch0SelectorPresenter);
            RegisterViewItemPresenter(m_bitErrorSelectorPresenter);

            // The Selector values seeded here are whatever the fields hold: the enum default on
            // first registration, or the last delivered settings after a reconnect, because the
            // fields are not reset on disconnect.
            m_selectorFinder.Add(PatternErrorType.BitError, new PatternErrorTypeItem { Presenter = m_bitErrorPresenters, Selector = m_bitErrorDisplaySelector, PresenterSelector = m_bitErrorSelectorPresenter });
            m_selectorFinder.Add(PatternErrorType.BitMismatch0, new PatternErrorTypeItem { Presenter = m_mismatchPresenters, Selector = m_mismatch0DisplaySelector, PresenterSelector = m_mismatch0SelectorPresenter });
            m_selectorFinder.Add(PatternErrorType.BitMismatch1, new PatternErrorTypeItem { Presenter = m_mismatch1Presenters, Selector = m_mismatch1DisplaySelector, PresenterSelector = m_mismatch1SelectorPresenter });
        }

        /// <summary>
        /// This method is called when [connect is called.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
        }

        /// <summary>
        /// This method is called when [disconnect is called.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // Dropping the presenters lets the next OnRegisterViewItemPresenter append a fresh set
            // starting at lane 0.
            m_patternLossPresenters.Clear();

            m_bitErrorPresenters.Clear();
            m_mismatchPresenters.Clear();
            m_mismatch1Presenters.Clear();
            // The lookup is emptied too, so the next view connect can add its entries again.
            m_selectorFinder.Clear();
            // Each lane's slot goes back to null, so the lanes are still indexed on reconnect.
            m_lstPatternStatisticRx.Clear();
            m_lstPatternStatisticRx.AddRange(new IDbPatternStatisticRx[m_numberOfLane]);

            // After this the settings handler cannot run until the next registration recreates
            // these presenters.
            m_mismatch1SelectorPresenter = null;
            m_mismatch0SelectorPresenter = null;
            m_bitErrorSelectorPresenter = null;
        }

        /// <summary>
        /// This method is called when [connect is called to setup model specific settings].
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Each lane gets its own statistic distribution, delivered instantly.
            foreach (IPatternRxLaneAlarmErrorSummaryModelProvider modelProvider in ModelProvider.Lanes)
            {
                // The lane index is captured per iteration, so each lane's deliveries land in its
                // own slot. If the same provider appeared twice, IndexOf would return its first
                // position for both.
                int indexLane = ModelProvider.Lanes.IndexOf(modelProvider);

                // create distribution
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.PatternRxStatisticID)
                                                    .To((modelId, dataModel) => OnPatternStatisticReceivedHandler(modelId, dataModel, indexLane))
                                                    .At(DeliveryRate.Instant));
            }

            // One shared settings object drives the display mode of all three error columns across
            // every lane.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternLanesErrorAlarmDisplaySelectorSettingID)
                                                    .To(OnPatternErrorAlarmDisplayDisplaySelectorSettingReceivedHandler)
                                                    .At(DeliveryRate.Instant));
        }

        /// <summary>
        /// This method is called when [disconnect is called to cleanup model specific settings].
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// Stores the lane's latest statistic and redraws all of that lane's cells.
        /// </summary>
        private void OnPatternStatisticReceivedHandler(IModelID modelId, Instrument.DatabaseTypes.IDbObject dataModel, int indexLane)
        {
            var dbPatternStatistic = dataModel as IDbPatternStatisticRx;
            // Any delivered object that is not a pattern receive statistic causes an
            // ApplicationException instead of being ignored.
            Guard.ThrowIfTrue(dbPatternStatistic == null, new System.ApplicationException("Interface setup is null"));

            // Replaces the lane's previous statistic, so later selector changes redraw from this
            // newest object.
            m_lstPatternStatisticRx[indexLane] = dbPatternStatistic;

            UpDateAllErrorAlarmForIndexLane(indexLane);
        }

        /// <summary>
        /// Applies the three selector settings to the combo boxes and the lookup, then redraws
        /// every lane that has data.
        /// </summary>
        private void OnPatternErrorAlarmDisplayDisplaySelectorSettingReceivedHandler(IModelID modelId, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            var dbLanesErrorAlarmDisplaySelectorSettings = dataModel as IDbLanesErrorAlarmDisplaySelectorSettings;
            Guard.ThrowIfTrue(dbLanesErrorAlarmDisplaySelectorSettings == null, new System.ApplicationException("Interface setup is null"));

            // For each error type, the order is: push the setting to its combo box, copy the enum
            // value, then rebuild the lookup entry so UpDateErrorAlarmErrorPresenterView sees the
            // new mode.
            m_bitErrorSelectorPresenter.SetDbData(dbLanesErrorAlarmDisplaySelectorSettings.BitErrorSelector);
            m_bitErrorDisplaySelector = dbLanesErrorAlarmDisplaySelectorSettings.BitErrorSelector.Value;
            m_selectorFinder[PatternErrorType.BitError] = new PatternErrorTypeItem { Presenter = m_bitErrorPresenters, Selector = m_bitErrorDisplaySelector, PresenterSelector = m_bitErrorSelectorPresenter };

            m_mismatch0SelectorPresenter.SetDbData(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch0Selector);
            m_mismatch0DisplaySelector = dbLanesErrorAlarmDisplaySelectorSettings.Mismatch0Selector.Value;
            m_selectorFinder[PatternErrorType.BitMismatch0] = new PatternErrorTypeItem { Presenter = m_mismatchPresenters, Selector = m_mismatch0DisplaySelector, PresenterSelector = m_mismatch0SelectorPresenter };

            m_mismatch1SelectorPresenter.SetDbData(dbLanesErrorAlarmDisplaySelectorSettings.Mismatch1Selector);
            m_mismatch1DisplaySelector = dbLanesErrorAlarmDisplaySelectorSettings.Mismatch1Selector.Value;
            m_selectorFinder[PatternErrorType.BitMismatch1] = new PatternErrorTypeItem { Presenter = m_mismatch1Presenters, Selector = m_mismatch1DisplaySelector, PresenterSelector = m_mismatch1SelectorPresenter };

            // Only the three error columns are redrawn; the pattern loss column has no selector
            // and keeps its seconds mode.
            UpDateColumnErrorAlarm(PatternErrorType.BitError);
            UpDateColumnErrorAlarm(PatternErrorType.BitMismatch0);
            UpDateColumnErrorAlarm(PatternErrorType.BitMismatch1);
        }

        /// <summary>
        /// The three combo box callbacks only write the selection back through the settings
        /// operation; they neither touch m_selectorFinder nor redraw.
        /// </summary>
        private void OnBitErrorSelectorCbChanged(ErrorAlarmDisplaySelector args)
        {
            ModelProvider.PatternLanesErrorAlarmDisplaySelectorSettingOperation.BitErrorSelector = args;
        }

        private void OnMismatch0SelectorCbChanged(ErrorAlarmDisplaySelector args)
        {
            ModelProvider.PatternLanesErrorAlarmDisplaySelectorSettingOperation.Mismatch0Selector = args;
        }

        private void OnMismatch1SelectorCbChanged(ErrorAlarmDisplaySelector args)
        {
            ModelProvider.PatternLanesErrorAlarmDisplaySelectorSettingOperation.Mismatch1Selector = args;
        }

        /// <summary>
        /// Redraws one error column across all lanes, skipping lanes whose statistic has not
        /// arrived yet.
        /// </summary>
        private void UpDateColumnErrorAlarm(PatternErrorType ErrorType)
        {
            for (int index = 0; index < m_numberOfLane; ++index)
            {
                if (m_lstPatternStatisticRx[index] != null)
                {
                    UpDateErrorAlarmErrorPresenterView(index, ErrorType);
                }
            }
        }

        /// <summary>
        /// Lanes with no statistic yet are left as they are.
        /// </summary>
        private void UpDateAllErrorAlarmForIndexLane(int indexLane)
        {
            if (m_lstPatternStatisticRx[indexLane] != null)
            {
                // Pattern loss is always shown as decimal seconds, regardless of any selector.
                m_patternLossPresenters[indexLane].EnableSecondsManagement(new ValueTranslatorDecimal());
                m_patternLossPresenters[indexLane].SetDbData(m_lstPatternStatisticRx[indexLane].Alarms[PatternAlarmType.Lss]);

                UpDateErrorAlarmErrorPresenterView(indexLane, PatternErrorType.BitError);
                UpDateErrorAlarmErrorPresenterView(indexLane, PatternErrorType.BitMismatch0);
                UpDateErrorAlarmErrorPresenterView(indexLane, PatternErrorType.BitMismatch1);
            }
        }

        /// <summary>
        /// Sets a cell's display mode from the lookup's current selector, then binds the lane's
        /// error data for that type.
        /// </summary>
        private void UpDateErrorAlarmErrorPresenterView(int indexLane, PatternErrorType patterErrorType)
        {
            IDbDataErrorAlarmErrorAppendageViewItemPresenter errorAlarmErrorPresenter = m_selectorFinder[patterErrorType].Presenter[indexLane];
            // The previous mode is cleared before one is enabled. If the selector matches none of
            // the three cases, the presenter keeps management disabled but still receives data
            // below.
            errorAlarmErrorPresenter.DisableSecondsCountRateManagement();

            switch (m_selectorFinder[patterErrorType].Selector)
            {
                case ErrorAlarmDisplaySelector.seconds:
                    errorAlarmErrorPresenter.EnableSecondsManagement(new ValueTranslatorDecimal());
                    break;

                case ErrorAlarmDisplaySelector.Count:
                    errorAlarmErrorPresenter.EnableCountManagement(new ValueTranslatorDecimal());
                    break;

                case ErrorAlarmDisplaySelector.Rate:
                    // Rate is the only mode shown in exponential format; seconds and count use
                    // decimal.
                    errorAlarmErrorPresenter.EnableRateManagement(new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
                    break;
            }

            // Data is bound after the mode is chosen, so it is shown in the newly enabled form.
            // This requires the lane's statistic to be non-null, which both callers check.
            errorAlarmErrorPresenter.SetDbData(m_lstPatternStatisticRx[indexLane].Errors[patterErrorType]);
        }
    }
}
