/*
 * Maps VflStatus to localized labels and parses them back: Disabled becomes Off, Cw becomes On and
 * Burst becomes Blink. It is a plain helper, not a binding converter.
 */
using System;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Opm.MobileApp.Resources;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    public class VflStatusToStringConverter
    {
        public string ConvertVflStatusToString(VflStatus vflStatus)
        {
            switch (vflStatus)
            {
                case VflStatus.Disabled:
                    return AppResources.Off;
                case VflStatus.Cw:
                    return AppResources.On;
                case VflStatus.Burst:
                    return AppResources.Blink;
                default:
                    // Any other status has no label and throws.
                    throw new ArgumentOutOfRangeException(nameof(vflStatus), vflStatus, AppResources.UnsupportedVflStatusException);
            }
        }

        public VflStatus ConvertStringToVflStatus(string vflStatusString)
        {
            // Parsing upper-cases both the input and each resource label, so any casing of a label
            // matches. Null, empty or unmatched text reaches the ArgumentException. The checks run
            // in the order Off, On, Blink, so if two labels were equal ignoring case, the earlier
            // one would win.
            if (!string.IsNullOrEmpty(vflStatusString))
            {
                var vflStatus = vflStatusString.ToUpper();

                if (vflStatus == AppResources.Off.ToUpper())
                {
                    return VflStatus.Disabled;
                }
                if (vflStatus == AppResources.On.ToUpper())
                {
                    return VflStatus.Cw;
                }
                if (vflStatus == AppResources.Blink.ToUpper())
                {
                    return VflStatus.Burst;
                }
            }

            throw new ArgumentException(AppResources.UnsupportedVflStatusException);
        }
    }
}
