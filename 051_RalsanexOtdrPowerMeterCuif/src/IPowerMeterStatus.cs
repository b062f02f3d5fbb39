/*
 * Declares the public contract for getting power meter status bars and updating the first- and
 * second-measure bars, each passed by reference.
 */
using System.Collections.Generic;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    public interface IPowerMeterStatus
    {
        PowerMeterStatusAdaptee PowerMeterStatusAdaptee { get; }

        List<PowerMeterStatusBar> GetPowerMeterStatusControls();

        void UpdateFirstMeasurePowerMeterStatusControl(ref PowerMeterStatusBar powerMeterStatusbar);
        void UpdateSecondMeasurePowerMeterStatusControl(ref PowerMeterStatusBar powerMeterStatusbar);
    }
}
