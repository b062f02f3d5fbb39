namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    /// <summary>
    /// Splice loss threshold, with a numeric Fail limit.
    /// </summary>
    public class SpliceLoss
    {
        public bool Applicable { get; set; }
        public double Fail { get; set; }
    }
}
