/*
 * Threshold contract: it holds the current and default threshold lists, takes a basic threshold
 * group, and exposes an editable flag, a close button, and whether the threshold view should be
 * loaded.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Kernos.UI.Plugin
{
    public interface IThresholdService
    {
        List<MeasureThresholdObject> PowerMeterThresholds { get; set; }
        List<MeasureThresholdObject> DefaultPowerMeterThresholds { get; set; }
        void SetPowerMeterThresholdGroup(BasicPMThresholdGroup basicPMThresholdGroup);
        bool IsEditable { get; set; }
        Button CloseButton { get; set; }
        bool ThresholdViewTobeLoaded { get; }
    }
}
