namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// A first order least squares line, Offset + Slope * x, where x counts samples from
    /// RefIndexForStartPoint.
    /// </summary>
    public class Lsa
    {
        public double Offset { get; set; }

        public double Slope { get; set; }

        public int RefIndexForStartPoint { get; set; }

        public double ValueFit(double x)
        {
            return Offset + Slope * x;
        }
    }
}
