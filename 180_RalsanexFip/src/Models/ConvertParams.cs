/*
 * Holds the probe name passed as a conversion parameter.
 */
namespace Ralsanex.Fip.Models
{
    public class ConvertParams
    {
        public string ProbeName { get; set; }
    }
}
