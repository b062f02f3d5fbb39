/*
 * Binds an unframed per-lane test-pattern configuration page to its database models, in both
 * directions. During registration, each view control gets an item presenter. Its delegate writes
 * user edits into an operation object on the model provider. Rx and Tx each have one shared
 * lane-controller block, plus a pattern list and invert checkbox per lane, and each Rx lane also
 * has a sync indicator. On connect, each model ID is subscribed to a handler that casts the
 * delivered object and pushes its values back into the matching presenters. The handlers find
 * those presenters through dictionaries keyed by model ID, so they depend on everything built
 * during registration.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Relies on the base class for ViewItemPresenterFactory, RegisterViewItemPresenter and
    /// ModelDistributionOrder, and seals its three lifecycle overrides.
    /// </summary>
    public class PerLanePatternUnframedConfigurationPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The per-lane arrays on this view (TestPatternRx, PatternInvertRx, SyncState,
        /// TestPatternTx, PatternInvertTx) are indexed by lane number, so each must hold at least
        /// as many entries as the provider has lane IDs.
        /// </summary>
        private readonly IPerLanePatternUnframedConfigurationPageView m_view;
        private readonly IPerLanePatternUnframedConfigurationPageModelProvider m_modelProvider;
        /// <summary>
        /// Shared lane-controller pattern selectors, filled by the lane configuration handlers
        /// rather than by per-lane models.
        /// </summary>
        private IDbDataValidListViewItemPresenter<PatternID> m_txPatternList;
        private IDbDataValidListViewItemPresenter<PatternID> m_rxPatternList;
        /// <summary>
        /// Per-lane presenters keyed by the lane's configuration model ID, because a delivery
        /// handler receives only the ID and must find that lane's controls from it.
        /// </summary>
        private Dictionary<IModelID, IDbDataValidListViewItemPresenter<PatternID>> m_rxPatternListPresentersDictionary;
        private Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter> m_rxInvertBoolPresenterDictionary;
        private Dictionary<IModelID, IDbDataValidListViewItemPresenter<PatternID>> m_txPatternListPresentersDictionary;
        private Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter> m_txInvertBoolPresenterDictionary;
        /// <summary>
        /// Keyed by Rx lane model ID; the Rx per-lane handler updates SyncState on the view
        /// directly, by lane index.
        /// </summary>
        private Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter> m_syncBoolPresenterDictionary;
        private IDbDataBoolBooleanViewItemPresenter m_txInvertBoolPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rxInvertBoolPresenter;
        /// <summary>
        /// The all-lanes and coupled flags are written only to the Rx lane-controller operation; Tx
        /// has no matching controls here.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_rxAllLanesBoolPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_rxCoupled;
        /// <summary>
        /// User-entered pattern values, edited as hexadecimal through one translator shared by Rx
        /// and Tx.
        /// </summary>
        private IDbDataUintTextViewItemPresenter m_userRxPatternValueTextPresenter;
        private IDbDataUintTextViewItemPresenter m_userTxPatternValueTextPresenter;
        /// <summary>
        /// Maps each Rx lane model ID to its lane index so the Rx handler can reach the index-based
        /// SyncState array; Tx lanes are never added.
        /// </summary>
        private Dictionary<IModelID, int> m_modelIdToIndexMatcher;


        #region Constructor
        /// <summary>
        /// Keeps the view and model provider for later hooks and passes the view and factories to
        /// the base class.
        /// </summary>
        public PerLanePatternUnframedConfigurationPresenter(
            IPerLanePatternUnframedConfigurationPageView view,
            IPerLanePatternUnframedConfigurationPageModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both checks run before any field is set, so later members dereference m_view and
            // m_modelProvider without null tests.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }
        #endregion

        #region ApplicationViewPresenter Members
        /// <summary>
        /// Builds every item presenter, pairing a view control with a delegate that copies the
        /// edited value into the matching operation on the model provider, then registers each with
        /// the base class.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Validation List References
            ValidListReferencePatternID lUnframedPatternIDReferenceList = new ValidListReferencePatternID();

            ValueTranslatorHexadecimal patternValueTranslator = new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal4x2);

            // The lane dictionaries are created here, not in the constructor, so they exist only
            // from registration until disconnect.
            m_rxPatternListPresentersDictionary = new Dictionary<IModelID, IDbDataValidListViewItemPresenter<PatternID>>();
            m_rxInvertBoolPresenterDictionary = new Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter>();
            m_txPatternListPresentersDictionary = new Dictionary<IModelID, IDbDataValidListViewItemPresenter<PatternID>>();
            m_txInvertBoolPresenterDictionary = new Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter>();
            m_syncBoolPresenterDictionary = new Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter>();
            m_syncBoolPresenterDictionary = new Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter>();
            m_modelIdToIndexMatcher = new Dictionary<IModelID, int>();

            m_rxPatternList = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PatternID>(
                m_view.RxPattern, lUnframedPatternIDReferenceList.ReferenceList,
                delegate(PatternID args)
                {
                    m_modelProvider.RxPatternLaneConfigurationOperation.Pattern = args;
                });

            m_txPatternList = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PatternID>(
                m_view.TxPattern,
                lUnframedPatternIDReferenceList.ReferenceList, delegate(PatternID args)
                {
                    m_modelProvider.TxPatternLaneConfigurationOperation.Pattern = args;
                });

            m_txInvertBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.TxPatternInvert,
                delegate(bool args)
                {
                    m_modelProvider.TxPatternLaneConfigurationOperation.InvertedPatternStatus = args;
                });

            m_rxInvertBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.RxPatternInvert,
                delegate(bool args)
                {
                    m_modelProvider.RxPatternLaneConfigurationOperation.InvertedPatternStatus = args;
                });

            // The loop treats i both as a key into RxPatternConfigurationID, which is enumerated
            // below as int-to-ID pairs, and as an index into the view arrays. With 10 lanes, keys
            // 0 to 9 pair with TestPatternRx[0] to TestPatternRx[9].
            for (int i = 0; i < m_modelProvider.RxPatternConfigurationID.Count; i++)
            {
                // Dictionary.Add throws on a repeated key, so two lanes sharing one model ID make
                // registration fail.
                m_modelIdToIndexMatcher.Add(m_modelProvider.RxPatternConfigurationID[i], i);

                // The copy is needed because a C# for loop has a single i shared by all
                // iterations. Delegates that captured i would all see its final value, for example
                // 4 after a four-lane loop, and would index past the operation list.
                int laneNumber = i;
                IDbDataValidListViewItemPresenter<PatternID> lSalLanePatternRxPresenter =
                    ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PatternID>(
                        m_view.TestPatternRx[i],
                        lUnframedPatternIDReferenceList.ReferenceList, delegate(PatternID args)
                        {
                            m_modelProvider.RxPatternConfigurationOperation[laneNumber].Pattern = args;
                        });

                RegisterViewItemPresenter(lSalLanePatternRxPresenter);
                m_rxPatternListPresentersDictionary.Add(m_modelProvider.RxPatternConfigurationID[i], lSalLanePatternRxPresenter);

                IDbDataBoolBooleanViewItemPresenter lInvertBoolRxPresenter =
                    ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.PatternInvertRx[i],
                        delegate(bool args)
                        {
                            m_modelProvider.RxPatternConfigurationOperation[laneNumber].InvertedPatternStatus = args;
                        });

                m_rxInvertBoolPresenterDictionary.Add(m_modelProvider.RxPatternConfigurationID[i], lInvertBoolRxPresenter);
                this.RegisterViewItemPresenter(lInvertBoolRxPresenter);

                // Created from the view item alone, with no write-back delegate, so no model
                // setter is bound to the sync indicator.
                IDbDataBoolBooleanViewItemPresenter lSyncBoolRxPresenter =
                    this.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.SyncState[i]);
                this.m_syncBoolPresenterDictionary.Add(m_modelProvider.RxPatternConfigurationID[i], lSyncBoolRxPresenter);
                this.RegisterViewItemPresenter(lSyncBoolRxPresenter);
            }

            // Mirrors the Rx loop for transmit lanes, without sync indicators or index mapping.
            for (int i = 0; i < m_modelProvider.TxPatternConfigurationID.Count; i++)
            {
                int laneNumber = i;
                IDbDataValidListViewItemPresenter<PatternID> lSalLanePatternTxPresenter =
                    ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PatternID>(
                        m_view.TestPatternTx[i],
                        lUnframedPatternIDReferenceList.ReferenceList, delegate(PatternID args)
                        {
                            m_modelProvider.TxPatternConfigurationOperation[laneNumber].Pattern = args;
                        });

                RegisterViewItemPresenter(lSalLanePatternTxPresenter);
                m_txPatternListPresentersDictionary.Add(m_modelProvider.TxPatternConfigurationID[i], lSalLanePatternTxPresenter);

                IDbDataBoolBooleanViewItemPresenter lInvertBoolTxPresenter =
                    ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.PatternInvertTx[i],
                        delegate(bool args)
                        {
                            m_modelProvider.TxPatternConfigurationOperation[laneNumber].InvertedPatternStatus = args;
                        });

                m_txInvertBoolPresenterDictionary.Add(m_modelProvider.TxPatternConfigurationID[i], lInvertBoolTxPresenter);
                RegisterViewItemPresenter(lInvertBoolTxPresenter);
            }

            // Apply-to-all and coupled edits both land on the Rx lane-controller operation.
            m_rxAllLanesBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.AllLanes,
                delegate(bool args)
                {
                    m_modelProvider.RxPatternLaneConfigurationOperation.ApplyToAllStatus = args;
                });

            m_rxCoupled = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.CoupledRxToTx,
                delegate(bool args)
                {
                    m_modelProvider.RxPatternLaneConfigurationOperation.CoupledStatus = args;
                });

            // Hexadecimal input manager, shared translator and caption shape entry; the delegate
            // stores the resulting uint as the current user pattern value.
            m_userRxPatternValueTextPresenter = this.ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(
                m_view.RxPatternValue,
                delegate(uint args)
                {
                    this.m_modelProvider.RxPatternLaneConfigurationOperation.CurrentUserPatternValue = args;
                },
                patternValueTranslator, LanguageResources.UserPatternValueCaption, InputManagerCreatorHelper.CreateHexadecimalTextInputManager);

            m_userTxPatternValueTextPresenter = this.ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(
                m_view.TxPatternValue,
                delegate(uint args)
                {
                    this.m_modelProvider.TxPatternLaneConfigurationOperation.CurrentUserPatternValue = args;
                },
                patternValueTranslator, LanguageResources.UserPatternValueCaption, InputManagerCreatorHelper.CreateHexadecimalTextInputManager);

            // The shared presenters are registered here, after the loops; per-lane presenters were
            // registered inside them.
            RegisterViewItemPresenter(m_txPatternList);
            RegisterViewItemPresenter(m_rxPatternList);

            RegisterViewItemPresenter(m_txInvertBoolPresenter);
            RegisterViewItemPresenter(m_rxInvertBoolPresenter);

            RegisterViewItemPresenter(m_userRxPatternValueTextPresenter);
            RegisterViewItemPresenter(m_userTxPatternValueTextPresenter);

            RegisterViewItemPresenter(m_rxCoupled);
            RegisterViewItemPresenter(m_rxAllLanesBoolPresenter);
        }
        #endregion


        /// <summary>
        /// Subscribes every model ID to its handler with instant delivery, then picks the page
        /// layout from the lane count.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RxPatternLaneConfigurationID).To(OnRxPatternLaneConfigurationReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TxPatternLaneConfigurationID).To(OnTxPatternLaneConfigurationReceivedHandler).At(DeliveryRate.Instant));

            // All Rx lanes share one handler, which tells them apart by the modelId argument.
            foreach (KeyValuePair<int, IModelID> pair in m_modelProvider.RxPatternConfigurationID)
            {
                this.ModelDistributionOrder.Add(Distribution.Of(pair.Value).To(OnRxPatternConfigurationReceivedHandler).At(DeliveryRate.Instant));
            }
            foreach (KeyValuePair<int, IModelID> pair in m_modelProvider.TxPatternConfigurationID)
            {
                this.ModelDistributionOrder.Add(Distribution.Of(pair.Value).To(OnTxPatternConfigurationReceivedHandler).At(DeliveryRate.Instant));
            }

            // The layout follows the Rx operation count, and only 4, 10 or 20 lanes are accepted.
            // A count of 8 reaches the default branch and throws an ArgumentException after the
            // subscriptions above are already added.
            switch (m_modelProvider.RxPatternConfigurationOperation.Count)
            {
                case 4:
                    m_view.SetUnframedLaneConfiguration(UnframedLaneConfiguration.FourLane);
                    break;
                case 10:
                    m_view.SetUnframedLaneConfiguration(UnframedLaneConfiguration.Tenlane);
                    break;
                case 20:
                    m_view.SetUnframedLaneConfiguration(UnframedLaneConfiguration.TwentyLane);
                    break;
                default:
                    Guard.Throw(new ArgumentException("Unknown Number of Lanes specified.", "unframedLaneConfiguration"));
                    break;
            }
        }

        /// <summary>
        /// Drops the presenter fields and lane dictionaries, all of which
        /// OnRegisterViewItemPresenter creates.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            m_txPatternList = null;
            m_rxPatternList = null;

            m_rxPatternListPresentersDictionary = null;
            m_rxInvertBoolPresenterDictionary = null;
            m_txPatternListPresentersDictionary = null;
            m_txInvertBoolPresenterDictionary = null;
            m_syncBoolPresenterDictionary = null;

            m_txInvertBoolPresenter = null;
            m_rxInvertBoolPresenter = null;

            m_rxAllLanesBoolPresenter = null;
            m_rxCoupled = null;

            this.m_userRxPatternValueTextPresenter = null;
            this.m_userTxPatternValueTextPresenter = null;
        }

        /// <summary>
        /// Copies the Rx lane-controller model into the shared Rx controls, including the coupled
        /// and apply-to-all flags that only this handler sets.
        /// </summary>
        private void OnRxPatternLaneConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The as cast gives null for any other type, which Guard turns into an
            // ApplicationException; the Tx handler casts to this same interface.
            IDbPatternLaneControllerConfiguration rxConfig = dataModel as IDbPatternLaneControllerConfiguration;

            Guard.ThrowIfTrue(rxConfig == null, new ApplicationException("dataModel must be of type IDbPatternLaneControllerConfigurationRx"));

            this.m_rxInvertBoolPresenter.SetDbData(rxConfig.InvertedPatternStatus);
            this.m_rxPatternList.SetDbData(rxConfig.Pattern);
            this.m_userRxPatternValueTextPresenter.SetDbData(rxConfig.CurrentUserPatternValue);
            this.m_rxCoupled.SetDbData(rxConfig.CoupledStatus);
            this.m_rxAllLanesBoolPresenter.SetDbData(rxConfig.ApplyToAllStatus);
        }

        /// <summary>
        /// Same pattern for the Tx controller, limited to invert, pattern and user value, since Tx
        /// has no coupled or all-lanes controls.
        /// </summary>
        private void OnTxPatternLaneConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbPatternLaneControllerConfiguration txConfig = dataModel as IDbPatternLaneControllerConfiguration;

            Guard.ThrowIfTrue(txConfig == null, new ApplicationException("dataModel must be of type IDbPatternLaneControllerConfigurationTx"));

            this.m_txInvertBoolPresenter.SetDbData(txConfig.InvertedPatternStatus);
            this.m_txPatternList.SetDbData(txConfig.Pattern);
            this.m_userTxPatternValueTextPresenter.SetDbData(txConfig.CurrentUserPatternValue);
        }

        /// <summary>
        /// Updates one Rx lane's controls, identified by the model ID that delivered the data.
        /// </summary>
        private void OnRxPatternConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbPatternConfigurationRx patternConfig = dataModel as IDbPatternConfigurationRx;

            Guard.ThrowIfTrue(patternConfig == null, new ApplicationException("dataModel must be of type IDbPatternConfigurationRx"));

            // The dictionary indexer throws KeyNotFoundException for an ID that was not added in
            // the registration loop.
            this.m_rxPatternListPresentersDictionary[modelId].SetDbData(patternConfig.Pattern);
            this.m_rxInvertBoolPresenterDictionary[modelId].SetDbData(patternConfig.InvertedPatternStatus);
            // The lane index comes from the matcher. An ID registered at i = 3 sets
            // SyncState[3].Status from the model's live receive status.
            this.m_view.SyncState[this.m_modelIdToIndexMatcher[modelId]].Status = patternConfig.ReceiveLiveStatus.Value;
        }

        /// <summary>
        /// Updates one Tx lane's pattern and invert controls by looking up the model ID in the Tx
        /// dictionaries.
        /// </summary>
        private void OnTxPatternConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbPatternConfigurationTx patternConfig = dataModel as IDbPatternConfigurationTx;

            Guard.ThrowIfTrue(patternConfig == null, new ApplicationException("dataModel must be of type IDbPatternConfigurationTx"));

            this.m_txPatternListPresentersDictionary[modelId].SetDbData(patternConfig.Pattern);
            this.m_txInvertBoolPresenterDictionary[modelId].SetDbData(patternConfig.InvertedPatternStatus);
        }
    }
}
