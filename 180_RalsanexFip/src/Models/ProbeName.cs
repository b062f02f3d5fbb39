/*
 * Maps between ProbeType values and the display strings of the probe models, in both directions,
 * as extension methods. Any value without a case becomes the disconnected marker "-" one way and
 * ProbeType.ProbeDisconnected the other. So converting an unrecognized string and back yields "-".
 */
namespace Ralsanex.Fip.Models
{
    public static class ProbeName
    {
        public const string Probe400 = "FIP-400";
        public const string Probe410B = "FIP-410B";
        public const string Probe415B = "FIP-415B";
        public const string Probe420B = "FIP-420B";
        public const string Probe430B = "FIP-430B";
        public const string Probe425B = "FIP-425B";
        public const string Probe435B = "FIP-435B";
        public const string ProbeDisconnected = "-";

        /// <summary>
        /// Example: ProbeType.Probe430B gives "FIP-430B"; ProbeType.ProbeDisconnected has no case
        /// of its own and falls to the default, which also gives "-".
        /// </summary>
        public static string AsString(this ProbeType probeType)
        {
            switch (probeType)
            {
                case ProbeType.Probe400:
                    return Probe400;
                case ProbeType.Probe410B:
                    return Probe410B;
                case ProbeType.Probe415B:
                    return Probe415B;
                case ProbeType.Probe420B:
                    return Probe420B;
                case ProbeType.Probe430B:
                    return Probe430B;
                case ProbeType.Probe425B:
                    return Probe425B;
                case ProbeType.Probe435B:
                    return Probe435B;
                default:
                    return ProbeDisconnected;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "FIP-430B" gives ProbeType.Probe430B, while
        /// "fip-430b", "-" or null fall to the default and give ProbeType.ProbeDisconnected.
        /// </summary>
        public static ProbeType AsProbeType(this string probeString)
        {
            switch (probeString)
            {
                case Probe400:
                    return ProbeType.Probe400;
                case Probe410B:
                    return ProbeType.Probe410B;
                case Probe415B:
                    return ProbeType.Probe415B;
                case Probe420B:
                    return ProbeType.Probe420B;
                case Probe430B:
                    return ProbeType.Probe430B;
                case Probe425B:
                    return ProbeType.Probe425B;
                case Probe435B:
                    return ProbeType.Probe435B;
                default:
                    return ProbeType.ProbeDisconnected;
            }
        }
    }
}
