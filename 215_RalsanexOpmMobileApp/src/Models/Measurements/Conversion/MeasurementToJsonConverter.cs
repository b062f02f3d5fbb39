/*
 * Turns a measurement into one or more named JSON files for export. A PPM measurement yields
 * exactly one file from the PPM JSON converter. An MPC measurement is converted to CIDM files, and
 * each file's name and content are copied into a JsonFile object.
 */
using Ralsanex.Mpc.Measurements;
using Ralsanex.Mpc.Measurements.Conversion;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Measurements.JsonConversion;
using Ralsanex.Opm.Conversion;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Opm.MobileApp.Models.Measurements.Conversion
{
    public class MeasurementToJsonConverter : IMeasurementToJsonConverter
    {
        private readonly ICidmConverter _cidmConverter;
        private readonly IJsonConverter _ppmJsonConverter;

        public MeasurementToJsonConverter(
            ICidmConverter cidmConverter,
            IJsonConverter ppmJsonConverter)
        {
            _cidmConverter = cidmConverter;
            _ppmJsonConverter = ppmJsonConverter;
        }

        public IReadOnlyCollection<JsonFile> Convert(Opm.Measurements.Measurement measurement)
        {
            switch (measurement)
            {
                case PpmMeasurement ppmMeasurement:
                    // The pattern variable has the static type PpmMeasurement, so overload
                    // resolution picks the private overload below instead of calling this method
                    // again.
                    return Convert(ppmMeasurement);

                case MpcMeasurement mpcMeasurement:
                    return Convert(mpcMeasurement);
            }
            // Reached by any other type and by null, since type patterns never match null.
            throw new Exception("The measurement type is invalid.");
        }

        private IReadOnlyCollection<JsonFile> Convert(PpmMeasurement measurement)
        {
            var jsonFile = _ppmJsonConverter.Convert(measurement);
            return new[] { jsonFile };
        }

        private IReadOnlyCollection<JsonFile> Convert(MpcMeasurement measurement)
        {
            return _cidmConverter.ConvertToCidmFiles(measurement).Select(cidmFile =>
                new JsonFile(cidmFile.Name, cidmFile.Content)).ToList();
        }
    }
}
