/*
 * Base report section: a DevExpress XtraReport whose group header holds a title label and whose
 * detail band holds the section's controls. Callers drive it through CreateView, ShowView,
 * ApplyViewInfo and DestroyView, and each of these calls a protected virtual hook that subclasses
 * override. ApplyViewInfo stores the given view info, then rebuilds the title text, bookmark and
 * visibility and lays out the detail band from it. The numbering, indentation and
 * table-of-contents properties all read that stored view info, so they can only be used after a
 * first ApplyViewInfo.
 */
namespace Ralsanex.Protocol.Application.Report
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.ComponentModel;
    using DevExpress.XtraReports.UI;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using DevExpress.Utils;
    using DevExpress.XtraPrinting;

    [ToolboxItem(false)]
    public class ReportSection : XtraReport, IReportSection
    {
        #region Members

        /// <summary>
        /// When this section has its own table-of-contents entry, its title label is the bookmark
        /// anchor. Otherwise the parent's control is passed on, so children can attach to that
        /// anchor instead.
        /// </summary>
        protected XRControl TableOfContentControl
        {
            get
            {
                if (m_currentViewInfo.TableOfContentEntryEnabled)
                {
                    return m_xrlblSectionTitle;
                }

                return m_currentViewInfo.TableOfContentControlOfParent;
            }
        }

        /// <summary>
        /// Disabled inherits the parent's level unchanged, RestartFromLeft resets it to 0, and
        /// ExtendFromParent adds one. For a parent at level 2 this gives 2, 0 or 3 respectively.
        /// </summary>
        protected uint TitleIndentationLevel
        {
            get
            {
                switch (m_currentViewInfo.TitleIndentationMode)
                {
                    case TitleIndentationMode.Disabled:
                        return m_currentViewInfo.TitleIndentationLevelOfParent;

                    case TitleIndentationMode.RestartFromLeft:
                        return 0;

                    case TitleIndentationMode.ExtendFromParent:
                        return m_currentViewInfo.TitleIndentationLevelOfParent + 1;

                    default:
                        Guard.Throw(new ApplicationException("Unknown TitleNumberingMode !!!"));
                        return 0;
                }
            }
        }

        /// <summary>
        /// With a parent text of "2" and TitleNumber 3, Disabled gives "2", SectionOnly gives "3"
        /// and ExtendFromParent gives "2.3".
        /// </summary>
        protected string TitleNumberText
        {
            get
            {
                switch (m_currentViewInfo.TitleNumberingMode)
                {
                    case TitleNumberingMode.Disabled:
                        return m_currentViewInfo.TitleNumberTextOfParent;

                    case TitleNumberingMode.SectionOnly:
                        return m_currentViewInfo.TitleNumber.ToString();

                    case TitleNumberingMode.ExtendFromParent:
                        return m_currentViewInfo.TitleNumberTextOfParent + "." + m_currentViewInfo.TitleNumber;

                    default:
                        Guard.Throw(new ApplicationException("Unknown TitleNumberingMode !!!"));
                        return string.Empty;
                }
            }
        }

        #endregion
        /// <summary>
        /// Static counter shared by every ReportSection instance. Each constructor takes the next
        /// value, so title labels are named Section1, Section2 and so on.
        /// </summary>
        private static uint m_uniqueSectionID = 1;

        #region Constructors

        public ReportSection()
        {
            InitializeComponent();
            m_xrlblSectionTitle.Name = "Section" + m_uniqueSectionID++.ToString();
        }
        #endregion

        #region Menbers functions

        public void CreateView(ViewID ID, object tag)
        {
            OnCreateView(ID, tag);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnCreateView(ViewID ID, object tag)
        {
        }

        /// <summary>
        /// OnShowView runs before the view info is applied, so the show hook sees the previous view
        /// info, or none on the first show.
        /// </summary>
        public void ShowView(IReportSectionViewInfo displayInfo)
        {
            OnShowView();
            ApplyViewInfo(displayInfo);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnShowView()
        {
        }


        public void ApplyViewInfo(IReportSectionViewInfo newDisplayInfo)
        {
            // The old value is kept only to hand to OnApplyViewInfo. The new one is stored first
            // because the title and layout steps below read m_currentViewInfo.
            IReportSectionViewInfo old = m_currentViewInfo;
            m_currentViewInfo = newDisplayInfo;

            UpdateSectionTitle();
            FormatingSection();

            OnApplyViewInfo(old, newDisplayInfo);
        }

        [CoverageExcludeAttribute]
        protected virtual void OnApplyViewInfo(IReportSectionViewInfo oldDisplayInfo, IReportSectionViewInfo newDisplayInfo)
        {
        }

        private void FormatingSection()
        {
            // Detail layout is skipped for sections titled Body Header or Body Footer, but the
            // title styling below still applies to them.
            if (!(m_currentViewInfo.TitleText.Trim().Equals("Body Header") ||
                m_currentViewInfo.TitleText.Equals("Body Footer")))
            {
                float top = 0f;
                
                foreach (XRControl control in m_detailBand.Controls)
                {
                    // Controls are stacked top to bottom with 10 units between them. Heights of 23
                    // and 40 give tops of 0 and 33 and a band height of 83.
                    control.TopF = top;
                    control.Left = GetDetailBandControlsLeftIndentation();
                    control.Font = new Font("Arial", 9.0F, System.Drawing.FontStyle.Regular);
                    // Keeps each control's right edge within 630: a control at Left 72 with width
                    // 600 is cut to width 558.
                    if (control.Width + control.Left > 630)
                    {
                        control.Width = 630 - control.Left;
                    }

                    top += control.HeightF + 10;
                }
                m_detailBand.HeightF = top;
            }
            // With Disabled, the title font and colour stay as they were set before.
            if (m_currentViewInfo.TitleIndentationMode == TitleIndentationMode.RestartFromLeft)
            {
                m_xrlblSectionTitle.Font = new Font("Arial", 9.0F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
                m_xrlblSectionTitle.ForeColor = Color.Black;
            }
            else if (m_currentViewInfo.TitleIndentationMode == TitleIndentationMode.ExtendFromParent)
            {
                m_xrlblSectionTitle.Font = new Font("Arial", 9.0F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                m_xrlblSectionTitle.ForeColor = Color.Black;
            }
        }

        private void UpdateSectionTitle()
        {
            // For a number text of "2.3" and the title "Intro", this gives "2.3 Intro", or just
            // "Intro" when numbering is disabled.
            string titleToDisplay = GetTitleNumberToDisplay() + m_currentViewInfo.TitleText;

            if (m_currentViewInfo.TableOfContentEntryEnabled == true)
            {
                // The bookmark and its parent make the title an entry in the document's table of
                // contents; clearing both removes the entry.
                m_xrlblSectionTitle.Bookmark = titleToDisplay;
                m_xrlblSectionTitle.BookmarkParent = m_currentViewInfo.TableOfContentControlOfParent;
            }
            else
            {
                m_xrlblSectionTitle.Bookmark = string.Empty;
                m_xrlblSectionTitle.BookmarkParent = null;
            }

            // The indent spaces are only added when indentation is enabled; with Disabled the
            // label shows the title alone.
            if (m_currentViewInfo.TitleIndentationMode != TitleIndentationMode.Disabled)
            {
                string indentationString = GetTitleIndentationToDisplay();
                titleToDisplay = string.Format("{0}{1}", indentationString, titleToDisplay);
            }

            m_xrlblSectionTitle.Text = titleToDisplay;

            // Visibility follows TitleEnabled alone and leaves the bookmark set above unchanged.
            m_xrlblSectionTitle.Visible = m_currentViewInfo.TitleEnabled;
        }

        private string GetTitleIndentationToDisplay()
        {
            if (m_currentViewInfo.TitleIndentationMode == TitleIndentationMode.Disabled)
            {
                return string.Empty;
            }

            // Six spaces per level, so level 2 gives 12 leading spaces.
            return new string(' ', (int)this.TitleIndentationLevel * 6);
        }

        private int GetDetailBandControlsLeftIndentation()
        {
            switch (m_currentViewInfo.TitleIndentationMode)
            {
                case TitleIndentationMode.RestartFromLeft:
                    return 0;

                case TitleIndentationMode.ExtendFromParent:
                    {
                        // Level 0 still gets 36, so an extended section is never flush left.
                        // Otherwise each level adds 36, giving 72 at level 2.
                        if (this.TitleIndentationLevel == 0)
                        {
                            return 36;
                        }
                        return (int)this.TitleIndentationLevel * 6 * 6;
                    }
                case TitleIndentationMode.Disabled:
                default:
                    return 0;
            }
        }

        private string GetTitleNumberToDisplay()
        {
            if (m_currentViewInfo.TitleNumberingMode == TitleNumberingMode.Disabled)
            {
                return string.Empty;
            }

            // The trailing space separates the number from the title text.
            return this.TitleNumberText + " ";
        }


        public void DestroyView()
        {
            OnDestroyView();
        }

        [CoverageExcludeAttribute]
        protected virtual void OnDestroyView()
        {
        }

        /// <summary>
        /// The section is itself the XtraReport, so this returns the same instance.
        /// </summary>
        public XtraReport GetControl()
        {
            return this;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only when it has been
            // set.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_detailBand = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.m_groupHeaderBand = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.m_xrlblSectionTitle = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // m_detailBand
            // 
            this.m_detailBand.Name = "m_detailBand";
            this.m_detailBand.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.m_detailBand.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // m_groupHeaderBand
            // 
            this.m_groupHeaderBand.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.m_xrlblSectionTitle});
            this.m_groupHeaderBand.HeightF = 23F;
            this.m_groupHeaderBand.Name = "m_groupHeaderBand";
            // 
            // m_xrlblSectionTitle
            // 
            this.m_xrlblSectionTitle.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.m_xrlblSectionTitle.Name = "m_xrlblSectionTitle";
            this.m_xrlblSectionTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.m_xrlblSectionTitle.SizeF = new System.Drawing.SizeF(650F, 23F);
            this.m_xrlblSectionTitle.Text = "m_xrlblSectionTitle";
            this.m_xrlblSectionTitle.Visible = false;
            // 
            // ReportSection
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.m_detailBand,
            this.TopMargin,
            this.BottomMargin,
            this.m_groupHeaderBand});
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        protected DevExpress.XtraReports.UI.DetailBand m_detailBand;
        protected DevExpress.XtraReports.UI.XRLabel m_xrlblSectionTitle;
        /// <summary>
        /// Null until the first ApplyViewInfo, then replaced whole on each call.
        /// </summary>
        private IReportSectionViewInfo m_currentViewInfo;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.GroupHeaderBand m_groupHeaderBand;
    }

}
