namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Criterion used for the bit error pass/fail verdict
    /// </summary>
    public enum BitErrorPassFailVerdict
    {
        /// <summary>
        /// The numeric values are set explicitly, so they stay stable if they are stored or
        /// compared as integers.
        /// </summary>
        Rate = 0,
        Count = 1,
        Disabled = 2,
    }
}
