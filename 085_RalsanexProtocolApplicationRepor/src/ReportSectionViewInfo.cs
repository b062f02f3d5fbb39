/*
 * Holds how one report section or workspace presents its title. The title settings are fixed and
 * checked at construction, while values carried down from the parent, such as its number text and
 * TOC control, can be changed afterwards. A list variant adds a page-break flag and a priority.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Report {
    public class ReportSectionViewInfo : IReportSectionViewInfo {
        public bool TitleEnabled { get; private set; }
        public TitleNumberingMode TitleNumberingMode { get; private set; }
        public TitleIndentationMode TitleIndentationMode { get; private set; }
        public bool TableOfContentEntryEnabled { get; private set; }
        public string TitleText { get; private set; }

        /// <summary>
        /// Unlike the title settings, these can be set after construction. For example, Report
        /// seeds the root with level 0, empty parent number text and number 1.
        /// </summary>
        public uint TitleIndentationLevelOfParent { get; set; }
        public string TitleNumberTextOfParent { get; set; }
        public uint TitleNumber { get; set; }
        public DevExpress.XtraReports.UI.XRControl TableOfContentControlOfParent { get; set; }

        public ReportSectionViewInfo(bool titleEnabled, 
                                     TitleNumberingMode titleNumberingMode, 
                                     TitleIndentationMode titleIndentationMode, 
                                     bool tableOfContentEntryEnabled, 
                                     string titleText) {
            // Every option depends on the title: numbering, indentation and a TOC entry each
            // require titleEnabled, and an enabled title needs non-empty text. Example: (false,
            // Disabled, Disabled, false, "Root") passes, while an enabled numbering mode with the
            // title disabled throws.
            Guard.ThrowIfTrue(titleEnabled && String.IsNullOrEmpty(titleText), new ApplicationException("Title is enabled but no title was supplied !!!"));
            Guard.ThrowIfTrue(titleNumberingMode != TitleNumberingMode.Disabled && titleEnabled == false, new ApplicationException("Numbering is enabled but title is not !!!"));
            Guard.ThrowIfTrue(titleIndentationMode != TitleIndentationMode.Disabled && titleEnabled == false, new ApplicationException("Indentation is enabled but title is not !!!"));
            Guard.ThrowIfTrue(tableOfContentEntryEnabled && titleEnabled == false, new ApplicationException("TOC Entry is enabled but title is not !!!"));

            TitleEnabled = titleEnabled;
            TitleNumberingMode = titleNumberingMode;
            TitleIndentationMode = titleIndentationMode;
            TableOfContentEntryEnabled = tableOfContentEntryEnabled;
            TitleText = titleText;
        }
    }

    /// <summary>
    /// The base constructor enforces the same title rules. This class adds a page-break flag and a
    /// priority, both fixed at construction.
    /// </summary>
    public sealed class ReportListViewInfo : ReportSectionViewInfo, IReportListViewInfo{
        public bool PageBreakBeforeSection { get; private set; }
        public uint Priority { get; private set; }

        public ReportListViewInfo(bool titleEnabled, 
                                  TitleNumberingMode titleNumberingMode, 
                                  TitleIndentationMode titleIndentationMode, 
                                  bool tableOfContentEntryEnabled, 
                                  string title, 
                                  bool pageBreakBeforeSection,
                                  uint priority) 
            : base(titleEnabled, titleNumberingMode, titleIndentationMode, tableOfContentEntryEnabled, title) {
            PageBreakBeforeSection = pageBreakBeforeSection;
            Priority = priority;
        }
    }
}
