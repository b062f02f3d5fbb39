/*
 * Declares one internal contract that fills a PMMeasure's threshold information from a
 * measurement.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Plugin;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    interface IPmMeasureBuilder
    {
        void BuildThresholdInformation(PMMeasure pmMeasure, IMeasurement pmMeasurement);
    }
}
