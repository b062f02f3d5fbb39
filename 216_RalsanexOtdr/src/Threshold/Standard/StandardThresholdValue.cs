/*
 * A threshold value that cannot be disabled: IsEnabled always reads true. Each constructor
 * forwards to ThresholdValue, and one of them first builds a Wavelength from a nominal integer in
 * nanometres.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.Threshold.Standard
{
    [Serializable]
    public class StandardThresholdValue : ThresholdValue
    {
        public StandardThresholdValue(ValueKind kind, FiberTypes fiberTypes, Wavelength wavelength, double fail)
            : base(kind, fiberTypes, wavelength, fail)
        {
        }

        public StandardThresholdValue(ValueKind kind, FiberTypes fiberTypes, [Unit(Unit.nm)] int nominalWavelength, double fail)
            : base(kind, fiberTypes, new Wavelength(nominalWavelength), fail)
        {
        }

        [CLSCompliant(false)]
        protected StandardThresholdValue(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        [XmlIgnore]
        public override bool IsEnabled
        {
            get { return true; }
            // Assigned values are discarded, so setting false, whether by a caller or during
            // deserialization, has no effect.
            set { }
        }
    }
}
