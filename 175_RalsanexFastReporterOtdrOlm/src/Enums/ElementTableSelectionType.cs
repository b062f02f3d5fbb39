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
        // Names the OTDR/OLM element grid and fiber view (176) select by: one element, one section, several elements (with
        // their sections), all of them, and elements picked in the fiber view.
        SingleElementSelection = Element, SingleSectionSelection = Section, MultiElementSlection = 3, AllSelection = AllElements,
        ElementType = Element,
        // No selection, and a fiber selection, which the iOLM plug-in's element table and menus (157) tell apart.
        None = 4, Fiber = 5
    }
}
