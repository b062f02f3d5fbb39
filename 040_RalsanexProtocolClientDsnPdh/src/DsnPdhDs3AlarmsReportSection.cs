/*
 * Report section that lays out a DS3 alarm table, replaces the designer's label texts with
 * localized ones, and exposes the table and its rows as view items for a presenter. The
 * constructor builds the controls and then loads the strings. The base class's wrap hook turns the
 * table and each alarm row into view items, and the unwrap hook clears them again.
 */
using System;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Report;

namespace Ralsanex.Protocol.Client.DsnPdh {
  //--------------------------------------------------------------------------
  //
  //                      DsnPdhDs3AlarmsReportSection  
  //
  //--------------------------------------------------------------------------
  public partial class DsnPdhDs3AlarmsReportSection : ApplicationReportSection, IDsnPdhDs3AlarmsReportView {
    #region Constructors
    public DsnPdhDs3AlarmsReportSection() {
      // InitializeComponent must run first because LoadStrings writes to the cells it creates.
      InitializeComponent();
      LoadStrings();
    }
    #endregion // Constructors

    #region Methods
    protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory) {
      // Each whole row, label cell and value cell together, becomes one alarm view item, while the
      // table itself becomes the alarm list item.
      DS3Alarms = factory.CreateXRTableAlarmListViewViewItem(m_ds3Alarms);
      AisAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_aisAlarmRow);
      RdiAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_rdiAlarmRow);
      IdleAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_idleAlarmRow);
      OofAlarm = factory.CreateXRTableRowAlarmErrorAppendageViewItem(m_oofAlarmRow);
    }

    protected sealed override void OnUnwrapControlsFromViewItems() {
      DS3Alarms = null;
      AisAlarm = null;
      RdiAlarm = null;
      IdleAlarm = null;
      OofAlarm = null;
    }

    //------------------------------------------------------------------------
    // This method loads the strings for this ReportSection
    private void LoadStrings() {
      // Every label uses the same one-argument format from ApplicationReportSection, with the
      // localized resource text as its argument, and this overwrites the literal text set in the
      // designer.
      m_secondsLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.Seconds);
      m_aisAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.AlarmAis);
      m_rdiAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.Ds3AlarmRdi);
      m_idleAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.Ds3AlarmIdle);
      m_oofAlarmLabel.Text = String.Format(ApplicationReportSection.OneObjectLabelStringFormat, Properties.LanguageResources.AlarmOof);
    }
    #region IDsnPdhDs3AlarmsReportView Members
    /// <summary>
    /// These properties are null until OnWrapControlsInViewItems runs and null again after
    /// OnUnwrapControlsFromViewItems, so a presenter must read them in between.
    /// </summary>
    public IAlarmErrorAppendageViewItem AisAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem RdiAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem IdleAlarm { get; private set; }
    public IAlarmErrorAppendageViewItem OofAlarm { get; private set; }
    public IAlarmListViewViewItem DS3Alarms { get; private set; }
    #endregion // IDsnPdhDs3AlarmsReportView Members
    #endregion // Methods
  }
}
