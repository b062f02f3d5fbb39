/*
 * Threshold entry: an Applicable flag with a double Fail value.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    public class FirstConnectorLoss
    {
        public bool Applicable { get; set; }
        public double Fail { get; set; }
    }
}
