/*
 * A WinForms page showing received FDL bit-oriented message state: a five-row link activity alarm
 * list (Idle, Priority, C/R, Unassigned, PRM) and current/previous text boxes for priority and
 * command/response. The constructor builds the controls in InitializeComponent, then LoadStrings
 * replaces their English designer text with LanguageResources strings. OnWrapControlsInViewItems
 * uses the supplied factory to wrap the private controls into view items exposed through the
 * IFdlBitOrientedMessagesRxView properties. OnUnwrapControlsFromViewItems resets every one of
 * those properties to null, so they only hold wrappers between a wrap and the next unwrap.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    using System.Windows.Forms;

    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;
    using Ralsanex.Kernos.Windows.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// FDL Bit Oriented Messages RX Page View.
    /// </summary>
    public class FdlBitOrientedMessagesRxPage : ApplicationControl, IFdlBitOrientedMessagesRxView, IApplicationViewContent
    {
        #region Protected Members

        /// <summary>
        /// Called when [wrap controls in view items].
        /// </summary>
        /// <param name="applicationUIFactory">The application UI factory.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The five row items are the same objects InitializeComponent added to
            // m_lstLinkActivity, so each appendage view item wraps a row that is already in the
            // list on screen. The designer starts each row at AlarmState NotAvailable, except
            // Unassigned, which starts at AlarmOn.
            IdleLinkActivityViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lstItemIdle);
            PriorityLinkActivityViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lstItemPriority);
            CRLinkActivityViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lstItemCR);
            UnassignedLinkActivityViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lstItemUnassigned);
            PrmLinkActivityViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_lstItemPrm);
            // The four value boxes are wrapped with the text item factory; each was created with
            // TextInputManager set to null in InitializeComponent.
            CurrentPriorityViewItem = applicationUIFactory.CreateTextViewItem(m_txtCurrentPriority);
            PreviousPriorityViewItem = applicationUIFactory.CreateTextViewItem(m_txtPreviousPriority);
            CurrentCommandResponseViewItem = applicationUIFactory.CreateTextViewItem(m_txtCurrentCommandResponse);
            PreviousCommandResponseViewItem = applicationUIFactory.CreateTextViewItem(m_txtPreviousCommandResponse);
            // The labels are wrapped with the same text factory as the value boxes, so the view
            // exposes them as text items next to the values they caption.
            CurrentPriorityLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblCurrentPriority);
            PreviousPriorityLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblPreviousPriority);
            CurrentCommandResponseLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblCurrentCommandResponse);
            PreviousCommandResponseLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblPreviousCommandResponse);
        }

        /// <summary>
        /// Called when [unwrap controls from view items].
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Only the wrapper references are dropped; the controls themselves stay children of
            // the page and are left for Dispose, so reading a view item after unwrap yields null.
            IdleLinkActivityViewItem = null;
            PriorityLinkActivityViewItem = null;
            CRLinkActivityViewItem = null;
            UnassignedLinkActivityViewItem = null;
            PrmLinkActivityViewItem = null;
            CurrentPriorityViewItem = null;
            PreviousPriorityViewItem = null;
            CurrentCommandResponseViewItem = null;
            PreviousCommandResponseViewItem = null;
            CurrentPriorityLabelViewItem = null;
            PreviousPriorityLabelViewItem = null;
            CurrentCommandResponseLabelViewItem = null;
            PreviousCommandResponseLabelViewItem = null;
        }

        #endregion Protected Members

        #region Private Members

        /// <summary>
        /// Loads the strings.
        /// </summary>
        private void LoadStrings()
        {
            // Each assignment overwrites the English default that InitializeComponent set on the
            // same control, so the localized text is what shows once the constructor returns.
            m_sepReceivedMessage.Text = LanguageResources.ReceivedMessages;
            m_gbPriority.Text = LanguageResources.Priority;
            m_gbCommandResponse.Text = LanguageResources.CommandResponse;
            // The Current and Previous resource strings are shared by both group boxes, so one
            // resource change relabels both the priority and command/response rows.
            m_lblCurrentPriority.Text = LanguageResources.Current;
            m_lblPreviousPriority.Text = LanguageResources.Previous;
            m_lblCurrentCommandResponse.Text = LanguageResources.Current;
            m_lblPreviousCommandResponse.Text = LanguageResources.Previous;

            // The Link Activity caption label sits above the alarm list, and the five row texts
            // below it follow the order the rows were added to m_lstLinkActivity.
            m_lblLinkActivity.Text = LanguageResources.LinkActivity;
            m_lstItemIdle.Text = LanguageResources.Idle;
            // This row and the m_gbPriority group box title both read the Priority resource.
            m_lstItemPriority.Text = LanguageResources.Priority;
            // The designer default shown before this line runs is "C/R".
            m_lstItemCR.Text = LanguageResources.CR;
            m_lstItemUnassigned.Text = LanguageResources.Unassigned;
            m_lstItemPrm.Text = LanguageResources.PRM;
        }

        #endregion Private Members

        #region IFdlBitOrientedMessagesRxView Members

        /// <summary>
        /// Gets the idle link activity view item.
        /// </summary>
        /// <value>The idle link activity view item.</value>
        public IAlarmErrorAppendageViewItem IdleLinkActivityViewItem { get; private set; } 

        /// <summary>
        /// Gets the priority link activity view item.
        /// </summary>
        /// <value>The priority link activity view item.</value>
        public IAlarmErrorAppendageViewItem PriorityLinkActivityViewItem { get; private set; }

        /// <summary>
        /// Gets the CR link activity view item.
        /// </summary>
        /// <value>The CR link activity view item.</value>
        public IAlarmErrorAppendageViewItem CRLinkActivityViewItem { get; private set; }

        /// <summary>
        /// Gets the unassigned link activity view item.
        /// </summary>
        /// <value>The unassigned link activity view item.</value>
        public IAlarmErrorAppendageViewItem UnassignedLinkActivityViewItem { get; private set; }

        /// <summary>
        /// Gets the PRM link activity view item.
        /// </summary>
        /// <value>The PRM link activity view item.</value>
        public IAlarmErrorAppendageViewItem PrmLinkActivityViewItem { get; private set; }

        /// <summary>
        /// Gets the current priority view item.
        /// </summary>
        /// <value>The current priority view item.</value>
        public ITextViewItem CurrentPriorityViewItem { get; private set; }

        /// <summary>
        /// Gets the previous priority view item.
        /// </summary>
        /// <value>The previous priority view item.</value>
        public ITextViewItem PreviousPriorityViewItem { get; private set; }

        /// <summary>
        /// Gets the command response view item.
        /// </summary>
        /// <value>The command response view item.</value>
        public ITextViewItem CurrentCommandResponseViewItem { get; private set; }

        /// <summary>
        /// Gets the previous command response view item.
        /// </summary>
        /// <value>The previous command response view item.</value>
        public ITextViewItem PreviousCommandResponseViewItem { get; private set; }

        /// <summary>
        /// Gets the current priority label view item.
        /// </summary>
        /// <value>The current priority label view item.</value>
        public ITextViewItem CurrentPriorityLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the previous priority label view item.
        /// </summary>
        /// <value>The previous priority label view item.</value>
        public ITextViewItem PreviousPriorityLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the current command response label view item.
        /// </summary>
        /// <value>The current command response label view item.</value>
        public ITextViewItem CurrentCommandResponseLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the previous command response label view item.
        /// </summary>
        /// <value>The previous command response label view item.</value>
        public ITextViewItem PreviousCommandResponseLabelViewItem { get; private set; }

        #endregion IFdlBitOrientedMessagesRxView Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FdlBitOrientedMessagesRxPage"/> class.
        /// </summary>
        public FdlBitOrientedMessagesRxPage()
        {
            //
            // Required for Windows Form Designer support.
            //
            InitializeComponent();
            // Must follow InitializeComponent, because the labels, group boxes, separator and list
            // items are created there and would still be null before it.
            LoadStrings();
        }

        #endregion Constructors

        #region Private Disposers

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on the managed path, when disposing is true, and only
            // if it exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs on both the managed and finalizer paths and comes last, so base
            // cleanup happens after the container is released.
            base.Dispose(disposing);
        }
        #endregion Private Disposers

        #region Windows Forms Designer Generated Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbCommandResponse = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_txtPreviousCommandResponse = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblPreviousCommandResponse = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtCurrentCommandResponse = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblCurrentCommandResponse = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lstItemIdle = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lblPreviousPriority = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_txtPreviousPriority = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lstItemCR = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_gbPriority = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_txtCurrentPriority = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblCurrentPriority = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lstItemUnassigned = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lstItemPriority = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_lstItemPrm = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem();
            this.m_sepReceivedMessage = new Ralsanex.Kernos.UI.Controls.Win.XSeparator();
            this.m_lstLinkActivity = new Ralsanex.Kernos.Windows.Controls.XAlarmListView();
            this.m_lblLinkActivity = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbCommandResponse.SuspendLayout();
            this.m_gbPriority.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbCommandResponse
            // 
            this.m_gbCommandResponse.AvsRegistrationName = "m_gbCommandResponse";
            this.m_gbCommandResponse.Controls.Add(this.m_txtPreviousCommandResponse);
            this.m_gbCommandResponse.Controls.Add(this.m_lblPreviousCommandResponse);
            this.m_gbCommandResponse.Controls.Add(this.m_txtCurrentCommandResponse);
            this.m_gbCommandResponse.Controls.Add(this.m_lblCurrentCommandResponse);
            this.m_gbCommandResponse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_gbCommandResponse.Location = new System.Drawing.Point(116, 100);
            this.m_gbCommandResponse.Name = "m_gbCommandResponse";
            this.m_gbCommandResponse.Size = new System.Drawing.Size(540, 72);
            this.m_gbCommandResponse.TabIndex = 46;
            this.m_gbCommandResponse.TabStop = false;
            this.m_gbCommandResponse.Text = "Command/Response";
            // 
            // m_txtPreviousCommandResponse
            // 
            this.m_txtPreviousCommandResponse.AvsRegistrationName = "m_txtPreviousCommandResponse";
            this.m_txtPreviousCommandResponse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_txtPreviousCommandResponse.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_txtPreviousCommandResponse.Location = new System.Drawing.Point(81, 39);
            this.m_txtPreviousCommandResponse.Name = "m_txtPreviousCommandResponse";
            this.m_txtPreviousCommandResponse.Size = new System.Drawing.Size(449, 22);
            this.m_txtPreviousCommandResponse.TabIndex = 38;
            this.m_txtPreviousCommandResponse.TextInputManager = null;
            // 
            // m_lblPreviousCommandResponse
            // 
            this.m_lblPreviousCommandResponse.AutoSize = true;
            this.m_lblPreviousCommandResponse.AvsRegistrationName = "m_lblPreviousCommandResponse";
            this.m_lblPreviousCommandResponse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.m_lblPreviousCommandResponse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_lblPreviousCommandResponse.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_lblPreviousCommandResponse.Location = new System.Drawing.Point(19, 42);
            this.m_lblPreviousCommandResponse.Name = "m_lblPreviousCommandResponse";
            this.m_lblPreviousCommandResponse.Size = new System.Drawing.Size(52, 14);
            this.m_lblPreviousCommandResponse.TabIndex = 37;
            this.m_lblPreviousCommandResponse.Text = "Previous";
            // 
            // m_txtCurrentCommandResponse
            // 
            this.m_txtCurrentCommandResponse.AvsRegistrationName = "m_txtCurrentCommandResponse";
            this.m_txtCurrentCommandResponse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_txtCurrentCommandResponse.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_txtCurrentCommandResponse.Location = new System.Drawing.Point(81, 18);
            this.m_txtCurrentCommandResponse.Name = "m_txtCurrentCommandResponse";
            this.m_txtCurrentCommandResponse.Size = new System.Drawing.Size(449, 22);
            this.m_txtCurrentCommandResponse.TabIndex = 36;
            this.m_txtCurrentCommandResponse.TextInputManager = null;
            // 
            // m_lblCurrentCommandResponse
            // 
            this.m_lblCurrentCommandResponse.AutoSize = true;
            this.m_lblCurrentCommandResponse.AvsRegistrationName = "m_lblCurrentCommandResponse";
            this.m_lblCurrentCommandResponse.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.m_lblCurrentCommandResponse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_lblCurrentCommandResponse.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_lblCurrentCommandResponse.Location = new System.Drawing.Point(19, 21);
            this.m_lblCurrentCommandResponse.Name = "m_lblCurrentCommandResponse";
            this.m_lblCurrentCommandResponse.Size = new System.Drawing.Size(48, 14);
            this.m_lblCurrentCommandResponse.TabIndex = 35;
            this.m_lblCurrentCommandResponse.Text = "Current";
            // 
            // m_lstItemIdle
            // 
            this.m_lstItemIdle.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_lstItemIdle.Enabled = true;
            this.m_lstItemIdle.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstItemIdle.HistoryIndicatorPresent = false;
            this.m_lstItemIdle.HistoryOn = false;
            this.m_lstItemIdle.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_lstItemIdle.Image = null;
            this.m_lstItemIdle.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lstItemIdle.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lstItemIdle.InheritFont = true;
            this.m_lstItemIdle.InheritHistoryIndicatorPresence = true;
            this.m_lstItemIdle.StringAlignment = System.Drawing.StringAlignment.Center;
            this.m_lstItemIdle.Text = "Idle";
            // 
            // m_lblPreviousPriority
            // 
            this.m_lblPreviousPriority.AutoSize = true;
            this.m_lblPreviousPriority.AvsRegistrationName = "m_lblPreviousPriority";
            this.m_lblPreviousPriority.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.m_lblPreviousPriority.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_lblPreviousPriority.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_lblPreviousPriority.Location = new System.Drawing.Point(19, 40);
            this.m_lblPreviousPriority.Name = "m_lblPreviousPriority";
            this.m_lblPreviousPriority.Size = new System.Drawing.Size(52, 14);
            this.m_lblPreviousPriority.TabIndex = 37;
            this.m_lblPreviousPriority.Text = "Previous";
            // 
            // m_txtPreviousPriority
            // 
            this.m_txtPreviousPriority.AvsRegistrationName = "m_txtPreviousPriority";
            this.m_txtPreviousPriority.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_txtPreviousPriority.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_txtPreviousPriority.Location = new System.Drawing.Point(81, 37);
            this.m_txtPreviousPriority.Name = "m_txtPreviousPriority";
            this.m_txtPreviousPriority.Size = new System.Drawing.Size(449, 22);
            this.m_txtPreviousPriority.TabIndex = 38;
            this.m_txtPreviousPriority.TextInputManager = null;
            // 
            // m_lstItemCR
            // 
            this.m_lstItemCR.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_lstItemCR.Enabled = true;
            this.m_lstItemCR.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstItemCR.HistoryIndicatorPresent = false;
            this.m_lstItemCR.HistoryOn = false;
            this.m_lstItemCR.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_lstItemCR.Image = null;
            this.m_lstItemCR.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lstItemCR.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lstItemCR.InheritFont = true;
            this.m_lstItemCR.InheritHistoryIndicatorPresence = true;
            this.m_lstItemCR.StringAlignment = System.Drawing.StringAlignment.Center;
            this.m_lstItemCR.Text = "C/R";
            // 
            // m_gbPriority
            // 
            this.m_gbPriority.AvsRegistrationName = "m_gbPriority";
            this.m_gbPriority.Controls.Add(this.m_txtPreviousPriority);
            this.m_gbPriority.Controls.Add(this.m_lblPreviousPriority);
            this.m_gbPriority.Controls.Add(this.m_txtCurrentPriority);
            this.m_gbPriority.Controls.Add(this.m_lblCurrentPriority);
            this.m_gbPriority.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.m_gbPriority.Location = new System.Drawing.Point(116, 22);
            this.m_gbPriority.Name = "m_gbPriority";
            this.m_gbPriority.Size = new System.Drawing.Size(540, 72);
            this.m_gbPriority.TabIndex = 45;
            this.m_gbPriority.TabStop = false;
            this.m_gbPriority.Text = "Priority";
            // 
            // m_txtCurrentPriority
            // 
            this.m_txtCurrentPriority.AvsRegistrationName = "m_txtCurrentPriority";
            this.m_txtCurrentPriority.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_txtCurrentPriority.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_txtCurrentPriority.Location = new System.Drawing.Point(81, 16);
            this.m_txtCurrentPriority.Name = "m_txtCurrentPriority";
            this.m_txtCurrentPriority.Size = new System.Drawing.Size(449, 22);
            this.m_txtCurrentPriority.TabIndex = 36;
            this.m_txtCurrentPriority.TextInputManager = null;
            // 
            // m_lblCurrentPriority
            // 
            this.m_lblCurrentPriority.AutoSize = true;
            this.m_lblCurrentPriority.AvsRegistrationName = "m_lblCurrentPriority";
            this.m_lblCurrentPriority.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.m_lblCurrentPriority.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_lblCurrentPriority.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_lblCurrentPriority.Location = new System.Drawing.Point(19, 19);
            this.m_lblCurrentPriority.Name = "m_lblCurrentPriority";
            this.m_lblCurrentPriority.Size = new System.Drawing.Size(48, 14);
            this.m_lblCurrentPriority.TabIndex = 35;
            this.m_lblCurrentPriority.Text = "Current";
            // 
            // m_lstItemUnassigned
            // 
            this.m_lstItemUnassigned.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_lstItemUnassigned.Enabled = true;
            this.m_lstItemUnassigned.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstItemUnassigned.HistoryIndicatorPresent = false;
            this.m_lstItemUnassigned.HistoryOn = false;
            this.m_lstItemUnassigned.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_lstItemUnassigned.Image = null;
            this.m_lstItemUnassigned.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lstItemUnassigned.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lstItemUnassigned.InheritFont = true;
            this.m_lstItemUnassigned.InheritHistoryIndicatorPresence = true;
            this.m_lstItemUnassigned.StringAlignment = System.Drawing.StringAlignment.Center;
            this.m_lstItemUnassigned.Text = "Unassigned";
            // 
            // m_lstItemPriority
            // 
            this.m_lstItemPriority.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_lstItemPriority.Enabled = true;
            this.m_lstItemPriority.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstItemPriority.HistoryIndicatorPresent = false;
            this.m_lstItemPriority.HistoryOn = false;
            this.m_lstItemPriority.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_lstItemPriority.Image = null;
            this.m_lstItemPriority.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lstItemPriority.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lstItemPriority.InheritFont = true;
            this.m_lstItemPriority.InheritHistoryIndicatorPresence = true;
            this.m_lstItemPriority.StringAlignment = System.Drawing.StringAlignment.Center;
            this.m_lstItemPriority.Text = "Priority";
            // 
            // m_lstItemPrm
            // 
            this.m_lstItemPrm.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.NotAvailable;
            this.m_lstItemPrm.Enabled = true;
            this.m_lstItemPrm.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstItemPrm.HistoryIndicatorPresent = false;
            this.m_lstItemPrm.HistoryOn = false;
            this.m_lstItemPrm.HistoryState = Ralsanex.Kernos.Windows.Controls.XHistoryState.NotAvailable;
            this.m_lstItemPrm.Image = null;
            this.m_lstItemPrm.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lstItemPrm.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_lstItemPrm.InheritFont = true;
            this.m_lstItemPrm.InheritHistoryIndicatorPresence = true;
            this.m_lstItemPrm.StringAlignment = System.Drawing.StringAlignment.Center;
            this.m_lstItemPrm.Text = "PRM";
            // 
            // m_sepReceivedMessage
            // 
            this.m_sepReceivedMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.m_sepReceivedMessage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_sepReceivedMessage.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_sepReceivedMessage.Location = new System.Drawing.Point(6, 6);
            this.m_sepReceivedMessage.Name = "m_sepReceivedMessage";
            this.m_sepReceivedMessage.Size = new System.Drawing.Size(650, 15);
            this.m_sepReceivedMessage.TabIndex = 44;
            this.m_sepReceivedMessage.Text = "Received Messages";
            this.m_sepReceivedMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lstLinkActivity
            // 
            this.m_lstLinkActivity.AlarmOffColor = System.Drawing.Color.LimeGreen;
            this.m_lstLinkActivity.AlarmOffForeColor = System.Drawing.Color.Black;
            this.m_lstLinkActivity.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstLinkActivity.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstLinkActivity.BackColor = System.Drawing.Color.Transparent;
            this.m_lstLinkActivity.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn xAlarmListViewColumn1 = new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn();
            xAlarmListViewColumn1.Width = 100;
            this.m_lstLinkActivity.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] { xAlarmListViewColumn1 });
            this.m_lstLinkActivity.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstLinkActivity.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstLinkActivity.ForeColor = System.Drawing.Color.White;
            this.m_lstLinkActivity.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            this.m_lstLinkActivity.HistoryHorizontalGridLineVisible = true;
            this.m_lstLinkActivity.HistoryIndicatorPresent = false;
            this.m_lstLinkActivity.HistoryIndicatorWidth = 14;
            this.m_lstLinkActivity.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstLinkActivity.ItemHeight = 20;
            this.m_lstLinkActivity.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] { this.m_lstItemIdle, this.m_lstItemPriority, this.m_lstItemCR, this.m_lstItemUnassigned, this.m_lstItemPrm });
            this.m_lstLinkActivity.Location = new System.Drawing.Point(10, 55);
            this.m_lstLinkActivity.Name = "m_lstLinkActivity";
            this.m_lstLinkActivity.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
            this.m_lstLinkActivity.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstLinkActivity.Size = new System.Drawing.Size(100, 106);
            this.m_lstLinkActivity.TabIndex = 47;
            this.m_lstLinkActivity.TabStop = false;
            this.m_lstLinkActivity.Text = "xAlarmListView1";
            // 
            // m_lblLinkActivity
            // 
            this.m_lblLinkActivity.AvsRegistrationName = "m_lblLinkActivity";
            this.m_lblLinkActivity.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.m_lblLinkActivity.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))); this.m_lblLinkActivity.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.m_lblLinkActivity.Location = new System.Drawing.Point(10, 38);
            this.m_lblLinkActivity.Name = "m_lblLinkActivity";
            this.m_lblLinkActivity.Size = new System.Drawing.Size(100, 14);
            this.m_lblLinkActivity.TabIndex = 48;
            this.m_lblLinkActivity.Text = "Link Activity";
            this.m_lblLinkActivity.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FdlBitOrientedMessagesRxPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(242)), ((System.Byte)(242)));
            this.Controls.Add(this.m_lblLinkActivity);
            this.Controls.Add(this.m_gbCommandResponse);
            this.Controls.Add(this.m_gbPriority);
            this.Controls.Add(this.m_sepReceivedMessage);
            this.Controls.Add(this.m_lstLinkActivity);
            this.Name = "FdlBitOrientedMessagesRxPage";
            this.Size = new System.Drawing.Size(663, 179);
            this.m_gbCommandResponse.ResumeLayout(false);
            this.m_gbCommandResponse.PerformLayout();
            this.m_gbPriority.ResumeLayout(false);
            this.m_gbPriority.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The m_gb command response
        /// </summary>
        private XGroupBox m_gbCommandResponse;
        /// <summary>
        /// The m_txt previous command response
        /// </summary>
        private XTextBox m_txtPreviousCommandResponse;
        /// <summary>
        /// The m_lbl previous command response
        /// </summary>
        private XLabel m_lblPreviousCommandResponse;
        /// <summary>
        /// The m_txt current command response
        /// </summary>
        private XTextBox m_txtCurrentCommandResponse;
        /// <summary>
        /// The m_lbl current command response
        /// </summary>
        private XLabel m_lblCurrentCommandResponse;
        /// <summary>
        /// The m_LST item idle
        /// </summary>
        private XAlarmListViewItem m_lstItemIdle;
        /// <summary>
        /// The m_lbl previous priority
        /// </summary>
        private XLabel m_lblPreviousPriority;
        /// <summary>
        /// The m_txt previous priority
        /// </summary>
        private XTextBox m_txtPreviousPriority;
        /// <summary>
        /// The m_LST item CR
        /// </summary>
        private XAlarmListViewItem m_lstItemCR;
        /// <summary>
        /// The m_gb priority
        /// </summary>
        private XGroupBox m_gbPriority;
        /// <summary>
        /// The m_txt current priority
        /// </summary>
        private XTextBox m_txtCurrentPriority;
        /// <summary>
        /// The m_lbl current priority
        /// </summary>
        private XLabel m_lblCurrentPriority;
        /// <summary>
        /// The m_LST item unassigned
        /// </summary>
        private XAlarmListViewItem m_lstItemUnassigned;
        /// <summary>
        /// The m_LST item priority
        /// </summary>
        private XAlarmListViewItem m_lstItemPriority;
        /// <summary>
        /// The m_LST item PRM
        /// </summary>
        private XAlarmListViewItem m_lstItemPrm;
        /// <summary>
        /// The m_sep received message
        /// </summary>
        private XSeparator m_sepReceivedMessage;
        /// <summary>
        /// The m_LST link activity
        /// </summary>
        private XAlarmListView m_lstLinkActivity;
        /// <summary>
        /// The m_lbl link activity
        /// </summary>
        private XLabel m_lblLinkActivity;
        #endregion
    }
}
