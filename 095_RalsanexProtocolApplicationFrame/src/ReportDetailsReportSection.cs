/*
 * Report section that serves as the report-details view: a three-row table of caption and value
 * cells for header, title and date. The constructor builds the layout, then replaces the designer
 * placeholder captions with localized ones ending in a colon. Wrapping exposes the value cells as
 * view items for the presenter, and unwrapping releases them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Protocol.Application.Report;
using DevExpress.XtraReports.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Framework.Properties;

namespace Ralsanex.Protocol.Application.Framework
{
  [SuppressMessage("Microsoft.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Name convention.")]
  public partial class ReportDetailsReportSection : ApplicationReportSection, IReportDetailsReportView
  {
    #region Public Properties

    /// <summary>
    /// Null until OnWrapControlsInViewItems runs, and null again after unwrapping.
    /// </summary>
    public ITextViewItem Header { get; private set; }
    public ITextViewItem Title { get; private set; }
    public IDateTimeViewItem Date { get; private set; }   
    
    #endregion

    #region Constructor Methods

    public ReportDetailsReportSection()
    {
      InitializeComponent();
      // Must follow InitializeComponent, because the caption cells it writes to only exist after
      // that call.
      LoadStrings();
    }

    #endregion

    #region ApplicationReportSection Overrides

    protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
    {
      Header = factory.CreateXRLabelTextViewItem(m_headerCellValue);
      Title = factory.CreateXRLabelTextViewItem(m_titleCellValue);
      // The date cell is wrapped as a date-time item, unlike the text items, so the presenter can
      // feed it a date-time value.
      Date = factory.CreateXRLabelDateTimeViewItem(m_dateCellValue);
    }
    protected sealed override void OnUnwrapControlsFromViewItems()
    {
      Header = null;
      Title = null;
      Date = null;
    }

    #endregion
    #region Private Methods

    private void LoadStrings()
    {
      // Only the caption cells are localized here; the value cells keep their placeholder text
      // until the presenter supplies data.
      m_headerCell.Text = String.Format("{0}:", LanguageResources.ReportHeader);
      m_titleCell.Text = String.Format("{0}:", LanguageResources.ReportTitle);
      m_dateCell.Text = String.Format("{0}:", LanguageResources.ReportDate);
    }

    #endregion  
  }
}
