namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    /// <summary>
    /// Switch loss threshold, with an integer Fail limit.
    /// </summary>
    public class SwitchLoss
    {
        public bool Applicable { get; set; }
        public int Fail { get; set; }
    }
}
