// The conversion of an OLM measurement to its CIDM (optical data exchange) form, which the OLM node analysis (208) asks
// for and no file declares: written from that caller, it carries the measurement's elements (position in meters, type,
// status, splitter ratio, custom name and comment) into an iOlmMeasurement.
using System.Globalization;

namespace Ralsanex.Olm.Cidm
{
    public static class Converter
    {
        public static iOlmMeasurement ToOpticalMeasurement(OlmMeasurement measurement)
        {
            iOlmMeasurement result = new iOlmMeasurement();
            if (measurement == null || measurement.LinkElements == null)
            {
                return result;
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
            return result;
        }
    }
}
