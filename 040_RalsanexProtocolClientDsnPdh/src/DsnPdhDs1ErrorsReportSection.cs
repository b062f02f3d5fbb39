/*
 * Lays out the DS1 errors report section as a table whose header row names the Seconds, Count and
 * Rate columns. Its framing-bit and CRC-6 rows each hold a label and three value cells. The table
 * and both rows are exposed as view items through IDsnPdhDs1ErrorsReportView. The constructor
 * builds the controls before localizing their text, and the wrap and unwrap hooks create and clear
 * the view items.
 */
using System;
using DevExpress.XtraPrinting;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public partial class DsnPdhDs1ErrorsReportSection : ApplicationReportSection, IDsnPdhDs1ErrorsReportView
  {
    #region Construction and Destruction

    public DsnPdhDs1ErrorsReportSection ()
    {
      // Creates the cells that LoadStrings writes to, so it has to come first.
      InitializeComponent ();

      LoadStrings ();
    }

    #endregion

    #region Virtual Implementation

    protected sealed override void OnWrapControlsInViewItems (IApplicationReportViewItemFactory factory)
    {
      DS1Errors = factory.CreateXRTableAlarmListViewViewItem (m_ds1Errors);

      // Each row is wrapped whole into one appendage item: its label plus its seconds, count and
      // rate cells.
      FramingBitError = factory.CreateXRTableRowAlarmErrorAppendageViewItem (m_framingBitErrorRow);
      Crc6Error = factory.CreateXRTableRowAlarmErrorAppendageViewItem (m_crc6ErrorRow);
    }

    protected sealed override void OnUnwrapControlsFromViewItems ()
    {
      DS1Errors = null;

      FramingBitError = null;
      Crc6Error = null;
    }
  
    #endregion
    
    #region Helpers

    /// <summary>
    /// Replaces the designer texts with resource strings. The two row labels go through
    /// OneObjectLabelStringFormat, while the column headers are used as they stand.
    /// </summary>
    void LoadStrings ()
    {
      m_secondsLabel.Text = LanguageResources.Seconds;
      m_countLabel.Text = LanguageResources.Count;
      m_rateLabel.Text = LanguageResources.Rate;

      m_framingBitErrorLabel.Text = String.Format (OneObjectLabelStringFormat, LanguageResources.Ds1ErrorFBit);
      m_crc6ErrorLabel.Text = String.Format (OneObjectLabelStringFormat, LanguageResources.Ds1ErrorCrc6);
    }

    #endregion

    #region IDsnPdhDs1ErrorsReportView

    public IAlarmErrorAppendageViewItem FramingBitError
    {
      get;
      private set;
    }
    
    public IAlarmErrorAppendageViewItem Crc6Error
    {
      get;
      private set;
    }

    public IAlarmListViewViewItem DS1Errors
    {
      get;
      private set;
    }

    #endregion
  }
}
