/*
 * Binds a frequency zoom-in view to its models: the Tx frequency offset and its on/off status, an
 * increment/decrement step size, and per-lane Rx frequency and offset statistics.
 * OnRegisterViewItemPresenter builds the item presenters, including one frequency and one offset
 * presenter per Rx lane, each keyed by that lane's AuiLaneRxFrequencyStatisticID.
 * OnApplicationConnectModels subscribes handlers to those same IDs, so each model update can find
 * its lane presenters through the modelId it arrives with. Model data flows into presenters
 * through the handlers, and user edits flow back through callbacks that write to the model
 * provider's operation objects. The handlers dereference fields created at registration and nulled
 * at disconnect, so updates must only arrive between those two steps.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class FrequencyZoomInPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Step size for the offset editor. It starts at 1 and is passed for both step arguments
        /// when the offset presenter is created; IncDecSizeHandler later overwrites it with the
        /// model's IncDecSize value.
        /// </summary>
        private double m_incDecValue = 1;

        private IDbDataDoubleTextViewItemPresenter m_txFrequency;
        private IDbDataValueTextViewItemPresenter m_txOffset;
        private IDbDataBoolBooleanViewItemPresenter m_offsetStatus;
        private IDbDataDoubleTextViewItemPresenter m_incDecSizeValue;
        /// <summary>
        /// Keyed by each Rx lane's AuiLaneRxFrequencyStatisticID, which is the same ID the
        /// distribution hands to RxCauiMultiLaneHandler as modelId.
        /// </summary>
        private Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter> m_rxAuiLaneFrequency;
        private Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter> m_rxAuiLaneOffset;

        private readonly ValueTranslatorDouble m_valueTranslatorDouble;

        private IFrequencyZoomInView View { get; set; }
        private IFrequencyZoomInModelProvider ModelProvider { get; set; }
        
        public FrequencyZoomInPresenter(IFrequencyZoomInView view, IFrequencyZoomInModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both arguments are checked before any assignment; the base constructor has already
            // received the view at this point.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            m_valueTranslatorDouble = new Ralsanex.Protocol.Application.ModelServices.ValueTranslatorDouble();
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // New dictionaries on each registration mean the Add calls below start from an empty
            // map rather than colliding with keys from an earlier registration.
            m_rxAuiLaneFrequency = new Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter>();
            m_rxAuiLaneOffset = new Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter>();
            // Tx frequency gets no change callback, so it is display-only, unlike the offset and
            // step-size presenters.
            m_txFrequency = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.TxFrequency,
                new ValueTranslatorDouble(MaskStrings.DoubleThreeSignificantDigitsFormat));
            m_offsetStatus = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.FrequencyOffsetStatusViewItem, OnButtonClicked);
            // User edits of the offset reach OnValueChanged, which writes them to the Tx injection
            // operation.
            m_txOffset = ViewItemPresenterFactory.CreateDbDataDoubleIncrementalTextViewItemPresenter(View.Offset, OnValueChanged,
                new ValueTranslatorDouble(MaskStrings.FloatMask3Decimal), m_incDecValue, m_incDecValue, "Offset", InputManagerCreatorHelper.CreateFloatTextInputManager);
            m_incDecSizeValue = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.IncDec, OnIncDecValueChanged,
                new ValueTranslatorDouble(MaskStrings.FloatMask3Decimal), "Increment/Decrement Size", InputManagerCreatorHelper.CreateFloatTextInputManager);

            // Lane i of AuiLanesRx pairs with index i of RxFrequencyCauiMultiLane and
            // RxOffsetCauiMultiLane, so both view lists need at least AuiLanesRx.Count items. Two
            // lanes sharing a statistic ID would make Add throw ArgumentException.
            for (int i = 0;i < ModelProvider.AuiLanesRx.Count;i++)
            {
                var lanePresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.RxFrequencyCauiMultiLane[i],
                    new ValueTranslatorDouble(MaskStrings.DoubleThreeSignificantDigitsFormat));
                m_rxAuiLaneFrequency.Add(ModelProvider.AuiLanesRx[i].AuiLaneRxFrequencyStatisticID, lanePresenter);
                RegisterViewItemPresenter(lanePresenter);

                // The offset uses a one-significant-digit format, while the lane frequency above
                // uses three.
                var offset = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.RxOffsetCauiMultiLane[i],
                    new ValueTranslatorDouble(MaskStrings.DoubleOneSignificantDigitFormat));
                m_rxAuiLaneOffset.Add(ModelProvider.AuiLanesRx[i].AuiLaneRxFrequencyStatisticID, offset);
                RegisterViewItemPresenter(offset);
            }

            RegisterViewItemPresenter(m_txFrequency);
            RegisterViewItemPresenter(m_txOffset);
            RegisterViewItemPresenter(m_incDecSizeValue);
            RegisterViewItemPresenter(m_offsetStatus);
            // The lane count is passed to the view, e.g. 4 when AuiLanesRx holds four lanes.
            View.DisplayAppropriateLanesToScreen(ModelProvider.AuiLanesRx.Count);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Every subscription uses instant delivery. One subscription is added per Rx lane, so
            // each lane's updates carry its own ID into the shared handler.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.AuiLaneControllerFrequencyInjectionTxID).To(
                TxFrequencyHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.IncDecSizeSettingsID).To(IncDecSizeHandler).At(DeliveryRate.Instant));

            foreach (var modelProvider in ModelProvider.AuiLanesRx)
                ModelDistributionOrder.Add(Distribution.Of(modelProvider.AuiLaneRxFrequencyStatisticID).To(
                    RxCauiMultiLaneHandler).At(DeliveryRate.Instant));

        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // After this the handlers must not run, since they dereference these fields.
            m_txFrequency = null;
            m_txOffset = null;
            m_incDecSizeValue = null;
            m_offsetStatus = null;
            m_rxAuiLaneFrequency = null;
        }

        private void TxFrequencyHandler(IModelID modelId, IDbObject dataModel)
        {
            // The as-cast yields null for any other type, and the guard then throws
            // ApplicationException, so the if below only proceeds with a matching model.
            var dbEthernetPreambleSettings = dataModel as IDbAuiLaneControllerFrequencyInjectionTx;
            Guard.ThrowIfTrue(dbEthernetPreambleSettings == null, 
                new ApplicationException("dataModel must be of type IDbOpticLaneControllerFrequencyInjectionTx"));
            if (dbEthernetPreambleSettings != null)
            {
                // Only the offset and its status are refreshed here; m_txFrequency is not set by
                // this handler.
                m_txOffset.SetDbData(dbEthernetPreambleSettings.FrequencyOffset);
                m_offsetStatus.SetDbData(dbEthernetPreambleSettings.FrequencyOffsetStatus);
            }
        }

        private void IncDecSizeHandler(IModelID modelId, IDbObject dataModel)
        {
            // A null model is skipped silently, unlike in the other handlers. A non-null model of
            // another type makes the direct cast throw InvalidCastException.
            if (dataModel != null)
            {
                // The model's IncDecSize is forced to Editable with a range of -125 to 125 before
                // it reaches the presenter, so the editor always gets a range of ±125 whatever the
                // model held.
                var dbEthernetPreambleSettings = (IDbIncdecSizeObject)dataModel;
                ((DbDataState)dbEthernetPreambleSettings.IncDecSize).State = DataState.Editable;
                ((DbDataValidRange<double>)dbEthernetPreambleSettings.IncDecSize).Min = -125d;
                ((DbDataValidRange<double>)dbEthernetPreambleSettings.IncDecSize).Max = 125d;
                m_incDecSizeValue.SetDbData(dbEthernetPreambleSettings.IncDecSize);
                // Stores the model's step in m_incDecValue as well as displaying it.
                m_incDecValue = dbEthernetPreambleSettings.IncDecSize.Value;
            }
        }
        
        private void RxCauiMultiLaneHandler(IModelID modelId, IDbObject dataModel)
        {
            var dbAuiLaneFrequencyStatisticRx = dataModel as IDbAuiLaneFrequencyStatisticRx;
            Ralsanex.Kernos.Framework.Core.Guard.ThrowIfTrue(dbAuiLaneFrequencyStatisticRx == null,
                new ApplicationException("dataModel must be of type IDbAuiLaneFrequencyStatisticRx"));
            if (dbAuiLaneFrequencyStatisticRx != null)
            {
                // The indexer throws KeyNotFoundException if modelId was not registered as a lane
                // key during OnRegisterViewItemPresenter.
                m_rxAuiLaneFrequency[modelId].SetDbData((IDbDataState)dbAuiLaneFrequencyStatisticRx.Frequency);
                m_rxAuiLaneOffset[modelId].SetDbData((IDbDataState)dbAuiLaneFrequencyStatisticRx.FrequencyOffset);
            }
        }

        private void OnValueChanged(double args)
        {
            // The value goes straight to the operation object with no range check in this method.
            ModelProvider.AuiLaneControllerFrequencyInjectionTXOperation.FrequencyOffset = args;
        }

        private void OnIncDecValueChanged(double args)
        {
            ModelProvider.IncDecSizeSettingsOperation.IncDecSize = args;
        }

        private void OnButtonClicked(bool args)
        {
            ModelProvider.AuiLaneControllerFrequencyInjectionTXOperation.FrequencyOffsetStatus = args;
        }

        #region cauimulti
        /// <summary>
        /// Maps a state and value to display text and a range marker: Unsupported or Pending give empty
        /// text, Unavailable gives "--", anything else the formatted value with the power status mapped
        /// one-to-one and unknown statuses to None.
        /// </summary>
        private void SetOpticalConnectorStatistic(Ralsanex.Protocol.Instrument.DatabaseTypes.DataState offsetState,
            double offsetDoubleValue, OpticalPowerStatus opticalPowerStatus, ref String powerIndicatorText, 
            ref PowerLevelOperationalRangeEnum powerLevelOperationRange, ValueTranslatorDouble valueTranslatorDouble)
        {
            // Pending and Unsupported give the same result whatever the value, e.g. Pending with
            // 3.2 gives empty text and NotAvailable.
            if (offsetState == DataState.Unsupported || offsetState == DataState.Pending)
            {
                powerIndicatorText = String.Empty;
                powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
            }
            else if (offsetState == DataState.Unavailable)
            {
                powerIndicatorText = String.Format("--");
                powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
            }
            else
            {
                // Formatting uses the translator the caller passes, not the
                // m_valueTranslatorDouble field.
                powerIndicatorText = String.Format("{0}", valueTranslatorDouble.ValueToString(offsetDoubleValue));
                switch (opticalPowerStatus)
                {
                    case OpticalPowerStatus.Normal:
                        powerLevelOperationRange = PowerLevelOperationalRangeEnum.InRange;
                        break;
                    case OpticalPowerStatus.Warning:
                        powerLevelOperationRange = PowerLevelOperationalRangeEnum.OutsideRange;
                        break;
                    case OpticalPowerStatus.Alarm:
                        powerLevelOperationRange = PowerLevelOperationalRangeEnum.CloseToDamage;
                        break;
                    // Unknown and any unlisted status both map to NotAvailable.
                    case OpticalPowerStatus.Unknown:
                        powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
                        break;
                    default:
                        powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
                        break;
                }
            }
        }
        #endregion

        #region
        private void TxFrequencyHandlerTest(IModelID modelId, IDbObject dataModel)
        {
            var dbEthernetPreambleSettings = dataModel as IDbAuiLaneControllerFrequencyInjectionTx;
            if (dbEthernetPreambleSettings != null)
            {
                // Builds a standalone range object (value 1.1, range ±2000) instead of using the
                // model's offset. The model's status is forced Editable and true but is not handed
                // to m_offsetStatus.
                var temp = new DbDataValidRange<double>();
                temp.State = DataState.Editable;
                temp.Value = 1.1;
                temp.Max = 2000d;
                temp.Min = -2000d;
                m_txOffset.SetDbData(temp);
                ((DbDataState)dbEthernetPreambleSettings.FrequencyOffsetStatus).State = Ralsanex.Protocol.Instrument.DatabaseTypes.DataState.Editable;
                ((DbData<bool>)dbEthernetPreambleSettings.FrequencyOffsetStatus).Value = true;
            }
        }

        private void RxAuiLaneHandlerTest(IModelID modelId, IDbObject dataModel)
        {
            var dbAuiLaneFrequencyStatisticRx = dataModel as IDbAuiLaneFrequencyStatisticRx;
            // A new Random is created on each call; Next(10, 80) gives integers from 10 to 79, and
            // both values are written with state Unavailable.
            Random r = new Random();
            if (dbAuiLaneFrequencyStatisticRx != null)
            {
                ((DbDataState)dbAuiLaneFrequencyStatisticRx.Frequency).State = Ralsanex.Protocol.Instrument.DatabaseTypes.DataState.Unavailable;
                ((DbData<double>)dbAuiLaneFrequencyStatisticRx.Frequency).Value = r.Next(10, 80);
                m_rxAuiLaneFrequency[modelId].SetDbData((IDbDataState)dbAuiLaneFrequencyStatisticRx.Frequency);
                ((DbDataState)dbAuiLaneFrequencyStatisticRx.FrequencyOffset).State = DataState.Unavailable;
                ((DbData<double>)dbAuiLaneFrequencyStatisticRx.FrequencyOffset).Value = r.Next(10, 80);
                m_rxAuiLaneOffset[modelId].SetDbData((IDbDataState)dbAuiLaneFrequencyStatisticRx.Frequency);
            }
        }
        #endregion

    }
}
