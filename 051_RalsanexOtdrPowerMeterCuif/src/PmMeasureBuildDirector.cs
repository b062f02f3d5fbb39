/*
 * Passes a measure and the measurement it fills to a builder; threshold information is the only
 * build step Construct runs.
 */
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Plugin;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    class PmMeasureBuildDirector
    {
        // constructs measurement based on the information passed 
        public void Construct(IPmMeasureBuilder pmMeasureBuilder, PMMeasure pmMeasure, IMeasurement pmMeasurement)
        {
            pmMeasureBuilder.BuildThresholdInformation(pmMeasure,pmMeasurement);
        }
    }
}
