// The conversion of an OLM measurement to its CIDM (optical data exchange) form, which the OLM node analysis (208) asks
// for and no file declares: written from that caller, it carries the measurement's elements (position in meters, type,
// status, splitter ratio, custom name and comment) into an iOlmMeasurement, the measurement of the OpticalMeasurement
// the OLM and OFM plug-ins (157, 167, 171) save as JSON.
using System.Globalization;

namespace Ralsanex.Olm.Cidm
{
    public static class Converter
    {
        public static OpticalMeasurement ToOpticalMeasurement(OlmMeasurement measurement)
        {
            iOlmMeasurement result = new iOlmMeasurement();
            OpticalMeasurement opticalMeasurement = new OpticalMeasurement { Measurement = result };
            if (measurement == null || measurement.LinkElements == null)
            {
                return opticalMeasurement;
            }
            foreach (BaseLinkElement linkElement in measurement.LinkElements.GetLinkElementsEnumerator(false))
            {
                result.Elements.Add(new iOlmElement
                {
                    Position = linkElement.Position.ToString("R", CultureInfo.InvariantCulture),
                    Type = linkElement.Type.ToString(),
                    Status = linkElement.Status.ToString(),
                    SplitterRatio = linkElement.SplitterRatio.ToString(CultureInfo.InvariantCulture),
                    CustomElementName = linkElement.CustomElementName,
                    Comment = linkElement.Comment,
                });
            }
            return opticalMeasurement;
        }

        /// <summary>The measure of an iOLM file's data (its first one), as the iOLM plug-in (167) saves it to JSON.</summary>
        public static OpticalMeasurement ToOpticalMeasurement(OlmData data)
        {
            return ToOpticalMeasurement(data != null && data.OlmMeasures.Count > 0 ? data.OlmMeasures[0] : null);
        }

        /// <summary>The same as JSON text, the brief the iOLM plug-in (167) uploads to the exchange service.</summary>
        public static string ToOpticalMeasurementJsonString(OlmData data)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(ToOpticalMeasurement(data));
        }
    }
}
