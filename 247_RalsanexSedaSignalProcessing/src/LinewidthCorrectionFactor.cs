/*
 * Supplies a table of correction factors read through InterpolationTable.GetValue. The factors
 * rise from 1 at x = 0 to 2.0009 at x = 0.71616 and stay at that end value for larger x.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    class LinewidthCorrectionFactor : InterpolationTable
    {
        public LinewidthCorrectionFactor()
        {
            // X must stay ascending and match Y in length, since GetValue scans for the first
            // larger X and indexes Y the same way. Halfway between the first two points, x =
            // 0.036149 gives 1.0216.
            X = new double[] { 
                0, 
                0.0722980, 
                0.1386900, 
                0.1996400, 
                0.2556100, 
                0.3070200, 
                0.3542400, 
                0.3976400, 
                0.4375400, 
                0.4742500, 
                0.5080500, 
                0.5391800, 
                0.5678700, 
                0.5943400, 
                0.6187900, 
                0.6413800, 
                0.6622700, 
                0.6816100, 
                0.6995400, 
                0.7161600};
            Y = new double[] { 
                1,
                1.04320000,
                1.08770000,
                1.13330000,
                1.18020000,
                1.22830000,
                1.27750000,
                1.32770000,
                1.37900000,
                1.43130000,
                1.48450000,
                1.53870000,
                1.59380000,
                1.64970000,
                1.70640000,
                1.76390000,
                1.82210000,
                1.88110000,
                1.94070000,
                2.00090000 };
        }
    }
}
