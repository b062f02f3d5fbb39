/*
 * Shows per-lane optical data for one port: receive power with its low and high alarm levels,
 * transmit wavelength, laser on/off text and link status. OnRegisterViewItemPresenter builds a
 * view-item presenter for each Rx and Tx lane the model provider reports, binds it to the view
 * control at the same lane index, and stores it under that lane's model ID.
 * OnApplicationConnectModels then subscribes handlers to those same IDs at instant delivery, and
 * each handler finds its presenter by the incoming modelId. Registration therefore has to run
 * before models connect, and every subscribed ID must already be a key in the matching dictionary.
 * Connecting the view hooks the lasers button, which opens the laser on/off dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFEthernetInterfaceTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class SinglePortInterfacePresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Supplies LaserOnOffForm, which the lasers button click shows modally.
        /// </summary>
        private readonly ILaserOnOffLayoutParam m_laserOnOffLayoutParam;
        
        /// <summary>
        /// This translator has no mask and is used only on the optical connector statistic path.
        /// The per-lane presenters each get their own masked translator.
        /// </summary>
        private readonly ValueTranslatorDouble m_valueTranslatorDouble;

        private ISinglePortInterfaceView View { get; set; }
        private ISinglePortInterfaceModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Set while connecting models, from whether the provider has a link status ID, and passed
        /// on to DisplayTxFrequencyToScreen.
        /// </summary>
        bool m_isLinkPresent = false;

        /// <summary>
        /// Wavelength presenters are keyed by each Tx lane's OpticLaneTxLaserStatisticID, which is
        /// the ID TxWavelengthHandler receives.
        /// </summary>
        private Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter> m_wavelengthLane;        
        /// <summary>
        /// m_powerRangeMin, m_powerRangeMax and m_rxPowerLane are all keyed by
        /// OpticLaneRxLaserStatisticID, so one RxPowerHandler call updates all three for a lane.
        /// </summary>
        private Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter> m_powerRangeMin;
        private Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter> m_powerRangeMax;
        private Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter> m_rxPowerLane;
        /// <summary>
        /// Tx power and laser status presenters are keyed by OpticLaneTxLaserInjectionID, not by
        /// the Tx statistic ID.
        /// </summary>
        private Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter> m_txPowerLane;
        private Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter> m_lazerStatus;
        
        /// <summary>
        /// Registered as a presenter, but LinkStatusHandler sets the alarm state through
        /// View.LinkAlarmView directly.
        /// </summary>
        private IDbDataBoolStatusAlarmErrorAppendageViewItemPresenter LinkAlarmView;

        /// <summary>
        /// Map a model ID back to its lane position so handlers can index the view's per-lane
        /// arrays. The laser map is keyed by the Tx injection ID and is read by TxPowerHandler. The
        /// Rx map is read by the test handler.
        /// </summary>
        private Dictionary<IModelID, int> m_rxModelIdToLaneIndexDict;
        private Dictionary<IModelID, int> m_txModelIdToLaneIndexDict;
        private Dictionary<IModelID, int> m_laserModelIdToLaneIndexDict;

        /// <summary>
        /// modelDistributionManager and viewItemPresenterFactory go straight to the base class
        /// without local null checks. The dictionaries are created in OnRegisterViewItemPresenter,
        /// not here.
        /// </summary>
        public SinglePortInterfacePresenter(ISinglePortInterfaceView view,
                ISinglePortInterfaceModelProvider modelProvider,
                IModelDistributionManagerFactory modelDistributionManager,
                ILaserOnOffLayoutParam laserOnOffLayoutParam,      
                IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(laserOnOffLayoutParam, "laserOnOffLayoutParam");

            View = view;
            ModelProvider = modelProvider;
            m_laserOnOffLayoutParam = laserOnOffLayoutParam;
            m_valueTranslatorDouble = new ValueTranslatorDouble();
        }

        /// <summary>
        /// All dictionaries are replaced on each call. A repeated registration therefore starts
        /// from empty maps instead of failing on duplicate keys.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_wavelengthLane = 
                new Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter>();
            m_rxPowerLane = 
                new Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter>();
            m_txPowerLane =
                new Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter>();
            m_powerRangeMin = 
                new Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter>();
            m_powerRangeMax = 
                new Dictionary<IModelID, IDbDataDoubleTextViewItemPresenter>();
            m_lazerStatus = 
                new Dictionary<IModelID, IDbDataBoolBooleanViewItemPresenter>();
            m_rxModelIdToLaneIndexDict = 
                new Dictionary<IModelID, int>();
            m_txModelIdToLaneIndexDict = 
                new Dictionary<IModelID, int>();
            m_laserModelIdToLaneIndexDict = 
                new Dictionary<IModelID, int>();

            LinkAlarmView = ViewItemPresenterFactory.CreateDbDataBoolStatusAlarmErrorAppendageViewItemPresenter(View.LinkAlarmView);
            RegisterViewItemPresenter(LinkAlarmView);

            // Lane index i selects both the provider's i-th lane and the view's i-th control. The
            // view arrays need at least as many entries as there are lanes, or indexing throws.
            // Dictionary.Add throws if two Rx lanes share a statistic ID.
            for (int rxLaneIndex = 0; rxLaneIndex < ModelProvider.OpticLanesRx.Count; rxLaneIndex++)
            {
                m_rxModelIdToLaneIndexDict.Add(ModelProvider.OpticLanesRx[rxLaneIndex].OpticLaneRxLaserStatisticID, rxLaneIndex);
                // The alarm-level range fields use ThreeDigitsMask, while power and wavelength use
                // DoubleTwoSignificantDigitsFormat.
                var powerRangeMax = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.PowerRangeMaxLane[rxLaneIndex], new ValueTranslatorDouble(MaskStrings.ThreeDigitsMask));
                m_powerRangeMax.Add(ModelProvider.OpticLanesRx[rxLaneIndex].OpticLaneRxLaserStatisticID, powerRangeMax);
                var powerRangeMin = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.PowerRangeMinLane[rxLaneIndex], new ValueTranslatorDouble(MaskStrings.ThreeDigitsMask));
                m_powerRangeMin.Add(ModelProvider.OpticLanesRx[rxLaneIndex].OpticLaneRxLaserStatisticID, powerRangeMin);
                var rxDoublePower = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.RxPowerLane[rxLaneIndex], new ValueTranslatorDouble(MaskStrings.DoubleTwoSignificantDigitsFormat));
                m_rxPowerLane.Add(ModelProvider.OpticLanesRx[rxLaneIndex].OpticLaneRxLaserStatisticID, rxDoublePower);
                RegisterViewItemPresenter(powerRangeMax);
                RegisterViewItemPresenter(powerRangeMin);
                RegisterViewItemPresenter(rxDoublePower);
            }
            // Each Tx lane feeds two dictionaries under different keys: wavelength under the
            // statistic ID, power under the injection ID.
            for (int txLaneIndex = 0; txLaneIndex < ModelProvider.OpticLanesTx.Count; txLaneIndex++)
            {
                m_txModelIdToLaneIndexDict.Add(ModelProvider.OpticLanesTx[txLaneIndex].OpticLaneTxLaserStatisticID, txLaneIndex);
                var wavelengthLane = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.WavelengthLane[txLaneIndex], new ValueTranslatorDouble(MaskStrings.DoubleTwoSignificantDigitsFormat));
                m_wavelengthLane.Add(ModelProvider.OpticLanesTx[txLaneIndex].OpticLaneTxLaserStatisticID, wavelengthLane);
                RegisterViewItemPresenter(wavelengthLane);
                var doublePower = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.TxPowerLane[txLaneIndex], new ValueTranslatorDouble(MaskStrings.DoubleTwoSignificantDigitsFormat));
                m_txPowerLane.Add(ModelProvider.OpticLanesTx[txLaneIndex].OpticLaneTxLaserInjectionID, doublePower);
                RegisterViewItemPresenter(doublePower);
            }

            // A second pass over the same Tx lanes fills the laser index map and the status
            // presenters, both keyed by injection ID. Lane 2's injection ID, for example, maps to
            // index 2 and View.LaserLane[2].
            for (int txLaneIndex = 0; txLaneIndex < ModelProvider.OpticLanesTx.Count; txLaneIndex++)
            {
                m_laserModelIdToLaneIndexDict.Add(ModelProvider.OpticLanesTx[txLaneIndex].OpticLaneTxLaserInjectionID, txLaneIndex);
                var lazeronoffStatus = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(View.LaserLane[txLaneIndex]);
                m_lazerStatus.Add(ModelProvider.OpticLanesTx[txLaneIndex].OpticLaneTxLaserInjectionID, lazeronoffStatus);
                RegisterViewItemPresenter(lazeronoffStatus);
            }

            
            // The number of lanes shown comes from the Rx lane count only. Four Rx lanes pass 4,
            // whatever the Tx count is.
            View.DisplayAppropriateLanesToScreen(ModelProvider.OpticLanesRx.Count);
        }        

        /// <summary>
        /// Only the link subscription depends on LinkStatusStatisticID, and
        /// DisplayTxFrequencyToScreen receives true or false either way. Tx injection IDs route to
        /// TxPowerHandler, Rx statistic IDs to RxPowerHandler, and Tx statistic IDs to
        /// TxWavelengthHandler. These match the keys used at registration.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            if(ModelProvider.LinkStatusStatisticID != null)
            {
                m_isLinkPresent = true;
                ModelDistributionOrder.Add(Distribution.Of(ModelProvider.LinkStatusStatisticID).To(LinkStatusHandler).At(DeliveryRate.Instant));
                View.DisplayTxFrequencyToScreen(m_isLinkPresent);
            }
            else
            {
                m_isLinkPresent = false;
                View.DisplayTxFrequencyToScreen(m_isLinkPresent);
            }

            foreach (var opticalLaneTx in ModelProvider.OpticLanesTx)
            {
                ModelDistributionOrder.Add(Distribution.Of(opticalLaneTx.OpticLaneTxLaserInjectionID).
                       To(TxPowerHandler).
                       At(DeliveryRate.Instant));
            }

            foreach (var opticalLaneRx in ModelProvider.OpticLanesRx)
            {
                ModelDistributionOrder.Add(Distribution.Of(opticalLaneRx.OpticLaneRxLaserStatisticID).
                        To(RxPowerHandler).
                        At(DeliveryRate.Instant));
            }

            foreach (var opticalLaneTx in ModelProvider.OpticLanesTx)
            {
                ModelDistributionOrder.Add(Distribution.Of(opticalLaneTx.OpticLaneTxLaserStatisticID).
                        To(TxWavelengthHandler).
                        At(DeliveryRate.Instant));
            }
        }
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        /// <summary>
        /// The form is cast to a WinForms Form, so a LaserOnOffForm of another type throws
        /// InvalidCastException. ShowDialog blocks until the dialog closes.
        /// </summary>
        void OnLaserOnOffButtonClick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Form)m_laserOnOffLayoutParam.LaserOnOffForm).ShowDialog();
        }

        /// <summary>
        /// A dataModel of another type becomes null through the as-cast. The modelId must be a Tx
        /// statistic ID present in m_wavelengthLane, otherwise the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private void TxWavelengthHandler(IModelID modelId, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject dataModel)
        {
            var data = dataModel as IDbOpticLaneLaserStatisticTx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbOpticLaneLaserStatisticTx"));
            if (data != null)
            {
                m_wavelengthLane[modelId].SetDbData(data.WaveLength);
            }
        }

        /// <summary>
        /// Reads LaserStatus.Value and writes the resource text On or Off onto the matching
        /// LaserLane control. For example, an injection ID mapped to index 1 with status true sets
        /// LaserLane[1] to On.
        /// </summary>
        private void TxPowerHandler(IModelID modelId, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject dataModel)
        {
            var data = dataModel as IDbOpticLaneLaserInjectionTx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbOpticLaneLaserConfigurationTx"));
            if (data != null)
            {
                // The status is read without checking its data state.
                if (data.LaserStatus.Value)
                    View.LaserLane[m_laserModelIdToLaneIndexDict[modelId]].SetStatusText(Ralsanex.Protocol.Application.UI.Properties.Resources.On);
                else
                    View.LaserLane[m_laserModelIdToLaneIndexDict[modelId]].SetStatusText(Ralsanex.Protocol.Application.UI.Properties.Resources.Off);
            }
        }

        /// <summary>
        /// The low and high alarm levels, not the warning levels, fill the min and max range
        /// fields, and LaserPower fills the Rx power field for the same lane.
        /// </summary>
        private void RxPowerHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbOpticLaneLaserStatisticRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbOpticLaneLaserStatisticRx"));
            if (data != null)
            {
                m_powerRangeMin[modelId].SetDbData(data.PowerLowAlarmLevel);
                m_powerRangeMax[modelId].SetDbData(data.PowerHighAlarmLevel);
                m_rxPowerLane[modelId].SetDbData(data.LaserPower);
            }
        }
        /// <summary>
        /// A true LinkStatus sets the icon status to true and the alarm off. False sets the icon to
        /// false and the alarm on.
        /// </summary>
        void LinkStatusHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbPcsLaneControllerLinkStatusStatisticRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbPcsLaneControllerLinkStatusStatisticRx"));
            if (data != null)
            {
                View.LinkIcon.Status = data.LinkStatus.Value;
                if (data.LinkStatus.Value == true)
                {
                    View.LinkAlarmView.SetStatus(XAlarmState.AlarmOff);
                }
                else
                {
                    View.LinkAlarmView.SetStatus(XAlarmState.AlarmOn);
                }
            }
        }
        /// <summary>
        /// Passes the live power state and value and the power status to
        /// SetOpticalConnectorStatistic with the unmasked translator. The computed text and range
        /// land in these locals.
        /// </summary>
        private void OnOpticalConnectorStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var data = dataModel as IDbOpConnStatisticRx;
            string powerIndicatortext = string.Empty;
            var powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
            // data is dereferenced directly, so the incoming model must be an
            // IDbOpConnStatisticRx.
            SetOpticalConnectorStatistic(data.LivePowerLevel.State,
                                         data.LivePowerLevel.Value,
                                         data.PowerStatus.Value, ref powerIndicatortext, ref powerLevelOperationRange, m_valueTranslatorDouble);
        }
        /// <summary>
        /// The results come out through the ref parameters. Unsupported and Pending both clear the
        /// text, and Unavailable shows "-- ". In those cases the status argument is ignored.
        /// </summary>
        private void SetOpticalConnectorStatistic(DataState livePowerState, double livePowerDoubleValue, OpticalPowerStatus opticalPowerStatus, ref string powerIndicatorText, ref PowerLevelOperationalRangeEnum powerLevelOperationRange, ValueTranslator<double> valueTranslatorDouble)
        {
            if (livePowerState == DataState.Unsupported || livePowerState == DataState.Pending)
            {
                powerIndicatorText = string.Empty;
                powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
                return;
            }
            else if (livePowerState == DataState.Unavailable)
            {
                powerIndicatorText = "-- ";
                powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
                return;
            }

            // Any other state, such as Readonly, formats the value through the translator. The
            // power status then picks the range: Normal gives InRange, Warning gives OutsideRange,
            // Alarm gives CloseToDamage, and Unknown or any other value gives NotAvailable.
            powerIndicatorText = valueTranslatorDouble.ValueToString(livePowerDoubleValue);
            switch (opticalPowerStatus)
            {
                case OpticalPowerStatus.Normal:
                    powerLevelOperationRange = PowerLevelOperationalRangeEnum.InRange;
                    var green = Color.Green;
                    break;
                case OpticalPowerStatus.Warning:
                    powerLevelOperationRange = PowerLevelOperationalRangeEnum.OutsideRange;
                    var yellow = Color.Yellow;
                    break;
                case OpticalPowerStatus.Alarm:
                    powerLevelOperationRange = PowerLevelOperationalRangeEnum.CloseToDamage;
                    var red = Color.Red;
                    break;
                case OpticalPowerStatus.Unknown:
                    powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
                    var gray = Color.Gray;
                    break;
                default:
                    powerLevelOperationRange = PowerLevelOperationalRangeEnum.NotAvailable;
                    var defaultGray = Color.Gray;
                    break;
            }
        }

        /// <summary>
        /// Connect and disconnect must stay paired. Each += adds another subscription, so
        /// connecting twice would open the dialog twice per click.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            View.LasersOnOffButtonClick +=
                OnLaserOnOffButtonClick;
        }
        protected override void OnApplicationDisconnectView()
        {
            View.LasersOnOffButtonClick -=
                OnLaserOnOffButtonClick;
        }

        //for testing
        private void TxWavelengthHandlerTest(IModelID modelId, Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObject dataModel)
        {
            var data = dataModel as IDbOpticLaneLaserStatisticTx;
            // A new Random is created on each call. Next(9, 100) writes a whole number from 9 to
            // 99 into the model's WaveLength after marking its state Readonly.
            Random rand = new Random();
            if (data != null)
            {
                ((DbDataState)data.WaveLength).State = DataState.Readonly;
                ((DbData<double>)data.WaveLength).Value = rand.Next(9, 100);
                m_wavelengthLane[modelId].SetDbData(data.WaveLength);
            }
            
        }

        /// <summary>
        /// Random values are written into the model itself, with the state set to Readonly. Next's
        /// upper bound is exclusive, so for example -10..-5 gives -10 to -6.
        /// </summary>
        private void RxPowerHandlerTest(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbOpticLaneLaserStatisticRx;
            // A fresh Random per call. PowerHighWarningLevel gets -6 to 9 and LaserPower gets -5
            // to 4, each written after its state is set to Readonly.
            Random rand = new Random();
            if (data != null)
            {
                ((DbDataState)data.PowerLowWarningLevel).State = DataState.Readonly;
                ((DbData<double>)data.PowerLowWarningLevel).Value = rand.Next(-10, -5);
                m_powerRangeMin[modelId].SetDbData(data.PowerLowWarningLevel);

                ((DbDataState)data.PowerHighWarningLevel).State = DataState.Readonly;
                ((DbData<double>)data.PowerHighWarningLevel).Value = rand.Next(-6, 10);
                m_powerRangeMax[modelId].SetDbData(data.PowerHighWarningLevel);
                ((DbDataState)data.LaserPower).State = DataState.Readonly;
                ((DbData<double>)data.LaserPower).Value = rand.Next(-5, 5);
                // The Rx lane's index is used to read the Tx power control at the same position.
                // When that text is "--", the Rx control is set to "--" directly and the presenter
                // is bypassed.
                if (View.TxPowerLane[m_rxModelIdToLaneIndexDict[modelId]].Text == "--")
                {
                    View.RxPowerLane[m_rxModelIdToLaneIndexDict[modelId]].Text = "--";
                }
                else
                {
                    m_rxPowerLane[modelId].SetDbData(data.LaserPower);
                }
            }
            
        }
    }
}
