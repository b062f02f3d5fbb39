namespace Ralsanex.Catalog
{
    /// <summary>
    /// Platform constants.
    /// </summary>
    public static class PlatformDefine
    {
        /// <summary>
        /// Path separator.
        /// </summary>
        public const string SLASH_CHAR = "\\";
    }
}
