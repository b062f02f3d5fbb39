namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    /// <summary>
    /// Named threshold value: an Applicable flag and a numeric Fail limit.
    /// </summary>
    public class Value
    {
        public bool Applicable { get; set; }
        public double Fail { get; set; }
    }
}
