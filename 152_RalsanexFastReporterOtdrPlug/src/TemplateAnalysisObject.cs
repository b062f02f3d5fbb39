namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// This class is responsible to hold all template 
    /// analysis property.
    /// </summary>
    internal class TemplateAnalysisObject
    {
        #region Constructor
        /// <summary>
        /// Private so the class is used only through its static settings, which hold for the whole
        /// process.
        /// </summary>
        private TemplateAnalysisObject()
        {
        }
        #endregion
        #region Internal Static Properties.

        /// <summary>
        /// This property gets the substitute previously mentioned setting
        /// when clicked on the All Unmatched event or delete the event
        /// </summary>
        internal static bool RemoveUnmatchedEvents { get; set; } = true;

        /// <summary>
        /// This property gets whether the reference spans are applied
        /// while template analysis
        /// </summary>
        internal static bool ApplyReferenceSpans { get; set; } = true;

        /// <summary>
        /// This property gets the wavelength setting while
        /// doing template analysis
        /// </summary>
        internal static bool UseSameWavelength { get; set; } = true;

        /// <summary>
        /// This property gets the reference markers while template analysis.
        /// </summary>
        internal static bool ApplyReferenceMarkers { get; set; } = true;

        /// <summary>
        /// This property gets the reference markers position while template analysis.
        /// </summary>
        internal static bool ApplyReferenceMarkersPosition { get; set; }

        /// <summary>
        /// This property gets the reference event type while template analysis.
        /// </summary>
        internal static bool ApplyReferenceEventType { get; set; }

        /// <summary>
        /// This property gets the operator's copy documentation while template analysis.
        /// </summary>
        internal static bool CopyDocumentation { get; set; }

        # endregion

    }
}
