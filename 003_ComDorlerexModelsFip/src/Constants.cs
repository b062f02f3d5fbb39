/*
 * Shared string constants: the value that asks for automatic layout detection, and the reporting
 * tags for FIP, simplex and multifiber requirements.
 */
namespace Com.Dorlerex.Models.Fip
{
    public static class Constants
    {
      

        public const string LAYOUT_AUTODETECT = "auto";

        public static class ReportingTags
        {
            public const string REQUIRED_FIP = "fip";
            public const string REQUIRED_SIMPLEX = "simplex";
            public const string REQUIRED_MULTIFIBER = "multifiber";
        }
    }
}
