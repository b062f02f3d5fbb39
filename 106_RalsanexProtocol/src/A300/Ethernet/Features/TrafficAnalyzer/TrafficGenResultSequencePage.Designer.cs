using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer
{
    [ToolboxItem(false)]
    public class TrafficGenResultSequencePage : Ralsanex.Protocol.Design.UI.ProtocolPage
    {
        private const long MAX_OOSEQ_RANGE = 9999999999;
        private readonly Services.UI.Controls.AlarmListViewItem m_errorFLoss;
        private readonly Services.UI.Controls.AlarmListViewItem m_errorOOSeq;
        private readonly Services.UI.PresetRates m_thresholdPresets = new Services.UI.PresetRates();
        private readonly Ralsanex.Protocol.Design.Presentation.DoubleFormatter m_doubleFormatter = new Ralsanex.Protocol.Design.Presentation.DoubleFormatter(3, true);

        private Protocol.TrafficAnalyzer.Presentation.TrafficGenJitterLatencyPageModel m_trafficGenJitterLatencyPageModel;
        private Protocol.TrafficAnalyzer.Presentation.TrafficGenSequencePageModel m_trafficGenSequencePageModel;
        private Services.UI.VirtualKBValidator m_virtualKbValidator;
        private Ralsanex.Protocol.Design.Presentation.IGlobalizationServices m_globalization;

        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///   Constructor
        /// </summary>
        public TrafficGenResultSequencePage()
        {
            components = null;
            InitializeComponent();
            m_errorFLoss = (Services.UI.Controls.AlarmListViewItem)m_errorListMainStream.Items[0];
            m_errorFLoss.SubItems[1].ImageAlign = ContentAlignment.MiddleRight;
            m_errorFLoss.SubItems[2].ImageAlign = ContentAlignment.MiddleRight;

            m_errorOOSeq = (Services.UI.Controls.AlarmListViewItem)m_errorListMainStream.Items[1];
            m_errorOOSeq.SubItems[1].ImageAlign = ContentAlignment.MiddleRight;
            m_errorOOSeq.SubItems[2].ImageAlign = ContentAlignment.MiddleRight;
        }

        #region Automation

        /// <summary>
        ///   Register controls for automation
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_tbFrameLossThreshold);
            RegisterControl(m_tbOutOfSequenceThreshold);
            RegisterControl(m_expOutOfSequenceThreshold);
            RegisterControl(m_expFrameLossThreshold);
            RegisterControl(m_tbRX);
            RegisterControl(m_tbTX);
            RegisterControl(m_lblTotalFrameCount);
            RegisterControl(m_lblJitter);
            RegisterControl(m_lblLatency);
            RegisterControl(m_passFailJitterMax);
            RegisterControl(m_passFailLatencyMax);
            RegisterControl(m_tbJitterAverage);
            RegisterControl(m_tbJitterCurrent);
            RegisterControl(m_tbJitterEstimate);
            RegisterControl(m_tbJitterMaximum);
            RegisterControl(m_tbJitterMinimum);
            RegisterControl(m_tbJitterThreshold);
            RegisterControl(m_tbLatencyAverage);
            RegisterControl(m_tbLatencyCurrent);
            RegisterControl(m_tbLatencyMaximum);
            RegisterControl(m_tbLatencyMinimum);
            RegisterControl(m_tbLatencyThreshold);
            base.RegisterControlsForAutomation();
        }

        #endregion

        /// <summary>
        ///   Register for events;
        /// </summary>
        protected override void RegisterForEvents()
        {
            Invalidate();
            Update();
            this.m_trafficGenSequencePageModel.ModelChanged += m_trafficGenSequencePageModel_ModelChanged;
            this.m_trafficGenJitterLatencyPageModel.ModelChanged += m_trafficGenJitterLatencyPageModel_ModelChanged;
        }

        /// <summary>
        ///   Unregister for events;
        /// </summary>
        protected override void UnregisterForEvents()
        {
            this.m_trafficGenSequencePageModel.ModelChanged -= m_trafficGenSequencePageModel_ModelChanged;
            this.m_trafficGenJitterLatencyPageModel.ModelChanged -= m_trafficGenJitterLatencyPageModel_ModelChanged;
        }

        /// <summary>
        /// Handles events fired when the page model changes
        /// </summary>
        /// <param name="sender">the caller</param>
        /// <param name="e">the arguments</param>
        private void m_trafficGenSequencePageModel_ModelChanged(object sender, EventArgs e)
        {
            updateTrafficGenSequenceControls();
        }

        /// <summary>
        /// Handles events fired when the jitter/latency page model changes
        /// </summary>
        /// <param name="sender">the caller</param>
        /// <param name="e">the arguments</param>
        private void m_trafficGenJitterLatencyPageModel_ModelChanged(object sender, EventArgs e)
        {
          updateTrafficGenJitterLatencyControls();          
        }

        /// <summary>
        ///   Set all controls if information that is available
        /// </summary>
        private void updateTrafficGenSequenceControls()
        {
          setTrafficGenThresholdControls();
          setTrafficGenSequenceControls();
          setMacControls();
        }

        /// <summary>
        ///   Set all controls if information that is available
        /// </summary>
        private void updateTrafficGenJitterLatencyControls()
        {
          setTrafficGenJitterLatencyControls();
        }

        /// <summary>
        ///   Set mac controls
        /// </summary>
        private void setMacControls()
        {
          //total frame 
          m_tbRX.DisplayState = m_trafficGenSequencePageModel.TotalRxCount.DisplayState;
          m_tbRX.Text = m_trafficGenSequencePageModel.TotalRxCount.Value;
          m_tbTX.DisplayState = m_trafficGenSequencePageModel.TotalTxCount.DisplayState;
          m_tbTX.Text = m_trafficGenSequencePageModel.TotalTxCount.Value;
        } 

        /// <summary>
        ///   Sets controls with threshold values
        /// </summary>
        private void setTrafficGenThresholdControls()
        {
          // Threshold Configure
          if (m_trafficGenSequencePageModel.FrameLossThresholdUnitTyped.Value ==
              Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitRate)
          {
              m_tbFrameLossThreshold.DisplayState = Services.UI.Controls.DisplayState.Unsupported;
              m_expFrameLossThreshold.DisplayState = m_trafficGenSequencePageModel.FrameLossThreshold.DisplayState;
              m_expFrameLossThreshold.Text = m_trafficGenSequencePageModel.FrameLossThreshold.Value;
          }
          else
          {
              m_expFrameLossThreshold.DisplayState = Services.UI.Controls.DisplayState.Unsupported;
              m_tbFrameLossThreshold.DisplayState = m_trafficGenSequencePageModel.FrameLossThreshold.DisplayState;
              m_tbFrameLossThreshold.Text = m_trafficGenSequencePageModel.FrameLossThreshold.Value;
          }

          if (m_trafficGenSequencePageModel.OutOfSequenceThresholdUnitTyped.Value ==
              Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitRate)
          {
              m_tbOutOfSequenceThreshold.DisplayState = Services.UI.Controls.DisplayState.Unsupported;
              m_expOutOfSequenceThreshold.DisplayState = m_trafficGenSequencePageModel.OutOfSequenceThreshold.DisplayState;
              m_expOutOfSequenceThreshold.Text = m_trafficGenSequencePageModel.OutOfSequenceThreshold.Value;
          }
          else
          {
              m_expOutOfSequenceThreshold.DisplayState = Services.UI.Controls.DisplayState.Unsupported;
              m_tbOutOfSequenceThreshold.DisplayState = m_trafficGenSequencePageModel.OutOfSequenceThreshold.DisplayState;
              m_tbOutOfSequenceThreshold.Text = m_trafficGenSequencePageModel.OutOfSequenceThreshold.Value;
          }
        }

        /// <summary>
        ///   Sets frame loss and out-of-sequence controls
        /// </summary>
        private void setTrafficGenSequenceControls()
        {
          // Out-Of-Sequence
          Ralsanex.Protocol.Design.Presentation.IErrorModelElement outOfSequence = m_trafficGenSequencePageModel.OutOfSequence;
          m_errorOOSeq.FillControl(outOfSequence);
          Services.UI.Controls.DisplayState outOfSequenceState = outOfSequence.DisplayState;
          if (outOfSequenceState == Services.UI.Controls.DisplayState.Editable ||
              outOfSequenceState == Services.UI.Controls.DisplayState.ReadOnly)
          {
              m_errorOOSeq.SubItems[0].Text = ((Ralsanex.Protocol.Design.Presentation.IAlarmModelElement)outOfSequence).Seconds;
              m_errorOOSeq.SubItems[1].Text = (Convert.ToInt64(outOfSequence.CountInDouble) < MAX_OOSEQ_RANGE)
                                              ? outOfSequence.CountInDouble
                                              : MAX_OOSEQ_RANGE.ToString();
              m_errorOOSeq.SubItems[2].Text = outOfSequence.Rate;
          }
          Services.UI.Controls.A200CompUIConvert.SetPassFailResultStatus(
              m_trafficGenSequencePageModel.CountOutOfSequenceTyped.DisplayState,
              m_trafficGenSequencePageModel.CountOutOfSequenceTyped.Value, m_errorOOSeq.SubItems[1]);
          Services.UI.Controls.A200CompUIConvert.SetPassFailResultStatus(
              m_trafficGenSequencePageModel.RateOutOfSequenceTyped.DisplayState,
              m_trafficGenSequencePageModel.RateOutOfSequenceTyped.Value, m_errorOOSeq.SubItems[2]);

          // Frame Loss
          m_errorFLoss.FillControl(m_trafficGenSequencePageModel.FrameLoss);
          Services.UI.Controls.DisplayState frameLossState = m_trafficGenSequencePageModel.FrameLoss.DisplayState;
          if (frameLossState == Services.UI.Controls.DisplayState.Editable ||
              frameLossState == Services.UI.Controls.DisplayState.ReadOnly)
          {
              m_errorFLoss.SubItems[0].Text = ((Ralsanex.Protocol.Design.Presentation.IAlarmModelElement)m_trafficGenSequencePageModel.FrameLoss).Seconds;
              if (Convert.ToInt64(m_trafficGenSequencePageModel.FrameLoss.CountInDouble) < MAX_OOSEQ_RANGE)
                m_errorFLoss.SubItems[1].Text = m_trafficGenSequencePageModel.FrameLoss.CountInDouble;
              else
                m_errorFLoss.SubItems[1].Text = MAX_OOSEQ_RANGE.ToString();
              m_errorFLoss.SubItems[2].Text = m_trafficGenSequencePageModel.FrameLoss.Rate;
          }
          Services.UI.Controls.A200CompUIConvert.SetPassFailResultStatus(
              m_trafficGenSequencePageModel.CountFrameLossTyped.DisplayState,
              m_trafficGenSequencePageModel.CountFrameLossTyped.Value, m_errorFLoss.SubItems[1]);
          Services.UI.Controls.A200CompUIConvert.SetPassFailResultStatus(
              m_trafficGenSequencePageModel.RateFrameLossTyped.DisplayState,
              m_trafficGenSequencePageModel.RateFrameLossTyped.Value, m_errorFLoss.SubItems[2]);
        }

        /// <summary>
        ///   Sets controls with jitter latency values
        /// </summary>
        private void setTrafficGenJitterLatencyControls()
        {
          //Threholds
          m_tbJitterThreshold.DisplayState = m_trafficGenJitterLatencyPageModel.JitterThreshold.DisplayState;
          m_tbJitterThreshold.Text = m_trafficGenJitterLatencyPageModel.JitterThreshold.Value;

          m_tbLatencyThreshold.DisplayState = m_trafficGenJitterLatencyPageModel.LatencyThreshold.DisplayState;
          m_tbLatencyThreshold.Text = m_trafficGenJitterLatencyPageModel.LatencyThreshold.Value;

          // jitter
          m_tbJitterCurrent.DisplayState = m_trafficGenJitterLatencyPageModel.CurrentJitter.DisplayState;
          double jtemp = Convert.ToDouble(m_trafficGenJitterLatencyPageModel.CurrentJitter.Value);
          if (jtemp < 0)
            m_tbJitterCurrent.Text = m_trafficGenJitterLatencyPageModel.StringLoader.NotMeasurable;
          else if (jtemp < 0.015)
            m_tbJitterCurrent.Text = m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond;
          else
            m_tbJitterCurrent.Text = Convert.ToString(jtemp);
          jtemp = Convert.ToDouble(m_trafficGenJitterLatencyPageModel.AverageJitter.Value);
          m_tbJitterAverage.DisplayState = jtemp < 0
                                           ? Services.UI.Controls.DisplayState.Unapplicable
                                           : m_trafficGenJitterLatencyPageModel.AverageJitter.DisplayState;
          m_tbJitterAverage.Text = (jtemp < 0.015)
                                   ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                   : Convert.ToString(jtemp);
          m_tbJitterMinimum.DisplayState = m_trafficGenJitterLatencyPageModel.MinimumJitter.DisplayState;
          jtemp = Convert.ToDouble(m_trafficGenJitterLatencyPageModel.MinimumJitter.Value);
          m_tbJitterMinimum.Text = (jtemp < 0.015)
                                   ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                   : Convert.ToString(jtemp);
          m_tbJitterMaximum.DisplayState = m_trafficGenJitterLatencyPageModel.MaximumJitter.DisplayState;
          jtemp = Convert.ToDouble(m_trafficGenJitterLatencyPageModel.MaximumJitter.Value);
          m_tbJitterMaximum.Text = (jtemp < 0.015)
                                   ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                   : Convert.ToString(jtemp);
          m_tbJitterEstimate.DisplayState = m_trafficGenJitterLatencyPageModel.EstimateJitter.DisplayState;
          jtemp = Convert.ToDouble(m_trafficGenJitterLatencyPageModel.EstimateJitter.Value);
          m_tbJitterEstimate.Text = (jtemp < 0.015)
                                    ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                    : Convert.ToString(jtemp);

          // latency
          var rows = m_trafficGenJitterLatencyPageModel.ResultsLatencyTable.Rows;
          var applicationState = m_trafficGenJitterLatencyPageModel.ResultsLatencyTable.DisplayState;
          m_tbLatencyAverage.DisplayState = applicationState;
          m_tbLatencyAverage.Text = (rows[0]["Average"] < 0.015)
                                   ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                   : m_doubleFormatter.GetString(rows[0]["Average"]);
          m_tbLatencyCurrent.DisplayState = applicationState;
          if (rows[0]["Current"] < 0)
            m_tbLatencyCurrent.Text = m_trafficGenJitterLatencyPageModel.StringLoader.NotMeasurable;
          else
            m_tbLatencyCurrent.Text = (rows[0]["Current"] < 0.015)
                                      ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                      : m_doubleFormatter.GetString(rows[0]["Current"]);
          m_tbLatencyMinimum.DisplayState = applicationState;
          m_tbLatencyMinimum.Text = (rows[0]["Minimum"] < 0.015)
                                   ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                   : m_doubleFormatter.GetString(rows[0]["Minimum"]);
          m_tbLatencyMaximum.DisplayState = applicationState;
          m_tbLatencyMaximum.Text = (rows[0]["Maximum"] < 0.015)
                                   ? m_trafficGenJitterLatencyPageModel.StringLoader.Less15Microsecond
                                   : m_doubleFormatter.GetString(rows[0]["Maximum"]);
          
          // Pass/Fail Indicator
          m_passFailJitterMax.DisplayState = m_trafficGenJitterLatencyPageModel.MaximumJitterTyped.DisplayState;
          m_passFailJitterMax.ResultStatus =
          Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(
          m_trafficGenJitterLatencyPageModel.MaximumJitterTyped.Value);
          
          m_passFailLatencyMax.DisplayState = m_trafficGenJitterLatencyPageModel.MaximumLatencyTyped.DisplayState;
          m_passFailLatencyMax.ResultStatus =
          Services.UI.Controls.A200CompUIConvert.ConvertToEPassFailIndicatorStatus(
          m_trafficGenJitterLatencyPageModel.MaximumLatencyTyped.Value);


        }  

        /// <summary>
        ///   Load strings for the page
        /// </summary>
        protected override void LoadStrings()
        {
            // Traffic Section
            m_lblCountFL.Text = m_trafficGenSequencePageModel.StringLoader.Count;
            m_lblRateFL.Text = m_trafficGenSequencePageModel.StringLoader.Rate;
            m_lblSecondsFL.Text = m_trafficGenSequencePageModel.StringLoader.Seconds;
            m_errorFLoss.Text = m_trafficGenSequencePageModel.StringLoader.FrameLoss;
            m_errorOOSeq.Text = m_trafficGenSequencePageModel.StringLoader.OutOfSeqLed;
            m_lblThresholdOOS.Text = m_trafficGenSequencePageModel.StringLoader.OutOfSequenceThreshold;
            m_expFrameLossThreshold.LabelText = m_trafficGenSequencePageModel.FrameLossThreshold.Label;
            m_expOutOfSequenceThreshold.LabelText = m_trafficGenSequencePageModel.OutOfSequenceThreshold.Label;

            m_lblTotalFrameCount.Text = m_trafficGenSequencePageModel.StringLoader.Count;
            m_lblTX.Text = m_trafficGenSequencePageModel.StringLoader.TotalTX;
            m_lblRX.Text = m_trafficGenSequencePageModel.StringLoader.TotalRX;
            m_tbFrameLossThreshold.LabelText = m_trafficGenSequencePageModel.FrameLossThreshold.Label;
            m_tbOutOfSequenceThreshold.LabelText = m_trafficGenSequencePageModel.OutOfSequenceThreshold.Label; 

            // Jitter/Latency Section
            m_gpJiiterLatency.Text = m_trafficGenJitterLatencyPageModel.StringLoader.JitterLatencyGroupHeader;
            m_lblJitter.Text = m_trafficGenJitterLatencyPageModel.StringLoader.JitterWithUnit;
            m_lblLatency.Text = m_trafficGenJitterLatencyPageModel.StringLoader.LatencyWithUnit;
            m_lblJitterAverage.Text = m_trafficGenJitterLatencyPageModel.AverageJitter.Label;
            m_lblJitterCurrent.Text = m_trafficGenJitterLatencyPageModel.CurrentJitter.Label;
            m_lblJitterEstimate.Text = m_trafficGenJitterLatencyPageModel.EstimateJitter.Label;
            m_lblJitterMaximum.Text = m_trafficGenJitterLatencyPageModel.MaximumJitter.Label;
            m_lblJitterMinimum.Text = m_trafficGenJitterLatencyPageModel.MinimumJitter.Label;
            m_tbJitterThreshold.LabelText = m_trafficGenJitterLatencyPageModel.StringLoader.JitterThresholdWithUnit;
            m_tbLatencyThreshold.LabelText = m_trafficGenJitterLatencyPageModel.StringLoader.LatencyThresholdWithUnit;

            m_gpTraffic.Text = m_globalization.GetString(Protocol.Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.SummaryTraffic");
            m_gpFrameLossOoseq.Text = m_globalization.GetString(Protocol.Design.Presentation.LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.FrameSizeOutOfSequenceStream");
         }

        #region Sets VirtualKeyboard
        /// <summary>
        /// Validates frame loss threshold.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="textInputValidationArgs"></param>
        private void ValidateFrameLossThreshold(object sender, Kernos.UI.Framework.TextInput.TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficGenSequencePageModel.FrameLossThreshold,ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates out of sequence threshold.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="textInputValidationArgs"></param>
        private void ValidateOutOfSequenceThreshold(object sender, Kernos.UI.Framework.TextInput.TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficGenSequencePageModel.OutOfSequenceThreshold, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates latency threshold.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="textInputValidationArgs"></param>
        private void ValidateLatencyThreshold(object sender, Kernos.UI.Framework.TextInput.TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficGenJitterLatencyPageModel.LatencyThreshold, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates jitter threshold.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="textInputValidationArgs"></param>
        private void ValidateJitterThreshold(object sender, Kernos.UI.Framework.TextInput.TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficGenJitterLatencyPageModel.JitterThreshold, ref textInputValidationArgs);
        }

        /// <summary>
        /// Sets Virtual Keyboard for textbox that contains threshold
        /// </summary>
        private void SetVirtualKeyboard()
        {
            Ralsanex.Protocol.Design.Presentation.IRangeValueModelElement<string> outOfSequenceThreshold = m_trafficGenSequencePageModel.OutOfSequenceThreshold;
            Ralsanex.Protocol.Design.Presentation.IRangeValueModelElement<string> frameLossThreshold = m_trafficGenSequencePageModel.FrameLossThreshold;
            Kernos.UI.Framework.TextInput.VirtualKeyboardFactory textInputFactory = new Kernos.UI.Framework.TextInput.VirtualKeyboardFactory();
            if (m_trafficGenSequencePageModel.OutOfSequenceThresholdUnitTyped.Value == Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitRate)
            {
                if (m_expOutOfSequenceThreshold.TextInputManager == null &&
                    m_expOutOfSequenceThreshold.DisplayState == Services.UI.Controls.DisplayState.Editable)
                {
                    m_expOutOfSequenceThreshold.TextInputManager =
                        textInputFactory.CreateFloatTextInputManager(
                            Kernos.UI.Framework.TextInput.MaskStrings.InjectionRateMask, outOfSequenceThreshold.Min,
                            outOfSequenceThreshold.Max, outOfSequenceThreshold.Label,
                            m_thresholdPresets.ThresholdPresets,
                            ValidateOutOfSequenceThreshold);
                }
            }
            else
            {

                if (m_tbOutOfSequenceThreshold.TextInputManager == null &&
                    m_tbOutOfSequenceThreshold.DisplayState == Services.UI.Controls.DisplayState.Editable)
                {
                    m_tbOutOfSequenceThreshold.TextInputManager =
                        textInputFactory.CreateIntegerTextInputManager(
                            Kernos.UI.Framework.TextInput.MaskStrings.TenDigitsMask, 
                            Convert.ToInt32(outOfSequenceThreshold.Min),
                            Convert.ToInt64(outOfSequenceThreshold.Max), 
                            outOfSequenceThreshold.Label,
                                ValidateOutOfSequenceThreshold);
                }
            }

            if (m_trafficGenSequencePageModel.FrameLossThresholdUnitTyped.Value == Ralsanex.Protocol.Stream.Presentation.TrafficGenThresholdUnit.ThresholdUnitRate)
            {
                if (m_expFrameLossThreshold.TextInputManager == null &&
                    m_expFrameLossThreshold.DisplayState == Services.UI.Controls.DisplayState.Editable)
                {
                    m_expFrameLossThreshold.TextInputManager =
                        textInputFactory.CreateFloatTextInputManager(
                            Kernos.UI.Framework.TextInput.MaskStrings.InjectionRateMask, frameLossThreshold.Min,
                            frameLossThreshold.Max, frameLossThreshold.Label, m_thresholdPresets.ThresholdPresets,
                            ValidateFrameLossThreshold);
                }                
            }
            else
            {
                if (m_tbFrameLossThreshold.TextInputManager == null &&
                    m_tbFrameLossThreshold.DisplayState == Services.UI.Controls.DisplayState.Editable)
                {
                    m_tbFrameLossThreshold.TextInputManager =
                        textInputFactory.CreateIntegerTextInputManager(
                            Kernos.UI.Framework.TextInput.MaskStrings.TenDigitsMask, 
                            Convert.ToInt32(frameLossThreshold.Min),
                            Convert.ToInt64(frameLossThreshold.Max), 
                            frameLossThreshold.Label,
                            ValidateFrameLossThreshold);
                }
            }

            m_tbJitterThreshold.TextInputManager = textInputFactory.CreateFloatTextInputManager(
                                                       Kernos.UI.Framework.TextInput.MaskStrings.FloatMask3Decimal,
                                                       m_trafficGenJitterLatencyPageModel.JitterThreshold.Min,
                                                       m_trafficGenJitterLatencyPageModel.JitterThreshold.Max,
                                                       m_trafficGenJitterLatencyPageModel.StringLoader.JitterThresholdWithUnit,
                                                         ValidateJitterThreshold);

            m_tbLatencyThreshold.TextInputManager = textInputFactory.CreateFloatTextInputManager(
                                                       Kernos.UI.Framework.TextInput.MaskStrings.FloatMask3Decimal,
                                                       m_trafficGenJitterLatencyPageModel.LatencyThreshold.Min,
                                                       m_trafficGenJitterLatencyPageModel.LatencyThreshold.Max,
                                                       m_trafficGenJitterLatencyPageModel.StringLoader.LatencyThresholdWithUnit,
                                                       ValidateLatencyThreshold);

            
        }
        #endregion

      private void GetPageModels()
      {
          m_trafficGenSequencePageModel = (Protocol.TrafficAnalyzer.Presentation.TrafficGenSequencePageModel)PageModelProvider.GetPageModel(new Ralsanex.Protocol.Design.Presentation.PageModelID(
              typeof(Protocol.TrafficAnalyzer.Presentation.TrafficGenSequencePageModel), 1));
          m_trafficGenJitterLatencyPageModel = (Protocol.TrafficAnalyzer.Presentation.TrafficGenJitterLatencyPageModel)PageModelProvider.GetPageModel(
                                               new Ralsanex.Protocol.Design.Presentation.PageModelID(
                                                   typeof(Protocol.TrafficAnalyzer.Presentation.TrafficGenJitterLatencyPageModel),
                                                   1));
        
      }

      private void RequestPageModels()
      {
          m_trafficGenSequencePageModel.Request();
          m_trafficGenJitterLatencyPageModel.Request();

      }

      private void UpdateTextControls()
      {
          updateTrafficGenSequenceControls();
          updateTrafficGenJitterLatencyControls();
      }


      /// <summary>
      /// Called when view is created
      /// </summary>
      protected override void OnInitializeView()
      {
          GetPageModels();
          RequestPageModels();
          m_virtualKbValidator = new Services.UI.VirtualKBValidator(this.ClientExceptionHandler);
          m_globalization = WorkContext.Services.GetService<Ralsanex.Protocol.Design.Presentation.IGlobalizationServices>();
          base.OnInitializeView();
          SetVirtualKeyboard();
          UpdateTextControls();
      }

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///   true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && m_trafficGenSequencePageModel != null)
            {
                this.m_trafficGenSequencePageModel.Release();
                this.m_trafficGenJitterLatencyPageModel.Release();
                m_trafficGenSequencePageModel = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrafficGenResultSequencePage));
          Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn3 = new Kernos.Windows.Controls.XAlarmListViewColumn();
          Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn4 = new Kernos.Windows.Controls.XAlarmListViewColumn();
          Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn7 = new Kernos.Windows.Controls.XAlarmListViewColumn();
          Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn8 = new Kernos.Windows.Controls.XAlarmListViewColumn();
          Services.UI.Controls.AlarmListViewItem alarmListViewItem3 = new Services.UI.Controls.AlarmListViewItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem10 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem11 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Services.UI.Controls.AlarmListViewItem alarmListViewItem4 = new Services.UI.Controls.AlarmListViewItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem12 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem13 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem14 = new Kernos.Windows.Controls.XAlarmListViewSubItem();
          this.m_gpTraffic = new Services.UI.Controls.A200CompUIGroupBox();
          this.m_lblTotalFrameCount = new Services.UI.Controls.A200CompUILabel();
          this.m_tbTX = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbRX = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_lblTX = new Services.UI.Controls.A200CompUILabel();
          this.m_lblRX = new Services.UI.Controls.A200CompUILabel();
          this.m_gpFrameLossOoseq = new Services.UI.Controls.A200CompUIGroupBox();
          this.m_lblRateFL = new Services.UI.Controls.A200CompUILabel();
          this.m_lblCountFL = new Services.UI.Controls.A200CompUILabel();
          this.m_lblSecondsFL = new Services.UI.Controls.A200CompUILabel();
          this.m_errorListMainStream = new Kernos.Windows.Controls.XAlarmListView();
          this.m_expOutOfSequenceThreshold = new Services.UI.Controls.A200CompUITextBox();
          this.m_lblThresholdOOS = new Services.UI.Controls.A200CompUILabel();
          this.m_expFrameLossThreshold = new Services.UI.Controls.A200CompUITextBox();
          this.m_lblThresholdFL = new Services.UI.Controls.A200CompUILabel();
          this.m_tbOutOfSequenceThreshold = new Services.UI.Controls.A200CompUITextBox();
          this.m_tbFrameLossThreshold = new Services.UI.Controls.A200CompUITextBox();
          this.m_gpJiiterLatency = new Services.UI.Controls.A200CompUIGroupBox();
          this.m_passFailJitterMax = new Services.UI.Controls.A200CompUIPassFailIndicator();
          this.m_passFailLatencyMax = new Services.UI.Controls.A200CompUIPassFailIndicator();
          this.m_lblLatencyThreshold = new Services.UI.Controls.A200CompUILabel();
          this.m_tbJitterMaximum = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbLatencyMaximum = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbJitterAverage = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbLatencyAverage = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbLatencyThreshold = new Services.UI.Controls.A200CompUITextBox();
          this.m_tbJitterThreshold = new Services.UI.Controls.A200CompUITextBox();
          this.m_lblJitterThreshold = new Services.UI.Controls.A200CompUILabel();
          this.m_tbJitterEstimate = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbJitterMinimum = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbJitterCurrent = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbLatencyCurrent = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_lblJitterEstimate = new Services.UI.Controls.A200CompUILabel();
          this.m_lblJitterMaximum = new Services.UI.Controls.A200CompUILabel();
          this.m_lblJitterMinimum = new Services.UI.Controls.A200CompUILabel();
          this.m_lblJitterAverage = new Services.UI.Controls.A200CompUILabel();
          this.m_lblJitterCurrent = new Services.UI.Controls.A200CompUILabel();
          this.m_lblLatency = new Services.UI.Controls.A200CompUILabel();
          this.m_lblJitter = new Services.UI.Controls.A200CompUILabel();
          this.m_tbLatencyEstimate = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_tbLatencyMinimum = new Services.UI.Controls.A200CompUIStatsLabel();
          this.m_gpTraffic.SuspendLayout();
          this.m_gpFrameLossOoseq.SuspendLayout();
          this.m_gpJiiterLatency.SuspendLayout();
          this.SuspendLayout();
          // 
          // m_gpTraffic
          // 
          this.m_gpTraffic.AvsRegistrationName = null;
          this.m_gpTraffic.ControlIDString = "a200CompUIGroupBox2";
          this.m_gpTraffic.Controls.Add(this.m_lblTotalFrameCount);
          this.m_gpTraffic.Controls.Add(this.m_tbTX);
          this.m_gpTraffic.Controls.Add(this.m_tbRX);
          this.m_gpTraffic.Controls.Add(this.m_lblTX);
          this.m_gpTraffic.Controls.Add(this.m_lblRX);
          this.m_gpTraffic.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_gpTraffic.Location = new System.Drawing.Point(5, 260);
          this.m_gpTraffic.Name = "m_gpTraffic";
          this.m_gpTraffic.Size = new System.Drawing.Size(608, 94);
          this.m_gpTraffic.TabIndex = 58;
          this.m_gpTraffic.TabStop = false;
          this.m_gpTraffic.Text = "Traffic";
          // 
          // m_lblTotalFrameCount
          // 
          this.m_lblTotalFrameCount.AvsRegistrationName = null;
          this.m_lblTotalFrameCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
          this.m_lblTotalFrameCount.ControlIDString = "TotalFrameCount";
          this.m_lblTotalFrameCount.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblTotalFrameCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.m_lblTotalFrameCount.ForeColor = System.Drawing.Color.White;
          this.m_lblTotalFrameCount.Location = new System.Drawing.Point(149, 20);
          this.m_lblTotalFrameCount.Name = "m_lblTotalFrameCount";
          this.m_lblTotalFrameCount.Size = new System.Drawing.Size(129, 22);
          this.m_lblTotalFrameCount.TabIndex = 55;
          this.m_lblTotalFrameCount.Text = "Count";
          this.m_lblTotalFrameCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbTX
          // 
          this.m_tbTX.AvsRegistrationName = null;
          this.m_tbTX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_tbTX.ControlIDString = "TX";
          this.m_tbTX.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbTX.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbTX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbTX.Location = new System.Drawing.Point(149, 64);
          this.m_tbTX.Name = "m_tbTX";
          this.m_tbTX.Size = new System.Drawing.Size(129, 22);
          this.m_tbTX.TabIndex = 42;
          this.m_tbTX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbRX
          // 
          this.m_tbRX.AvsRegistrationName = null;
          this.m_tbRX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_tbRX.ControlIDString = "RX";
          this.m_tbRX.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbRX.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbRX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbRX.Location = new System.Drawing.Point(149, 42);
          this.m_tbRX.Name = "m_tbRX";
          this.m_tbRX.Size = new System.Drawing.Size(129, 22);
          this.m_tbRX.TabIndex = 41;
          this.m_tbRX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblTX
          // 
          this.m_lblTX.AvsRegistrationName = null;
          this.m_lblTX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblTX.ControlIDString = "m_lblTX";
          this.m_lblTX.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblTX.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblTX.ForeColor = System.Drawing.Color.Black;
          this.m_lblTX.Location = new System.Drawing.Point(8, 64);
          this.m_lblTX.Name = "m_lblTX";
          this.m_lblTX.Size = new System.Drawing.Size(140, 22);
          this.m_lblTX.TabIndex = 33;
          this.m_lblTX.Text = "Total TX";
          this.m_lblTX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_lblRX
          // 
          this.m_lblRX.AvsRegistrationName = null;
          this.m_lblRX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_lblRX.ControlIDString = "m_lblRX";
          this.m_lblRX.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblRX.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblRX.ForeColor = System.Drawing.Color.Black;
          this.m_lblRX.Location = new System.Drawing.Point(8, 42);
          this.m_lblRX.Name = "m_lblRX";
          this.m_lblRX.Size = new System.Drawing.Size(140, 22);
          this.m_lblRX.TabIndex = 32;
          this.m_lblRX.Text = "Total RX";
          this.m_lblRX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_gpFrameLossOoseq
          // 
          this.m_gpFrameLossOoseq.AvsRegistrationName = null;
          this.m_gpFrameLossOoseq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_gpFrameLossOoseq.ControlIDString = "a200CompUIGroupBox1";
          this.m_gpFrameLossOoseq.Controls.Add(this.m_lblRateFL);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_lblCountFL);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_lblSecondsFL);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_errorListMainStream);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_expOutOfSequenceThreshold);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_expFrameLossThreshold);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_tbOutOfSequenceThreshold);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_tbFrameLossThreshold);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_lblThresholdOOS);
          this.m_gpFrameLossOoseq.Controls.Add(this.m_lblThresholdFL);
          this.m_gpFrameLossOoseq.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_gpFrameLossOoseq.Location = new System.Drawing.Point(5, 5);
          this.m_gpFrameLossOoseq.Name = "m_gpFrameLossOoseq";
          this.m_gpFrameLossOoseq.Size = new System.Drawing.Size(608, 124);
          this.m_gpFrameLossOoseq.TabIndex = 57;
          this.m_gpFrameLossOoseq.TabStop = false;
          this.m_gpFrameLossOoseq.Text = "Frame Loss/Out-Of-Sequence (Stream 1 - Main) ";
          // 
          // m_lblRateFL
          // 
          this.m_lblRateFL.AvsRegistrationName = null;
          this.m_lblRateFL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblRateFL.ControlIDString = "m_lblRateFL";
          this.m_lblRateFL.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblRateFL.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblRateFL.ForeColor = System.Drawing.SystemColors.ControlText;
          this.m_lblRateFL.Location = new System.Drawing.Point(400, 18);
          this.m_lblRateFL.Name = "m_lblRateFL";
          this.m_lblRateFL.Size = new System.Drawing.Size(122, 22);
          this.m_lblRateFL.TabIndex = 73;
          this.m_lblRateFL.Text = "Rate";
          this.m_lblRateFL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblCountFL
          // 
          this.m_lblCountFL.AvsRegistrationName = null;
          this.m_lblCountFL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblCountFL.ControlIDString = "m_lblCountFL";
          this.m_lblCountFL.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblCountFL.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblCountFL.ForeColor = System.Drawing.SystemColors.ControlText;
          this.m_lblCountFL.Location = new System.Drawing.Point(273, 18);
          this.m_lblCountFL.Name = "m_lblCountFL";
          this.m_lblCountFL.Size = new System.Drawing.Size(128, 22);
          this.m_lblCountFL.TabIndex = 72;
          this.m_lblCountFL.Text = "Count";
          this.m_lblCountFL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblSecondsFL
          // 
          this.m_lblSecondsFL.AvsRegistrationName = null;
          this.m_lblSecondsFL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblSecondsFL.ControlIDString = "m_lblSecondsFL";
          this.m_lblSecondsFL.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblSecondsFL.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblSecondsFL.ForeColor = System.Drawing.SystemColors.ControlText;
          this.m_lblSecondsFL.Location = new System.Drawing.Point(149, 18);
          this.m_lblSecondsFL.Name = "m_lblSecondsFL";
          this.m_lblSecondsFL.Size = new System.Drawing.Size(118, 22);
          this.m_lblSecondsFL.TabIndex = 71;
          this.m_lblSecondsFL.Text = "Seconds";
          this.m_lblSecondsFL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_errorListMainStream
          // 
          this.m_errorListMainStream.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
          this.m_errorListMainStream.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_errorListMainStream.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
          this.m_errorListMainStream.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
          this.m_errorListMainStream.BackColor = System.Drawing.Color.Transparent;
          this.m_errorListMainStream.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
          xAlarmListViewColumn3.Width = 125;
          xAlarmListViewColumn4.Width = 125;
          xAlarmListViewColumn7.Width = 125;
          xAlarmListViewColumn8.Width = 125;
          this.m_errorListMainStream.Columns.AddRange(new Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn3,
            xAlarmListViewColumn4,
            xAlarmListViewColumn7,
            xAlarmListViewColumn8});
          this.m_errorListMainStream.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
          this.m_errorListMainStream.Font = new System.Drawing.Font("Tahoma", 9F);
          this.m_errorListMainStream.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_errorListMainStream.HistoryIndicatorPresent = true;
          this.m_errorListMainStream.HistoryIndicatorWidth = 16;
          this.m_errorListMainStream.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
          this.m_errorListMainStream.ItemHeight = 22;
          alarmListViewItem3.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
          alarmListViewItem3.DisplayState = Services.UI.Controls.DisplayState.Editable;
          alarmListViewItem3.Enabled = true;
          alarmListViewItem3.HistoryIndicatorPresent = true;
          alarmListViewItem3.HistoryOn = true;
          alarmListViewItem3.Image = null;
          alarmListViewItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          alarmListViewItem3.InheritFont = true;
          alarmListViewItem3.InheritHistoryIndicatorPresence = true;
          alarmListViewItem3.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem9.Enabled = false;
          xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem9.Image = null;
          xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem9.InheritFont = true;
          xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Center;
          xAlarmListViewSubItem9.Text = null;
          xAlarmListViewSubItem10.Enabled = false;
          xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem10.Image = null;
          xAlarmListViewSubItem10.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem10.InheritFont = true;
          xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Center;
          xAlarmListViewSubItem10.Text = null;
          xAlarmListViewSubItem11.Enabled = false;
          xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem11.Image = null;
          xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem11.InheritFont = true;
          xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Center;
          xAlarmListViewSubItem11.Text = null;
          alarmListViewItem3.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem9,
            xAlarmListViewSubItem10,
            xAlarmListViewSubItem11});
          alarmListViewItem3.Text = "Frame Loss";
          alarmListViewItem4.AlarmState = Kernos.Windows.Controls.XAlarmState.AlarmOff;
          alarmListViewItem4.DisplayState = Services.UI.Controls.DisplayState.Editable;
          alarmListViewItem4.Enabled = true;
          alarmListViewItem4.HistoryIndicatorPresent = true;
          alarmListViewItem4.HistoryOn = true;
          alarmListViewItem4.Image = null;
          alarmListViewItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          alarmListViewItem4.InheritFont = true;
          alarmListViewItem4.InheritHistoryIndicatorPresence = true;
          alarmListViewItem4.StringAlignment = System.Drawing.StringAlignment.Near;
          xAlarmListViewSubItem12.Enabled = false;
          xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem12.Image = null;
          xAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem12.InheritFont = true;
          xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Center;
          xAlarmListViewSubItem12.Text = null;
          xAlarmListViewSubItem13.Enabled = false;
          xAlarmListViewSubItem13.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem13.Image = null;
          xAlarmListViewSubItem13.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem13.InheritFont = true;
          xAlarmListViewSubItem13.StringAlignment = System.Drawing.StringAlignment.Center;
          xAlarmListViewSubItem13.Text = null;
          xAlarmListViewSubItem14.Enabled = false;
          xAlarmListViewSubItem14.Font = new System.Drawing.Font("Tahoma", 9F);
          xAlarmListViewSubItem14.Image = null;
          xAlarmListViewSubItem14.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
          xAlarmListViewSubItem14.InheritFont = true;
          xAlarmListViewSubItem14.StringAlignment = System.Drawing.StringAlignment.Center;
          xAlarmListViewSubItem14.Text = null;
          alarmListViewItem4.SubItems.AddRange(new Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem12,
            xAlarmListViewSubItem13,
            xAlarmListViewSubItem14});
          alarmListViewItem4.Text = "OOSequence";
          this.m_errorListMainStream.Items.AddRange(new Kernos.Windows.Controls.XAlarmListViewItem[] {
            alarmListViewItem3,
            alarmListViewItem4});
          this.m_errorListMainStream.Location = new System.Drawing.Point(8, 41);
          this.m_errorListMainStream.Name = "m_errorListMainStream";
          this.m_errorListMainStream.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
          this.m_errorListMainStream.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_errorListMainStream.Size = new System.Drawing.Size(518, 47);
          this.m_errorListMainStream.TabIndex = 70;
          this.m_errorListMainStream.Text = "xAlarmListView1";
          // 
          // m_expOutOfSequenceThreshold
          // 
          this.m_expOutOfSequenceThreshold.AvsRegistrationName = null;
          this.m_expOutOfSequenceThreshold.ControlIDString = "OutOfSequenceThreshold";
          this.m_expOutOfSequenceThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_expOutOfSequenceThreshold.Label = this.m_lblThresholdOOS;
          this.m_expOutOfSequenceThreshold.Location = new System.Drawing.Point(461, 93);
          this.m_expOutOfSequenceThreshold.Name = "m_expOutOfSequenceThreshold";
          this.m_expOutOfSequenceThreshold.Size = new System.Drawing.Size(100, 22);
          this.m_expOutOfSequenceThreshold.TabIndex = 61;
          this.m_expOutOfSequenceThreshold.TextInputManager = null;
          // 
          // m_lblThresholdOOS
          // 
          this.m_lblThresholdOOS.AvsRegistrationName = null;
          this.m_lblThresholdOOS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblThresholdOOS.ControlIDString = "m_lblThresholdOOS";
          this.m_lblThresholdOOS.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblThresholdOOS.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblThresholdOOS.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_lblThresholdOOS.Location = new System.Drawing.Point(286, 94);
          this.m_lblThresholdOOS.Name = "m_lblThresholdOOS";
          this.m_lblThresholdOOS.Size = new System.Drawing.Size(170, 22);
          this.m_lblThresholdOOS.TabIndex = 38;
          this.m_lblThresholdOOS.Text = "Out-Of-Sequence Threshold";
          // 
          // m_expFrameLossThreshold
          // 
          this.m_expFrameLossThreshold.AvsRegistrationName = null;
          this.m_expFrameLossThreshold.ControlIDString = "FlowControlThreshold";
          this.m_expFrameLossThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_expFrameLossThreshold.Label = this.m_lblThresholdFL;
          this.m_expFrameLossThreshold.Location = new System.Drawing.Point(149, 93);
          this.m_expFrameLossThreshold.Name = "m_expFrameLossThreshold";
          this.m_expFrameLossThreshold.Size = new System.Drawing.Size(100, 22);
          this.m_expFrameLossThreshold.TabIndex = 60;
          this.m_expFrameLossThreshold.TextInputManager = null;
          // 
          // m_lblThresholdFL
          // 
          this.m_lblThresholdFL.AvsRegistrationName = null;
          this.m_lblThresholdFL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblThresholdFL.ControlIDString = "m_lblThresholdFL";
          this.m_lblThresholdFL.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblThresholdFL.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblThresholdFL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_lblThresholdFL.Location = new System.Drawing.Point(8, 94);
          this.m_lblThresholdFL.Name = "m_lblThresholdFL";
          this.m_lblThresholdFL.Size = new System.Drawing.Size(135, 22);
          this.m_lblThresholdFL.TabIndex = 30;
          this.m_lblThresholdFL.Text = "Frame Loss Threshold";
          // 
          // m_tbOutOfSequenceThreshold
          // 
          this.m_tbOutOfSequenceThreshold.AvsRegistrationName = null;
          this.m_tbOutOfSequenceThreshold.ControlIDString = "OutOfSequenceThreshold";
          this.m_tbOutOfSequenceThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbOutOfSequenceThreshold.Label = this.m_lblThresholdOOS;
          this.m_tbOutOfSequenceThreshold.Location = new System.Drawing.Point(461, 93);
          this.m_tbOutOfSequenceThreshold.Name = "m_tbOutOfSequenceThreshold";
          this.m_tbOutOfSequenceThreshold.Size = new System.Drawing.Size(100, 22);
          this.m_tbOutOfSequenceThreshold.TabIndex = 46;
          this.m_tbOutOfSequenceThreshold.TextInputManager = null;
          // 
          // m_tbFrameLossThreshold
          // 
          this.m_tbFrameLossThreshold.AvsRegistrationName = null;
          this.m_tbFrameLossThreshold.ControlIDString = "FlowControlThreshold";
          this.m_tbFrameLossThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbFrameLossThreshold.Label = this.m_lblThresholdFL;
          this.m_tbFrameLossThreshold.Location = new System.Drawing.Point(149, 93);
          this.m_tbFrameLossThreshold.Name = "m_tbFrameLossThreshold";
          this.m_tbFrameLossThreshold.Size = new System.Drawing.Size(100, 22);
          this.m_tbFrameLossThreshold.TabIndex = 40;
          this.m_tbFrameLossThreshold.TextInputManager = null;
          // 
          // m_gpJiiterLatency
          // 
          this.m_gpJiiterLatency.AvsRegistrationName = null;
          this.m_gpJiiterLatency.ControlIDString = "a200CompUIGroupBox1";
          this.m_gpJiiterLatency.Controls.Add(this.m_passFailJitterMax);
          this.m_gpJiiterLatency.Controls.Add(this.m_passFailLatencyMax);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblLatencyThreshold);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbJitterMaximum);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbLatencyMaximum);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbJitterAverage);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbLatencyAverage);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbLatencyThreshold);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbJitterThreshold);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbJitterEstimate);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbJitterMinimum);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbJitterCurrent);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbLatencyCurrent);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblJitterThreshold);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblJitterEstimate);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblJitterMaximum);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblJitterMinimum);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblJitterAverage);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblJitterCurrent);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblLatency);
          this.m_gpJiiterLatency.Controls.Add(this.m_lblJitter);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbLatencyEstimate);
          this.m_gpJiiterLatency.Controls.Add(this.m_tbLatencyMinimum);
          this.m_gpJiiterLatency.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_gpJiiterLatency.Location = new System.Drawing.Point(5, 132);
          this.m_gpJiiterLatency.Name = "m_gpJiiterLatency";
          this.m_gpJiiterLatency.Size = new System.Drawing.Size(608, 124);
          this.m_gpJiiterLatency.TabIndex = 59;
          this.m_gpJiiterLatency.TabStop = false;
          this.m_gpJiiterLatency.Text = "Jitter/Latency";
          // 
          // m_passFailJitterMax
          // 
          this.m_passFailJitterMax.AvsRegistrationName = null;
          this.m_passFailJitterMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_passFailJitterMax.ControlIDString = "passFailJitterMax";
          this.m_passFailJitterMax.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_passFailJitterMax.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_passFailJitterMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_passFailJitterMax.Image = ((System.Drawing.Image)(resources.GetObject("m_passFailJitterMax.Image")));
          this.m_passFailJitterMax.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.m_passFailJitterMax.ImageSize = Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
          this.m_passFailJitterMax.ImageVisible = true;
          this.m_passFailJitterMax.Location = new System.Drawing.Point(484, 42);
          this.m_passFailJitterMax.Name = "m_passFailJitterMax";
          this.m_passFailJitterMax.Result = true;
          this.m_passFailJitterMax.ResultFailText = "";
          this.m_passFailJitterMax.ResultNoneText = "";
          this.m_passFailJitterMax.ResultPassText = "";
          this.m_passFailJitterMax.ResultStatus = Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
          this.m_passFailJitterMax.Size = new System.Drawing.Size(20, 22);
          this.m_passFailJitterMax.TabIndex = 0;
          this.m_passFailJitterMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.m_passFailJitterMax.TextVisible = false;
          // 
          // m_passFailLatencyMax
          // 
          this.m_passFailLatencyMax.AvsRegistrationName = null;
          this.m_passFailLatencyMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_passFailLatencyMax.ControlIDString = "passFailLatencyMax";
          this.m_passFailLatencyMax.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_passFailLatencyMax.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_passFailLatencyMax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_passFailLatencyMax.Image = ((System.Drawing.Image)(resources.GetObject("m_passFailLatencyMax.Image")));
          this.m_passFailLatencyMax.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
          this.m_passFailLatencyMax.ImageSize = Kernos.Windows.Controls.EPassFailImageSize.Size16X16;
          this.m_passFailLatencyMax.ImageVisible = true;
          this.m_passFailLatencyMax.Location = new System.Drawing.Point(483, 69);
          this.m_passFailLatencyMax.Name = "m_passFailLatencyMax";
          this.m_passFailLatencyMax.Result = true;
          this.m_passFailLatencyMax.ResultFailText = "";
          this.m_passFailLatencyMax.ResultNoneText = "";
          this.m_passFailLatencyMax.ResultPassText = "";
          this.m_passFailLatencyMax.ResultStatus = Kernos.Windows.Controls.EPassFailIndicatorStatus.None;
          this.m_passFailLatencyMax.Size = new System.Drawing.Size(20, 16);
          this.m_passFailLatencyMax.TabIndex = 1;
          this.m_passFailLatencyMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          this.m_passFailLatencyMax.TextVisible = false;
          // 
          // m_lblLatencyThreshold
          // 
          this.m_lblLatencyThreshold.AvsRegistrationName = null;
          this.m_lblLatencyThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblLatencyThreshold.ControlIDString = "m_lblThreshold";
          this.m_lblLatencyThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblLatencyThreshold.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblLatencyThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_lblLatencyThreshold.Location = new System.Drawing.Point(286, 94);
          this.m_lblLatencyThreshold.Name = "m_lblLatencyThreshold";
          this.m_lblLatencyThreshold.Size = new System.Drawing.Size(142, 22);
          this.m_lblLatencyThreshold.TabIndex = 38;
          this.m_lblLatencyThreshold.Text = "Latency Threshold (ms)";
          this.m_lblLatencyThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_tbJitterMaximum
          // 
          this.m_tbJitterMaximum.AvsRegistrationName = null;
          this.m_tbJitterMaximum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_tbJitterMaximum.BorderStyle = System.Windows.Forms.BorderStyle.None;
          this.m_tbJitterMaximum.ControlIDString = "JitterMaximum";
          this.m_tbJitterMaximum.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbJitterMaximum.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbJitterMaximum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbJitterMaximum.Location = new System.Drawing.Point(390, 42);
          this.m_tbJitterMaximum.Name = "m_tbJitterMaximum";
          this.m_tbJitterMaximum.Size = new System.Drawing.Size(114, 22);
          this.m_tbJitterMaximum.TabIndex = 30;
          this.m_tbJitterMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbLatencyMaximum
          // 
          this.m_tbLatencyMaximum.AvsRegistrationName = null;
          this.m_tbLatencyMaximum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_tbLatencyMaximum.ControlIDString = "LatencyMaximum";
          this.m_tbLatencyMaximum.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbLatencyMaximum.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbLatencyMaximum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbLatencyMaximum.Location = new System.Drawing.Point(390, 64);
          this.m_tbLatencyMaximum.Name = "m_tbLatencyMaximum";
          this.m_tbLatencyMaximum.Size = new System.Drawing.Size(114, 22);
          this.m_tbLatencyMaximum.TabIndex = 33;
          this.m_tbLatencyMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbJitterAverage
          // 
          this.m_tbJitterAverage.AvsRegistrationName = null;
          this.m_tbJitterAverage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_tbJitterAverage.ControlIDString = "JitterAverage";
          this.m_tbJitterAverage.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbJitterAverage.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbJitterAverage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbJitterAverage.Location = new System.Drawing.Point(200, 42);
          this.m_tbJitterAverage.Name = "m_tbJitterAverage";
          this.m_tbJitterAverage.Size = new System.Drawing.Size(94, 22);
          this.m_tbJitterAverage.TabIndex = 26;
          this.m_tbJitterAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbLatencyAverage
          // 
          this.m_tbLatencyAverage.AvsRegistrationName = null;
          this.m_tbLatencyAverage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_tbLatencyAverage.ControlIDString = "LatencyAverage";
          this.m_tbLatencyAverage.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbLatencyAverage.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbLatencyAverage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbLatencyAverage.Location = new System.Drawing.Point(200, 64);
          this.m_tbLatencyAverage.Name = "m_tbLatencyAverage";
          this.m_tbLatencyAverage.Size = new System.Drawing.Size(94, 22);
          this.m_tbLatencyAverage.TabIndex = 29;
          this.m_tbLatencyAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbLatencyThreshold
          // 
          this.m_tbLatencyThreshold.AvsRegistrationName = null;
          this.m_tbLatencyThreshold.ControlIDString = "LatencyThreshold";
          this.m_tbLatencyThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbLatencyThreshold.Label = this.m_lblLatencyThreshold;
          this.m_tbLatencyThreshold.Location = new System.Drawing.Point(461, 94);
          this.m_tbLatencyThreshold.Name = "m_tbLatencyThreshold";
          this.m_tbLatencyThreshold.Size = new System.Drawing.Size(100, 22);
          this.m_tbLatencyThreshold.TabIndex = 35;
          this.m_tbLatencyThreshold.TextInputManager = null;
          // 
          // m_tbJitterThreshold
          // 
          this.m_tbJitterThreshold.AvsRegistrationName = null;
          this.m_tbJitterThreshold.ControlIDString = "JitterThreshold";
          this.m_tbJitterThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbJitterThreshold.Label = this.m_lblJitterThreshold;
          this.m_tbJitterThreshold.Location = new System.Drawing.Point(150, 92);
          this.m_tbJitterThreshold.Name = "m_tbJitterThreshold";
          this.m_tbJitterThreshold.Size = new System.Drawing.Size(100, 22);
          this.m_tbJitterThreshold.TabIndex = 34;
          this.m_tbJitterThreshold.TextInputManager = null;
          // 
          // m_lblJitterThreshold
          // 
          this.m_lblJitterThreshold.AvsRegistrationName = null;
          this.m_lblJitterThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblJitterThreshold.ControlIDString = "m_lblThreshold";
          this.m_lblJitterThreshold.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblJitterThreshold.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblJitterThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_lblJitterThreshold.Location = new System.Drawing.Point(8, 92);
          this.m_lblJitterThreshold.Name = "m_lblJitterThreshold";
          this.m_lblJitterThreshold.Size = new System.Drawing.Size(140, 22);
          this.m_lblJitterThreshold.TabIndex = 24;
          this.m_lblJitterThreshold.Text = "Jitter Threshold (ms)";
          this.m_lblJitterThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // m_tbJitterEstimate
          // 
          this.m_tbJitterEstimate.AvsRegistrationName = null;
          this.m_tbJitterEstimate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_tbJitterEstimate.ControlIDString = "JitterEstimate";
          this.m_tbJitterEstimate.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbJitterEstimate.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbJitterEstimate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbJitterEstimate.Location = new System.Drawing.Point(505, 42);
          this.m_tbJitterEstimate.Name = "m_tbJitterEstimate";
          this.m_tbJitterEstimate.Size = new System.Drawing.Size(94, 22);
          this.m_tbJitterEstimate.TabIndex = 32;
          this.m_tbJitterEstimate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbJitterMinimum
          // 
          this.m_tbJitterMinimum.AvsRegistrationName = null;
          this.m_tbJitterMinimum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_tbJitterMinimum.ControlIDString = "JitterMinimum";
          this.m_tbJitterMinimum.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbJitterMinimum.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbJitterMinimum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbJitterMinimum.Location = new System.Drawing.Point(295, 42);
          this.m_tbJitterMinimum.Name = "m_tbJitterMinimum";
          this.m_tbJitterMinimum.Size = new System.Drawing.Size(94, 22);
          this.m_tbJitterMinimum.TabIndex = 28;
          this.m_tbJitterMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbJitterCurrent
          // 
          this.m_tbJitterCurrent.AvsRegistrationName = null;
          this.m_tbJitterCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_tbJitterCurrent.ControlIDString = "JitterCurrent";
          this.m_tbJitterCurrent.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbJitterCurrent.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbJitterCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbJitterCurrent.Location = new System.Drawing.Point(105, 42);
          this.m_tbJitterCurrent.Name = "m_tbJitterCurrent";
          this.m_tbJitterCurrent.Size = new System.Drawing.Size(94, 22);
          this.m_tbJitterCurrent.TabIndex = 27;
          this.m_tbJitterCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbLatencyCurrent
          // 
          this.m_tbLatencyCurrent.AvsRegistrationName = null;
          this.m_tbLatencyCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_tbLatencyCurrent.ControlIDString = "LatencyCurrent";
          this.m_tbLatencyCurrent.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbLatencyCurrent.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbLatencyCurrent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbLatencyCurrent.Location = new System.Drawing.Point(105, 64);
          this.m_tbLatencyCurrent.Name = "m_tbLatencyCurrent";
          this.m_tbLatencyCurrent.Size = new System.Drawing.Size(94, 22);
          this.m_tbLatencyCurrent.TabIndex = 25;
          this.m_tbLatencyCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblJitterEstimate
          // 
          this.m_lblJitterEstimate.AvsRegistrationName = null;
          this.m_lblJitterEstimate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
          this.m_lblJitterEstimate.ControlIDString = "m_lblEstimate";
          this.m_lblJitterEstimate.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblJitterEstimate.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblJitterEstimate.ForeColor = System.Drawing.Color.White;
          this.m_lblJitterEstimate.Location = new System.Drawing.Point(505, 20);
          this.m_lblJitterEstimate.Name = "m_lblJitterEstimate";
          this.m_lblJitterEstimate.Size = new System.Drawing.Size(94, 22);
          this.m_lblJitterEstimate.TabIndex = 23;
          this.m_lblJitterEstimate.Text = "Estimate";
          this.m_lblJitterEstimate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblJitterMaximum
          // 
          this.m_lblJitterMaximum.AvsRegistrationName = null;
          this.m_lblJitterMaximum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
          this.m_lblJitterMaximum.ControlIDString = "m_lblMaximum";
          this.m_lblJitterMaximum.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblJitterMaximum.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblJitterMaximum.ForeColor = System.Drawing.Color.White;
          this.m_lblJitterMaximum.Location = new System.Drawing.Point(390, 20);
          this.m_lblJitterMaximum.Name = "m_lblJitterMaximum";
          this.m_lblJitterMaximum.Size = new System.Drawing.Size(114, 22);
          this.m_lblJitterMaximum.TabIndex = 22;
          this.m_lblJitterMaximum.Text = "Maximum";
          this.m_lblJitterMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblJitterMinimum
          // 
          this.m_lblJitterMinimum.AvsRegistrationName = null;
          this.m_lblJitterMinimum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
          this.m_lblJitterMinimum.ControlIDString = "m_lblMinimum";
          this.m_lblJitterMinimum.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblJitterMinimum.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblJitterMinimum.ForeColor = System.Drawing.Color.White;
          this.m_lblJitterMinimum.Location = new System.Drawing.Point(295, 20);
          this.m_lblJitterMinimum.Name = "m_lblJitterMinimum";
          this.m_lblJitterMinimum.Size = new System.Drawing.Size(94, 22);
          this.m_lblJitterMinimum.TabIndex = 21;
          this.m_lblJitterMinimum.Text = "Minimum";
          this.m_lblJitterMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblJitterAverage
          // 
          this.m_lblJitterAverage.AvsRegistrationName = null;
          this.m_lblJitterAverage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
          this.m_lblJitterAverage.ControlIDString = "m_lblAverage";
          this.m_lblJitterAverage.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblJitterAverage.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblJitterAverage.ForeColor = System.Drawing.Color.White;
          this.m_lblJitterAverage.Location = new System.Drawing.Point(200, 20);
          this.m_lblJitterAverage.Name = "m_lblJitterAverage";
          this.m_lblJitterAverage.Size = new System.Drawing.Size(94, 22);
          this.m_lblJitterAverage.TabIndex = 20;
          this.m_lblJitterAverage.Text = "Average";
          this.m_lblJitterAverage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblJitterCurrent
          // 
          this.m_lblJitterCurrent.AvsRegistrationName = null;
          this.m_lblJitterCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
          this.m_lblJitterCurrent.ControlIDString = "m_lblCurrent";
          this.m_lblJitterCurrent.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblJitterCurrent.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblJitterCurrent.ForeColor = System.Drawing.Color.White;
          this.m_lblJitterCurrent.Location = new System.Drawing.Point(105, 20);
          this.m_lblJitterCurrent.Name = "m_lblJitterCurrent";
          this.m_lblJitterCurrent.Size = new System.Drawing.Size(94, 22);
          this.m_lblJitterCurrent.TabIndex = 19;
          this.m_lblJitterCurrent.Text = "Current";
          this.m_lblJitterCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_lblLatency
          // 
          this.m_lblLatency.AvsRegistrationName = null;
          this.m_lblLatency.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_lblLatency.ControlIDString = "Latency";
          this.m_lblLatency.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblLatency.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblLatency.ForeColor = System.Drawing.SystemColors.ControlText;
          this.m_lblLatency.Location = new System.Drawing.Point(8, 64);
          this.m_lblLatency.Name = "m_lblLatency";
          this.m_lblLatency.Size = new System.Drawing.Size(96, 22);
          this.m_lblLatency.TabIndex = 17;
          this.m_lblLatency.Text = "Latency (ms)";
          // 
          // m_lblJitter
          // 
          this.m_lblJitter.AvsRegistrationName = null;
          this.m_lblJitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
          this.m_lblJitter.ControlIDString = "Jitter";
          this.m_lblJitter.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_lblJitter.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_lblJitter.ForeColor = System.Drawing.SystemColors.ControlText;
          this.m_lblJitter.Location = new System.Drawing.Point(8, 42);
          this.m_lblJitter.Name = "m_lblJitter";
          this.m_lblJitter.Size = new System.Drawing.Size(96, 22);
          this.m_lblJitter.TabIndex = 18;
          this.m_lblJitter.Text = "Jitter (ms)";
          // 
          // m_tbLatencyEstimate
          // 
          this.m_tbLatencyEstimate.AvsRegistrationName = null;
          this.m_tbLatencyEstimate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_tbLatencyEstimate.ControlIDString = "EstimateLatency";
          this.m_tbLatencyEstimate.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbLatencyEstimate.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbLatencyEstimate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbLatencyEstimate.Location = new System.Drawing.Point(505, 63);
          this.m_tbLatencyEstimate.Name = "m_tbLatencyEstimate";
          this.m_tbLatencyEstimate.Size = new System.Drawing.Size(94, 22);
          this.m_tbLatencyEstimate.TabIndex = 37;
          this.m_tbLatencyEstimate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // m_tbLatencyMinimum
          // 
          this.m_tbLatencyMinimum.AvsRegistrationName = null;
          this.m_tbLatencyMinimum.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
          this.m_tbLatencyMinimum.ControlIDString = "LatencyMinimum";
          this.m_tbLatencyMinimum.DisplayState = Services.UI.Controls.DisplayState.Editable;
          this.m_tbLatencyMinimum.Font = new System.Drawing.Font("Tahoma", 9.25F);
          this.m_tbLatencyMinimum.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.m_tbLatencyMinimum.Location = new System.Drawing.Point(295, 64);
          this.m_tbLatencyMinimum.Name = "m_tbLatencyMinimum";
          this.m_tbLatencyMinimum.Size = new System.Drawing.Size(94, 22);
          this.m_tbLatencyMinimum.TabIndex = 31;
          this.m_tbLatencyMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
          // 
          // TrafficGenResultSequencePage
          // 
          this.Controls.Add(this.m_gpJiiterLatency);
          this.Controls.Add(this.m_gpTraffic);
          this.Controls.Add(this.m_gpFrameLossOoseq);
          this.Name = "TrafficGenResultSequencePage";
          this.Size = new System.Drawing.Size(616, 400);
          this.m_gpTraffic.ResumeLayout(false);
          this.m_gpFrameLossOoseq.ResumeLayout(false);
          this.m_gpJiiterLatency.ResumeLayout(false);
          this.ResumeLayout(false);

        }
        #endregion

        private Services.UI.Controls.A200CompUITextBox m_tbOutOfSequenceThreshold;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbTX;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbRX;
        private Services.UI.Controls.A200CompUITextBox m_tbFrameLossThreshold;
        private Services.UI.Controls.A200CompUILabel m_lblThresholdOOS;
        private Services.UI.Controls.A200CompUILabel m_lblTX;
        private Services.UI.Controls.A200CompUILabel m_lblRX;
        private Services.UI.Controls.A200CompUILabel m_lblThresholdFL;
        private Services.UI.Controls.A200CompUILabel m_lblTotalFrameCount;
        private Services.UI.Controls.A200CompUIGroupBox m_gpFrameLossOoseq;
        private Services.UI.Controls.A200CompUIGroupBox m_gpTraffic;
        private Services.UI.Controls.A200CompUITextBox m_expOutOfSequenceThreshold;
        private Services.UI.Controls.A200CompUITextBox m_expFrameLossThreshold;
        private Services.UI.Controls.A200CompUILabel m_lblRateFL;
        private Services.UI.Controls.A200CompUILabel m_lblCountFL;
        private Services.UI.Controls.A200CompUILabel m_lblSecondsFL;
        private Kernos.Windows.Controls.XAlarmListView m_errorListMainStream;
        private Services.UI.Controls.A200CompUIGroupBox m_gpJiiterLatency;
        private Services.UI.Controls.A200CompUIPassFailIndicator m_passFailJitterMax;
        private Services.UI.Controls.A200CompUIPassFailIndicator m_passFailLatencyMax;
        private Services.UI.Controls.A200CompUILabel m_lblLatencyThreshold;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbJitterMaximum;
        private Services.UI.Controls.A200CompUILabel m_lblJitterMaximum;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbLatencyMaximum;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbJitterAverage;
        private Services.UI.Controls.A200CompUILabel m_lblJitterAverage;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbLatencyAverage;
        private Services.UI.Controls.A200CompUITextBox m_tbLatencyThreshold;
        private Services.UI.Controls.A200CompUITextBox m_tbJitterThreshold;
        private Services.UI.Controls.A200CompUILabel m_lblJitterThreshold;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbJitterEstimate;
        private Services.UI.Controls.A200CompUILabel m_lblJitterEstimate;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbJitterMinimum;
        private Services.UI.Controls.A200CompUILabel m_lblJitterMinimum;
        private Services.UI.Controls.A200CompUILabel m_lblJitterCurrent;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbLatencyCurrent;
        private Services.UI.Controls.A200CompUILabel m_lblLatency;
        private Services.UI.Controls.A200CompUILabel m_lblJitter;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbLatencyMinimum;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbJitterCurrent;
        private Services.UI.Controls.A200CompUIStatsLabel m_tbLatencyEstimate;
    }
}
