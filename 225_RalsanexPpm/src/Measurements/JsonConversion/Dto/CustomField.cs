/*
 * Name and value pair of strings, listed in TestMetadata's custom fields.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class CustomField
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
