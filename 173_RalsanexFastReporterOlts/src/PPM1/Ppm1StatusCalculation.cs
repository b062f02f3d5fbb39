/*
 * Extension method that maps the model's verdict onto the contract layer's verdict, which is used
 * for file status.
 */
using Ralsanex.FastReporter.ContractLayer.Enums;
using Verdict = Com.Dorlerex.Models.Core.Verdict;
namespace Ralsanex.FastReporter.Olts.PPM1
{
    public static class Ppm1StatusCalculation
    {
        public static ContractLayer.Enums.Verdict ConvertVerdict(this Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return ContractLayer.Enums.Verdict.Pass;
                case Verdict.Fail:
                    return ContractLayer.Enums.Verdict.Fail;
                // Both Untested and None are reported as NotTested.
                case Verdict.Untested or Verdict.None:
                    return ContractLayer.Enums.Verdict.NotTested;
                case Verdict.Warning:
                    return ContractLayer.Enums.Verdict.Warning;
                // Any value not listed above is also reported as NotTested rather than raising an
                // error.
                default:
                    return ContractLayer.Enums.Verdict.NotTested;
            }
        }
    }
}
