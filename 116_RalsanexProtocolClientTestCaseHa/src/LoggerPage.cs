/*
 * Shows log rows in a list, with combo boxes for sort and time mode, a scroller beside the list
 * and a hidden "log full" alarm indicator. OnWrapControlsInViewItems hands each control to the UI
 * factory to get a view item. It also subscribes a one-shot ViewShowing handler. That handler
 * sizes the list to a whole number of rows and creates one empty row and one table row view item
 * per displayable row. GetTableRowViewItem hands those rows out by index, and
 * OnUnwrapControlsFromViewItems drops every view item and empties the list.
 */
namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;

    public sealed class LoggerPage : ApplicationPage, ILoggerView
    {
        /// <summary>
        /// Kept so that OnViewShowing, which runs after wrapping, can create the table row view
        /// items.
        /// </summary>
        private IApplicationUIFactory m_applicationUIFactory;

        private IContainer components = null;
        private XLabel m_lblSortMode;
        private XTouchComboBox m_cbSortMode;
        private XLabel m_lblTimeMode;
        private XTouchComboBox m_cbTimeMode;
        private XSortableDetailedListView m_lstLogger;
        private ScrollerControl m_scrollerControl;
        private XAlarmListView m_lstAlarmLogFull;
        private XColumnHeader m_headerID;
        private XColumnHeader m_headerTime;
        private XColumnHeader m_headerEvent;
        private XColumnHeader m_headerDuration;
        private XColumnHeader m_headerDetails;

        public IListViewItem SortingModeListViewItem { get; private set; }
        public IListViewItem TimeModeListViewItem{ get; private set; }
        public IScrollerViewItem ScrollerViewItem { get; private set; }
        public IAlarmListViewViewItem LogFullAlarmViewItem { get; private set; }

        /// <summary>
        /// Holds one entry per displayable row, filled in the same loop that adds the list rows, so
        /// its count matches m_lstLogger.Items. It is null until the view first shows and again
        /// after unwrapping.
        /// </summary>
        private List<ITableRowViewItem> TableRowViewItems { get; set; }

        public LoggerPage()
        {
            this.InitializeComponent();
            this.LoadStrings();
        }

        private void LoadStrings()
        {
            m_lblSortMode.Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.SortBy;
            m_lblTimeMode.Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.TimeMode;
            m_headerID.Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.ID;
            m_headerTime.Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.Time;
            m_headerEvent.Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.Event;
            m_headerDuration.Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.Duration;
            m_headerDetails.Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.Details;
            // Items[0] is the single alarm item added in InitializeComponent, so this call must
            // follow InitializeComponent.
            m_lstAlarmLogFull.Items[0].Text = Ralsanex.Protocol.Client.TestCaseHandler.Properties.LanguageResources.LogFull;
        }


        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            this.SortingModeListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbSortMode);
            this.TimeModeListViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbTimeMode);
            this.ScrollerViewItem = applicationUIFactory.CreateScrollerControlViewItem(m_scrollerControl);
            this.LogFullAlarmViewItem = applicationUIFactory.CreateXAlarmListViewViewItem(m_lstAlarmLogFull);

            // Rows are built only when the page is shown, because the list height is derived from
            // the page size at that moment.
            this.ViewShowing += OnViewShowing;
            m_applicationUIFactory = applicationUIFactory;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            this.SortingModeListViewItem = null;
            this.TimeModeListViewItem = null;
            this.ScrollerViewItem = null;
            this.LogFullAlarmViewItem = null;
            if (this.TableRowViewItems != null)
            {
                this.TableRowViewItems.Clear();
            }
            this.TableRowViewItems = null;
            // Removes the empty rows added in OnViewShowing, so the next showing starts from an
            // empty list.
            m_lstLogger.Items.Clear();
        }

        public ITableRowViewItem GetTableRowViewItem(int index)
        {
            // The bound is the list's item count, which equals the TableRowViewItems count. An
            // index at or past it throws IndexOutOfRangeException with the count in the message.
            Guard.ThrowIfTrue(index >= m_lstLogger.Items.Count, new System.IndexOutOfRangeException("Index is out of range: " + index + " . There's only " + m_lstLogger.Items.Count + " rows."));
            return this.TableRowViewItems[index];
        }

        /// <summary>
        /// Stays 0 until OnViewShowing has run.
        /// </summary>
        public int NumberOfRows { get; private set; }
        public int DetailsColumnWidth
        {
            get
            {
                return m_headerDetails.Width;
            }
        }


        private void OnViewShowing(object sender, EventArgs e)
        {
            // The list fills the gap up to the scroller; with the designer positions this is 616 -
            // 6 = 610.
            int width = m_scrollerControl.Left - m_lstLogger.Left;
            int height = this.Size.Height - m_lstLogger.Top - m_lstLogger.ColumnHeadersHeight;

            // Trims the row area to whole rows, then adds the header back. For example, a page
            // height of 400 gives 400 - 38 - 30 = 332, and 332 % 20 = 12. That yields 320 + 30 =
            // 350, room for 16 rows.
            height = height - height%m_lstLogger.ItemHeight + m_lstLogger.ColumnHeadersHeight;

            m_lstLogger.Size = new Size(width, height);
            m_scrollerControl.Height = height;

            // The list control computes this count from the size just set, so it must be read
            // after the resize.
            NumberOfRows = m_lstLogger.NumberOfDisplayableItems;

            this.TableRowViewItems = new List<ITableRowViewItem>(NumberOfRows);
            for (int i = 0; i < NumberOfRows; ++i)
            {
                m_lstLogger.Items.Add(new XListViewItem());
                TableRowViewItems.Add(m_applicationUIFactory.CreateTableRowViewItem(m_lstLogger.Items[i], m_lstLogger.Columns.Count));
            }
			
            // Unsubscribes so that the rows are added once, until a later
            // OnWrapControlsInViewItems subscribes again.
            this.ViewShowing -= OnViewShowing;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bracketed texts are placeholders that LoadStrings overwrites. m_lstLogger gets no
        /// size here because OnViewShowing sets it. The list is linked to m_scrollerControl, and
        /// the alarm list starts invisible.
        /// </summary>
        private void InitializeComponent()
        {
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
			Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem xAlarmListViewItem1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_cbTimeMode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblTimeMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbSortMode = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblSortMode = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lstLogger = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_lstAlarmLogFull = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_headerID = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader();
            this.m_headerTime = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader();
            this.m_headerEvent = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader();
            this.m_headerDuration = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader();
            this.m_headerDetails = new Ralsanex.Selnerix.Windows.Controls.XColumnHeader();
            this.SuspendLayout();
            // 
            // m_cbTimeMode
            // 
            this.m_cbTimeMode.AvsRegistrationName = "CbTimeMode";
            this.m_cbTimeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTimeMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTimeMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTimeMode.FormattingEnabled = true;
            this.m_cbTimeMode.Location = new System.Drawing.Point(349, 8);
            this.m_cbTimeMode.Name = "m_cbTimeMode";
            this.m_cbTimeMode.Size = new System.Drawing.Size(116, 23);
            this.m_cbTimeMode.TabIndex = 3;
            // 
            // m_lblTimeMode
            // 
            this.m_lblTimeMode.AvsRegistrationName = "LblTimeMode";
            this.m_lblTimeMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTimeMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTimeMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTimeMode.Location = new System.Drawing.Point(251, 12);
            this.m_lblTimeMode.Name = "m_lblTimeMode";
            this.m_lblTimeMode.Size = new System.Drawing.Size(72, 16);
            this.m_lblTimeMode.TabIndex = 2;
            this.m_lblTimeMode.Text = "[Time Mode]";
            // 
            // m_cbSortMode
            // 
            this.m_cbSortMode.AvsRegistrationName = "CbSortMode";
            this.m_cbSortMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSortMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbSortMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbSortMode.FormattingEnabled = true;
            this.m_cbSortMode.Location = new System.Drawing.Point(78, 8);
            this.m_cbSortMode.Name = "m_cbSortMode";
            this.m_cbSortMode.Size = new System.Drawing.Size(116, 23);
            this.m_cbSortMode.TabIndex = 1;
            // 
            // m_lblSortMode
            // 
            this.m_lblSortMode.AvsRegistrationName = "LblSortMode";
            this.m_lblSortMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSortMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSortMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSortMode.Location = new System.Drawing.Point(8, 12);
            this.m_lblSortMode.Name = "m_lblSortMode";
            this.m_lblSortMode.Size = new System.Drawing.Size(49, 16);
            this.m_lblSortMode.TabIndex = 0;
            this.m_lblSortMode.Text = "[Sort By]";
            // 
            // m_lstLogger
            // 
            this.m_lstLogger.AlignmentHeader = StringAlignment.Near;
            this.m_lstLogger.AlignmentItems = StringAlignment.Near;
            this.m_lstLogger.AutoAlternateRowsBackColor = false;
            this.m_lstLogger.ColumnHeadersHeight = 30;
            this.m_lstLogger.DrawEditionArrow = true;
            this.m_lstLogger.ItemHeight = 20;
            this.m_lstLogger.Location = new System.Drawing.Point(6, 38);
            this.m_lstLogger.MultiSelectable = false;
            this.m_lstLogger.Name = "m_lstLogger";
            this.m_lstLogger.ScrollerControl = this.m_scrollerControl;
            this.m_lstLogger.AutoScroll = false;
            this.m_lstLogger.Selectable = false;
            this.m_lstLogger.SelectedIndexNavigation = false;
            this.m_lstLogger.SelectItemOnMouseMove = false;
            this.m_lstLogger.ShowColumnHeaders = true;
            this.m_lstLogger.TabIndex = 71;
            this.m_lstLogger.TimedUpdates = false;
            this.m_lstLogger.AllowKeypadNavigation = true;
			this.m_lstLogger.CursorNavigation = false;
			// 
			// m_headerID
			// 
			this.m_headerID.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_headerID.Width = 40;
			this.m_headerID.Text = "[ID]";
			// 
			// m_headerTime
			// 
			this.m_headerTime.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_headerTime.Width = 135;
			this.m_headerTime.Text = "[Time]";
			// 
			// m_headerEvent
			// 
			this.m_headerEvent.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_headerEvent.Width = 160;
			this.m_headerEvent.Text = "[Event]";
			// 
			// m_headerDuration
			// 
			this.m_headerDuration.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_headerDuration.Width = 75;
			this.m_headerDuration.Text = "[Duration]";
			// 
			// m_headerDetails
			// 
			this.m_headerDetails.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.m_headerDetails.Width = 200;
			this.m_headerDetails.Text = "[Details]";
			// 
			// m_lstLogger columns
			// 
			this.m_lstLogger.Columns.Add(this.m_headerID);
			this.m_lstLogger.Columns.Add(this.m_headerTime);
			this.m_lstLogger.Columns.Add(this.m_headerEvent);
			this.m_lstLogger.Columns.Add(this.m_headerDuration);
			this.m_lstLogger.Columns.Add(this.m_headerDetails);
			// 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = "Scroller";
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(616, 38);
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Width = 50;
            this.m_scrollerControl.TabIndex = 72;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_lstAlarmLogFull
            // 
            this.m_lstAlarmLogFull.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstAlarmLogFull.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstAlarmLogFull.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstAlarmLogFull.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstAlarmLogFull.BackColor = System.Drawing.Color.Transparent;
            this.m_lstAlarmLogFull.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
			xAlarmListViewColumn1.Width = 100;
			this.m_lstAlarmLogFull.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
			xAlarmListViewColumn1});
            this.m_lstAlarmLogFull.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstAlarmLogFull.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstAlarmLogFull.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstAlarmLogFull.HistoryIndicatorPresent = false;
            this.m_lstAlarmLogFull.HistoryIndicatorWidth = 14;
            this.m_lstAlarmLogFull.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstAlarmLogFull.ItemHeight = 20;
		    xAlarmListViewItem1.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOff;
		    xAlarmListViewItem1.Enabled = true;
		    xAlarmListViewItem1.Font = new System.Drawing.Font("Tahoma", 9F);
		    xAlarmListViewItem1.HistoryIndicatorPresent = false;
		    xAlarmListViewItem1.HistoryOn = false;
		    xAlarmListViewItem1.InheritFont = true;
		    xAlarmListViewItem1.InheritHistoryIndicatorPresence = true;
		    xAlarmListViewItem1.StringAlignment = System.Drawing.StringAlignment.Center;
		    this.m_lstAlarmLogFull.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
		        xAlarmListViewItem1});
		    this.m_lstAlarmLogFull.Location = new System.Drawing.Point(560, 8);
		    this.m_lstAlarmLogFull.Name = "m_lstAlarmLogFull";
            this.m_lstAlarmLogFull.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstAlarmLogFull.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
		    this.m_lstAlarmLogFull.Size = new System.Drawing.Size(100, 23);
		    this.m_lstAlarmLogFull.TabIndex = 73;
		    this.m_lstAlarmLogFull.Visible = false;
            // 
            // LoggerPage
            // 
			this.Controls.Add(this.m_lstAlarmLogFull);
            this.Controls.Add(this.m_cbTimeMode);
            this.Controls.Add(this.m_lblTimeMode);
            this.Controls.Add(this.m_cbSortMode);
            this.Controls.Add(this.m_lblSortMode);
            this.Controls.Add(this.m_scrollerControl);
            this.Controls.Add(this.m_lstLogger);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LoggerPage";
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.AutoSize = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		
    }
}
