using System;
using DevExpress.XtraReports.UI;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
  /// <summary>
  /// The instrument test results section particular to module pattern generator.  Added to 
  /// the more generic test results report.
  /// </summary>
  public partial class SDTResultsReportSection : ApplicationReportSection, ISDTResultsReportView
  {
    #region Private Members

    /// <summary>
    /// Starts false, so the constructor's layout call shows the disabled notice by default.
    /// </summary>
    bool m_isSdtMonitored;
    #endregion

    #region Constructor

    public SDTResultsReportSection()
    {
      InitializeComponent();
      // Labels are loaded after InitializeComponent, which creates the cells and assigns the
      // English defaults.
      LoadStrings();
      // m_isSdtMonitored starts false, so a new section shows only the disabled notice until
      // IsSDTMonitored is set to true.
      AdjustReportToCurrentTestMode();
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Each view-item property wraps the designer cell of the same meaning. The pass/fail verdict
    /// gets an alarm item while every other cell gets a plain text item.
    /// </summary>
    protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
    {
      // create test result labels
      SDTPassFailVerdict = factory.CreateXRLabelAlarmViewItem(m_sdtVerdict);
      DisruptionTimeLongestLabel = factory.CreateXRLabelTextViewItem(m_longestSdtLabel);
      DisruptionTimeLongestValue = factory.CreateXRLabelTextViewItem(m_longestSDT);
      DisruptionTimeShortestLabel = factory.CreateXRLabelTextViewItem(m_shortestSdtLabel);
      DisruptionTimeShortestValue = factory.CreateXRLabelTextViewItem(m_shortestSDT);
      DisruptionTimeLastLabel = factory.CreateXRLabelTextViewItem(m_lastSdtLabel);
      DisruptionTimeLastValue = factory.CreateXRLabelTextViewItem(m_lastSDT);
      DisruptionTimeAverageLabel = factory.CreateXRLabelTextViewItem(m_averageSdtLabel);
      DisruptionTimeAverageValue = factory.CreateXRLabelTextViewItem(m_averageSDT);
      DisruptionTimeTotalLabel = factory.CreateXRLabelTextViewItem(m_totalSdtLabel);
      DisruptionTimeTotalValue = factory.CreateXRLabelTextViewItem(m_totalSDT);
      DisruptionCountLabel = factory.CreateXRLabelTextViewItem(m_sdCountLabel);
      DisruptionCount = factory.CreateXRLabelTextViewItem(m_serviceDisruptionCount);
    }

    /// <summary>
    /// Clears every view item created in OnWrapControlsInViewItems, so none of the properties refer
    /// to report cells once this runs.
    /// </summary>
    protected sealed override void OnUnwrapControlsFromViewItems()
    {
      SDTPassFailVerdict = null;
      DisruptionTimeLongestLabel = null;
      DisruptionTimeLongestValue = null;
      DisruptionTimeShortestLabel = null;
      DisruptionTimeShortestValue = null;
      DisruptionTimeLastLabel = null;
      DisruptionTimeLastValue = null;
      DisruptionTimeAverageLabel = null;
      DisruptionTimeAverageValue = null;
      DisruptionTimeTotalLabel = null;
      DisruptionTimeTotalValue = null;
      DisruptionCountLabel = null;
      DisruptionCount = null;
      
    }
    #endregion

    #region Private Methods

    private void LoadStrings()
    {
      // The verdict label joins two resources with a space and adds a colon itself, rather than
      // using OneObjectLabelStringFormat like the other labels.
      m_sdtverdictLabel.Text = string.Format("{0} {1}:", LanguageResources.ServiceDisruptionTime, LanguageResources.PassFailVerdict);
      // The resource texts replace the designer defaults, so labels follow the current language
      // and not the English set in InitializeComponent.
      m_longestSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.LongestSdtMs);
      m_shortestSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.ShortestSdtMs);
      m_lastSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.LastSdtMs);
      m_averageSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.AverageSdtMs);
      m_totalSdtLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.TotalSdts);
      m_sdCountLabel.Text = string.Format(ApplicationReportSection.OneObjectLabelStringFormat, LanguageResources.ServiceDisruptionCount);
      // The notice cell is the only cell in its row and has no view item, so its text is fixed
      // here.
      m_sdtDisabledCell.Text = LanguageResources.SDTDisabled;
    }

    /// <summary>
    /// Shows either the notice row or all result rows, never both, based on m_isSdtMonitored.
    /// </summary>
    private void AdjustReportToCurrentTestMode()
    {
      if (m_isSdtMonitored)
      {
        // Hidden first, then the loop skips it by name, so only the other rows change.
        m_sdtDisabledRow.Visible = false;

        foreach (XRTableRow row in m_sdtResultsTable.Rows)
        {
          // Matches the designer Name string, not the field, so the notice row keeps the opposite
          // visibility to every other row. Renaming the row in the designer breaks this test
          // unless the string changes too.
          if (!row.Name.Equals("m_sdtDisabledRow"))
          {
            row.Visible = true;
          }
        }
      }
      else
      {
        // With monitoring off, the printed table is reduced to the single notice row.
        m_sdtDisabledRow.Visible = true;

        foreach (XRTableRow row in m_sdtResultsTable.Rows)
        {
          if (!row.Name.Equals("m_sdtDisabledRow"))
          {
            row.Visible = false;
          }
        }
      }
    }
    #endregion

    #region ISDTResultsReportView Members

    /// <summary>
    /// The pattern SDT Pass/Fail test result.
    /// </summary>
    public IAlarmViewItem SDTPassFailVerdict { get; private set; }

    /// <summary>
    /// The display name for the longest service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeLongestLabel { get; private set; }

    /// <summary>
    /// The value of the longest service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeLongestValue { get; private set; }

    /// <summary>
    /// The display name for the shortest service disruption time. 
    /// </summary>
    public ITextViewItem DisruptionTimeShortestLabel { get; private set; }

    /// <summary>
    /// The value for the shortest service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeShortestValue { get; private set; }

    /// <summary>
    /// The display name for the last service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeLastLabel { get; private set; }

    /// <summary>
    /// The value for the last service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeLastValue { get; private set; }

    /// <summary>
    /// The display name for the average service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeAverageLabel { get; private set; }

    /// <summary>
    /// The value for the average service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeAverageValue { get; private set; }

    /// <summary>
    /// The display name for the total service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeTotalLabel { get; private set; }

    /// <summary>
    /// The value for the total service disruption time.
    /// </summary>
    public ITextViewItem DisruptionTimeTotalValue { get; private set; }

    /// <summary>
    /// The display name for the service disruption count. 
    /// </summary>
    public ITextViewItem DisruptionCountLabel { get; private set; }

    /// <summary>
    /// The value for the service disruption count.
    /// </summary>
    public ITextViewItem DisruptionCount { get; private set; }

    /// <summary>
    /// Flag determines if the unit is monitoring SDT faults or not.  If false, then 
    /// the report will print a notice that SDT monitoring is disabled instead. 
    /// </summary>
    public bool IsSDTMonitored
    {
      get
      {
        return m_isSdtMonitored;
      }
      set
      {
        // Assigning the same value again does not rebuild row visibility.
        if (m_isSdtMonitored != value)
        {
          m_isSdtMonitored = value;
          AdjustReportToCurrentTestMode();
        }
      }
    }
    #endregion
  }
}
