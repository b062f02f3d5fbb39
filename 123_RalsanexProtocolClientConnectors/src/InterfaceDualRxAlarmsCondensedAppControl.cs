/*
 * Two-row variant of the condensed alarm panel, showing only LOS and Frequency and exposing them
 * as alarm view items for the port-2 view. The constructor builds the rows, then replaces their
 * designer captions with localized text. The wrap and unwrap overrides create the view items
 * through the factory and clear them again. With one row fewer of ItemHeight 20, the list and the
 * control are 42 pixels tall, against 62 in the three-row panel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Connectors
{
  /// <summary>
  /// Implements only the port-2 view, so there is no LOC item and no UpdateLayout.
  /// </summary>
  public class InterfaceDualRxAlarmsCondensedAppControl : ApplicationControl, IInterfaceDualRxPort2AlarmsView, IApplicationViewContent
  {
    #region Public properties.
    //////////////////////////////////////////////////////////////////////////////////////////////
    //// IInterfaceDualRxPort2AlarmsView
    public IAlarmErrorAppendageViewItem LosAlarmViewItem { get; private set; }
    public IAlarmErrorAppendageViewItem FrequencyAlarmViewItem { get; private set; }
    #endregion

    #region Construction/Destruction.
    public InterfaceDualRxAlarmsCondensedAppControl()
    {
      InitializeComponent();
      // Must follow InitializeComponent, which creates the items whose Text it sets.
      LoadStrings();
    }

    protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
    {
      //////////////////////////////////////////////////////////////////////////////////////////////
      //// IInterfaceDualRxPort2AlarmsView
      LosAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_losAlarmItem);
      FrequencyAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_frequencyAlarmItem);
    }

    /// <summary>
    /// Nulling the properties drops this control's references to the view items once they are no
    /// longer wired.
    /// </summary>
    protected override void OnUnwrapControlsFromViewItems()
    {
      //////////////////////////////////////////////////////////////////////////////////////////////
      //// IInterfaceDualRxPort2AlarmsView
      LosAlarmViewItem = null;
      FrequencyAlarmViewItem = null;
    }
    #endregion

    private void LoadStrings()
    {
      m_losAlarmItem.Text = Properties.LanguageResources.ConnectorRxAlarrmLos;
      m_frequencyAlarmItem.Text = Properties.LanguageResources.ConnectorRxAlarmFrequency;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // components is never assigned in InitializeComponent, so this branch does nothing unless
      // other code sets it.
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
      this.m_frequencyAlarmItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem5 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
      Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem xAlarmListViewSubItem6 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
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
      this.m_lstAlarmInterface.Size = new System.Drawing.Size(87, 42);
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
      this.m_frequencyAlarmItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4,
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
      this.m_frequencyAlarmItem.Text = "Frequency";
      this.m_lstAlarmInterface.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_losAlarmItem,
            this.m_frequencyAlarmItem});
      // 
      // InterfaceAlarmsCondensedAppControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.Name = "InterfaceAlarmsCondensedAppControl";
      this.Controls.Add(this.m_lstAlarmInterface);
      this.Size = new System.Drawing.Size(87, 42);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
