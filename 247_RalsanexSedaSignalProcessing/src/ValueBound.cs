namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// An allowed range for a computed result: a value outside [Minimum, Maximum] reads as NaN.
    /// A NaN bound sets no limit on its side.
    /// </summary>
    internal class ValueBound
    {
        public ValueBound(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }

        public double GetValue(double value)
        {
            return (value < Minimum || value > Maximum) ? double.NaN : value;
        }
    }
}
