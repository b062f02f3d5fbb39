namespace Ralsanex.FastReporter.OtdrOlm.Interfaces
{
    /// <summary>
    /// Display and layout options for the element, section and statistics tables.
    /// </summary>
    public interface ISettings
    {
        /// <summary>
        /// When true, elements located before point A are included in the table.
        /// </summary>
        bool ShowElementsBeforeA { get; set; }
        /// <summary>
        /// When true, elements located after point B are included in the table.
        /// </summary>
        bool ShowElementsAfterB { get; set; }

        /// <summary>
        /// Whether the FTTx layout is used for the view.
        /// </summary>
        bool IsFttxView { get; set; }

        /// <summary>
        /// Count that sets when OLM files are loaded only in part.
        /// </summary>
        int OlmFilePartialLoadActivationCount { get; set; }

        /// <summary>
        /// Sets or gets whether Sections should be displayed or not
        /// </summary>
        bool IsViewSection { get; set; }

        /// <summary>
        /// Sets or gets whether Position should be displayed or not
        /// </summary>
        bool IsDisplayPosition { get; set; }

        /// <summary>
        /// Sets or gets whether Length should be displayed or not
        /// </summary>
        bool IsDisplayLength { get; set; }

        /// <summary>
        /// Sets or gets whether Sections should be displayed or not
        /// </summary>
        bool IsDisplaySections { get; set; }

        /// <summary>
        /// Sets or gets whether Elements should be displayed or not
        /// </summary>
        bool IsDisplayElements { get; set; }

        /// <summary>
        /// Sets or gets whether Element Loss should be displayed or not
        /// </summary>
        bool IsDisplayElementLoss { get; set; }

        /// <summary>
        /// Sets or gets whether Section Loss should be displayed or not
        /// </summary>
        bool IsDisplaySectionLoss { get; set; }

        /// <summary>
        /// Sets or gets whether Reflectance should be displayed or not.
        /// </summary>
        bool IsDisplayReflectance { get; set; }

        /// <summary>
        /// Sets or gets whether Attenuation should be displayed or not.
        /// </summary>
        bool IsDisplayAttenuation { get; set; }

        /// <summary>
        /// Sets or gets whether Icons should be displayed or not
        /// </summary>
        bool IsDisplayIcons { get; set; }

        /// <summary>
        /// Sets or gets the type of the element to be displayed based on the power meter
        /// </summary>
        string IsDisplayElementType { get; set; }

        /// <summary>
        /// Sets or gets whether Element or Section should be displayed or not.
        /// </summary>
        bool IsDisplayElementOrSectionStatistics { get; set; }

        /// <summary>
        /// Sets or gets whether Fiber Statistics should be displayed or not.
        /// </summary>
        bool IsDisplayFiberStatistics { get; set; }

        /// <summary>
        /// Sets or gets whether Fail Elements should be displayed or not.
        /// </summary>
        bool IsDisplayFailElements { get; set; }

        /// <summary>
        /// Sets or gets whether Groups should be displayed or not.
        /// </summary>
        bool IsDisplayGroup { get; set; }

        /// <summary>
        /// Sets or gets whether the Element Table column "Result" should be displayed or not to well.
        /// </summary>
        bool IsShowResultsColumn { get; set; }

        /// <summary>
        /// Sets or gets whether the Element Table column "Diag." should be displayed or not to well.
        /// </summary>
        bool IsShowDiagnosticsColumn { get; set; }

        /// <summary>
        /// Sets or gets whether the Element Table column "Dir." should be displayed or not to well.
        /// e.g.: "AB-All" or "BA-All"
        /// </summary>
        bool IsShowDirectionColumn { get; set; }

        /// <summary>
        /// Sets or gets whether the Element Table column "ID" which includes the name and custom identifier should be displayed or not to well.
        /// </summary>
        bool IsShowIdentifiersColumn { get; set; }

        /// <summary>
        /// Sets or gets whether the Element Table column "Stat." should be displayed or not to well.
        /// Histogram analysis status for the current element.
        /// </summary>
        bool IsShowStatusColumn { get; set; }

        /// <summary>
        /// Sets or gets whether the Element Table column "WL" should be displayed or not to well.
        /// WL = Wavelength
        /// </summary>
        bool IsShowWavelengthColumn { get; set; }

        /// <summary>
        /// Sets or gets whether Bi-dir details should be displayed or not.
        /// This setting is currently only used for COA Table
        /// </summary>
        bool IsDisplayBidirDetails { get; set; }
    }
}
