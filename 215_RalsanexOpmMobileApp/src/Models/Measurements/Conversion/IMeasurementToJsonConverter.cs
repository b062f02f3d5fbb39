/*
 * Declares turning one measurement into a read-only collection of JSON files, possibly several per
 * measurement.
 */
using System.Collections.Generic;
using Ralsanex.Opm.Conversion;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.MobileApp.Models.Measurements.Conversion
{
    public interface IMeasurementToJsonConverter
    {
        IReadOnlyCollection<JsonFile> Convert(Measurement measurement);
    }
}
