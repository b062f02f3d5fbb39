/*
 * String fields describing a fiber; the converter fills only Id, ConnectorId and Location from the
 * identification.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class FiberInformation
    {
        public string Id { get; set; }
        public string ConnectorId { get; set; }
        public string Location { get; set; }
        public string LocationB { get; set; }
        public string LocationsDirection { get; set; }
        public string Type { get; set; }
    }
}
