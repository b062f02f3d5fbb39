namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// This class represents all the data required
    /// to validate the comments field.
    /// </summary>
    public class CommentsComplianceInfo : ComplianceInfo<string>
    {
        /// <summary>
        /// Specifies whether the expected comment
        /// should exactly match what is present
        /// in the profile or should the profile
        /// comment just contain the same text as
        /// that of the expected comment.
        /// </summary>
        public bool IsExactMatch { get; set; }
    }
}
