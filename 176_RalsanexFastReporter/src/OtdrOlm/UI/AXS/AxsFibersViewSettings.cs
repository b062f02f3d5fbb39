/*
 * Holds the display options for the fiber view as plain settable properties with no logic or
 * validation. The first group of flags starts at true and the string option starts at "Text". The
 * second group has no initializer, so those flags start at false and the count starts at zero. The
 * class implements ISettings, so its values can be passed wherever that interface is accepted.
 */
using Ralsanex.FastReporter.OtdrOlm.Interfaces;

namespace Ralsanex.FastReporter.OtdrOlm.UI.AXS
{
    public sealed class AxsFibersViewSettings : ISettings
    {
        public bool ShowElementsBeforeA { get; set; } = true;
        public bool ShowElementsAfterB { get; set; } = true;
        public bool IsViewSection { get; set; } = true;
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
        /// Unlike its neighbours, this option is a string rather than a bool, and it starts as
        /// "Text".
        /// </summary>
        public string IsDisplayElementType { get; set; } = "Text";
        public bool IsDisplayGroup { get; set; } = true;
        public bool IsShowResultsColumn { get; set; } = true;
        public bool IsShowDiagnosticsColumn { get; set; } = true;
        public bool IsShowDirectionColumn { get; set; } = true;
        public bool IsShowIdentifiersColumn { get; set; } = true;
        public bool IsShowStatusColumn { get; set; } = true;
        public bool IsShowWavelengthColumn { get; set; } = true;

        /// <summary>
        /// With no initializer, these flags default to false and OlmFilePartialLoadActivationCount
        /// defaults to 0.
        /// </summary>
        public bool IsFttxView { get; set; }
        public int OlmFilePartialLoadActivationCount { get; set; }
        public bool IsDisplayElementOrSectionStatistics { get; set; }
        public bool IsDisplayFiberStatistics { get; set; }
        public bool IsDisplayFailElements { get; set; }
        public bool IsDisplayBidirDetails { get; set; }


    }
}
