/*
 * Declares the public contract through which power meter code reads wavelength lists, the current
 * wavelength, unit and thresholds, and starts acquisition or quick-save reads for a list of named
 * wavelengths.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Cuif.App;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    public interface IPowerMeterInstrumentManager
    {
        /// <summary>
        /// Keys are doubles, so entries come out in ascending numeric wavelength order rather than
        /// string order.
        /// </summary>
        SortedList<double, string> PONWavelengths { get; }

        SortedList<double, string> AllWavelengths { get; }

        /// <summary>
        /// Get wavelength list in Original Format
        /// </summary>
        Dictionary<string, Single> WavelengthsinOriginalFormat { get; }

        string CurrentWavelength { get; set; }

        Unit Unit { get; }

        bool CanCombinePONWavelengths { get; set; }

        BasicPMThresholdGroup PowerMeterMeasureThresholds { get; set; }

        void StartAcquisition(List<string> wavelengths);

        void GetQuickSaveMeasurements(List<string> wavelengths);
    }
}
