/*
 * Holds the fiber-view display options as one mutable settings object behind ISettings. A new
 * instance shows most columns, values and element kinds. IsFttxView, IsDisplayFailElements,
 * IsShowDiagnosticsColumn, IsDisplayBidirDetails and both statistics flags start false, and
 * OlmFilePartialLoadActivationCount starts at 0.
 */
using Ralsanex.FastReporter.OTDRPlug;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;

namespace Ralsanex.FastReporter.OtdrOlm
{
    public sealed class AxsFibersViewSettings : ISettings
    {
        public bool IsFttxView { get; set; }

        public int OlmFilePartialLoadActivationCount { get; set; }


        public bool IsDisplayElementOrSectionStatistics { get; set; }

        public bool IsDisplayFiberStatistics { get; set; }

        public bool ShowElementsBeforeA { get; set; } = true;
        public bool ShowElementsAfterB { get; set; } = true;
        public bool IsViewSection { get; set; } = true;
        public bool IsDisplayFailElements { get; set; }
        public bool IsDisplayPosition { get; set; } = true;
        public bool IsDisplayLength { get; set; } = true;
        public bool IsDisplaySections { get; set; } = true;
        public bool IsDisplayElements { get; set; } = true;
        public bool IsDisplayElementLoss { get; set; } = true;
        public bool IsDisplaySectionLoss { get; set; } = true;
        public bool IsDisplayReflectance { get; set; } = true;
        public bool IsDisplayAttenuation { get; set; } = true;
        public bool IsDisplayIcons { get; set; } = true;
        /// <summary>
        /// Despite the Is prefix this is a string, not a flag, and a new instance sets it to
        /// "Text".
        /// </summary>
        public string IsDisplayElementType { get; set; } = "Text";
        public bool IsDisplayGroup { get; set; } = true;
        public bool IsShowResultsColumn { get; set; } = true;
        public bool IsShowDirectionColumn { get; set; } = true;
        public bool IsShowDiagnosticsColumn { get; set; }
        public bool IsShowIdentifiersColumn { get; set; } = true;
        public bool IsShowStatusColumn { get; set; } = true;
        public bool IsDisplayBidirDetails { get; set; } 
        public bool IsShowWavelengthColumn { get; set; } = true;
    }
}
