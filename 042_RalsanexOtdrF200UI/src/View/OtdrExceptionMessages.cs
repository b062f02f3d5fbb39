namespace Ralsanex.Otdr.F200.UI.View
{
    /// <summary>
    /// Messages of the exceptions the views throw.
    /// </summary>
    internal static class OtdrExceptionMessages
    {
        /// <summary>{0}: the page type built, {1}: the type asked for.</summary>
        public const string UI_CastFailed = "The page of type {0} cannot be cast to {1}.";
    }
}
