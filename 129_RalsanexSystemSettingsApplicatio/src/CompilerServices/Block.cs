namespace Ralsanex.Kernos.CompilerServices
{
    /// <summary>
    /// Reasons that a SuppressMessageFxCop justification is built from; they are joined with +.
    /// </summary>
    public static class Block
    {
        public const string ContainsIDisposable = "The object holds an IDisposable. ";
        public const string ManagedBySomeoneElse = "Its lifetime is managed by someone else. ";
    }
}
