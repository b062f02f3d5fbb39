namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// One wavelength result of a FasTesT (bidirectional loss/ORL/length) test file, as the EC server lists it (values as the JSON gives them).
    /// </summary>
    public class FastestResult
    {
        public string WAVELENGTH { get; set; }
        public string LOSS_AB { get; set; }
        public string LOSS_BA { get; set; }
        public string AVERAGE_LOSS { get; set; }
        public string ORL_A { get; set; }
        public string ORL_B { get; set; }
        public string LENGTH { get; set; }
    }
}
