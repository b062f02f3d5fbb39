/*
 * Lays out the DS1 alarms report section as a table with a header row and AIS, RAI and OOF rows.
 * It exposes the table and each alarm row as view items through IDsnPdhDs1AlarmsReportView.
 * Construction builds the controls and then swaps in localized label text. The wrap hook creates
 * the view items from the factory and the unwrap hook clears them, so the properties stay null
 * before wrapping and after unwrapping.
 */
using System;
using DevExpress.XtraPrinting;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  public partial class DsnPdhDs1AlarmsReportSection : ApplicationReportSection, IDsnPdhDs1AlarmsReportView
  {
    #region Construction and Destruction

    public DsnPdhDs1AlarmsReportSection ()
    {
      // Must run first: it creates the cells that LoadStrings writes to, and those fields are null
      // until then.
      InitializeComponent ();

      LoadStrings ();
    }

    #endregion

    #region Virtual Implementation

    protected sealed override void OnWrapControlsInViewItems (IApplicationReportViewItemFactory factory)
    {
      // The whole table becomes one alarm list view item, while each alarm row, with its label and
      // value cell, becomes its own appendage item.
      DS1Alarms = factory.CreateXRTableAlarmListViewViewItem (m_ds1Alarms);

      AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem (m_aisAlarmRow);
      RaiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem (m_raiAlarmRow);
      OofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem (m_oofAlarmRow);
    }

    protected sealed override void OnUnwrapControlsFromViewItems ()
    {
      DS1Alarms = null;

      AisAlarm = null;
      RaiAlarm = null;
      OofAlarm = null;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Overwrites the fixed designer texts such as "AIS:" with resource strings, and passes each
    /// alarm name through OneObjectLabelStringFormat so the three labels share one format.
    /// </summary>
    void LoadStrings ()
    {
      m_secondsLabel.Text = LanguageResources.Seconds;

      m_aisAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.AlarmAis);
      m_raiAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.AlarmRai);
      m_oofAlarmLabel.Text = String.Format(OneObjectLabelStringFormat, LanguageResources.AlarmOof);
    }

    #endregion

    #region IDsnPdhDs1AlarmsReportView

    public IAlarmErrorAppendageViewItem AisAlarm
    {
      get;
      private set;
    }

    public IAlarmErrorAppendageViewItem RaiAlarm
    {
      get;
      private set;
    }

    public IAlarmErrorAppendageViewItem OofAlarm
    {
      get;
      private set;
    }

    public IAlarmListViewViewItem DS1Alarms
    {
      get;
      private set;
    }

    #endregion
  }
}
