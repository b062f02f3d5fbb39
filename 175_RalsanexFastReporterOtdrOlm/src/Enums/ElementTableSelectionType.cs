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
        AllElements,     //show element and section both
        // Several elements (with their sections), as the OTDR/OLM element grid and fiber view (176) select them.
        MultiElementSlection = 3,
        // No selection, and a fiber selection, which the iOLM plug-in's element table and menus (157) tell apart.
        None = 4, Fiber = 5
    }
}
