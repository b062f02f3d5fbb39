/*
 * Assembles a report from up to three child part workspaces (cover, table of contents and body)
 * and writes it as CSV, HTML, PDF or text. Parts register through OnAddReportSection, which keeps
 * one slot per part type and rebuilds the ordered child list in cover, TOC, body order whatever
 * order the parts arrive in. BuildReport must run before SaveReportAs: it renders each part's own
 * document, and it feeds the body's bookmarks into the TOC section before rendering the TOC. For
 * HTML and PDF, the rendered pages of all parts are appended to this report's page list, and TOC
 * entries are linked to their bookmarked labels. CSV and text write only cover and body content,
 * one after the other, and DestroyReport empties every page list involved.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Report
{
    internal class ReportRootWorkspace : ReportWorkspace, IReportRootWorkspace
    {
        /// <summary>
        /// Face name put on label and text bricks by the PDF font substitution, which only happens
        /// when the UI language is Chinese.
        /// </summary>
        private const string ChineseFontName = "SimHei";

        /// <summary>
        /// One slot per part type, filled and cleared by the add and remove overrides and read by
        /// every build and export step; each slot holds at most one part.
        /// </summary>
        private IReportPartWorkspace m_coverPart = null;
        private IReportPartWorkspace m_tocPart = null;
        private IReportPartWorkspace m_bodyPart = null;

        #region Constructor and Overrides
        /// <summary>
        /// HTML export produces a single file laid out page by page, not one continuous page.
        /// </summary>
        public ReportRootWorkspace()
        {
            InitializeComponent();
            ExportOptions.Html.ExportMode = HtmlExportMode.SingleFilePageByPage;
        }

        /// <summary>
        /// A child is accepted only if it is a part workspace, its title is disabled and its view
        /// info is a root view info. The view info's PartType picks the slot, and adding a second
        /// part of a type that is already filled throws, so the report has at most one cover, one
        /// TOC and one body.
        /// </summary>
        protected override sealed void OnAddReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)
        {
            IReportPartWorkspace newReportSection = reportSection as IReportPartWorkspace;
            Guard.ThrowIfParamNull(newReportSection, "The RootWorkspace only accepts PartWorkspaces as children !!!");
            Guard.ThrowIfTrue(viewInfo.TitleEnabled, new ApplicationException("Sections in the Root workspace cannot have a title !!!"));

            IReportRootViewInfo rootViewInfo = viewInfo as IReportRootViewInfo;
            Guard.ThrowIfParamNull(rootViewInfo, "The supplied ViewInfo is not an IReportRootViewInfo !!!");

            switch (rootViewInfo.PartType)
            {
                case ReportPart.Cover:
                    Guard.ThrowIfParamNotNull(m_coverPart, "Only one cover part can be added to the Root workspace !!!");
                    m_coverPart = newReportSection;
                    break;
                case ReportPart.TableOfContent:
                    Guard.ThrowIfParamNotNull(m_tocPart, "Only one TOC part can be added to the Root workspace !!!");
                    m_tocPart = newReportSection;
                    break;
                case ReportPart.Body:
                    Guard.ThrowIfParamNotNull(m_bodyPart, "Only one Body part can be added to the Root workspace !!!");
                    m_bodyPart = newReportSection;
                    break;
                default:
                    Guard.Throw(new ApplicationException("Unknown ReportPart !!!"));
                    break;
            }

            // This runs after every successful add so that the child order stays cover, TOC, body.
            UpdateOrderedSectionList();
        }

        /// <summary>
        /// The slot to clear is chosen by the view info's PartType, not by the section passed in.
        /// Removing a type whose slot is empty throws.
        /// </summary>
        protected override sealed void OnRemoveReportSection(IReportSection reportSection, IReportSectionViewInfo viewInfo)
        {
            IReportRootViewInfo rootViewInfo = viewInfo as IReportRootViewInfo;
            Guard.ThrowIfParamNull(rootViewInfo, "The supplied ViewInfo is not an IReportRootViewInfo !!!");

            switch (rootViewInfo.PartType)
            {
                case ReportPart.Cover:
                    Guard.ThrowIfParamNull(m_coverPart, "Cover part was not added to the workspace !!!");
                    m_coverPart = null;
                    break;
                case ReportPart.TableOfContent:
                    Guard.ThrowIfParamNull(m_tocPart, "TOC part was not added to the workspace !!!");
                    m_tocPart = null;
                    break;
                case ReportPart.Body:
                    Guard.ThrowIfParamNull(m_bodyPart, "Body part was not added to the workspace !!!");
                    m_bodyPart = null;
                    break;
                default:
                    Guard.Throw(new ApplicationException("Unknown ReportPart !!!"));
                    break;
            }

            UpdateOrderedSectionList();
        }

        /// <summary>
        /// The part type is fixed when the part is added, so any view-info change on a root child
        /// is rejected.
        /// </summary>
        protected override void OnApplyReportSectionViewInfo(IReportSection reportSection, IReportSectionViewInfo oldViewInfo, IReportSectionViewInfo newViewInfo)
        {
            Guard.Throw(new ApplicationException("Changing the ViewInfo of a section in the Root workspace is not allowed !!!"));
        }
        #endregion

        /// <summary>
        /// Each part's own document is rendered. The body is rendered before the TOC because the
        /// TOC section reads the body document's bookmark tree to create its entries and page
        /// numbers, while the cover does not depend on either. A TOC part with no body is never
        /// rendered (see HasTOC).
        /// </summary>
        public void BuildReport()
        {
            if (HasCover)
            {
                m_coverPart.GetControl().CreateDocument();
            }

            if (HasBody)
            {
                m_bodyPart.GetControl().CreateDocument();

                if (HasTOC)
                {
                    TableOfContentReportSection tocSection = m_tocPart.ContentSection as TableOfContentReportSection;
                    Document bodyDocument = m_bodyPart.GetControl().PrintingSystem.Document;

                    // This must come before the TOC's CreateDocument, because it replaces the
                    // labels that the TOC document is rendered from.
                    tocSection.BuildTableOfContent(bodyDocument);
                    m_tocPart.GetControl().CreateDocument();
                }
            }
        }

        /// <summary>
        /// HTML and PDF export the merged page list, so BuildReport has to have run first. CSV and
        /// text stream each part's content section straight into one file. Any other format throws.
        /// </summary>
        public void SaveReportAs(string fileName, ReportFileFormat fileFormat)
        {
            switch (fileFormat)
            {
                case ReportFileFormat.Csv:
                    SaveReportContentWithoutPages(fileName, SaveReportPartAsCsv);
                    break;
                case ReportFileFormat.Html:
                    MergeReportPages();
                    ExportToHtml(fileName);
                    break;
                case ReportFileFormat.Pdf:
                    MergeReportPages();
                    // Font substitution works on the merged pages, so it has to come after
                    // MergeReportPages. It changes nothing unless the UI language is Chinese.
                    ReplaceFontsForChinesePdfExport(this);
                    ExportToPdf(fileName);
                    break;
                case ReportFileFormat.Text:
                    SaveReportContentWithoutPages(fileName, SaveReportPartAsText);
                    break;
                default:
                    Guard.Throw(new ApplicationException("This report file format: " + fileFormat + " is not supported."));
                    break;
            }
        }

        /// <summary>
        /// Empties this report's merged page list and the page list of each part that is present,
        /// leaving no rendered pages in any of them.
        /// </summary>
        public void DestroyReport()
        {
            Pages.Clear();

            if (HasCover)
            {
                m_coverPart.GetControl().Pages.Clear();
            }

            if (HasTOC)
            {
                m_tocPart.GetControl().Pages.Clear();
            }

            if (HasBody)
            {
                m_bodyPart.GetControl().Pages.Clear();
            }
        }

        /// <summary>
        /// The order of the Add calls here (cover, TOC, body) is the order of
        /// OrderedListOfChildSections. Parts that are missing are skipped.
        /// </summary>
        private void UpdateOrderedSectionList()
        {
            OrderedListOfChildSections.Clear();

            if (m_coverPart != null)
            {
                OrderedListOfChildSections.Add(m_coverPart);
            }

            if (m_tocPart != null)
            {
                OrderedListOfChildSections.Add(m_tocPart);
            }

            if (m_bodyPart != null)
            {
                OrderedListOfChildSections.Add(m_bodyPart);
            }
        }

        #region Private Methods
        private bool HasCover
        {
            get
            {
                return (m_coverPart != null);
            }
        }

        /// <summary>
        /// A TOC counts only when a body exists as well, since its entries come from the body's
        /// bookmarks. A TOC part on its own is never built, merged or cross-referenced.
        /// </summary>
        private bool HasTOC
        {
            get
            {
                return ((m_tocPart != null) && (m_bodyPart != null));
            }
        }

        private bool HasBody
        {
            get
            {
                return (m_bodyPart != null);
            }
        }

        /// <summary>
        /// Creates the file, overwriting any existing one, and writes the cover content and then
        /// the body content through the callback. A newline separates the two only when a cover
        /// exists. The TOC part is never written on this path.
        /// </summary>
        private void SaveReportContentWithoutPages(string fileName, SaveReportPartContentToStream savePartCallback)
        {
            byte[] newLine = Encoding.Default.GetBytes(Environment.NewLine);

            using (FileStream fileStream = File.Create(fileName))
            {
                if (HasCover)
                {
                    savePartCallback(m_coverPart, fileStream);

                    fileStream.Write(newLine, 0, newLine.Length);
                }

                if (HasBody)
                {
                    savePartCallback(m_bodyPart, fileStream);
                }
            }
        }

        /// <summary>
        /// Renders this report's own document first, then appends the already rendered pages of
        /// cover, TOC and body in that order. Continuous page numbering is switched off so the
        /// merged parts are not renumbered as one sequence.
        /// </summary>
        private void MergeReportPages()
        {
            CreateDocument();
            PrintingSystem.ContinuousPageNumbering = false;

            if (HasCover)
            {
                Pages.AddRange(m_coverPart.GetControl().Pages);
            }

            if (HasTOC)
            {
                Pages.AddRange(m_tocPart.GetControl().Pages);
            }

            if (HasBody)
            {
                Pages.AddRange(m_bodyPart.GetControl().Pages);
            }

            if (HasTOC)
            {
                // This runs only after all pages are appended, so the TOC labels and the
                // bookmarked body labels are in one document and can be linked.
                CreateTableOfContentCrossReference(this);
            }
        }

        /// <summary>
        /// Exports the part's content section, not the part workspace itself, into the shared
        /// stream. It matches SaveReportPartContentToStream, as does SaveReportPartAsCsv.
        /// </summary>
        private void SaveReportPartAsText(IReportPartWorkspace workspace, Stream fileStream)
        {
            workspace.ContentSection.GetControl().ExportToText(fileStream);
        }

        private void SaveReportPartAsCsv(IReportPartWorkspace workspace, Stream fileStream)
        {
            workspace.ContentSection.GetControl().ExportToCsv(fileStream);
        }

        /// <summary>
        /// Walks the merged pages in order and pairs TOC entry labels with bookmarked labels
        /// first-in first-out. Each label whose value equals the TableOfContentEntry marker is
        /// queued, and each later label with a non-empty Bookmark takes the oldest queued entry and
        /// gets a same-window link to its own brick and page. For example, with TOC labels A and B
        /// queued, body labels bookmarked X and then Y link A to X and B to Y. The pairing
        /// therefore depends on the TOC pages coming first and on the TOC listing bookmarks in body
        /// order.
        /// </summary>
        private static void CreateTableOfContentCrossReference(XtraReport mainReport)
        {
            Queue<LabelBrick> bricksToUpdate = new Queue<LabelBrick>();

            foreach (Page page in mainReport.PrintingSystem.Document.Pages)
            {
                // Only the direct children of each page's first inner composite brick are scanned;
                // nested bricks are not visited.
                foreach (var brick in ((page as CompositeBrick).InnerBricks[0] as CompositeBrick).InnerBricks)
                {
                    LabelBrick labelBrick = brick as LabelBrick;

                    if (labelBrick != null)
                    {
                        if (labelBrick.Value.ToString() == TableOfContentReportSection.TableOfContentEntry)
                        {
                            //Keep all the TableOfContentEntry's LabelBrick
                            bricksToUpdate.Enqueue(labelBrick);
                        }
                        else
                        {
                            //Check if there's a Bookmark on this report's LabelBrick
                            XRLabel labelControl = labelBrick.BrickOwner as XRLabel;

                            if (!string.IsNullOrEmpty(labelControl.Bookmark))
                            {
                                // A queued TOC entry must exist for each bookmarked label met;
                                // Dequeue on an empty queue throws InvalidOperationException.
                                LabelBrick tocBrick = bricksToUpdate.Dequeue();
                                tocBrick.Target = "_self";
                                tocBrick.Url = labelControl.Name;
                                // The navigation pair makes the link jump to this label's brick on
                                // this page, while Url carries the label control's name.
                                tocBrick.NavigationPair = BrickPagePair.Create(labelBrick, page);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies only when the current UI culture's two-letter language is "zh", whatever the
        /// region. It walks the top-level bricks of every merged page.
        /// </summary>
        private static void ReplaceFontsForChinesePdfExport(XtraReport mainReport)
        {
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                foreach (var page in mainReport.PrintingSystem.Document.Pages)
                {
                    ChangeInnerBricksFontToChinese(((page as CompositeBrick).InnerBricks[0] as CompositeBrick).InnerBricks);
                }
            }
        }

        /// <summary>
        /// The walk reaches a fixed depth: each brick itself; the children of table, container and
        /// panel bricks; the cells of row bricks among those children; and one level below panel
        /// cells. Bricks nested deeper are left unchanged.
        /// </summary>
        private static void ChangeInnerBricksFontToChinese(BrickBase[] innerBricks)
        {
            foreach (var brick in innerBricks)
            {
                ChangeBrickFontToChinese(brick);

                BrickCollectionBase brickCollection = null;

                if (brick is DevExpress.XtraPrinting.Native.TableBrick)
                {
                    DevExpress.XtraPrinting.Native.TableBrick tableBrick = brick as DevExpress.XtraPrinting.Native.TableBrick;
                    brickCollection = tableBrick.Bricks;
                }
                else if (brick is BrickContainer)
                {
                    BrickContainer brickContainer = brick as BrickContainer;
                    brickCollection = brickContainer.Bricks;
                }
                else if (brick is PanelBrick)
                {
                    PanelBrick panelBrick = brick as PanelBrick;
                    brickCollection = panelBrick.Bricks;
                }

                if (brickCollection != null)
                {
                    foreach (var innerBrick in brickCollection)
                    {
                        if (innerBrick is DevExpress.XtraPrinting.Native.RowBrick)
                        {
                            var rowBrick = innerBrick as DevExpress.XtraPrinting.Native.RowBrick;

                            foreach (var rowInnerBrick in rowBrick.Bricks)
                            {
                                if (rowInnerBrick is PanelBrick)
                                {
                                    PanelBrick innerPanelBrick = rowInnerBrick as PanelBrick;

                                    foreach (object innerPanelBrickInnerBrick in innerPanelBrick.Bricks)
                                    {
                                        // A non-brick object becomes null through the as cast, and
                                        // ChangeBrickFontToChinese then does nothing because
                                        // neither of its type tests matches null.
                                        ChangeBrickFontToChinese(innerPanelBrickInnerBrick as BrickBase);
                                    }
                                }
                                else
                                {
                                    ChangeBrickFontToChinese(rowInnerBrick as BrickBase);
                                }
                            }
                        }
                        else
                        {
                            ChangeBrickFontToChinese(innerBrick as BrickBase);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only label and text bricks change. LabelBrick is tested first, so a brick matching both
        /// tests takes the label path; any other brick, or null, is left as is.
        /// </summary>
        private static void ChangeBrickFontToChinese(BrickBase brick)
        {
            if (brick is LabelBrick)
            {
                ChangeLabelBrickFontToChinese(brick as LabelBrick);
            }
            else if (brick is TextBrick)
            {
                ChangeTextBrickFontToChinese(brick as TextBrick);
            }
        }

        private static void ChangeLabelBrickFontToChinese(LabelBrick labelBrick)
        {
            // Labels in RalsanexT50 keep their font, while every other font is replaced with the
            // Chinese one at the same size and style.
            if (labelBrick.Font.Name != "RalsanexT50")
            {
                System.Drawing.Font font = new System.Drawing.Font(ChineseFontName, labelBrick.Font.Size, labelBrick.Font.Style);
                labelBrick.Font = font;
            }
        }

        /// <summary>
        /// Same rule as for label bricks: any face other than RalsanexT50 becomes ChineseFontName,
        /// keeping the same size and style.
        /// </summary>
        private static void ChangeTextBrickFontToChinese(TextBrick textBrick)
        {
            if (textBrick.Font.Name != "RalsanexT50")
            {
                System.Drawing.Font font = new System.Drawing.Font(ChineseFontName, textBrick.Font.Size, textBrick.Font.Style);
                textBrick.Font = font;
            }
        }

        #endregion

        #region Component Designer Code
        /// <summary>
        /// Shape of SaveReportPartAsText and SaveReportPartAsCsv, which are passed to
        /// SaveReportContentWithoutPages to choose the export format.
        /// </summary>
        private delegate void SaveReportPartContentToStream(IReportPartWorkspace workspace, Stream fileStream);

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the inherited detail band, collapsed and 23 units high, to this report's bands.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            m_detailBand.Expanded = false;
            m_detailBand.HeightF = 23F;
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { m_detailBand });
            this.Version = "10.2";

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
