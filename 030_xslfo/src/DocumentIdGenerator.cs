/*
 * Builds the product description once, in the static constructor, from a fixed prefix, the version
 * and a revision cut from a keyword string. CheckEvaluationLicense validates the license under a
 * lock on its first call, records whether evaluation mode applies, and appends a matching suffix
 * to the description that GetProductDescription returns.
 */
using System.Text;
using xe = global::torbera.exceptions;
using xl = global::torbera.logging;
internal class DocumentIdGenerator
{
    public static readonly string ReleaseDate = "2006-08-04";
    private static string version = "3.9.34";
    private static readonly string revisionKeyword = "$LastChangedRevision: 2892 $";
    private static readonly string revisionPrefix = "$LastChangedRevision: ";
    private static bool isEvaluation = true;
    private static bool licenseChecked = false;
    private static string productDescription = "";
    static byte[] syncRoot = new byte[] { };
    static DocumentIdGenerator()
    {
        StringBuilder description = new StringBuilder("Ibex PDF Creator ");
        description.Append(version);
        // The revision is the text after the prefix with its last two characters removed, appended
        // after a slash only when that text is longer than two characters before trimming.
        if (revisionKeyword != null && revisionKeyword.StartsWith(revisionPrefix))
        {
            int start = revisionPrefix.Length;
            int length = revisionKeyword.Length - revisionPrefix.Length;
            string revision = revisionKeyword.Substring(start, length);
            if (revision != null && revision.Length > 2)
            {
                revision = revision.Substring(0, revision.Length - 2);
                description.Append("/").Append(revision);
            }
        }
        description.Append(" [.NET 1.0]");
        productDescription = description.ToString();
    }
    public static string GetProductDescription()
    {
        return productDescription;
    }
    public static string GetShortVersion()
    {
        return version;
    }
    public static string GetVersionNumber()
    {
        return version;
    }
    public static bool CheckEvaluationLicense()
    {
        byte[] lockObject;
        lock (lockObject = syncRoot)
        {
            if (!licenseChecked)
            {
                try
                {
                    // Cleared before validating so that success leaves it false; any exception
                    // other than UpgradeRequiredException sets it back to true.
                    isEvaluation = false;
                    LicenseManager.EnsureValidated();
                }
                catch (xe.UpgradeRequiredException ex)
                {
                    // Rethrown with licenseChecked still false, so the next call validates again.
                    throw ex;
                }
                catch (System.Exception)
                {
                    isEvaluation = true;
                }
                if (isEvaluation)
                {
                    EvaluationTrial trial = new EvaluationTrial();
                    trial.Verify();
                }
                // Set only after validation and any trial check have returned, so the suffix below
                // is appended at most once and later calls just return the stored result.
                licenseChecked = true;
                if (isEvaluation)
                {
                    productDescription += "/Evaluation";
                }
                else if (LicenseManager.IsRuntimeKeyAccepted())
                {
                    productDescription += "/R";
                }
            }
        }
        return isEvaluation;
    }
}
