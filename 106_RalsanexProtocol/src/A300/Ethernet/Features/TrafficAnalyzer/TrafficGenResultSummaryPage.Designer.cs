using System;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer {
    [global::System.ComponentModel.ToolboxItem(false)]
    public class TrafficGenResultSummaryPage : global::Ralsanex.Protocol.Design.UI.ProtocolPage {

        #region Constants

        private const string PENDING = "--";
        private const string ONESPACE_SEPRATOR = " ";

        #endregion

        #region Members
        private global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel m_trafficGenResultSummaryPageModel;
        private global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenSequencePageModel m_trafficGenSequencePageModel;
        private global::Ralsanex.Protocol.Stream.Presentation.TrafficGenConfigPageModel m_trafficGenConfigPageModel;
        private global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenJitterLatencyPageModel m_trafficGenJitterLatencyPageModel;
        private global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed portSpeed;
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        private readonly global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem m_alarmFrameLoss;
        private readonly global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem m_alarmOOSeq;
        private readonly global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem m_alarmPause;
        private global::Ralsanex.Protocol.Services.UI.VirtualKBValidator m_virtualKbValidator;
        private global::Ralsanex.Protocol.Design.Presentation.IGlobalizationServices m_globalizationServices;
        private global::Ralsanex.Protocol.TestCaseHandler.Presentation.TestConfigurationPageModel m_testConfigurationPageModel;
        private global::Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel m_trafficStreamPageModel;
        private global::Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel m_expertModePageModel;
        private global::Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel m_portPageModel;
        #endregion

        #region Constructor and Destructor

        public TrafficGenResultSummaryPage()
            : base()
        {
            this.InitializeComponent();

            m_alarmFrameLoss = (global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)this.m_alarmMainStream.Items[0];
            m_alarmOOSeq = (global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)this.m_alarmMainStream.Items[1];
            m_alarmPause = (global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem)this.m_alarmTraffic.Items[0];
        }
        #endregion

        #region ProtocolPage methods

        protected override void RegisterControlsForAutomation()
        {
            this.RegisterControl(this.m_intSpFrameSize);
            this.RegisterControl(this.m_jitterGaugeLabel);
            this.RegisterControl(this.m_jitterUnitLabel);
            this.RegisterControl(this.m_labelStartTimeLabel);
            this.RegisterControl(this.m_latencyGaugeLabel);
            this.RegisterControl(this.m_latencyUnitLabel);
            this.RegisterControl(this.m_statusGlobal);
            this.RegisterControl(this.m_startTime);
            this.RegisterControl(this.m_tbTotalRXRate);
            this.RegisterControl(this.m_tbTotalTXRate);
            this.RegisterControl(this.m_throughputGaugeLabel);
            this.RegisterControl(this.m_throughputUnitLabel);
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            this.Invalidate();
            this.Update();

            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged += m_scenarioUIElementsProvider_SpeedElementChanged;
            }
            m_trafficGenResultSummaryPageModel.ModelChanged += m_trafficGenResultSummaryPageModel_ModelChanged;
            m_trafficGenConfigPageModel.ModelChanged += m_trafficGenConfigPageModel_ModelChanged;
            m_trafficGenSequencePageModel.ModelChanged += m_trafficGenSequencePageModel_ModelChanged;
            m_trafficGenJitterLatencyPageModel.ModelChanged += m_trafficGenJitterLatencyPageModel_ModelChanged;
            m_portPageModel.ModelChanged += m_portPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged += m_expertModePageModel_ModelChanged;
            m_trafficStreamPageModel.ModelChanged += m_trafficStreamPageModel_ModelChanged;
            m_testConfigurationPageModel.ModelChanged += m_testConfigurationPageModel_ModelChanged;
        }

        protected override void UnregisterForEvents()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged -= m_scenarioUIElementsProvider_SpeedElementChanged;
            }
            m_trafficGenResultSummaryPageModel.ModelChanged -= m_trafficGenResultSummaryPageModel_ModelChanged;
            m_trafficGenConfigPageModel.ModelChanged -= m_trafficGenConfigPageModel_ModelChanged;
            m_trafficGenSequencePageModel.ModelChanged -= m_trafficGenSequencePageModel_ModelChanged;
            m_trafficGenJitterLatencyPageModel.ModelChanged -= m_trafficGenJitterLatencyPageModel_ModelChanged;
            m_trafficStreamPageModel.ModelChanged -= m_trafficStreamPageModel_ModelChanged;
            m_testConfigurationPageModel.ModelChanged -= m_testConfigurationPageModel_ModelChanged;
            m_portPageModel.ModelChanged -= m_portPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged -= m_expertModePageModel_ModelChanged;
        }

        void m_trafficGenResultSummaryPageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateTrafficGenResultSummaryControls();
            this.UpdateMacControls();
        }
        void m_trafficGenConfigPageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateTrafficGenConfigControls();
            this.setFrameSizeTransmitRate();
        }

        void m_trafficGenSequencePageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.UpdateTrafficGenSequenceControls();
        }

        void m_trafficGenThroughputPageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateTrafficGenThroughputControls();
        }

        void m_trafficGenJitterLatencyPageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateTrafficGenJitterLatencyControls();
            this.updateTrafficGenThroughputControls();
        }

        void m_portPageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateTrafficGenPortSpeed();
        }

        void m_testConfigurationPageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateTestControls();
        }

        void m_trafficStreamPageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateTrafficStreamControls();
        }

        void m_expertModePageModel_ModelChanged(object sender, global::System.EventArgs e)
        {
            this.updateExpertModeControls();
        }

        void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, global::System.EventArgs e)
        {
            this.UpdatePortSpeed();
        }
        #endregion

        #region Controls update (Once triggered model is updated)

        private void UpdateMacControls()
        {
            this.SetMacControls();
        }

        private void updateTrafficGenResultSummaryControls()
        {
            this.setTrafficGenResultSummaryControls();
        }

        private void UpdatePortSpeed()
        {
            portSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
        }

        private void UpdateTrafficGenSequenceControls()
        {
            if (m_trafficGenConfigPageModel.OutOfSequenceThresholdStatusTyped.Value)
            {
                if (m_trafficGenConfigPageModel.OutOfSequenceThresholdUnitTyped.Value == global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitRate)
                {
                    //OOSeq Rate
                    this.m_passFailOOSeq.DisplayState = this.m_trafficGenSequencePageModel.RateOutOfSequenceTyped.DisplayState;
                    this.m_passFailOOSeq.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(this.m_trafficGenSequencePageModel.RateOutOfSequenceTyped.Value);
                }
                else if (m_trafficGenConfigPageModel.OutOfSequenceThresholdUnitTyped.Value == global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitCount)
                {
                    //OOSeq Count
                    this.m_passFailOOSeq.DisplayState = this.m_trafficGenSequencePageModel.CountOutOfSequenceTyped.DisplayState;
                    this.m_passFailOOSeq.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(this.m_trafficGenSequencePageModel.CountOutOfSequenceTyped.Value);
                }
            }

            if (m_trafficGenConfigPageModel.FrameLossThresholdStatusTyped.Value)
            {
                if (m_trafficGenConfigPageModel.FrameLossThresholdUnitTyped.Value == global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitRate)
                {
                    //Frame Rate
                    this.m_passFailFLoss.DisplayState = this.m_trafficGenSequencePageModel.RateFrameLossTyped.DisplayState;
                    this.m_passFailFLoss.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(this.m_trafficGenSequencePageModel.RateFrameLossTyped.Value);
                }
                else if (m_trafficGenConfigPageModel.FrameLossThresholdUnitTyped.Value == global::Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitCount)
                {
                    //Frame Count
                    this.m_passFailFLoss.DisplayState = this.m_trafficGenSequencePageModel.CountFrameLossTyped.DisplayState;
                    this.m_passFailFLoss.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(this.m_trafficGenSequencePageModel.CountFrameLossTyped.Value);
                }
            }
        }

        private void updateTrafficGenThroughputControls()
        {
            if(m_trafficGenConfigPageModel.ThroughputPassFailVerdictStatusTyped.Value)
            {
                if (m_trafficGenConfigPageModel.ThroughputCriteria.SelectedIndex == 0)
                {
                    this.m_passFailThroughput.DisplayState = this.m_trafficGenJitterLatencyPageModel.CurrentMainStreamVerdictTyped.DisplayState;
                    this.m_passFailThroughput.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(this.m_trafficGenJitterLatencyPageModel.CurrentMainStreamVerdictTyped.Value);
                }
                else if (m_trafficGenConfigPageModel.ThroughputCriteria.SelectedIndex == 1)
                {
                    this.m_passFailThroughput.DisplayState = this.m_trafficGenJitterLatencyPageModel.AverageMainStreamVerdictTyped.DisplayState;
                    this.m_passFailThroughput.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_trafficGenJitterLatencyPageModel.AverageMainStreamVerdictTyped.Value);
                }
            }
        }

        private void updateTrafficGenJitterLatencyControls()
        {
            this.m_passFailJitter.DisplayState = this.m_trafficGenJitterLatencyPageModel.MaximumJitterTyped.DisplayState;
            this.m_passFailJitter.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(this.m_trafficGenJitterLatencyPageModel.MaximumJitterTyped.Value);
            this.m_passFailLatency.DisplayState = this.m_trafficGenJitterLatencyPageModel.MaximumLatencyTyped.DisplayState;
            this.m_passFailLatency.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(this.m_trafficGenJitterLatencyPageModel.MaximumLatencyTyped.Value);
        }

        private void updateTrafficGenPortSpeed()
        {
            this.UpdatePortSpeed();
        }

        private void updateTrafficGenConfigControls()
        {
            this.setTrafficGenConfigControls();
        }

        private void updateExpertModeControls()
        {
            this.setExpertModeControls();
        }

        private void updateTrafficStreamControls()
        {
            this.setTrafficStreamControls();
        }

        private void updateTestControls()
        {
            this.setTestControls();
        }

        private void setTestControls()
        {
            this.m_startTime.DisplayState = this.m_testConfigurationPageModel.Duration.DisplayState;
            this.m_startTime.Text = this.m_testConfigurationPageModel.Duration.Value;
            this.m_statusGlobal.DisplayState = this.m_trafficGenResultSummaryPageModel.TestCondition.DisplayState;
            this.m_statusGlobal.Text = this.m_trafficGenResultSummaryPageModel.TestCondition.Value;
        }

        private void setExpertModeControls()
        {
            this.m_statusGlobal.DisplayState = m_expertModePageModel.ExpertModeVerdictTyped.DisplayState;
            this.m_statusGlobal.Text = m_expertModePageModel.ExpertModeVerdictTyped.Value.ToString();
        }

        private void setTrafficStreamControls()
        {
            this.m_intSpFrameSize.DisplayState = this.m_trafficStreamPageModel.FrameSize.DisplayState;
            this.m_intSpFrameSize.Text = this.m_trafficStreamPageModel.FrameSize.Value;
            this.setFrameSizeTransmitRate();
        }

        private void SetMacControls()
        {
            this.m_tbTotalRXRateCount.DisplayState = this.m_trafficGenResultSummaryPageModel.TotalRxCount.DisplayState;
            this.m_tbTotalRXRateCount.Text = this.m_trafficGenResultSummaryPageModel.TotalRxCount.Value;
            this.m_tbTotalTXRateCount.DisplayState = this.m_trafficGenResultSummaryPageModel.TotalTxCount.DisplayState;
            this.m_tbTotalTXRateCount.Text = this.m_trafficGenResultSummaryPageModel.TotalTxCount.Value;
        }

        private void setFrameSizeTransmitRate()
        {
            //Get the currently displayed units
            string bandwidthRateUnitItem = this.m_trafficGenResultSummaryPageModel.StringLoader.GetBandwidthUnitItem(this.m_scenarioUIElementsProvider.CurrentRateUnit);
            this.m_intSpFrameSize.DisplayState = this.m_trafficStreamPageModel.FrameSize.DisplayState;
            this.m_intSpFrameSize.Text = this.m_trafficStreamPageModel.FrameSize.Value;
            if (m_trafficGenConfigPageModel.ShapingMode.SelectedIndex == 0)
            {
                this.m_txtMaxTransmitRate.DisplayState = DisplayState.Unsupported;
                this.m_tbTXRate.DisplayState = this.m_trafficStreamPageModel.TransmitRate.DisplayState;
                this.m_tbTXRate.Text = this.m_trafficStreamPageModel.TransmitRate.GetValue(this.portSpeed, this.m_scenarioUIElementsProvider.CurrentRateUnit);
                this.m_tbTXRate.LabelText = string.Format("{0} ({1})", this.m_trafficStreamPageModel.TransmitRate.Label, bandwidthRateUnitItem);
            }
            else
            {
                this.m_tbTXRate.DisplayState = DisplayState.Unsupported;
                this.m_txtMaxTransmitRate.DisplayState = this.m_trafficGenConfigPageModel.MaxTransmitRate.DisplayState;
                this.m_txtMaxTransmitRate.Text = this.m_trafficGenConfigPageModel.MaxTransmitRate.GetValue(this.portSpeed, this.m_scenarioUIElementsProvider.CurrentRateUnit);
                this.m_txtMaxTransmitRate.LabelText = string.Format("{0} ({1})", this.m_trafficGenConfigPageModel.MaxTransmitRate.Label, bandwidthRateUnitItem);
            }
        }

        private void setTrafficGenResultSummaryControls()
        {
            string result;
            //Get the currently displayed units
            string bandwidthRateUnitItem = this.m_trafficGenResultSummaryPageModel.StringLoader.GetBandwidthUnitItem(this.m_scenarioUIElementsProvider.CurrentRateUnit);

            DoubleFormatter doubleFormatter = new DoubleFormatter(3, true);

            // Update Total RX rate
            if (this.m_trafficGenResultSummaryPageModel.StringLoader.GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit.Percent) == bandwidthRateUnitItem)
            {
                this.m_tbTotalRXRate.DisplayState = this.m_trafficGenResultSummaryPageModel.TotalRXRatePercent.DisplayState;
                this.m_tbTotalRXRate.Text = GetValueByUnit(Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.TotalRXRatePercent.Value),portSpeed, this.m_scenarioUIElementsProvider.CurrentRateUnit);
            }
            else
            {
                this.m_tbTotalRXRate.DisplayState = this.m_trafficGenResultSummaryPageModel.TotalRXRateMbps.DisplayState;
                this.m_tbTotalRXRate.Text = GetValueByUnit(Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.TotalRXRateMbps.Value), portSpeed, this.m_scenarioUIElementsProvider.CurrentRateUnit);
            }


            // Update Throughput
            this.m_throughputGauge.DisplayState = this.m_trafficGenResultSummaryPageModel.CurrentThroughput.DisplayState;

            if (this.m_trafficGenResultSummaryPageModel.CurrentThroughput.DisplayState == DisplayState.Unapplicable)
            {
                this.m_throughputUnitLabel.Text = PENDING;
                this.m_throughputGauge.Value = Convert.ToDouble(-1);
            }
            else
            {
                int speedInMbps = 1000;

                switch (portSpeed)
                {
                    case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        speedInMbps = 100;
                        break;
                    case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                        speedInMbps = 1000;
                        break;
                    case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        speedInMbps = 10;
                        break;
                    case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                        speedInMbps = 10;
                        break;
                    case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                        speedInMbps = 10;
                        break;
                }


                switch (this.m_scenarioUIElementsProvider.CurrentRateUnit)
                {
                    case SuiConversion.BandwidthRateUnit.Percent:
                        result = this.m_trafficGenResultSummaryPageModel.CurrentThroughput.Value;
                        this.m_throughputGauge.Value = Convert.ToDouble(result);
                        this.m_throughputUnitLabel.Text = doubleFormatter.GetString(Convert.ToDouble(result)) + ONESPACE_SEPRATOR + bandwidthRateUnitItem;
                        break;
                    case SuiConversion.BandwidthRateUnit.Mbps:
                        result = doubleFormatter.GetString(Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.CurrentThroughput.Value) / 1000000.0);
                        this.m_throughputGauge.Value = Convert.ToDouble(result);
                        this.m_throughputUnitLabel.Text = result + ONESPACE_SEPRATOR + bandwidthRateUnitItem;
                        break;
                    case SuiConversion.BandwidthRateUnit.Gbps:
                        result = doubleFormatter.GetString(Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.CurrentThroughput.Value) / 1000000000.0);
                        this.m_throughputGauge.Value = Convert.ToDouble(result) >= speedInMbps ? Convert.ToDouble(speedInMbps) : Convert.ToDouble(result);
                        this.m_throughputUnitLabel.Text = result + ONESPACE_SEPRATOR + bandwidthRateUnitItem;
                        break;
                }
            }

            // Update Latency

            this.m_latencyGauge.DisplayState = this.m_trafficGenResultSummaryPageModel.CurrentLatency.DisplayState;

            if (this.m_trafficGenResultSummaryPageModel.CurrentLatency.DisplayState == DisplayState.Unapplicable)
            {
                this.m_latencyUnitLabel.Text = PENDING;
                this.m_latencyGauge.Value = Convert.ToDouble(-1);
            }
            else if (m_trafficGenResultSummaryPageModel.CurrentLatencyValidityTyped.Value)
            {
                double latencyValue = Convert.ToDouble(m_trafficGenJitterLatencyPageModel.LatencyTyped.GetValue(SuiConversionEthernet.RfcDisplayedResults.Current));
                this.m_latencyGauge.Value = latencyValue >= 100 ? Convert.ToDouble(100) : latencyValue;
                if (latencyValue < 0.015)
                {
                    this.m_latencyUnitLabel.Text = (m_trafficGenResultSummaryPageModel.StringLoader.Less15Microsecond) + ONESPACE_SEPRATOR + m_trafficGenResultSummaryPageModel.StringLoader.Millisecond;
                }
                else
                {
                    this.m_latencyUnitLabel.Text = latencyValue + ONESPACE_SEPRATOR + m_trafficGenResultSummaryPageModel.StringLoader.Millisecond;
                }
            }
            else
            {
                this.m_latencyUnitLabel.Text = m_trafficGenResultSummaryPageModel.StringLoader.NotMeasurable;
                this.m_latencyGauge.Value = Convert.ToDouble(-1);
            }

            // Update Jitter

            this.m_jitterGauge.DisplayState = this.m_trafficGenResultSummaryPageModel.CurrentJitter.DisplayState;

            if (this.m_trafficGenResultSummaryPageModel.CurrentJitter.DisplayState == DisplayState.Unapplicable)
            {
                this.m_jitterUnitLabel.Text = PENDING;
                this.m_jitterGauge.Value = Convert.ToDouble(-1);
            }
            else
            {
                double jitterValue = Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.CurrentJitter.Value);
                this.m_jitterGauge.Value = jitterValue >= 20 ? Convert.ToDouble(20) : jitterValue;

                if (jitterValue < 0)
                {
                    this.m_jitterUnitLabel.Text = m_trafficGenResultSummaryPageModel.StringLoader.NotMeasurable;
                }
                else if (jitterValue < 0.015)
                {
                    this.m_jitterUnitLabel.Text = (m_trafficGenResultSummaryPageModel.StringLoader.Less15Microsecond) + ONESPACE_SEPRATOR + m_trafficGenResultSummaryPageModel.StringLoader.Millisecond;
                }
                else
                {
                    this.m_jitterUnitLabel.Text = jitterValue + ONESPACE_SEPRATOR + m_trafficGenResultSummaryPageModel.StringLoader.Millisecond;
                }
            }

            // Update
            this.m_alarmOOSeq.FillControl(this.m_trafficGenResultSummaryPageModel.OutOfSequence);
            this.m_alarmFrameLoss.FillControl(this.m_trafficGenResultSummaryPageModel.FrameLoss);
            this.m_alarmPause.FillControl(this.m_trafficGenResultSummaryPageModel.Pause);

            // Update Total TX rate

            this.m_tbTotalTXRate.DisplayState = this.m_trafficGenResultSummaryPageModel.TotalTransmitRate.DisplayState;

            result = this.m_trafficGenResultSummaryPageModel.TotalTransmitRate.Value;

            switch (this.m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case SuiConversion.BandwidthRateUnit.Mbps:
                    result = doubleFormatter.GetString(Convert.ToDouble(result) / 1000000.0);

                    break;
                case SuiConversion.BandwidthRateUnit.Gbps:
                    result = doubleFormatter.GetString(Convert.ToDouble(result) / 1000000000.0);

                    break;
                default:
                    result = doubleFormatter.GetString(Convert.ToDouble(result)); 
                    break;
            }

            this.m_tbTotalTXRate.Text = Convert.ToString(result);

            // Update UI state.
            this.m_startTime.DisplayState = this.m_trafficGenResultSummaryPageModel.StartTimeTyped.DisplayState;
            this.m_startTime.Text = this.m_trafficGenResultSummaryPageModel.StartTimeTyped.Value.ToString("HH:mm");

            this.m_statusGlobal.DisplayState = this.m_trafficGenResultSummaryPageModel.TestCondition.DisplayState;
            this.m_statusGlobal.Text = this.m_trafficGenResultSummaryPageModel.TestCondition.Value == "Idle" ? PENDING : this.m_trafficGenResultSummaryPageModel.TestCondition.Value;
            this.m_passFailIndicatorGlobal.DisplayState = m_trafficGenResultSummaryPageModel.ExpertModeVerdictTyped.DisplayState;
            this.m_passFailIndicatorGlobal.ResultStatus = global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_trafficGenResultSummaryPageModel.ExpertModeVerdictTyped.Value);

            if (m_trafficGenResultSummaryPageModel.ExpertModeVerdictTyped.Value == ResultStatus.FAIL)
            {
                this.m_passFailIndicatorGlobal.ForeColor = global::System.Drawing.Color.Red;
            }
            else if (m_trafficGenResultSummaryPageModel.ExpertModeVerdictTyped.Value == ResultStatus.PASS)
            {
                this.m_passFailIndicatorGlobal.ForeColor = global::System.Drawing.Color.Green;
            }

            setMeterValues();

             // Update Result gauge verdict
            if(!m_trafficGenResultSummaryPageModel.LatencyPassFailVerdictStatusTyped.Value)
            {
                this.m_latencyGauge.DisableVerdict = true;
            }
            else
            {
                this.m_latencyGauge.DisableVerdict = false;
            }

            if (!m_trafficGenResultSummaryPageModel.JitterPassFailVerdictStatusTyped.Value)
            {
                this.m_jitterGauge.DisableVerdict = true;
            }
            else
            {
                this.m_jitterGauge.DisableVerdict = false;
            }

            if (!m_trafficGenResultSummaryPageModel.ThroughputPassFailVerdictStatusTyped.Value)
            {
                this.m_throughputGauge.DisableVerdict = true;
            }
            else
            {
                this.m_throughputGauge.DisableVerdict = false;
            }
        }

        private void setTrafficGenConfigControls()
        {
            this.m_latencyGauge.DisplayState = this.m_trafficGenConfigPageModel.LatencyThreshold.DisplayState;
            this.m_jitterGauge.DisplayState = this.m_trafficGenConfigPageModel.JitterThreshold.DisplayState;
            this.setFrameSizeTransmitRate();

            if (!m_trafficGenConfigPageModel.LatencyStatusTyped.Value)
            {
                this.m_latencyGauge.Value = -1;
                this.m_latencyUnitLabel.Text = String.Empty;
            }

            if (!m_trafficGenConfigPageModel.JitterStatusTyped.Value)
            {
                this.m_jitterGauge.Value = -1;
                this.m_jitterUnitLabel.Text = String.Empty;
            }
        }
        #endregion

        #region String locatization

        protected override void LoadStrings()
        {
            this.m_intSpFrameSize.LabelText = this.m_trafficStreamPageModel.FrameSize.Label;
            this.m_labelStartTimeLabel.Text = this.m_trafficGenResultSummaryPageModel.StartTime.Label;
            this.m_alarmFrameLoss.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.FramesLossLed;
            this.m_alarmOOSeq.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.OutOfSeqLed;
            this.m_alarmPause.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.PauseLed;

            this.m_throughputGaugeLabel.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.Throughput;
            this.m_jitterGaugeLabel.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.Jitter;
            this.m_latencyGaugeLabel.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.Latency;

            this.m_gpMainStream.Text = m_trafficGenResultSummaryPageModel.StringLoader.Stream1Main;
            this.m_gbTraffic.Text = m_globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.SummaryTraffic");
            this.m_statusGlobal.LabelText = this.m_trafficGenResultSummaryPageModel.TestCondition.Label;

            setTransmitRateUnitLabel();
        }

        private void setTransmitRateUnitLabel()
        {
            string bandwidthRateUnitItem = this.m_trafficGenResultSummaryPageModel.StringLoader.GetBandwidthUnitItem(this.m_scenarioUIElementsProvider.CurrentRateUnit);
            this.m_lblTotalRXRate.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.TotalRXRate;
            this.m_lblRXRate.Text = string.Format("{0} ({1})", this.m_trafficGenResultSummaryPageModel.StringLoader.Rate, bandwidthRateUnitItem);
            this.m_lblCount.Text = this.m_trafficGenResultSummaryPageModel.StringLoader.Count;
            this.m_lblTotalTXRate.Text = this.m_trafficGenResultSummaryPageModel.TotalTransmitRate.Label;
            this.m_lblTxRate.Text = string.Format("{0} ({1})", this.m_trafficGenResultSummaryPageModel.StringLoader.TXRate, bandwidthRateUnitItem);
        }
        #endregion

        #region Measure Gauges

        private void setMeterValues()
        {
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent:
                    m_throughputGauge.MaxValue = 100;
                    break;
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps:
                    switch (portSpeed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                            m_throughputGauge.MaxValue = 10;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                            m_throughputGauge.MaxValue = 100;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                            m_throughputGauge.MaxValue = 1000;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                            m_throughputGauge.MaxValue = 10000;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            m_throughputGauge.MaxValue = 10000;
                            break;
                    }
                    break;
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps:
                    switch (portSpeed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                            m_throughputGauge.MaxValue = 1;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                            m_throughputGauge.MaxValue = 10;
                            break;
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            m_throughputGauge.MaxValue = 10;
                            break;
                    }
                    break;

            }
            this.m_throughputGauge.HighWarnValue = Convert.ToDouble(m_trafficGenResultSummaryPageModel.ThresholdMax.GetValue(portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
            this.m_throughputGauge.LowWarnValue = Convert.ToDouble(m_trafficGenResultSummaryPageModel.ThresholdMin.GetValue(portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit));
            
            this.m_latencyGauge.HighWarnValue = Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.LatencyThreshold.Value) > 100 ? 100 : Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.LatencyThreshold.Value);
            
            this.m_jitterGauge.HighWarnValue = Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.JitterThreshold.Value) > 20 ? 20 : Convert.ToDouble(this.m_trafficGenResultSummaryPageModel.JitterThreshold.Value);
        }
        #endregion

        #region Estimation of 10GB port

        private string GetValueByUnit(double rate, SuiConversionEthernet.PortSpeed speed, global::Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            var f = new DoubleFormatter();
            var df = new DoubleFormatter(3, true);
            switch (bandwidthRateUnit)
            {
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent:
                    return df.GetString(rate);
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.fps:
                    return df.GetString(rate);
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Mbps:
                    switch (speed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed10Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed100Mbps:
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            f.MaxDisplayDecimal = 3;
                            break;
                        default:
                            f.MaxDisplayDecimal = 0;
                            break;
                    }
                    return f.GetString(rate / 1000000);
                case Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Gbps:
                    switch (speed)
                    {
                        case SuiConversionEthernet.PortSpeed.Speed1Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10Gbps:
                        case SuiConversionEthernet.PortSpeed.Speed10GbpsWan:
                            f.MaxDisplayDecimal = 3;
                            break;
                        default:
                            f.MaxDisplayDecimal = 0;
                            break;
                    }
                    return f.GetString(rate / 1000000000);
                default:
                    return rate.ToString();
            }
        }
        #endregion

        #region Page Model handling

        private void GetPageModels()
        {
            this.m_trafficGenResultSummaryPageModel
                = (global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel)this.PageModelProvider.GetPageModel(new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenResultSummaryPageModel), 1));
            this.m_trafficGenConfigPageModel
                = (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenConfigPageModel)this.PageModelProvider.GetPageModel(new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.Stream.Presentation.TrafficGenConfigPageModel), 1));
            this.m_trafficGenSequencePageModel
                = (global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenSequencePageModel)this.PageModelProvider.GetPageModel(new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenSequencePageModel), 1));
            this.m_trafficGenJitterLatencyPageModel
                = (global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenJitterLatencyPageModel)this.PageModelProvider.GetPageModel(new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.TrafficAnalyzer.Presentation.TrafficGenJitterLatencyPageModel), 1));

            global::Ralsanex.Protocol.Design.Presentation.PageModelID testConfigurationPageModelId = new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.TestCaseHandler.Presentation.TestConfigurationPageModel), 1);
            m_testConfigurationPageModel = (global::Ralsanex.Protocol.TestCaseHandler.Presentation.TestConfigurationPageModel)this.PageModelProvider.GetPageModel(testConfigurationPageModelId);

            global::Ralsanex.Protocol.Design.Presentation.PageModelID trafficStreamPageModelId = new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel), 1);
            m_trafficStreamPageModel = (global::Ralsanex.Protocol.Stream.Presentation.TrafficStreamPageModel)this.PageModelProvider.GetPageModel(trafficStreamPageModelId);

            global::Ralsanex.Protocol.Design.Presentation.PageModelID portPageModelId = new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel), 1);
            m_portPageModel = (global::Ralsanex.Protocol.Port.Presentation.EthernetPortPageModel)this.PageModelProvider.GetPageModel(portPageModelId);

            global::Ralsanex.Protocol.Design.Presentation.PageModelID trafficGenConfigPageModelId = new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.Stream.Presentation.TrafficGenConfigPageModel), 1);
            m_trafficGenConfigPageModel = (global::Ralsanex.Protocol.Stream.Presentation.TrafficGenConfigPageModel)this.PageModelProvider.GetPageModel(trafficGenConfigPageModelId);

            global::Ralsanex.Protocol.Design.Presentation.PageModelID expertModePageModelId = new global::Ralsanex.Protocol.Design.Presentation.PageModelID(typeof(global::Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel), 1);
            m_expertModePageModel = (global::Ralsanex.Protocol.ExpertMode.Presentation.ExpertModePageModel)this.PageModelProvider.GetPageModel(expertModePageModelId);
        }

        private void RequestPageModels()
        {
            this.m_trafficGenResultSummaryPageModel.Request();
            this.m_trafficGenConfigPageModel.Request();
            this.m_trafficGenSequencePageModel.Request();
            this.m_trafficGenJitterLatencyPageModel.Request();
            this.m_testConfigurationPageModel.Request();
            this.m_trafficStreamPageModel.Request();
            this.m_expertModePageModel.Request();
            this.m_trafficGenConfigPageModel.Request();
            this.m_portPageModel.Request();
        }
        #endregion

        protected override void OnInitializeView()
        {
            this.GetPageModels();
            this.RequestPageModels();
            m_scenarioUIElementsProvider = PageModelProvider.GetModelProvider<IFrameAnalyzerScenarioModelProvider>().ScenarioUIElementsProvider;
            m_virtualKbValidator = new global::Ralsanex.Protocol.Services.UI.VirtualKBValidator(this.ClientExceptionHandler);
            m_globalizationServices = this.WorkContext.Services.GetService<global::Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>();
            base.OnInitializeView();
            SetVirtualKeyboard();
            UpdateTextControls();
        }

        private void UpdateTextControls()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                UpdatePortSpeed();
            }
            setMeterValues();
            updateTrafficGenResultSummaryControls();
            UpdateMacControls();
            this.setFrameSizeTransmitRate();
            this.UpdateTrafficGenSequenceControls();
            this.updateTrafficGenThroughputControls();
            this.updateTrafficGenJitterLatencyControls();
        }

        private void ValidateFrameSize(object sender, global::Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.FrameSize, ref textInputValidationArgs);
        }

        private void ValidateTxRate(object sender, global::Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.TransmitRate, ref textInputValidationArgs, portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);
        }

        private void ValidateMaxTransmitRate(object sender, global::Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficGenConfigPageModel.MaxTransmitRate, ref textInputValidationArgs, portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit);
        }

        private void SetVirtualKeyboard()
        {
            global::Ralsanex.Kernos.UI.Framework.TextInput.VirtualKeyboardFactory virtualKeyboardFactory = new global::Ralsanex.Kernos.UI.Framework.TextInput.VirtualKeyboardFactory();

            this.m_intSpFrameSize.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
                global::Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.FourDigitsMask,
                Convert.ToInt32(m_trafficStreamPageModel.FrameSize.Min),
                Convert.ToInt32(m_trafficStreamPageModel.FrameSize.Max),
                m_trafficStreamPageModel.FrameSize.Label,
                ValidateFrameSize);

            this.m_tbTXRate.TextInputManager = virtualKeyboardFactory.CreateFloatTextInputManager(
                global::Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.FloatMask3Decimal,
                m_trafficStreamPageModel.TransmitRate.GetMin(this.portSpeed, global::Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent),
                m_trafficStreamPageModel.TransmitRate.GetMax(this.portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit),
                m_trafficStreamPageModel.StringLoader.TxRate,
                ValidateTxRate);

            this.m_txtMaxTransmitRate.TextInputManager = virtualKeyboardFactory.CreateFloatTextInputManager(
               global::Ralsanex.Kernos.UI.Framework.TextInput.MaskStrings.FloatMask3Decimal,
               m_trafficGenConfigPageModel.MaxTransmitRate.GetMin(this.portSpeed, global::Ralsanex.Protocol.Design.Presentation.SuiConversion.BandwidthRateUnit.Percent),
               m_trafficGenConfigPageModel.MaxTransmitRate.GetMax(this.portSpeed, m_scenarioUIElementsProvider.CurrentRateUnit),
               m_trafficGenResultSummaryPageModel.TotalTransmitRate.Label,
               ValidateMaxTransmitRate);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && (m_portPageModel != null))
            {
                m_trafficGenResultSummaryPageModel.Release();
                m_trafficGenConfigPageModel.Release();
                m_trafficGenSequencePageModel.Release();
                m_trafficGenJitterLatencyPageModel.Release();
                m_testConfigurationPageModel.Release();
                m_portPageModel.Release();
                m_trafficStreamPageModel.Release();
                m_expertModePageModel.Release();
                m_trafficGenConfigPageModel.Release();
                m_portPageModel = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem1 = new global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem2 = new global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn2 = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem alarmListViewItem3 = new global::Ralsanex.Protocol.Services.UI.Controls.AlarmListViewItem();
            this.m_passFailLatency = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_passFailJitter = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_passFailThroughput = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_latencyUnitLabel = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_jitterUnitLabel = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_throughputUnitLabel = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblCount = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRXRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbTotalRXRateCount = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_lblTotalRXRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbTotalTXRateCount = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_lblTotalTXRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_statusGlobal = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTestStatus = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_tbTotalRXRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_tbTotalTXRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            this.m_startTime = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_labelStartTimeLabel = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_latencyGaugeLabel = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_jitterGaugeLabel = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_throughputGaugeLabel = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_latencyGauge = new global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter();
            this.m_jitterGauge = new global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter();
            this.m_passFailIndicatorGlobal = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_throughputGauge = new global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter();
            this.m_gpMainStream = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_tbTXRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_alarmMainStream = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblTxRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtMaxTransmitRate = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblFramesize = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_intSpFrameSize = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_passFailOOSeq = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_passFailFLoss = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator();
            this.m_gbTraffic = new global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_alarmTraffic = new global::Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_gpMainStream.SuspendLayout();
            this.m_gbTraffic.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_passFailLatency
            // 
            this.m_passFailLatency.AvsRegistrationName = null;
            this.m_passFailLatency.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailLatency.ControlIDString = "Latency";
            this.m_passFailLatency.DisplayState = DisplayState.Editable;
            this.m_passFailLatency.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailLatency.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailLatency.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailLatency.ImageSize = global::Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Large;
            this.m_passFailLatency.ImageVisible = true;
            this.m_passFailLatency.Location = new global::System.Drawing.Point(555, 12);
            this.m_passFailLatency.Name = "m_passFailLatency";
            this.m_passFailLatency.Result = false;
            this.m_passFailLatency.ResultFailText = "";
            this.m_passFailLatency.ResultNoneText = "";
            this.m_passFailLatency.ResultPassText = "";
            this.m_passFailLatency.ResultStatus = global::Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailLatency.Size = new global::System.Drawing.Size(35, 32);
            this.m_passFailLatency.TabIndex = 103;
            this.m_passFailLatency.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailLatency.TextVisible = true;
            // 
            // m_passFailJitter
            // 
            this.m_passFailJitter.AvsRegistrationName = null;
            this.m_passFailJitter.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailJitter.ControlIDString = "Jitter";
            this.m_passFailJitter.DisplayState = DisplayState.Editable;
            this.m_passFailJitter.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailJitter.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailJitter.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailJitter.ImageSize = global::Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Large;
            this.m_passFailJitter.ImageVisible = true;
            this.m_passFailJitter.Location = new global::System.Drawing.Point(346, 12);
            this.m_passFailJitter.Name = "m_passFailJitter";
            this.m_passFailJitter.Result = false;
            this.m_passFailJitter.ResultFailText = "";
            this.m_passFailJitter.ResultNoneText = "";
            this.m_passFailJitter.ResultPassText = "";
            this.m_passFailJitter.ResultStatus = global::Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailJitter.Size = new global::System.Drawing.Size(35, 32);
            this.m_passFailJitter.TabIndex = 102;
            this.m_passFailJitter.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailJitter.TextVisible = true;
            // 
            // m_passFailThroughput
            // 
            this.m_passFailThroughput.AvsRegistrationName = null;
            this.m_passFailThroughput.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailThroughput.ControlIDString = "Throughput";
            this.m_passFailThroughput.DisplayState = DisplayState.Editable;
            this.m_passFailThroughput.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailThroughput.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailThroughput.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailThroughput.ImageSize = global::Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Large;
            this.m_passFailThroughput.ImageVisible = true;
            this.m_passFailThroughput.Location = new global::System.Drawing.Point(164, 12);
            this.m_passFailThroughput.Name = "m_passFailThroughput";
            this.m_passFailThroughput.Result = false;
            this.m_passFailThroughput.ResultFailText = "";
            this.m_passFailThroughput.ResultNoneText = "";
            this.m_passFailThroughput.ResultPassText = "";
            this.m_passFailThroughput.ResultStatus = global::Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailThroughput.Size = new global::System.Drawing.Size(35, 32);
            this.m_passFailThroughput.TabIndex = 101;
            this.m_passFailThroughput.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailThroughput.TextVisible = true;
            // 
            // m_latencyUnitLabel
            // 
            this.m_latencyUnitLabel.AvsRegistrationName = null;
            this.m_latencyUnitLabel.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_latencyUnitLabel.ControlIDString = "latencyUnitLabel";
            this.m_latencyUnitLabel.DisplayState = DisplayState.Editable;
            this.m_latencyUnitLabel.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_latencyUnitLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_latencyUnitLabel.Location = new global::System.Drawing.Point(449, 202);
            this.m_latencyUnitLabel.Name = "m_latencyUnitLabel";
            this.m_latencyUnitLabel.Size = new global::System.Drawing.Size(150, 15);
            this.m_latencyUnitLabel.TabIndex = 100;
            this.m_latencyUnitLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_jitterUnitLabel
            // 
            this.m_jitterUnitLabel.AvsRegistrationName = null;
            this.m_jitterUnitLabel.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_jitterUnitLabel.ControlIDString = "jitterUnitLabel";
            this.m_jitterUnitLabel.DisplayState = DisplayState.Editable;
            this.m_jitterUnitLabel.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_jitterUnitLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_jitterUnitLabel.Location = new global::System.Drawing.Point(245, 202);
            this.m_jitterUnitLabel.Name = "m_jitterUnitLabel";
            this.m_jitterUnitLabel.Size = new global::System.Drawing.Size(150, 15);
            this.m_jitterUnitLabel.TabIndex = 99;
            this.m_jitterUnitLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_throughputUnitLabel
            // 
            this.m_throughputUnitLabel.AvsRegistrationName = null;
            this.m_throughputUnitLabel.BackColor = global::System.Drawing.Color.Transparent;
            this.m_throughputUnitLabel.ControlIDString = "throughputUnitLabel";
            this.m_throughputUnitLabel.DisplayState = DisplayState.Editable;
            this.m_throughputUnitLabel.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_throughputUnitLabel.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.m_throughputUnitLabel.Location = new global::System.Drawing.Point(37, 203);
            this.m_throughputUnitLabel.Name = "m_throughputUnitLabel";
            this.m_throughputUnitLabel.Size = new global::System.Drawing.Size(150, 15);
            this.m_throughputUnitLabel.TabIndex = 98;
            this.m_throughputUnitLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblCount
            // 
            this.m_lblCount.AvsRegistrationName = null;
            this.m_lblCount.BackColor = global::System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblCount.ControlIDString = "a200CompUILabel2";
            this.m_lblCount.DisplayState = DisplayState.Editable;
            this.m_lblCount.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblCount.ForeColor = global::System.Drawing.Color.White;
            this.m_lblCount.Location = new global::System.Drawing.Point(240, 17);
            this.m_lblCount.Name = "m_lblCount";
            this.m_lblCount.Size = new global::System.Drawing.Size(125, 22);
            this.m_lblCount.TabIndex = 94;
            this.m_lblCount.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRXRate
            // 
            this.m_lblRXRate.AvsRegistrationName = null;
            this.m_lblRXRate.BackColor = global::System.Drawing.Color.FromArgb(16, 57, 132);
            this.m_lblRXRate.ControlIDString = "a200CompUILabel2";
            this.m_lblRXRate.DisplayState = DisplayState.Editable;
            this.m_lblRXRate.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRXRate.ForeColor = global::System.Drawing.Color.White;
            this.m_lblRXRate.Location = new global::System.Drawing.Point(114, 17);
            this.m_lblRXRate.Name = "m_lblRXRate";
            this.m_lblRXRate.Size = new global::System.Drawing.Size(125, 22);
            this.m_lblRXRate.TabIndex = 93;
            this.m_lblRXRate.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbTotalRXRateCount
            // 
            this.m_tbTotalRXRateCount.AvsRegistrationName = null;
            this.m_tbTotalRXRateCount.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.m_tbTotalRXRateCount.BackColor = global::System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_tbTotalRXRateCount.ControlIDString = "m_txtTotalRxRate";
            this.m_tbTotalRXRateCount.DisplayState = DisplayState.Editable;
            this.m_tbTotalRXRateCount.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_tbTotalRXRateCount.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_tbTotalRXRateCount.Location = new global::System.Drawing.Point(240, 39);
            this.m_tbTotalRXRateCount.Name = "m_tbTotalRXRateCount";
            this.m_tbTotalRXRateCount.Size = new global::System.Drawing.Size(125, 22);
            this.m_tbTotalRXRateCount.TabIndex = 92;
            this.m_tbTotalRXRateCount.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTotalRXRate
            // 
            this.m_lblTotalRXRate.AutoEllipsis = true;
            this.m_lblTotalRXRate.AvsRegistrationName = null;
            this.m_lblTotalRXRate.BackColor = global::System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_lblTotalRXRate.ControlIDString = "m_lblTotalRxRate";
            this.m_lblTotalRXRate.DisplayState = DisplayState.Editable;
            this.m_lblTotalRXRate.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTotalRXRate.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTotalRXRate.Location = new global::System.Drawing.Point(8, 39);
            this.m_lblTotalRXRate.Name = "m_lblTotalRXRate";
            this.m_lblTotalRXRate.Size = new global::System.Drawing.Size(105, 22);
            this.m_lblTotalRXRate.TabIndex = 80;
            // 
            // m_tbTotalTXRateCount
            // 
            this.m_tbTotalTXRateCount.AvsRegistrationName = null;
            this.m_tbTotalTXRateCount.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_tbTotalTXRateCount.ControlIDString = "m_txtTotalTxRate";
            this.m_tbTotalTXRateCount.DisplayState = DisplayState.Editable;
            this.m_tbTotalTXRateCount.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_tbTotalTXRateCount.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_tbTotalTXRateCount.Location = new global::System.Drawing.Point(240, 63);
            this.m_tbTotalTXRateCount.Name = "m_tbTotalTXRateCount";
            this.m_tbTotalTXRateCount.Size = new global::System.Drawing.Size(125, 22);
            this.m_tbTotalTXRateCount.TabIndex = 91;
            this.m_tbTotalTXRateCount.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTotalTXRate
            // 
            this.m_lblTotalTXRate.AvsRegistrationName = null;
            this.m_lblTotalTXRate.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTotalTXRate.ControlIDString = "TotalTXRate";
            this.m_lblTotalTXRate.DisplayState = DisplayState.Editable;
            this.m_lblTotalTXRate.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTotalTXRate.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTotalTXRate.Location = new global::System.Drawing.Point(8, 63);
            this.m_lblTotalTXRate.Name = "m_lblTotalTXRate";
            this.m_lblTotalTXRate.Size = new global::System.Drawing.Size(105, 22);
            this.m_lblTotalTXRate.TabIndex = 79;
            // 
            // m_statusGlobal
            // 
            this.m_statusGlobal.AvsRegistrationName = null;
            this.m_statusGlobal.ControlIDString = "TestStatus";
            this.m_statusGlobal.DisplayState = DisplayState.Editable;
            this.m_statusGlobal.Label = this.m_lblTestStatus;
            this.m_statusGlobal.Location = new global::System.Drawing.Point(104, 8);
            this.m_statusGlobal.Name = "m_statusGlobal";
            this.m_statusGlobal.Size = new global::System.Drawing.Size(159, 22);
            this.m_statusGlobal.TabIndex = 90;
            this.m_statusGlobal.TextInputManager = null;
            // 
            // m_lblTestStatus
            // 
            this.m_lblTestStatus.AvsRegistrationName = null;
            this.m_lblTestStatus.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTestStatus.ControlIDString = "TestStatus";
            this.m_lblTestStatus.DisplayState = DisplayState.Editable;
            this.m_lblTestStatus.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTestStatus.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTestStatus.Location = new global::System.Drawing.Point(8, 8);
            this.m_lblTestStatus.Name = "m_lblTestStatus";
            this.m_lblTestStatus.Size = new global::System.Drawing.Size(82, 22);
            this.m_lblTestStatus.TabIndex = 89;
            this.m_lblTestStatus.Text = "Status";
            this.m_lblTestStatus.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbTotalRXRate
            // 
            this.m_tbTotalRXRate.AvsRegistrationName = null;
            this.m_tbTotalRXRate.BackColor = global::System.Drawing.Color.FromArgb(216, 230, 245);
            this.m_tbTotalRXRate.ControlIDString = "TotalRXRate";
            this.m_tbTotalRXRate.DisplayState = DisplayState.Editable;
            this.m_tbTotalRXRate.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_tbTotalRXRate.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_tbTotalRXRate.Location = new global::System.Drawing.Point(114, 39);
            this.m_tbTotalRXRate.Name = "m_tbTotalRXRate";
            this.m_tbTotalRXRate.Size = new global::System.Drawing.Size(125, 22);
            this.m_tbTotalRXRate.TabIndex = 85;
            this.m_tbTotalRXRate.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbTotalTXRate
            // 
            this.m_tbTotalTXRate.AvsRegistrationName = null;
            this.m_tbTotalTXRate.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_tbTotalTXRate.ControlIDString = "TotalTXRate";
            this.m_tbTotalTXRate.DisplayState = DisplayState.Editable;
            this.m_tbTotalTXRate.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_tbTotalTXRate.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_tbTotalTXRate.Location = new global::System.Drawing.Point(114, 63);
            this.m_tbTotalTXRate.Name = "m_tbTotalTXRate";
            this.m_tbTotalTXRate.Size = new global::System.Drawing.Size(125, 22);
            this.m_tbTotalTXRate.TabIndex = 83;
            this.m_tbTotalTXRate.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_startTime
            // 
            this.m_startTime.AvsRegistrationName = null;
            this.m_startTime.ControlIDString = "StartTimeValue";
            this.m_startTime.DisplayState = DisplayState.Editable;
            this.m_startTime.Label = this.m_labelStartTimeLabel;
            this.m_startTime.Location = new global::System.Drawing.Point(538, 7);
            this.m_startTime.Name = "m_startTime";
            this.m_startTime.Size = new global::System.Drawing.Size(101, 22);
            this.m_startTime.TabIndex = 77;
            this.m_startTime.TextInputManager = null;
            // 
            // m_labelStartTimeLabel
            // 
            this.m_labelStartTimeLabel.AvsRegistrationName = null;
            this.m_labelStartTimeLabel.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_labelStartTimeLabel.ControlIDString = "StartTimeLabel";
            this.m_labelStartTimeLabel.DisplayState = DisplayState.Editable;
            this.m_labelStartTimeLabel.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelStartTimeLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_labelStartTimeLabel.Location = new global::System.Drawing.Point(412, 6);
            this.m_labelStartTimeLabel.Name = "m_labelStartTimeLabel";
            this.m_labelStartTimeLabel.Size = new global::System.Drawing.Size(97, 22);
            this.m_labelStartTimeLabel.TabIndex = 76;
            this.m_labelStartTimeLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_latencyGaugeLabel
            // 
            this.m_latencyGaugeLabel.AvsRegistrationName = null;
            this.m_latencyGaugeLabel.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_latencyGaugeLabel.ControlIDString = "latencyGaugeLabel";
            this.m_latencyGaugeLabel.DisplayState = DisplayState.Editable;
            this.m_latencyGaugeLabel.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_latencyGaugeLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_latencyGaugeLabel.Location = new global::System.Drawing.Point(497, 17);
            this.m_latencyGaugeLabel.Name = "m_latencyGaugeLabel";
            this.m_latencyGaugeLabel.Size = new global::System.Drawing.Size(55, 22);
            this.m_latencyGaugeLabel.TabIndex = 75;
            // 
            // m_jitterGaugeLabel
            // 
            this.m_jitterGaugeLabel.AvsRegistrationName = null;
            this.m_jitterGaugeLabel.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_jitterGaugeLabel.ControlIDString = "jitterGaugeLabel";
            this.m_jitterGaugeLabel.DisplayState = DisplayState.Editable;
            this.m_jitterGaugeLabel.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_jitterGaugeLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_jitterGaugeLabel.Location = new global::System.Drawing.Point(302, 17);
            this.m_jitterGaugeLabel.Name = "m_jitterGaugeLabel";
            this.m_jitterGaugeLabel.Size = new global::System.Drawing.Size(40, 22);
            this.m_jitterGaugeLabel.TabIndex = 74;
            // 
            // m_throughputGaugeLabel
            // 
            this.m_throughputGaugeLabel.AvsRegistrationName = null;
            this.m_throughputGaugeLabel.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_throughputGaugeLabel.ControlIDString = "throughputGaugeLabel";
            this.m_throughputGaugeLabel.DisplayState = DisplayState.Editable;
            this.m_throughputGaugeLabel.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_throughputGaugeLabel.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_throughputGaugeLabel.Location = new global::System.Drawing.Point(76, 17);
            this.m_throughputGaugeLabel.Name = "m_throughputGaugeLabel";
            this.m_throughputGaugeLabel.Size = new global::System.Drawing.Size(81, 22);
            this.m_throughputGaugeLabel.TabIndex = 73;
            this.m_throughputGaugeLabel.Text = "Throughput";
            // 
            // m_latencyGauge
            // 
            this.m_latencyGauge.MeterName = global::Ralsanex.Protocol.Services.UI.Controls.DefaultAnalogMeterRenderer.NameType.Latency;
            this.m_latencyGauge.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_latencyGauge.BackColor = global::System.Drawing.Color.FromArgb(16, 54, 123);
            this.m_latencyGauge.BodyColor = global::System.Drawing.Color.FromArgb(16, 54, 123);
            this.m_latencyGauge.DisableVerdict = false;
            this.m_latencyGauge.DisplayState = DisplayState.Editable;
            this.m_latencyGauge.Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_latencyGauge.ForeColor = global::System.Drawing.Color.White;
            this.m_latencyGauge.GaugeColorUnderThreshold = global::System.Drawing.Color.Lime;
            this.m_latencyGauge.GaugeColorOverThreshold = global::System.Drawing.Color.OrangeRed;
            this.m_latencyGauge.HighWarnValue = 80D;
            this.m_latencyGauge.Location = new global::System.Drawing.Point(444, 40);
            this.m_latencyGauge.LowWarnValue = 0D;
            this.m_latencyGauge.Margin = new global::System.Windows.Forms.Padding(5, 3, 5, 3);
            this.m_latencyGauge.MaxValue = 100D;
            this.m_latencyGauge.MeterStyle = global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter.AnalogMeterStyle.Circular;
            this.m_latencyGauge.MinValue = 0D;
            this.m_latencyGauge.Name = "m_latencyGauge";
            this.m_latencyGauge.NeedleColor = global::System.Drawing.Color.FromArgb(13, 170, 13);
            this.m_latencyGauge.Renderer = null;
            this.m_latencyGauge.ScaleColor = global::System.Drawing.Color.White;
            this.m_latencyGauge.ScaleDivisions = 5;
            this.m_latencyGauge.ScaleSubDivisions = 25;
            this.m_latencyGauge.Size = new global::System.Drawing.Size(160, 160);
            this.m_latencyGauge.TabIndex = 72;
            this.m_latencyGauge.Value = 0D;
            this.m_latencyGauge.ValueSign = true;
            this.m_latencyGauge.ViewGlass = true;
            // 
            // m_jitterGauge
            // 
            this.m_jitterGauge.MeterName = global::Ralsanex.Protocol.Services.UI.Controls.DefaultAnalogMeterRenderer.NameType.Jitter;
            this.m_jitterGauge.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_jitterGauge.BackColor = global::System.Drawing.Color.FromArgb(16, 54, 123);
            this.m_jitterGauge.BodyColor = global::System.Drawing.Color.FromArgb(16, 54, 123);
            this.m_jitterGauge.DisableVerdict = false;
            this.m_jitterGauge.DisplayState = DisplayState.Editable;
            this.m_jitterGauge.Font = new global::System.Drawing.Font("Tahoma", 14.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_jitterGauge.ForeColor = global::System.Drawing.Color.White;
            this.m_jitterGauge.GaugeColorUnderThreshold = global::System.Drawing.Color.Lime;
            this.m_jitterGauge.GaugeColorOverThreshold = global::System.Drawing.Color.OrangeRed;
            this.m_jitterGauge.HighWarnValue = 80D;
            this.m_jitterGauge.Location = new global::System.Drawing.Point(242, 40);
            this.m_jitterGauge.LowWarnValue = 0D;
            this.m_jitterGauge.Margin = new global::System.Windows.Forms.Padding(5, 3, 5, 3);
            this.m_jitterGauge.MaxValue = 20D;
            this.m_jitterGauge.MeterStyle = global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter.AnalogMeterStyle.Circular;
            this.m_jitterGauge.MinValue = 0D;
            this.m_jitterGauge.Name = "m_jitterGauge";
            this.m_jitterGauge.NeedleColor = global::System.Drawing.Color.FromArgb(13, 170, 13);
            this.m_jitterGauge.Renderer = null;
            this.m_jitterGauge.ScaleColor = global::System.Drawing.Color.White;
            this.m_jitterGauge.ScaleDivisions = 5;
            this.m_jitterGauge.ScaleSubDivisions = 25;
            this.m_jitterGauge.Size = new global::System.Drawing.Size(160, 160);
            this.m_jitterGauge.TabIndex = 71;
            this.m_jitterGauge.Value = 0D;
            this.m_jitterGauge.ValueSign = true;
            this.m_jitterGauge.ViewGlass = true;
            // 
            // m_passFailIndicatorGlobal
            // 
            this.m_passFailIndicatorGlobal.AvsRegistrationName = null;
            this.m_passFailIndicatorGlobal.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailIndicatorGlobal.ControlIDString = "PassFailIndicatorGlobal";
            this.m_passFailIndicatorGlobal.DisplayState = DisplayState.Editable;
            this.m_passFailIndicatorGlobal.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailIndicatorGlobal.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailIndicatorGlobal.ImageAlign = global::System.Drawing.ContentAlignment.TopLeft;
            this.m_passFailIndicatorGlobal.ImageSize = global::Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailIndicatorGlobal.ImageVisible = true;
            this.m_passFailIndicatorGlobal.Location = new global::System.Drawing.Point(272, 8);
            this.m_passFailIndicatorGlobal.Name = "m_passFailIndicatorGlobal";
            this.m_passFailIndicatorGlobal.Result = false;
            this.m_passFailIndicatorGlobal.ResultNoneText = "";
            this.m_passFailIndicatorGlobal.ResultStatus = global::Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailIndicatorGlobal.Size = new global::System.Drawing.Size(59, 21);
            this.m_passFailIndicatorGlobal.TabIndex = 95;
            this.m_passFailIndicatorGlobal.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailIndicatorGlobal.TextVisible = true;
            // 
            // m_throughputGauge
            // 
            this.m_throughputGauge.MeterName = global::Ralsanex.Protocol.Services.UI.Controls.DefaultAnalogMeterRenderer.NameType.Throughput;
            this.m_throughputGauge.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
            | global::System.Windows.Forms.AnchorStyles.Left) 
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_throughputGauge.BackColor = global::System.Drawing.Color.FromArgb(16, 54, 123);
            this.m_throughputGauge.BodyColor = global::System.Drawing.Color.FromArgb(16, 54, 123);
            this.m_throughputGauge.DisableVerdict = false;
            this.m_throughputGauge.DisplayState = DisplayState.Editable;
            this.m_throughputGauge.Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_throughputGauge.ForeColor = global::System.Drawing.Color.White;
            this.m_throughputGauge.GaugeColorUnderThreshold = global::System.Drawing.Color.Lime;
            this.m_throughputGauge.GaugeColorOverThreshold = global::System.Drawing.Color.OrangeRed;
            this.m_throughputGauge.HighWarnValue = 80D;
            this.m_throughputGauge.Location = new global::System.Drawing.Point(36, 40);
            this.m_throughputGauge.LowWarnValue = 0D;
            this.m_throughputGauge.Margin = new global::System.Windows.Forms.Padding(5, 3, 5, 3);
            this.m_throughputGauge.MaxValue = 1D;
            this.m_throughputGauge.MeterStyle = global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter.AnalogMeterStyle.Circular;
            this.m_throughputGauge.MinValue = 0D;
            this.m_throughputGauge.Name = "m_throughputGauge";
            this.m_throughputGauge.NeedleColor = global::System.Drawing.Color.FromArgb(13, 170, 13);
            this.m_throughputGauge.Renderer = null;
            this.m_throughputGauge.ScaleColor = global::System.Drawing.Color.White;
            this.m_throughputGauge.ScaleDivisions = 5;
            this.m_throughputGauge.ScaleSubDivisions = 25;
            this.m_throughputGauge.Size = new global::System.Drawing.Size(160, 160);
            this.m_throughputGauge.TabIndex = 70;
            this.m_throughputGauge.Value = 0D;
            this.m_throughputGauge.ValueSign = false;
            this.m_throughputGauge.ViewGlass = true;
            // 
            // m_gpMainStream
            // 
            this.m_gpMainStream.AvsRegistrationName = null;
            this.m_gpMainStream.ControlIDString = "a200CompUIGroupBox1";
            this.m_gpMainStream.Controls.Add(this.m_tbTXRate);
            this.m_gpMainStream.Controls.Add(this.m_alarmMainStream);
            this.m_gpMainStream.Controls.Add(this.m_lblTxRate);
            this.m_gpMainStream.Controls.Add(this.m_txtMaxTransmitRate);
            this.m_gpMainStream.Controls.Add(this.m_lblFramesize);
            this.m_gpMainStream.Controls.Add(this.m_intSpFrameSize);
            this.m_gpMainStream.Controls.Add(this.m_passFailOOSeq);
            this.m_gpMainStream.Controls.Add(this.m_passFailFLoss);
            this.m_gpMainStream.Controls.Add(this.m_passFailLatency);
            this.m_gpMainStream.Controls.Add(this.m_passFailJitter);
            this.m_gpMainStream.Controls.Add(this.m_passFailThroughput);
            this.m_gpMainStream.Controls.Add(this.m_latencyGaugeLabel);
            this.m_gpMainStream.Controls.Add(this.m_jitterGaugeLabel);
            this.m_gpMainStream.Controls.Add(this.m_throughputGaugeLabel);
            this.m_gpMainStream.Controls.Add(this.m_latencyUnitLabel);
            this.m_gpMainStream.Controls.Add(this.m_jitterUnitLabel);
            this.m_gpMainStream.Controls.Add(this.m_throughputUnitLabel);
            this.m_gpMainStream.Controls.Add(this.m_latencyGauge);
            this.m_gpMainStream.Controls.Add(this.m_jitterGauge);
            this.m_gpMainStream.Controls.Add(this.m_throughputGauge);
            this.m_gpMainStream.DisplayState = DisplayState.Editable;
            this.m_gpMainStream.Location = new global::System.Drawing.Point(5, 34);
            this.m_gpMainStream.Name = "m_gpMainStream";
            this.m_gpMainStream.Size = new global::System.Drawing.Size(641, 279);
            this.m_gpMainStream.TabIndex = 110;
            this.m_gpMainStream.TabStop = false;
            this.m_gpMainStream.Text = "Main Stream";
            // 
            // m_tbTXRate
            // 
            this.m_tbTXRate.AvsRegistrationName = null;
            this.m_tbTXRate.ControlIDString = "TXRate";
            this.m_tbTXRate.DisplayState = DisplayState.Editable;
            this.m_tbTXRate.Label = this.m_lblTxRate;
            this.m_tbTXRate.Location = new global::System.Drawing.Point(525, 223);
            this.m_tbTXRate.Name = "m_tbTXRate";
            this.m_tbTXRate.Size = new global::System.Drawing.Size(101, 22);
            this.m_tbTXRate.TabIndex = 121;
            this.m_tbTXRate.TextInputManager = null;
            // 
            // m_lblTxRate
            // 
            this.m_lblTxRate.AutoSize = true;
            this.m_lblTxRate.AvsRegistrationName = null;
            this.m_lblTxRate.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxRate.ControlIDString = "m_lblTxRate";
            this.m_lblTxRate.DisplayState = DisplayState.Editable;
            this.m_lblTxRate.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxRate.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxRate.Location = new global::System.Drawing.Point(399, 229);
            this.m_lblTxRate.Name = "m_lblTxRate";
            this.m_lblTxRate.Size = new global::System.Drawing.Size(0, 14);
            this.m_lblTxRate.TabIndex = 119;
            // 
            // m_alarmMainStream
            // 
            this.m_alarmMainStream.AlarmOffColor = global::System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_alarmMainStream.AlarmOffForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmMainStream.AlarmOnColor = global::System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_alarmMainStream.AlarmOnForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_alarmMainStream.BackColor = global::System.Drawing.Color.Transparent;
            this.m_alarmMainStream.BorderColor = global::System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn1.Width = 125;
            this.m_alarmMainStream.Columns.AddRange(new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_alarmMainStream.DisabledTextColor = global::System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_alarmMainStream.Font = new global::System.Drawing.Font("Tahoma", 9F);
            this.m_alarmMainStream.GridLinesColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmMainStream.HistoryIndicatorPresent = true;
            this.m_alarmMainStream.HistoryIndicatorWidth = 16;
            this.m_alarmMainStream.HistoryOnColor = global::System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_alarmMainStream.ItemHeight = 22;
            alarmListViewItem1.AlarmState = global::Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem1.DisplayState = DisplayState.Editable;
            alarmListViewItem1.Enabled = true;
            alarmListViewItem1.HistoryIndicatorPresent = true;
            alarmListViewItem1.HistoryOn = true;
            alarmListViewItem1.InheritFont = true;
            alarmListViewItem1.InheritHistoryIndicatorPresence = true;
            alarmListViewItem1.StringAlignment = global::System.Drawing.StringAlignment.Near;
            alarmListViewItem1.Text = "Frame Loss";
            alarmListViewItem2.AlarmState = global::Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem2.DisplayState = DisplayState.Editable;
            alarmListViewItem2.Enabled = true;
            alarmListViewItem2.HistoryIndicatorPresent = true;
            alarmListViewItem2.HistoryOn = true;
            alarmListViewItem2.InheritFont = true;
            alarmListViewItem2.InheritHistoryIndicatorPresence = true;
            alarmListViewItem2.StringAlignment = global::System.Drawing.StringAlignment.Near;
            alarmListViewItem2.Text = "Out-Of-Sequence";
            this.m_alarmMainStream.Items.AddRange(new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem1,
            alarmListViewItem2});
            this.m_alarmMainStream.Location = new global::System.Drawing.Point(45, 223);
            this.m_alarmMainStream.Name = "m_alarmMainStream";
            this.m_alarmMainStream.NoAlarmResultColor = global::System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_alarmMainStream.NoAlarmResultForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmMainStream.Size = new global::System.Drawing.Size(140, 46);
            this.m_alarmMainStream.TabIndex = 120;
            this.m_alarmMainStream.Text = "xAlarmListView2";
            // 
            // m_txtMaxTransmitRate
            // 
            this.m_txtMaxTransmitRate.AvsRegistrationName = null;
            this.m_txtMaxTransmitRate.ControlIDString = "TXRate";
            this.m_txtMaxTransmitRate.DisplayState = DisplayState.Editable;
            this.m_txtMaxTransmitRate.Label = this.m_lblTxRate;
            this.m_txtMaxTransmitRate.Location = new global::System.Drawing.Point(525, 223);
            this.m_txtMaxTransmitRate.Name = "m_txtMaxTransmitRate";
            this.m_txtMaxTransmitRate.Size = new global::System.Drawing.Size(101, 22);
            this.m_txtMaxTransmitRate.TabIndex = 118;
            this.m_txtMaxTransmitRate.TextInputManager = null;
            // 
            // m_lblFramesize
            // 
            this.m_lblFramesize.AutoSize = true;
            this.m_lblFramesize.AvsRegistrationName = null;
            this.m_lblFramesize.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFramesize.ControlIDString = "m_lblFramesize";
            this.m_lblFramesize.DisplayState = DisplayState.Editable;
            this.m_lblFramesize.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFramesize.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFramesize.Location = new global::System.Drawing.Point(399, 256);
            this.m_lblFramesize.Name = "m_lblFramesize";
            this.m_lblFramesize.Size = new global::System.Drawing.Size(65, 14);
            this.m_lblFramesize.TabIndex = 116;
            this.m_lblFramesize.Text = "Frame Size";
            // 
            // m_intSpFrameSize
            // 
            this.m_intSpFrameSize.AvsRegistrationName = null;
            this.m_intSpFrameSize.ControlIDString = "FrameSize";
            this.m_intSpFrameSize.DisplayState = DisplayState.Editable;
            this.m_intSpFrameSize.Label = this.m_lblFramesize;
            this.m_intSpFrameSize.Location = new global::System.Drawing.Point(525, 251);
            this.m_intSpFrameSize.Name = "m_intSpFrameSize";
            this.m_intSpFrameSize.Size = new global::System.Drawing.Size(101, 22);
            this.m_intSpFrameSize.TabIndex = 117;
            this.m_intSpFrameSize.TextInputManager = null;
            // 
            // m_passFailOOSeq
            // 
            this.m_passFailOOSeq.AvsRegistrationName = null;
            this.m_passFailOOSeq.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailOOSeq.ControlIDString = "OOSeq";
            this.m_passFailOOSeq.DisplayState = DisplayState.Editable;
            this.m_passFailOOSeq.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailOOSeq.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailOOSeq.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailOOSeq.ImageSize = global::Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailOOSeq.ImageVisible = true;
            this.m_passFailOOSeq.Location = new global::System.Drawing.Point(137, 248);
            this.m_passFailOOSeq.Name = "m_passFailOOSeq";
            this.m_passFailOOSeq.Result = false;
            this.m_passFailOOSeq.ResultFailText = "";
            this.m_passFailOOSeq.ResultNoneText = "";
            this.m_passFailOOSeq.ResultPassText = "";
            this.m_passFailOOSeq.ResultStatus = global::Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailOOSeq.Size = new global::System.Drawing.Size(25, 19);
            this.m_passFailOOSeq.TabIndex = 115;
            this.m_passFailOOSeq.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailOOSeq.TextVisible = true;
            // 
            // m_passFailFLoss
            // 
            this.m_passFailFLoss.AvsRegistrationName = null;
            this.m_passFailFLoss.BackColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_passFailFLoss.ControlIDString = "FLoss";
            this.m_passFailFLoss.DisplayState = DisplayState.Editable;
            this.m_passFailFLoss.Font = new global::System.Drawing.Font("Tahoma", 9.25F);
            this.m_passFailFLoss.ForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_passFailFLoss.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.m_passFailFLoss.ImageSize = global::Ralsanex.Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
            this.m_passFailFLoss.ImageVisible = true;
            this.m_passFailFLoss.Location = new global::System.Drawing.Point(137, 223);
            this.m_passFailFLoss.Name = "m_passFailFLoss";
            this.m_passFailFLoss.Result = false;
            this.m_passFailFLoss.ResultFailText = "";
            this.m_passFailFLoss.ResultNoneText = "";
            this.m_passFailFLoss.ResultPassText = "";
            this.m_passFailFLoss.ResultStatus = global::Ralsanex.Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
            this.m_passFailFLoss.Size = new global::System.Drawing.Size(25, 19);
            this.m_passFailFLoss.TabIndex = 114;
            this.m_passFailFLoss.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.m_passFailFLoss.TextVisible = true;
            // 
            // m_gbTraffic
            // 
            this.m_gbTraffic.AvsRegistrationName = null;
            this.m_gbTraffic.ControlIDString = "Traffic";
            this.m_gbTraffic.Controls.Add(this.m_alarmTraffic);
            this.m_gbTraffic.Controls.Add(this.m_lblCount);
            this.m_gbTraffic.Controls.Add(this.m_lblRXRate);
            this.m_gbTraffic.Controls.Add(this.m_tbTotalRXRateCount);
            this.m_gbTraffic.Controls.Add(this.m_tbTotalTXRateCount);
            this.m_gbTraffic.Controls.Add(this.m_tbTotalRXRate);
            this.m_gbTraffic.Controls.Add(this.m_tbTotalTXRate);
            this.m_gbTraffic.Controls.Add(this.m_lblTotalRXRate);
            this.m_gbTraffic.Controls.Add(this.m_lblTotalTXRate);
            this.m_gbTraffic.DisplayState = DisplayState.Editable;
            this.m_gbTraffic.Location = new global::System.Drawing.Point(5, 316);
            this.m_gbTraffic.Name = "a200CompUIGroupBox1";
            this.m_gbTraffic.Size = new global::System.Drawing.Size(641, 90);
            this.m_gbTraffic.TabIndex = 111;
            this.m_gbTraffic.TabStop = false;
            this.m_gbTraffic.Text = "Traffic";
            // 
            // m_alarmTraffic
            // 
            this.m_alarmTraffic.AlarmOffColor = global::System.Drawing.Color.FromArgb(166, 224, 166);
            this.m_alarmTraffic.AlarmOffForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmTraffic.AlarmOnColor = global::System.Drawing.Color.FromArgb(214, 19, 7);
            this.m_alarmTraffic.AlarmOnForeColor = global::System.Drawing.Color.FromArgb(255, 255, 255);
            this.m_alarmTraffic.BackColor = global::System.Drawing.Color.Transparent;
            this.m_alarmTraffic.BorderColor = global::System.Drawing.Color.FromArgb(139, 179, 218);
            xAlarmListViewColumn2.Width = 125;
            this.m_alarmTraffic.Columns.AddRange(new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn2});
            this.m_alarmTraffic.DisabledTextColor = global::System.Drawing.Color.FromArgb(178, 178, 178);
            this.m_alarmTraffic.Font = new global::System.Drawing.Font("Tahoma", 9F);
            this.m_alarmTraffic.GridLinesColor = global::System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_alarmTraffic.HistoryIndicatorPresent = true;
            this.m_alarmTraffic.HistoryIndicatorWidth = 16;
            this.m_alarmTraffic.HistoryOnColor = global::System.Drawing.Color.FromArgb(255, 216, 0);
            this.m_alarmTraffic.ItemHeight = 22;
            alarmListViewItem3.AlarmState = global::Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            alarmListViewItem3.DisplayState = DisplayState.Editable;
            alarmListViewItem3.Enabled = true;
            alarmListViewItem3.HistoryIndicatorPresent = true;
            alarmListViewItem3.HistoryOn = true;
            alarmListViewItem3.InheritFont = true;
            alarmListViewItem3.InheritHistoryIndicatorPresence = true;
            alarmListViewItem3.StringAlignment = global::System.Drawing.StringAlignment.Near;
            alarmListViewItem3.Text = "Pause";
            this.m_alarmTraffic.Items.AddRange(new global::Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem3});
            this.m_alarmTraffic.Location = new global::System.Drawing.Point(399, 38);
            this.m_alarmTraffic.Name = "m_alarmTraffic";
            this.m_alarmTraffic.NoAlarmResultColor = global::System.Drawing.Color.FromArgb(182, 193, 214);
            this.m_alarmTraffic.NoAlarmResultForeColor = global::System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_alarmTraffic.Size = new global::System.Drawing.Size(112, 25);
            this.m_alarmTraffic.TabIndex = 112;
            this.m_alarmTraffic.Text = "xAlarmListView1";
            // 
            // TrafficGenResultSummaryPage
            // 
            this.Controls.Add(this.m_gbTraffic);
            this.Controls.Add(this.m_statusGlobal);
            this.Controls.Add(this.m_lblTestStatus);
            this.Controls.Add(this.m_startTime);
            this.Controls.Add(this.m_labelStartTimeLabel);
            this.Controls.Add(this.m_passFailIndicatorGlobal);
            this.Controls.Add(this.m_gpMainStream);
            this.Font = new global::System.Drawing.Font("Tahoma", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TrafficGenResultSummaryPage";
            this.Size = new global::System.Drawing.Size(662, 408);
            this.m_gpMainStream.ResumeLayout(false);
            this.m_gpMainStream.PerformLayout();
            this.m_gbTraffic.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private global::System.ComponentModel.IContainer components;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailLatency;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailJitter;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailThroughput;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_latencyUnitLabel;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_jitterUnitLabel;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_throughputUnitLabel;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCount;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRXRate;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_tbTotalRXRateCount;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTotalRXRate;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_tbTotalTXRateCount;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTotalTXRate;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_statusGlobal;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTestStatus;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_tbTotalRXRate;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel m_tbTotalTXRate;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_startTime;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_labelStartTimeLabel;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_latencyGaugeLabel;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_jitterGaugeLabel;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_throughputGaugeLabel;
        private global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter m_latencyGauge;
        private global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter m_jitterGauge;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailIndicatorGlobal;
        private global::Ralsanex.Protocol.Services.UI.Controls.AnalogMeter m_throughputGauge;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpMainStream;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbTraffic;
        private global::Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmTraffic;
        private global::Ralsanex.Kernos.Windows.Controls.XAlarmListView m_alarmMainStream;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTxRate;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtMaxTransmitRate;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFramesize;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_intSpFrameSize;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailOOSeq;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUIPassFailIndicator m_passFailFLoss;
        private global::Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_tbTXRate;
    }
}
