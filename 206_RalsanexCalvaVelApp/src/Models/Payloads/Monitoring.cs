/*
 * Groups three deviation thresholds (link loss, loss and reflectance), each an Applicable flag
 * with a Fail value.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    public class Monitoring
    {
        public LinkLossDeviation LinkLossDeviation { get; set; }
        public LossDeviation LossDeviation { get; set; }
        public ReflectanceDeviation ReflectanceDeviation { get; set; }
    }
}
