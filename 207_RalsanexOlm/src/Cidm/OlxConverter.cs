// The OLX (OFM and iOLM file) form of an OLM measurement for data exchange, which the OFM model (171) and the iOLM
// graph (167) ask for and no file declares: written from those callers on Converter and OlmStorage's JSON writer.
namespace Ralsanex.Olm.Cidm
{
    public static class OlxConverter
    {
        public static OpticalMeasurement ToOpticalMeasurement(OlmMeasurement measurement)
        {
            return Converter.ToOpticalMeasurement(measurement);
        }

        public static string ToOpticalMeasurementJsonString(OpticalMeasurement opticalMeasurement)
        {
            return OlmStorage.Json.SaveToString(opticalMeasurement);
        }

        public static string ToOpticalMeasurementJsonString(OlmMeasurement measurement)
        {
            return ToOpticalMeasurementJsonString(ToOpticalMeasurement(measurement));
        }
    }
}
