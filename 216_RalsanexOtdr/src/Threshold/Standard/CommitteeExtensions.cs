/*
 * Builds a committee's example text in two stages: an optional per-committee format wraps the
 * standard name, and the shared CteeExampleFmt format wraps that result.
 */
using System;
using System.Text;

namespace Ralsanex.Otdr.Threshold.Standard
{
    public static class CommitteeExtensions
    {
        public static string GetExampleSummary(this Committee committee,
            string exampleStandardName)
        {
            // A null or empty name gives an empty summary without reading any resource.
            if (String.IsNullOrEmpty(exampleStandardName))
            {
                return String.Empty;
            }

            String standardExample = exampleStandardName;

            // The resource name is "CteeExampleFmt" followed by the committee Key; when it is
            // missing or empty, the bare name is used instead.
            String temp = global::Ralsanex.Otdr.Properties.Resources.ResourceManager.GetString(
                String.Format("CteeExampleFmt{0}", committee.Key));
            if (!String.IsNullOrEmpty(temp))
            {
                standardExample = String.Format(temp, exampleStandardName);
            }
            return String.Format(Ralsanex.Otdr.Properties.Resources.CteeExampleFmt, standardExample);
        }
    }
}
