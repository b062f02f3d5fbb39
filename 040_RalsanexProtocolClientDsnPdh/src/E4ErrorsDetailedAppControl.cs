/*
 * Windows Forms control that shows one FAS error row in an alarm list view under the headings
 * Errors, Seconds, Count and Rate. The constructor builds the child controls and then replaces
 * their designer texts with localized strings. When the framework asks for view items, the FAS row
 * is wrapped in an alarm-error view item and exposed through FasErrorViewItem; unwrapping clears
 * that property.
 */
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// The control is a panel with a group of labels and seconds/count/rate columns. It contains a row for FAS Error.
    /// </summary>
    public class E4ErrorsDetailedAppControl : ApplicationControl, IE4ErrorsView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public E4ErrorsDetailedAppControl()
        {
            // This call must come first, because LoadStrings writes to label and item fields that
            // stay null until InitializeComponent creates them.
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Event handler. Called when the wrapper views must be created.
        /// </summary>
        /// <param name="applicationUIFactory">The UI factory for the control.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Other code reaches the FAS row only through this property, so it is null before
            // wrapping and after unwrapping.
            FasErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fasErrorItem);
        }

        /// <summary>
        /// Event handler. Called when the wrapper view are destroyed.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clearing the property makes sure the old wrapper is not used once the controls are
            // unwrapped.
            FasErrorViewItem = null;
        }

        /// <summary>
        /// Fills the strings.
        /// </summary>
        private void LoadStrings()
        {
            // The header labels sit at x = 1, 84, 160 and 230, above the list's columns of width
            // 70, 67, 67 and 80.
            m_lblErrors.Text = Properties.LanguageResources.Errors;
            m_lblErrorsSeconds.Text = Properties.LanguageResources.Seconds;
            m_lblErrorsCount.Text = Properties.LanguageResources.Count;
            m_lblErrorsRate.Text = Properties.LanguageResources.Rate;

            // The row's designer caption "FAS" is replaced with the localized text.
            m_fasErrorItem.Text = Properties.LanguageResources.ErrorFas;
        }

        /// <summary>
        /// FAS error related view item.
        /// </summary>
        public IAlarmErrorAppendageViewItem FasErrorViewItem { get; private set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><b>true</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            // components starts as null, so this check keeps Dispose from dereferencing an
            // unassigned container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn2 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn3 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            XAlarmListViewColumn xAlarmListViewColumn4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            m_fasErrorItem = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem7 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem15 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem();
            m_lstErrorE4 = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            m_lblErrorsRate = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            m_lblErrorsCount = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            m_lblErrorsSeconds = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            m_lblErrors = new Ralsanex.Protocol.Application.UI.XTransparentLabel();
            this.SuspendLayout();
            // 
            // m_lstErrorE4
            // 
            this.m_lstErrorE4.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorE4.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorE4.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorE4.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorE4.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorE4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            xAlarmListViewColumn2.Width = 67;
            xAlarmListViewColumn3.Width = 67;
            xAlarmListViewColumn4.Width = 80;
            this.m_lstErrorE4.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1,
            xAlarmListViewColumn2,
            xAlarmListViewColumn3,
            xAlarmListViewColumn4});
            this.m_lstErrorE4.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorE4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorE4.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorE4.HistoryIndicatorPresent = true;
            this.m_lstErrorE4.HistoryIndicatorWidth = 14;
            this.m_lstErrorE4.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorE4.ItemHeight = 20;
            this.m_lstErrorE4.AutoSize = false;
            this.m_lstErrorE4.Location = new System.Drawing.Point(0, 20);
            this.m_lstErrorE4.Name = "m_lstErrorE4";
            this.m_lstErrorE4.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorE4.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorE4.Size = new System.Drawing.Size(295, 22);
            this.m_lstErrorE4.TabIndex = 314;
            this.m_lstErrorE4.Text = "xAlarmListView2";
            this.m_lstErrorE4.TabStop = false;
            this.m_lstErrorE4.HistoryMode = HistoryMode.DualMode;
            // 
            // m_fasErrorItem
            // 
            this.m_fasErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
            this.m_fasErrorItem.Enabled = true;
            this.m_fasErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_fasErrorItem.HistoryIndicatorPresent = true;
            this.m_fasErrorItem.HistoryOn = false;
            this.m_fasErrorItem.Image = null;
            this.m_fasErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_fasErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_fasErrorItem.InheritFont = true;
            this.m_fasErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_fasErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Enabled = false;
            xAlarmListViewSubItem1.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem1.Image = null;
            xAlarmListViewSubItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem1.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem1.InheritFont = true;
            xAlarmListViewSubItem1.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem1.Text = null;
            xAlarmListViewSubItem7.Enabled = false;
            xAlarmListViewSubItem7.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem7.Image = null;
            xAlarmListViewSubItem7.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem7.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem7.InheritFont = true;
            xAlarmListViewSubItem7.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem7.Text = null;
            xAlarmListViewSubItem15.Enabled = false;
            xAlarmListViewSubItem15.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem15.Image = null;
            xAlarmListViewSubItem15.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem15.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem15.InheritFont = true;
            xAlarmListViewSubItem15.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem15.Text = null;
            this.m_fasErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem15});
            this.m_fasErrorItem.Text = "FAS";
            // 
            // m_lstErrorE4
            // 
            this.m_lstErrorE4.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_fasErrorItem});
            // 
            // m_lblErrorsRate
            // 
            this.m_lblErrorsRate.AutoSize = true;
            this.m_lblErrorsRate.AvsRegistrationName = "m_lblErrorsRate";
            this.m_lblErrorsRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsRate.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsRate.Location = new System.Drawing.Point(230, 2);
            this.m_lblErrorsRate.Name = "m_lblErrorsRate";
            this.m_lblErrorsRate.Size = new System.Drawing.Size(32, 14);
            this.m_lblErrorsRate.TabIndex = 318;
            this.m_lblErrorsRate.Text = "Rate";
            // 
            // m_lblErrorsCount
            // 
            this.m_lblErrorsCount.AutoSize = true;
            this.m_lblErrorsCount.AvsRegistrationName = "m_lblErrorsCount";
            this.m_lblErrorsCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsCount.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsCount.Location = new System.Drawing.Point(160, 2);
            this.m_lblErrorsCount.Name = "m_lblErrorsCount";
            this.m_lblErrorsCount.Size = new System.Drawing.Size(40, 14);
            this.m_lblErrorsCount.TabIndex = 317;
            this.m_lblErrorsCount.Text = "Count";
            // 
            // m_lblErrorsSeconds
            // 
            this.m_lblErrorsSeconds.AutoSize = true;
            this.m_lblErrorsSeconds.AvsRegistrationName = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblErrorsSeconds.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lblErrorsSeconds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrorsSeconds.Location = new System.Drawing.Point(84, 2);
            this.m_lblErrorsSeconds.Name = "m_lblErrorsSeconds";
            this.m_lblErrorsSeconds.Size = new System.Drawing.Size(53, 14);
            this.m_lblErrorsSeconds.TabIndex = 316;
            this.m_lblErrorsSeconds.Text = "Seconds";
            // 
            // m_lblErrors
            // 
            this.m_lblErrors.AutoSize = true;
            this.m_lblErrors.AvsRegistrationName = "m_lblErrors";
            this.m_lblErrors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(180)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.m_lblErrors.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblErrors.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblErrors.Location = new System.Drawing.Point(1, 2);
            this.m_lblErrors.Name = "m_lblErrors";
            this.m_lblErrors.Size = new System.Drawing.Size(43, 14);
            this.m_lblErrors.TabIndex = 315;
            this.m_lblErrors.Text = "Errors";
            // 
            // E4ErrorsDetailedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorE4);
            this.Controls.Add(this.m_lblErrorsRate);
            this.Controls.Add(this.m_lblErrorsCount);
            this.Controls.Add(this.m_lblErrorsSeconds);
            this.Controls.Add(this.m_lblErrors);
            this.Name = "E4ErrorsDetailedAppControl";
            this.Size = new System.Drawing.Size(295, 42);
            this.AutoSize = false;
            this.ResumeLayout(false);

        }
        #endregion // Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The alarm visualization control.
        /// </summary>
        private XAlarmListViewItem m_fasErrorItem;

        /// <summary>
        /// The alarm visualization control.
        /// </summary>
        private XAlarmListView m_lstErrorE4;

        /// <summary>
        /// The label string.
        /// </summary>
        private XTransparentLabel m_lblErrorsRate;

        /// <summary>
        /// The label string.
        /// </summary>
        private XTransparentLabel m_lblErrorsCount;

        /// <summary>
        /// The label string.
        /// </summary>
        private XTransparentLabel m_lblErrorsSeconds;

        /// <summary>
        /// The label string.
        /// </summary>
        private XTransparentLabel m_lblErrors;
    }
}
