/*
 * Groups const strings under ReportingTags for OPM-required, simplex, duplex and multifiber tags;
 * being const, they work as switch case labels.
 */
namespace Com.Dorlerex.Models.Opm
{
    public static class Constants
    {
        public static class ReportingTags
        {
            public const string REQUIRED_OPM = "opm"; 
            public const string SIMPLEX = "simplex";
            public const string DUPLEX = "duplex";
            public const string MULTIFIBER = "multifiber";
        } 
    }

}
