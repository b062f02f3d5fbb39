/*
 * Maps UpstreamStatus to a localized label and back. It is a plain helper with two methods, not a
 * binding converter. The reverse method compares upper-cased text, so any casing of a label
 * produced by the forward method parses back to the same status.
 */
using System;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.Resources;

namespace Ralsanex.Opm.MobileApp.Views.Converters
{
    public class UpstreamStatusToStringConverter
    {
        public string ConvertUpstreamStatusToString(UpstreamStatus upstreamStatus)
        {
            switch (upstreamStatus)
            {
                case UpstreamStatus.Disabled:
                    return AppResources.DownstreamOnly;
                case UpstreamStatus.Enabled:
                    return AppResources.UpstreamAndDownstream;
                default:
                    // Any status other than Disabled or Enabled has no label and throws.
                    throw new ArgumentOutOfRangeException(nameof(upstreamStatus), upstreamStatus, AppResources.UnsupportedUpstreamStatusException);
            }
        }

        public UpstreamStatus ConvertStringToUpstreamStatus(string upstreamStatusString)
        {
            // Null, empty or unmatched text falls through to the ArgumentException below.
            if (!string.IsNullOrEmpty(upstreamStatusString))
            {
                // ToUpper uses the current culture on both sides of each comparison, so the input
                // and the resource labels are normalised the same way.
                var upstreamStatus = upstreamStatusString.ToUpper();

                if (upstreamStatus == AppResources.DownstreamOnly.ToUpper())
                {
                    return UpstreamStatus.Disabled;
                }
                if (upstreamStatus == AppResources.UpstreamAndDownstream.ToUpper())
                {
                    return UpstreamStatus.Enabled;
                }
            }

            throw new ArgumentException(AppResources.UnsupportedUpstreamStatusException);
        }
    }
}
