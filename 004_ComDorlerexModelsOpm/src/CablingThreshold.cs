/*
 * Extends the shared wavelength loss limits with the fiber types they cover and optional limits
 * for test-cord-to-device and test-cord-to-test-cord links; ThresholdSet.CablingThresholds holds
 * lists of these.
 */
using Com.Dorlerex.Models.Core;

namespace Com.Dorlerex.Models.Opm
{
    [System.Serializable]
    public class CablingThreshold : BaseDynamicThreshold
    {
        [System.Runtime.Serialization.DataMember(IsRequired = true)]
        public FiberType[] FiberTypes { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Threshold TestCordToDut { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        [System.ComponentModel.DefaultValue(null)]
        public Threshold TestCordToTestCord { get; set; }
    }
}
