using System;
using System.ComponentModel;
using System.Drawing;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
  /// <summary>
  /// The frame analyzer's QoS metrics setup page ("QoSMetrics" in the stream setup): the jitter and latency thresholds
  /// of the traffic generator configuration, which the result summary page's gauges and verdicts read. The values are
  /// typed on the float keyboard and checked against the model's range, as the sequence results page edits them.
  /// </summary>
  [ToolboxItem(false)]
  public class TrafficGenConfigQosMetircsPage : ProtocolPage
  {
    private TrafficGenConfigPageModel m_trafficGenConfigPageModel;
    private VirtualKBValidator m_virtualKbValidator;
    private A200CompUITextBox m_tbJitterThreshold;
    private A200CompUITextBox m_tbLatencyThreshold;
    private A200CompUILabel m_lblJitterThreshold;
    private A200CompUILabel m_lblLatencyThreshold;

    public TrafficGenConfigQosMetircsPage()
    {
      InitializeComponent();
    }

    protected override void RegisterControlsForAutomation()
    {
      RegisterControl(m_tbJitterThreshold);
      RegisterControl(m_tbLatencyThreshold);
      base.RegisterControlsForAutomation();
    }

    protected override void RegisterForEvents()
    {
      m_trafficGenConfigPageModel.ModelChanged += m_trafficGenConfigPageModel_ModelChanged;
    }

    protected override void UnregisterForEvents()
    {
      m_trafficGenConfigPageModel.ModelChanged -= m_trafficGenConfigPageModel_ModelChanged;
    }

    protected override void OnInitializeView()
    {
      m_trafficGenConfigPageModel = (TrafficGenConfigPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficGenConfigPageModel), 1));
      m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
      base.OnInitializeView();
      SetVirtualKeyboard();
      UpdateControls();
    }

    protected override void LoadStrings()
    {
      base.LoadStrings();
      m_tbJitterThreshold.LabelText = m_trafficGenConfigPageModel.StringLoader.JitterThresholdWithUnit;
      m_tbLatencyThreshold.LabelText = m_trafficGenConfigPageModel.StringLoader.LatencyThresholdWithUnit;
    }

    private void m_trafficGenConfigPageModel_ModelChanged(object sender, EventArgs e)
    {
      UpdateControls();
    }

    private void UpdateControls()
    {
      m_tbJitterThreshold.DisplayState = m_trafficGenConfigPageModel.JitterThreshold.DisplayState;
      m_tbJitterThreshold.Text = m_trafficGenConfigPageModel.JitterThreshold.Value;
      m_tbLatencyThreshold.DisplayState = m_trafficGenConfigPageModel.LatencyThreshold.DisplayState;
      m_tbLatencyThreshold.Text = m_trafficGenConfigPageModel.LatencyThreshold.Value;
    }

    private void SetVirtualKeyboard()
    {
      VirtualKeyboardFactory textInputFactory = new VirtualKeyboardFactory();
      m_tbJitterThreshold.TextInputManager = textInputFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal,
          m_trafficGenConfigPageModel.JitterThreshold.Min, m_trafficGenConfigPageModel.JitterThreshold.Max,
          m_trafficGenConfigPageModel.StringLoader.JitterThresholdWithUnit, ValidateJitterThreshold);
      m_tbLatencyThreshold.TextInputManager = textInputFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal,
          m_trafficGenConfigPageModel.LatencyThreshold.Min, m_trafficGenConfigPageModel.LatencyThreshold.Max,
          m_trafficGenConfigPageModel.StringLoader.LatencyThresholdWithUnit, ValidateLatencyThreshold);
    }

    private void ValidateJitterThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      m_virtualKbValidator.ValidateInputValue(m_trafficGenConfigPageModel.JitterThreshold, ref textInputValidationArgs);
    }

    private void ValidateLatencyThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      m_virtualKbValidator.ValidateInputValue(m_trafficGenConfigPageModel.LatencyThreshold, ref textInputValidationArgs);
    }

    private void InitializeComponent()
    {
      m_tbJitterThreshold = new A200CompUITextBox();
      m_tbLatencyThreshold = new A200CompUITextBox();
      m_lblJitterThreshold = new A200CompUILabel();
      m_lblLatencyThreshold = new A200CompUILabel();
      SuspendLayout();
      m_lblJitterThreshold.Location = new Point(8, 20);
      m_lblJitterThreshold.Name = "m_lblJitterThreshold";
      m_lblJitterThreshold.Size = new Size(188, 22);
      m_lblLatencyThreshold.Location = new Point(8, 60);
      m_lblLatencyThreshold.Name = "m_lblLatencyThreshold";
      m_lblLatencyThreshold.Size = new Size(188, 22);
      m_tbJitterThreshold.Label = m_lblJitterThreshold;
      m_tbLatencyThreshold.Label = m_lblLatencyThreshold;
      m_tbJitterThreshold.ControlIDString = "JitterThreshold";
      m_tbJitterThreshold.Location = new Point(200, 16);
      m_tbJitterThreshold.Name = "m_tbJitterThreshold";
      m_tbJitterThreshold.Size = new Size(120, 26);
      m_tbJitterThreshold.TabIndex = 0;
      m_tbLatencyThreshold.ControlIDString = "LatencyThreshold";
      m_tbLatencyThreshold.Location = new Point(200, 56);
      m_tbLatencyThreshold.Name = "m_tbLatencyThreshold";
      m_tbLatencyThreshold.Size = new Size(120, 26);
      m_tbLatencyThreshold.TabIndex = 1;
      Controls.Add(m_tbJitterThreshold);
      Controls.Add(m_tbLatencyThreshold);
      Controls.Add(m_lblJitterThreshold);
      Controls.Add(m_lblLatencyThreshold);
      Name = "TrafficGenConfigQosMetircsPage";
      Size = new Size(630, 370);
      ResumeLayout(false);
    }
  }
}
