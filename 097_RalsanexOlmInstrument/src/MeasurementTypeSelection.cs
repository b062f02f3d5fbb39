using System;
using System.Collections.Generic;

namespace Ralsanex.Olm.Instrument
{
    /// <summary>
    /// A measurement type the instrument offers (such as "Fast Medium Range") with the wavelength
    /// selections each of its ports supports for it, and whether it supports splitters.
    /// </summary>
    [Serializable]
    public class MeasurementTypeSelection
    {
        public MeasurementTypeSelection(string measurementType)
        {
            MeasurementType = measurementType;
            LivePortWavelengthSelections = new List<WavelengthSelection>();
            DarkPortWavelengthSelections = new List<WavelengthSelection>();
            DarkPlusLivePortWavelengthSelections = new List<WavelengthSelection>();
            MmDarkPortWavelengthSelections = new List<WavelengthSelection>();
        }

        public string MeasurementType { get; private set; }

        public List<WavelengthSelection> LivePortWavelengthSelections { get; private set; }

        public List<WavelengthSelection> DarkPortWavelengthSelections { get; private set; }

        public List<WavelengthSelection> DarkPlusLivePortWavelengthSelections { get; private set; }

        public List<WavelengthSelection> MmDarkPortWavelengthSelections { get; private set; }

        public bool SplittersSupported { get; set; }

        public bool IsMeasurementType(string measurementType)
        {
            return string.Equals(MeasurementType, measurementType, StringComparison.Ordinal);
        }
    }
}
