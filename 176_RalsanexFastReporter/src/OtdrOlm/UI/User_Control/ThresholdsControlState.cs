using System.Windows.Forms;
using static Ralsanex.FastReporter.OLMPlug.Enums;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    /// <summary>
    /// The check-box states and options the OLM thresholds control shows, as computed by the
    /// thresholds tab page, the project properties and the job validator for their selection.
    /// </summary>
    public class ThresholdsControlState
    {
        public CheckState ApplyCustomState { get; set; }
        public CheckState ApplyDynamicState { get; set; }
        public CheckState ApplyFixedState { get; set; }
        public CheckState ApplyElementsThresholdsState { get; set; }
        public CheckState ApplyUnidirBidirCheckboxState { get; set; }
        public CheckState ApplyUnidirCheckboxState { get; set; }
        public CheckState IgnoreUnidirCheckboxState { get; set; }
        public bool ApplyUnidirBidirThresholdsCheckboxVisible { get; set; }
        public bool ApplyUnidirBidirThresholdsCheckboxEnabled { get; set; }
        public SelectedFileCertificationType IsIcert { get; set; }
        public bool IsStandardsApplicable { get; set; } = true;
    }
}
