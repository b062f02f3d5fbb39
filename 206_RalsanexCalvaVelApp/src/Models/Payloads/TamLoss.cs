namespace Ralsanex.CalvaVel.App.Models.Payloads
{
    /// <summary>
    /// TAM loss threshold, with an integer Fail limit.
    /// </summary>
    public class TamLoss
    {
        public bool Applicable { get; set; }
        public int Fail { get; set; }
    }
}
