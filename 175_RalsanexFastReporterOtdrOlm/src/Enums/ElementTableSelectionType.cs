namespace Ralsanex.FastReporter.OtdrOlm.Enums
{
    /// <summary>
    /// Element types to be displayed
    /// </summary>
    public enum ElementTableSelectionType
    {
        /// <summary>
        /// Elements
        /// </summary>
        Element,
        /// <summary>
        /// Sections
        /// </summary>
        Section,
        /// <summary>
        /// Show Both Elements and Section
        /// </summary>
        AllElements     //show element and section both
    }
}
