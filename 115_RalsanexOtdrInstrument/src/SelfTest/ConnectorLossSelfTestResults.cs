using System;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Instrument.SelfTest
{
    /// <summary>
    /// The result of the connector loss self-test at one wavelength: loss [dB] and reflectance
    /// [dB] of the connector on the OTDR port, with their accuracies, and the verdict.
    /// </summary>
    [Serializable]
    public class ConnectorLossSelfTestResults : SelfTestBase
    {
        public double Loss { get; set; }

        public ValueAccuracy LossAccuracy { get; set; }

        public double Reflectance { get; set; }

        public ValueAccuracy ReflectanceAccuracy { get; set; }
    }
}
