/*
 * Turns a PonStandard value into its display label, using the generic "PON" for Unknown.
 */
namespace Ralsanex.Renderer.PowerValue
{
    internal static class PonStandardExtensions
    {
        internal static string GetPonStandardText(this PonStandard ponStandard)
        {
            string s = string.Empty;
            switch(ponStandard)
            {
                case PonStandard.Unknown:
                    s = "PON";
                    break;
                case PonStandard.GPON:
                    s = "GPON";
                    break;
                case PonStandard.XGS_PON:
                    s = "XGS-PON";
                    break;
                case PonStandard.RF_VIDEO:
                    s = "RF VIDEO";
                    break;
            }
            // Any value the switch does not list returns the empty string the method started with.
            return s;
        }
    }
}
