/*
 * Holds one named set of pass/fail thresholds for a fiber type, grouping cabling,
 * network-application and length limits with no logic of its own.
 */
using Com.Dorlerex.Models.Opm;

namespace Ralsanex.FastReporter.OltsPlug.OPM
{
    public class StandardThreshold
    {
        public string Name { get; set; }
        public string FiberType { get; set; }
        public CablingThreshold[] CablingThreshold { get; set; }
        public NetAppStd[] NetworkAppThresholds { get; set; }
        public LengthThresholds LengthThresholds { get; set; }
    }
}
