/*
 * Shows three alarm rows, LOS, Frequency and LOC, in one alarm list and hands each row to a
 * presenter as an alarm view item. The constructor builds the rows in InitializeComponent and then
 * overwrites their designer captions with localized text, so that order must hold. The wrap and
 * unwrap overrides create the view items through the factory and clear them again. UpdateLayout
 * drops or restores the LOC row when the panel serves port 2 of a dual-receive setup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Connectors
{
  /// <summary>
  /// Also implements the port-2 interface, whose LOS and Frequency members are met by the same
  /// properties, so either kind of presenter can drive this control.
  /// </summary>
  public class InterfaceAlarmsCondensedAppControl : ApplicationControl, IInterfaceAlarmsView, IInterfaceDualRxPort2AlarmsView, IApplicationViewContent
  {
    #region Public properties.
    //////////////////////////////////////////////////////////////////////////////////////////////
    //// IInterfaceAlarmsView
    public IAlarmErrorAppendageViewItem LosAlarmViewItem { get; private set; }
    public IAlarmErrorAppendageViewItem FrequencyAlarmViewItem { get; private set; }

    //////////////////////////////////////////////////////////////////////////////////////////////
    //// IInterfaceAlarmsView
    public IAlarmErrorAppendageViewItem LocAlarmViewItem { get; private set; }
    #endregion

    #region Construction/Destruction.
    public InterfaceAlarmsCondensedAppControl()
    {
      InitializeComponent();
      // Runs after InitializeComponent because the row fields are null until that method creates
      // them.
      LoadStrings();
    }

    protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
    {
      //////////////////////////////////////////////////////////////////////////////////////////////
      //// IInterfaceAlarmsView
      LosAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_losAlarmItem);
      // The LOC view item is created even while UpdateLayout has taken its row out of the list, so
      // a presenter still has an item to write to.
      LocAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_locAlarmItem);
      FrequencyAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_frequencyAlarmItem);
    }

    protected override void OnUnwrapControlsFromViewItems()
    {
      //////////////////////////////////////////////////////////////////////////////////////////////
      //// IInterfaceAlarmsView
      LosAlarmViewItem = null;
      LocAlarmViewItem = null;
      FrequencyAlarmViewItem = null;
    }
    #endregion

    private void LoadStrings()
    {
      m_losAlarmItem.Text = Properties.LanguageResources.ConnectorRxAlarrmLos;
      m_frequencyAlarmItem.Text = Properties.LanguageResources.ConnectorRxAlarmFrequency;
      m_locAlarmItem.Text = Properties.LanguageResources.ConnectorTxAlarmLoc;
    }

    /// <summary>
    /// The row is removed only when both conditions hold; any other combination puts it back. Add
    /// appends, and LOC is the last row in the designer order, so a restored list reads LOS,
    /// Frequency, LOC again. The Contains checks make repeated calls with the same arguments change
    /// nothing.
    /// </summary>
    public void UpdateLayout(bool isDualRx, PortPosition portPosition)
    {
      if (isDualRx && portPosition == PortPosition.Port2)
      {
        if (m_lstAlarmInterface.Items.Contains(m_locAlarmItem))
          m_lstAlarmInterface.Items.Remove(m_locAlarmItem);
      }
      else
      {
        // Loc is mapped once again.
        if (!m_lstAlarmInterface.Items.Contains(m_locAlarmItem))
          m_lstAlarmInterface.Items.Add(m_locAlarmItem);
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_losAlarmItem;
    private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_locAlarmItem;
    private Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem m_frequencyAlarmItem;
    private Ralsanex.Kernos.Windows.Controls.XAlarmListView m_lstAlarmInterface;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
      this.m_losAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      this.m_locAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      this.m_frequencyAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem8 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem9 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      this.m_lstAlarmInterface = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
      this.SuspendLayout();
      // 
      // m_lstAlarmInterface
      // 
      this.m_lstAlarmInterface.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
      this.m_lstAlarmInterface.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lstAlarmInterface.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
      this.m_lstAlarmInterface.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.m_lstAlarmInterface.BackColor = System.Drawing.Color.Transparent;
      this.m_lstAlarmInterface.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
      xAlarmListViewColumn1.Width = 70;
      this.m_lstAlarmInterface.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
      this.m_lstAlarmInterface.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
      this.m_lstAlarmInterface.Font = new System.Drawing.Font("Tahoma", 9F);
      this.m_lstAlarmInterface.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lstAlarmInterface.HistoryIndicatorPresent = true;
      this.m_lstAlarmInterface.HistoryIndicatorWidth = 14;
      this.m_lstAlarmInterface.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
      this.m_lstAlarmInterface.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.Fixed;
      this.m_lstAlarmInterface.ItemHeight = 20;
      this.m_lstAlarmInterface.AutoSize = false;
      this.m_lstAlarmInterface.Location = new System.Drawing.Point(0, 0);
      this.m_lstAlarmInterface.Name = "m_lstAlarmInterface";
      this.m_lstAlarmInterface.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
      this.m_lstAlarmInterface.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lstAlarmInterface.Size = new System.Drawing.Size(87, 62);
      this.m_lstAlarmInterface.TabIndex = 312;
      this.m_lstAlarmInterface.TabStop = false;
      this.m_lstAlarmInterface.Text = "xAlarmListView1";
      // 
      // m_losAlarmItem
      // 
      this.m_losAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
      this.m_losAlarmItem.Enabled = true;
      this.m_losAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
      this.m_losAlarmItem.HistoryIndicatorPresent = true;
      this.m_losAlarmItem.HistoryOn = false;
      this.m_losAlarmItem.Image = null;
      this.m_losAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.m_losAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      this.m_losAlarmItem.InheritFont = true;
      this.m_losAlarmItem.InheritHistoryIndicatorPresence = true;
      this.m_losAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem1.Enabled = false;
      xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem1.Image = null;
      xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem1.InheritFont = true;
      xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem1.Text = null;
      xAlarmListViewSubItem2.Enabled = false;
      xAlarmListViewSubItem2.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem2.Image = null;
      xAlarmListViewSubItem2.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem2.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem2.InheritFont = true;
      xAlarmListViewSubItem2.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem2.Text = null;
      xAlarmListViewSubItem3.Enabled = false;
      xAlarmListViewSubItem3.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem3.Image = null;
      xAlarmListViewSubItem3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem3.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem3.InheritFont = true;
      xAlarmListViewSubItem3.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem3.Text = null;
      this.m_losAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
      this.m_losAlarmItem.Text = "LOS";
      // 
      // m_locAlarmItem
      // 
      this.m_locAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
      this.m_locAlarmItem.Enabled = true;
      this.m_locAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
      this.m_locAlarmItem.HistoryIndicatorPresent = true;
      this.m_locAlarmItem.HistoryOn = false;
      this.m_locAlarmItem.Image = null;
      this.m_locAlarmItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.m_locAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      this.m_locAlarmItem.InheritFont = true;
      this.m_locAlarmItem.InheritHistoryIndicatorPresence = true;
      this.m_locAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem4.Enabled = false;
      xAlarmListViewSubItem4.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem4.Image = null;
      xAlarmListViewSubItem4.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem4.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem4.InheritFont = true;
      xAlarmListViewSubItem4.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem4.Text = null;
      xAlarmListViewSubItem5.Enabled = false;
      xAlarmListViewSubItem5.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem5.Image = null;
      xAlarmListViewSubItem5.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem5.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem5.InheritFont = true;
      xAlarmListViewSubItem5.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem5.Text = null;
      xAlarmListViewSubItem6.Enabled = false;
      xAlarmListViewSubItem6.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem6.Image = null;
      xAlarmListViewSubItem6.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem6.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem6.InheritFont = true;
      xAlarmListViewSubItem6.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem6.Text = null;
      this.m_locAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4,
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
      this.m_locAlarmItem.Text = "LOC";
      // 
      // m_frequencyAlarmItem
      // 
      this.m_frequencyAlarmItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
      this.m_frequencyAlarmItem.Enabled = true;
      this.m_frequencyAlarmItem.Font = new System.Drawing.Font("Tahoma", 9F);
      this.m_frequencyAlarmItem.HistoryIndicatorPresent = true;
      this.m_frequencyAlarmItem.HistoryOn = false;
      this.m_frequencyAlarmItem.Image = null;
      this.m_frequencyAlarmItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
      this.m_frequencyAlarmItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      this.m_frequencyAlarmItem.InheritFont = true;
      this.m_frequencyAlarmItem.InheritHistoryIndicatorPresence = true;
      this.m_frequencyAlarmItem.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem7.Enabled = false;
      xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem7.Image = null;
      xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem7.InheritFont = true;
      xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem7.Text = null;
      xAlarmListViewSubItem8.Enabled = false;
      xAlarmListViewSubItem8.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem8.Image = null;
      xAlarmListViewSubItem8.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem8.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem8.InheritFont = true;
      xAlarmListViewSubItem8.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem8.Text = null;
      xAlarmListViewSubItem9.Enabled = false;
      xAlarmListViewSubItem9.Font = new System.Drawing.Font("Tahoma", 9F);
      xAlarmListViewSubItem9.Image = null;
      xAlarmListViewSubItem9.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
      xAlarmListViewSubItem9.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
      xAlarmListViewSubItem9.InheritFont = true;
      xAlarmListViewSubItem9.StringAlignment = System.Drawing.StringAlignment.Near;
      xAlarmListViewSubItem9.Text = null;
      this.m_frequencyAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem8,
            xAlarmListViewSubItem9});
      this.m_frequencyAlarmItem.Text = "Frequency";
      this.m_lstAlarmInterface.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_losAlarmItem,
            this.m_frequencyAlarmItem,
            this.m_locAlarmItem});
      // 
      // InterfaceAlarmsCondensedAppControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.Name = "InterfaceAlarmsCondensedAppControl";
      this.Controls.Add(this.m_lstAlarmInterface);
      this.Size = new System.Drawing.Size(87, 62);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
