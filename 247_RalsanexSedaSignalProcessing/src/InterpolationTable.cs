/*
 * Looks up y for x by linear interpolation in an ascending X, Y table, clamping to the end values
 * outside it and passing NaN through.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    public abstract class InterpolationTable : DataTable
    {
        public double GetValue(double x)
        {
            if (double.IsNaN(x))
                return double.NaN;
            if (x <= X[0] || double.IsNegativeInfinity(x))
                return Y[0];
            else if (x >= X[X.Length - 1] || double.IsPositiveInfinity(x))
                return Y[Y.Length - 1];
            else
            {
                int idPoint = 0;
                for (idPoint = 0; idPoint < X.Length; idPoint++)
                {
                    if (X[idPoint] > x)
                        break;
                }
                // idPoint is the first X above x, so x lies between X[idPoint-1] and X[idPoint].
                return Y[idPoint] - (Y[idPoint] - Y[idPoint - 1]) / (X[idPoint] - X[idPoint - 1]) * (X[idPoint] - x);
            }
        }

    }
}
