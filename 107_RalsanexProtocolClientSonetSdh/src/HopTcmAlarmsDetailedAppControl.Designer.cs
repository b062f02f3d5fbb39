using Ralsanex.Protocol.Application.UI;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  /// <summary>
  /// This partial class is the designer part of the "HopTcmAlarmsDetailedAppControl" UserControl, "control" modules and forms
  /// </summary>
  partial class HopTcmAlarmsDetailedAppControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.m_lblAlarms = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lblAlarmsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.m_lstAlarmTcmHo = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_hoTcmUneqAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_hoTcmLtcAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_hoTcmIAisAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_hoTcmOdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_hoTcmTimAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.m_hoTcmRdiAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            this.SuspendLayout();
            // 
            // m_lblAlarms
            // 
            this.m_lblAlarms.AutoSize = true;
            this.m_lblAlarms.AvsRegistrationName = "m_lblAlarms";
            this.m_lblAlarms.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 0 ) ), ( ( System.Byte )( 180 ) ), ( ( System.Byte )( 206 ) ), ( ( System.Byte )( 231 ) ) );
            this.m_lblAlarms.Font = new System.Drawing.Font( "Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( System.Byte )( 0 ) ) );
            this.m_lblAlarms.ForeColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 0 ) ), ( ( System.Byte )( 0 ) ), ( ( System.Byte )( 0 ) ) );
            this.m_lblAlarms.Location = new System.Drawing.Point( 1, 2 );
            this.m_lblAlarms.Name = "m_lblAlarms";
            this.m_lblAlarms.Size = new System.Drawing.Size( 48, 14 );
            this.m_lblAlarms.TabIndex = 2;
            this.m_lblAlarms.Text = "Alarms";
            // 
            // m_lblAlarmsSeconds
            // 
            this.m_lblAlarmsSeconds.AutoSize = true;
            this.m_lblAlarmsSeconds.AvsRegistrationName = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 242 ) ), ( ( System.Byte )( 242 ) ), ( ( System.Byte )( 242 ) ) );
            this.m_lblAlarmsSeconds.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_lblAlarmsSeconds.ForeColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 0 ) ), ( ( System.Byte )( 0 ) ), ( ( System.Byte )( 0 ) ) );
            this.m_lblAlarmsSeconds.Location = new System.Drawing.Point( 84, 2 );
            this.m_lblAlarmsSeconds.Name = "m_lblAlarmsSeconds";
            this.m_lblAlarmsSeconds.Size = new System.Drawing.Size( 53, 14 );
            this.m_lblAlarmsSeconds.TabIndex = 1;
            this.m_lblAlarmsSeconds.Text = "Seconds";
            // 
            // m_lstAlarmTcmHo
            // 
            this.m_lstAlarmTcmHo.AlarmOffColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 166 ) ) ) ), ( ( int )( ( ( byte )( 224 ) ) ) ), ( ( int )( ( ( byte )( 166 ) ) ) ) );
            this.m_lstAlarmTcmHo.AlarmOffForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ) );
            this.m_lstAlarmTcmHo.AlarmOnColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 214 ) ) ) ), ( ( int )( ( ( byte )( 19 ) ) ) ), ( ( int )( ( ( byte )( 7 ) ) ) ) );
            this.m_lstAlarmTcmHo.AlarmOnForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ) );
            this.m_lstAlarmTcmHo.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmTcmHo.BorderColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 139 ) ) ) ), ( ( int )( ( ( byte )( 179 ) ) ) ), ( ( int )( ( ( byte )( 218 ) ) ) ) );
            XAlarmListViewColumn columnHeader1 = new XAlarmListViewColumn();
            XAlarmListViewColumn columnHeader2 = new XAlarmListViewColumn();
            columnHeader1.Width = 75;
            columnHeader2.Width = 70;
            this.m_lstAlarmTcmHo.Columns.AddRange( new XAlarmListViewColumn[] {
            columnHeader1,
            columnHeader2} );
            this.m_lstAlarmTcmHo.DisabledTextColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 178 ) ) ) ), ( ( int )( ( ( byte )( 178 ) ) ) ), ( ( int )( ( ( byte )( 178 ) ) ) ) );
            this.m_lstAlarmTcmHo.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_lstAlarmTcmHo.GridLinesColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ) );
            this.m_lstAlarmTcmHo.HistoryHorizontalGridLineVisible = true;
            this.m_lstAlarmTcmHo.HistoryIndicatorPresent = true;
            this.m_lstAlarmTcmHo.HistoryIndicatorWidth = 14;
            this.m_lstAlarmTcmHo.HistoryMode = HistoryMode.DualMode;
            this.m_lstAlarmTcmHo.HistoryOnColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 255 ) ) ) ), ( ( int )( ( ( byte )( 216 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ) );
            this.m_lstAlarmTcmHo.ItemHeight = 20;
            this.m_lstAlarmTcmHo.Items.AddRange( new XAlarmListViewItem[] {
            this.m_hoTcmUneqAlarmItem,
            this.m_hoTcmLtcAlarmItem,
            this.m_hoTcmIAisAlarmItem,
            this.m_hoTcmOdiAlarmItem,
            this.m_hoTcmTimAlarmItem,
            this.m_hoTcmRdiAlarmItem} );
            this.m_lstAlarmTcmHo.Location = new System.Drawing.Point( 0, 20 );
            this.m_lstAlarmTcmHo.Name = "m_lstAlarmTcmHo";
            this.m_lstAlarmTcmHo.NoAlarmResultColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 182 ) ) ) ), ( ( int )( ( ( byte )( 193 ) ) ) ), ( ( int )( ( ( byte )( 214 ) ) ) ) );
            this.m_lstAlarmTcmHo.NoAlarmResultForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 0 ) ) ) ) );
            this.m_lstAlarmTcmHo.Size = new System.Drawing.Size( 160, 121 );
            this.m_lstAlarmTcmHo.TabIndex = 14;
            this.m_lstAlarmTcmHo.TabStop = false;
            this.m_lstAlarmTcmHo.Text = "xAlarmListView1";
            // 
            // m_hoTcmUneqAlarmItem
            // 
            this.m_hoTcmUneqAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_hoTcmUneqAlarmItem.Enabled = true;
            this.m_hoTcmUneqAlarmItem.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_hoTcmUneqAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoTcmUneqAlarmItem.HistoryOn = false;
            this.m_hoTcmUneqAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmUneqAlarmItem.Image = null;
            this.m_hoTcmUneqAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoTcmUneqAlarmItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.m_hoTcmUneqAlarmItem.InheritFont = true;
            this.m_hoTcmUneqAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmUneqAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmUneqAlarmItem.SubItems.AddRange( new XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem1} );
            this.m_hoTcmUneqAlarmItem.Text = "TC-UNEQ-P";
            // 
            // xAlarmListViewSubItem1
            // 
            this.xAlarmListViewSubItem1.Enabled = false;
            this.xAlarmListViewSubItem1.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.xAlarmListViewSubItem1.Image = null;
            this.xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.xAlarmListViewSubItem1.InheritFont = true;
            this.xAlarmListViewSubItem1.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem1.Text = "0";
            // 
            // m_hoTcmLtcAlarmItem
            // 
            this.m_hoTcmLtcAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_hoTcmLtcAlarmItem.Enabled = true;
            this.m_hoTcmLtcAlarmItem.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_hoTcmLtcAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoTcmLtcAlarmItem.HistoryOn = false;
            this.m_hoTcmLtcAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmLtcAlarmItem.Image = null;
            this.m_hoTcmLtcAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoTcmLtcAlarmItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.m_hoTcmLtcAlarmItem.InheritFont = true;
            this.m_hoTcmLtcAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmLtcAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmLtcAlarmItem.SubItems.AddRange( new XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem2} );
            this.m_hoTcmLtcAlarmItem.Text = "TC-LTC-P";
            // 
            // xAlarmListViewSubItem2
            // 
            this.xAlarmListViewSubItem2.Enabled = false;
            this.xAlarmListViewSubItem2.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.xAlarmListViewSubItem2.Image = null;
            this.xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.xAlarmListViewSubItem2.InheritFont = true;
            this.xAlarmListViewSubItem2.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem2.Text = "0";
            // 
            // m_hoTcmIAisAlarmItem
            // 
            this.m_hoTcmIAisAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_hoTcmIAisAlarmItem.Enabled = true;
            this.m_hoTcmIAisAlarmItem.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_hoTcmIAisAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoTcmIAisAlarmItem.HistoryOn = false;
            this.m_hoTcmIAisAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmIAisAlarmItem.Image = null;
            this.m_hoTcmIAisAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoTcmIAisAlarmItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.m_hoTcmIAisAlarmItem.InheritFont = true;
            this.m_hoTcmIAisAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmIAisAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmIAisAlarmItem.SubItems.AddRange( new XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem3} );
            this.m_hoTcmIAisAlarmItem.Text = "TC-LAIS-P";
            // 
            // xAlarmListViewSubItem3
            // 
            this.xAlarmListViewSubItem3.Enabled = false;
            this.xAlarmListViewSubItem3.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.xAlarmListViewSubItem3.Image = null;
            this.xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.xAlarmListViewSubItem3.InheritFont = true;
            this.xAlarmListViewSubItem3.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem3.Text = "0";
            // 
            // m_hoTcmOdiAlarmItem
            // 
            this.m_hoTcmOdiAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_hoTcmOdiAlarmItem.Enabled = true;
            this.m_hoTcmOdiAlarmItem.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_hoTcmOdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoTcmOdiAlarmItem.HistoryOn = false;
            this.m_hoTcmOdiAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmOdiAlarmItem.Image = null;
            this.m_hoTcmOdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoTcmOdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.m_hoTcmOdiAlarmItem.InheritFont = true;
            this.m_hoTcmOdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmOdiAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmOdiAlarmItem.SubItems.AddRange( new XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem4} );
            this.m_hoTcmOdiAlarmItem.Text = "ODI-P";
            // 
            // xAlarmListViewSubItem4
            // 
            this.xAlarmListViewSubItem4.Enabled = false;
            this.xAlarmListViewSubItem4.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.xAlarmListViewSubItem4.Image = null;
            this.xAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.xAlarmListViewSubItem4.InheritFont = true;
            this.xAlarmListViewSubItem4.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem4.Text = "0";
            // 
            // m_hoTcmTimAlarmItem
            // 
            this.m_hoTcmTimAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_hoTcmTimAlarmItem.Enabled = true;
            this.m_hoTcmTimAlarmItem.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_hoTcmTimAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoTcmTimAlarmItem.HistoryOn = false;
            this.m_hoTcmTimAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmTimAlarmItem.Image = null;
            this.m_hoTcmTimAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoTcmTimAlarmItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.m_hoTcmTimAlarmItem.InheritFont = true;
            this.m_hoTcmTimAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmTimAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmTimAlarmItem.SubItems.AddRange( new XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem5} );
            this.m_hoTcmTimAlarmItem.Text = "TC-TIM-P";
            // 
            // xAlarmListViewSubItem5
            // 
            this.xAlarmListViewSubItem5.Enabled = false;
            this.xAlarmListViewSubItem5.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.xAlarmListViewSubItem5.Image = null;
            this.xAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.xAlarmListViewSubItem5.InheritFont = true;
            this.xAlarmListViewSubItem5.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem5.Text = "0";
            // 
            // m_hoTcmRdiAlarmItem
            // 
            this.m_hoTcmRdiAlarmItem.AlarmState = XAlarmState.AlarmOn;
            this.m_hoTcmRdiAlarmItem.Enabled = true;
            this.m_hoTcmRdiAlarmItem.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.m_hoTcmRdiAlarmItem.HistoryIndicatorPresent = true;
            this.m_hoTcmRdiAlarmItem.HistoryOn = false;
            this.m_hoTcmRdiAlarmItem.HistoryState = XHistoryState.HistoryOff;
            this.m_hoTcmRdiAlarmItem.Image = null;
            this.m_hoTcmRdiAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_hoTcmRdiAlarmItem.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.m_hoTcmRdiAlarmItem.InheritFont = true;
            this.m_hoTcmRdiAlarmItem.InheritHistoryIndicatorPresence = true;
            this.m_hoTcmRdiAlarmItem.StringAlignment = StringAlignment.Near;
            this.m_hoTcmRdiAlarmItem.SubItems.AddRange( new XAlarmListViewSubItem[] {
            this.xAlarmListViewSubItem6} );
            this.m_hoTcmRdiAlarmItem.Text = "TC-RDI-P";
            // 
            // xAlarmListViewSubItem6
            // 
            this.xAlarmListViewSubItem6.Enabled = false;
            this.xAlarmListViewSubItem6.Font = new System.Drawing.Font( "Tahoma", 9F );
            this.xAlarmListViewSubItem6.Image = null;
            this.xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins( 2, 2, 2, 2 );
            this.xAlarmListViewSubItem6.InheritFont = true;
            this.xAlarmListViewSubItem6.StringAlignment = StringAlignment.Center;
            this.xAlarmListViewSubItem6.Text = "0";
            // 
            // HopTcmAlarmsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ), ( ( int )( ( ( byte )( 242 ) ) ) ) );
            this.Controls.Add( this.m_lstAlarmTcmHo );
            this.Controls.Add( this.m_lblAlarms );
            this.Controls.Add( this.m_lblAlarmsSeconds );
            this.Name = "HopTcmAlarmsCondensedAppControl";
            this.Size = new System.Drawing.Size( 160, 141 );
            this.ResumeLayout( false );
        }

    #endregion

    private XTransparentLabel m_lblAlarms;
    private XTransparentLabel m_lblAlarmsSeconds;
    private XAlarmListView m_lstAlarmTcmHo;
    private XAlarmListViewItem m_hoTcmUneqAlarmItem;
    private XAlarmListViewItem m_hoTcmLtcAlarmItem;
    private XAlarmListViewItem m_hoTcmIAisAlarmItem;
    private XAlarmListViewItem m_hoTcmOdiAlarmItem;
    private XAlarmListViewItem m_hoTcmTimAlarmItem;
    private XAlarmListViewItem m_hoTcmRdiAlarmItem;
    private XAlarmListViewSubItem xAlarmListViewSubItem1;
    private XAlarmListViewSubItem xAlarmListViewSubItem2;
    private XAlarmListViewSubItem xAlarmListViewSubItem3;
    private XAlarmListViewSubItem xAlarmListViewSubItem4;
    private XAlarmListViewSubItem xAlarmListViewSubItem5;
    private XAlarmListViewSubItem xAlarmListViewSubItem6;
  }
}
