namespace Ralsanex.FastReporter.ElvoNix.Helper_Classes
{
    /// <summary>
    /// Enumerations of the EC file vault operations.
    /// </summary>
    public static class ECEnums
    {
        /// <summary>
        /// The operation an ECOperationForm runs on its file list.
        /// </summary>
        public enum ECOperationType
        {
            CheckOut,
            CheckIn,
            DiscardCheckOut,
            Download,
            Export,
            Upload
        }
    }
}
