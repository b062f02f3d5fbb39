/*
 * Maps a probe name to a ProbeType by substring: checks run in order, the first model tag found
 * wins, and any other name gives ProbeDisconnected.
 */
using Ralsanex.Fip.Models;

namespace Ralsanex.Fip.Extensions
{
    public static class ProbeTypeExtensions
    {
        public static ProbeType GetProbeTypeFromName(this string probeName)
        {
            if (probeName.Contains("FIP-415"))
                return ProbeType.Probe415B;

            if (probeName.Contains("FIP-425"))
                return ProbeType.Probe425B;

            if (probeName.Contains("FIP-435"))
                return ProbeType.Probe435B;

            return ProbeType.ProbeDisconnected;
        }
    }
}
