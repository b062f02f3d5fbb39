/*
 * String job details; the converter maps Comments, Company, Customer and Job into Comment,
 * Contractor, Customer and Id.
 */
namespace Ralsanex.Ppm.Measurements.JsonConversion.Dto
{
    public class JobInformation
    {
        public string Comment { get; set; }
        public string Contractor { get; set; }
        public string Customer { get; set; }
        public string Id { get; set; }
        public string Reason { get; set; }
    }
}
