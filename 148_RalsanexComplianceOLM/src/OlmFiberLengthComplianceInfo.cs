/*
 * Extends double-valued compliance info with a settable Tolerance value.
 */
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
    public class OlmFiberLengthComplianceInfo : ComplianceInfo<double>
    {
        public double Tolerance { get; set; }        
    }
}
