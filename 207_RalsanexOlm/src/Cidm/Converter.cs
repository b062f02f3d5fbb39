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
    }
}
