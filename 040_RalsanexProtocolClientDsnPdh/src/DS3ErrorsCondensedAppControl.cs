/*
 * Shows four DS3 error rows (CP-bit, F-bit, P-bit, FEBE) in a single alarm list and exposes each
 * row to callers as an alarm/error view item. The designer code builds the list and its rows, then
 * the constructor swaps in localized captions. When the framework hands over a UI factory, each
 * row is wrapped in a view item and published through the IDS3ErrorsView properties.
 * DS3ErrorsCondensedPresenter reads those properties to create its item presenters. Unwrapping
 * sets all four properties back to null.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Implements the <see cref="IDS3ErrorsView"/>
    /// </summary>
    public class DS3ErrorsCondensedAppControl : ApplicationControl, IDS3ErrorsView
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public DS3ErrorsCondensedAppControl()
            : base()
        {
            // Must run before LoadStrings, because LoadStrings writes to the row fields created
            // here and would hit null fields otherwise.
            InitializeComponent();

            // Replaces the literal designer captions, such as "CP-Bit", with language resource
            // text.
            LoadStrings();
        }

        #endregion

        #region ApplicationControl overrides

        /// <summary>
        /// Wrap child controls in ViewItems provided by the factory argument
        /// </summary>
        /// <param name="applicationUIFactory">UI factory</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Until this runs, the four properties stay null, so a presenter that reads them
            // earlier would pass null to its factory.
            CpBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_cpBitErrorItem); 
            FBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_fBitErrorItem); 
            PBitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_pBitErrorItem); 
            FebeErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_febeErrorItem); 
        }

        /// <summary>
        /// Remove child controls from ViewItems
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Drops the references to the factory-made items; the next wrap creates fresh ones
            // from whatever factory it is given.
            CpBitErrorViewItem = null; 
            FBitErrorViewItem = null; 
            PBitErrorViewItem = null; 
            FebeErrorViewItem = null; 
        }

        #endregion

        #region Component initialization

        /// <summary>
        /// Load language strings into UI components
        /// </summary>
        private void LoadStrings()
        {
            m_cpBitErrorItem.Text = LanguageResources.Ds3ErrorCpBit;
            m_fBitErrorItem.Text = LanguageResources.Ds3ErrorFBit;
            m_pBitErrorItem.Text = LanguageResources.Ds3ErrorPBit;
            m_febeErrorItem.Text = LanguageResources.Ds3ErrorFebe;
        }

        #endregion

        #region IDS3ErrorsView implementation

        /// <summary>
        /// CP-bit error ouput
        /// </summary>
        public IAlarmErrorAppendageViewItem CpBitErrorViewItem { get; private set; }

        /// <summary>
        /// F-bit error ouput
        /// </summary>
        public IAlarmErrorAppendageViewItem FBitErrorViewItem { get; private set; }

        /// <summary>
        /// P-bit error ouput
        /// </summary>
        public IAlarmErrorAppendageViewItem PBitErrorViewItem { get; private set; }

        /// <summary>
        /// FEBE error ouput
        /// </summary>
        public IAlarmErrorAppendageViewItem FebeErrorViewItem { get; private set; }

        #endregion

        #region Dispose implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so in this code only the base disposal
            // does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        #region Controls

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These rows are added to m_lstErrorDs3 in the order CP-bit, F-bit, P-bit, FEBE, and each
        /// carries three disabled subitems with null text.
        /// </summary>
        private XAlarmListViewItem m_cpBitErrorItem;
        private XAlarmListViewItem m_fBitErrorItem;
        private XAlarmListViewItem m_pBitErrorItem;
        private XAlarmListViewItem m_febeErrorItem;
        /// <summary>
        /// Holds one column 70 wide and fills the whole 90 by 82 control from its origin.
        /// </summary>
        private XAlarmListView m_lstErrorDs3;

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XAlarmListViewColumn xAlarmListViewColumn1 = new XAlarmListViewColumn();
            this.m_cpBitErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem1 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem2 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem3 = new XAlarmListViewSubItem();
            this.m_fBitErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem4 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem5 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem6 = new XAlarmListViewSubItem();
            this.m_pBitErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem7 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem8 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem9 = new XAlarmListViewSubItem();
            this.m_febeErrorItem = new XAlarmListViewItem();
            XAlarmListViewSubItem xAlarmListViewSubItem10 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem11 = new XAlarmListViewSubItem();
            XAlarmListViewSubItem xAlarmListViewSubItem12 = new XAlarmListViewSubItem();
            this.m_lstErrorDs3 = new XAlarmListView();
            this.SuspendLayout();
            // 
            // m_lstErrorDs3
            // 
            this.m_lstErrorDs3.AlarmOffColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_lstErrorDs3.AlarmOffForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorDs3.AlarmOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(19)))), ((int)(((byte)(7)))));
            this.m_lstErrorDs3.AlarmOnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.m_lstErrorDs3.BackColor = System.Drawing.Color.Transparent;
            this.m_lstErrorDs3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(179)))), ((int)(((byte)(218)))));
            xAlarmListViewColumn1.Width = 70;
            this.m_lstErrorDs3.Columns.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewColumn[] {
            xAlarmListViewColumn1});
            this.m_lstErrorDs3.DisabledTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(178)))), ((int)(((byte)(178)))));
            this.m_lstErrorDs3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_lstErrorDs3.GridLinesColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstErrorDs3.HistoryIndicatorPresent = true;
            this.m_lstErrorDs3.HistoryIndicatorWidth = 14;
            this.m_lstErrorDs3.HistoryOnColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(0)))));
            this.m_lstErrorDs3.ItemHeight = 20;
            this.m_lstErrorDs3.AutoSize = false;
            this.m_lstErrorDs3.HistoryMode = Ralsanex.Kernos.Windows.Controls.HistoryMode.DualMode;
            // 
            // m_cpBitErrorItem
            // 
            this.m_cpBitErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_cpBitErrorItem.Enabled = true;
            this.m_cpBitErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_cpBitErrorItem.HistoryIndicatorPresent = true;
            this.m_cpBitErrorItem.HistoryOn = false;
            this.m_cpBitErrorItem.Image = null;
            this.m_cpBitErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_cpBitErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_cpBitErrorItem.InheritFont = true;
            this.m_cpBitErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_cpBitErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            this.m_cpBitErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem1,
            xAlarmListViewSubItem2,
            xAlarmListViewSubItem3});
            this.m_cpBitErrorItem.Text = "CP-Bit";
            // 
            // m_fBitErrorItem
            // 
            this.m_fBitErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_fBitErrorItem.Enabled = true;
            this.m_fBitErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_fBitErrorItem.HistoryIndicatorPresent = true;
            this.m_fBitErrorItem.HistoryOn = false;
            this.m_fBitErrorItem.Image = null;
            this.m_fBitErrorItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_fBitErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_fBitErrorItem.InheritFont = true;
            this.m_fBitErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_fBitErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            this.m_fBitErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem4,
            xAlarmListViewSubItem5,
            xAlarmListViewSubItem6});
            this.m_fBitErrorItem.Text = "F-Bit";
            // 
            // m_pBitErrorItem
            // 
            this.m_pBitErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_pBitErrorItem.Enabled = true;
            this.m_pBitErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_pBitErrorItem.HistoryIndicatorPresent = true;
            this.m_pBitErrorItem.HistoryOn = false;
            this.m_pBitErrorItem.Image = null;
            this.m_pBitErrorItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_pBitErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_pBitErrorItem.InheritFont = true;
            this.m_pBitErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_pBitErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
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
            this.m_pBitErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem7,
            xAlarmListViewSubItem8,
            xAlarmListViewSubItem9});
            this.m_pBitErrorItem.Text = "P-Bit";
            // 
            // m_febeErrorItem
            // 
            this.m_febeErrorItem.AlarmState = Ralsanex.Kernos.Windows.Controls.XAlarmState.AlarmOn;
            this.m_febeErrorItem.Enabled = true;
            this.m_febeErrorItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_febeErrorItem.HistoryIndicatorPresent = true;
            this.m_febeErrorItem.HistoryOn = false;
            this.m_febeErrorItem.Image = null;
            this.m_febeErrorItem.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_febeErrorItem.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            this.m_febeErrorItem.InheritFont = true;
            this.m_febeErrorItem.InheritHistoryIndicatorPresence = true;
            this.m_febeErrorItem.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem10.Enabled = false;
            xAlarmListViewSubItem10.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem10.Image = null;
            xAlarmListViewSubItem10.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem10.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem10.InheritFont = true;
            xAlarmListViewSubItem10.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem10.Text = null;
            xAlarmListViewSubItem11.Enabled = false;
            xAlarmListViewSubItem11.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem11.Image = null;
            xAlarmListViewSubItem11.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem11.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem11.InheritFont = true;
            xAlarmListViewSubItem11.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem11.Text = null;
            xAlarmListViewSubItem12.Enabled = false;
            xAlarmListViewSubItem12.Font = new System.Drawing.Font("Tahoma", 9F);
            xAlarmListViewSubItem12.Image = null;
            xAlarmListViewSubItem12.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            xAlarmListViewSubItem12.ImageMargins = new System.Drawing.Printing.Margins(2, 2, 2, 2);
            xAlarmListViewSubItem12.InheritFont = true;
            xAlarmListViewSubItem12.StringAlignment = System.Drawing.StringAlignment.Near;
            xAlarmListViewSubItem12.Text = null;
            this.m_febeErrorItem.SubItems.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItem[] {
            xAlarmListViewSubItem10,
            xAlarmListViewSubItem11,
            xAlarmListViewSubItem12});
            this.m_febeErrorItem.Text = "FEBE";
            // 
            // m_lstErrorDs3
            // 
            this.m_lstErrorDs3.Items.AddRange(new Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem[] {
            this.m_cpBitErrorItem,
            this.m_fBitErrorItem,
            this.m_pBitErrorItem,
            this.m_febeErrorItem});
            this.m_lstErrorDs3.Location = new System.Drawing.Point(0, 0);
            this.m_lstErrorDs3.Name = "m_lstErrorDs3";
            this.m_lstErrorDs3.NoAlarmResultColor = System.Drawing.Color.FromArgb(((int)(((byte)(182)))), ((int)(((byte)(193)))), ((int)(((byte)(214)))));
            this.m_lstErrorDs3.NoAlarmResultForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstErrorDs3.Size = new System.Drawing.Size(90, 82);
            this.m_lstErrorDs3.TabIndex = 314;
            this.m_lstErrorDs3.TabStop = false;
            this.m_lstErrorDs3.Text = "m_lstErrorDs3";
            // 
            // DS3ErrorsCondensedAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lstErrorDs3);
            this.Name = "DS3ErrorsCondensedAppControl";
            this.Size = new System.Drawing.Size(90, 82);
            this.AutoSize = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
