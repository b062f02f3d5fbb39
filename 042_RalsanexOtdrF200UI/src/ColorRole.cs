namespace Ralsanex.Otdr.F200.UI
{
    /// <summary>
    /// Zone priorities of the pages the dialogs hold, by the role of the form that holds them.
    /// </summary>
    internal static class ColorRole
    {
        /// <summary>A page of a secondary form (a dialog), above the main form's pages.</summary>
        public const int SecondaryForm = 1;
    }
}
