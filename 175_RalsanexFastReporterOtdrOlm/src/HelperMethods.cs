/*
 * Adds an extension method that turns a PON standard into its localized display name from the
 * shared resources.
 */
namespace Ralsanex.FastReporter.OtdrOlm
{
    public static class HelperMethods
    {
        public static string ToPonStandardString(this Ralsanex.Otdr.PowerValue.PonStandard ponStandard)
        {
            switch (ponStandard)
            {
                case Ralsanex.Otdr.PowerValue.PonStandard.GPON:
                    return Ralsanex.FastReporter.Common.Properties.Resources.Gpon;
                case Ralsanex.Otdr.PowerValue.PonStandard.XGS_PON:
                    return Ralsanex.FastReporter.Common.Properties.Resources.Xgs_Pon;
                case Ralsanex.Otdr.PowerValue.PonStandard.RF_VIDEO:
                    return Ralsanex.FastReporter.Common.Properties.Resources.Rf_video;
                // Any standard other than the three listed yields an empty string rather than an
                // exception.
                default: return string.Empty;
            }
        }
    }
}
