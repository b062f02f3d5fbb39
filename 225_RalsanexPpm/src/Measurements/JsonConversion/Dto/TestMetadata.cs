/*
 * Descriptive data about a test; the converter fills name, job, fiber and operator and leaves the
 * remaining fields null.
 */
using System.Collections.Generic;

namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class TestMetadata
    {
        public JobInformation JobInformation { get; set; }
        public FiberInformation FiberInformation { get; set; }
        public List<CustomField> CustomFields { get; set; }
        public string Name { get; set; }
        public string Operator { get; set; }
        public string OperatorB { get; set; }
    }
}
