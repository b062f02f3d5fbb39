namespace Ralsanex.Seda.Detection
{
    using Ralsanex.Kernos.Platform.Detection;

    /// <summary>
    /// This class is used to identify products.
    /// </summary>
    public static class ProductIdentifier
    {
        #region Methods

        /// <summary>
        /// This returns an empty key and an empty baseline name for every input.
        /// </summary>
        internal static string FindProductKey(string productName, out string baseLineName)
        {
            baseLineName = string.Empty;
            return string.Empty;
        }
        #endregion
    }
}
