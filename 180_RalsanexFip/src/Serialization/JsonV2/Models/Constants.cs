/*
 * Holds string constants: an "auto" layout value and three reporting tag names, nested and
 * referenced as Constants.ReportingTags.
 */
namespace Ralsanex.Fip.Serialization.JsonV2.Models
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
