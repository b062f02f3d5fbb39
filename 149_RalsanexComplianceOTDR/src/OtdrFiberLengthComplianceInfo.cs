/*
 * Holds a fiber-length compliance value of type double with its tolerance.
 */
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OTDR
{
    public class OtdrFiberLengthComplianceInfo : ComplianceInfo<double>
    {
        public double Tolerance { get; set; }
    }
}
