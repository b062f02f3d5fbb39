/*
 * Threshold entry: an Applicable flag with a Fail value held as text.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    public class LastConnectorLoss
    {
        public bool Applicable { get; set; }
        public string Fail { get; set; }
    }
}
