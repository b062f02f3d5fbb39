/*
 * Threshold entry: an Applicable flag with an integer Fail value.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    public class MinimumLinkLoss
    {
        public bool Applicable { get; set; }
        public int Fail { get; set; }
    }
}
