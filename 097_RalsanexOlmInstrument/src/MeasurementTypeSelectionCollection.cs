using System;
using System.Collections.Generic;

namespace Ralsanex.Olm.Instrument
{
    /// <summary>
    /// The measurement types an instrument offers; Find gives the one of a name, or null.
    /// </summary>
    [Serializable]
    public class MeasurementTypeSelectionCollection : List<MeasurementTypeSelection>
    {
        public MeasurementTypeSelection Find(string measurementType)
        {
            return Find(selection => selection.IsMeasurementType(measurementType));
        }
    }
}
