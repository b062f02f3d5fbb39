/*
 * Builds a fixed table of counters: sixteen labelled columns by four time rows (T0 to T0-3), with
 * every cell starting at "0". The constructor creates the designer controls, then fills the list
 * with columns and rows, then loads the localized header and row texts. When the base control asks
 * for wrapping, each of the four rows and its row label are exposed through view items made by the
 * supplied factory. Unwrapping clears them again. Wrapping must come after construction, because
 * it reads rows 0 to 3 by index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Kernos.Windows.Controls;
using XLabel=Ralsanex.Kernos.Windows.Controls.XLabel;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class FdlPerformanceMessageReportCountPage : ApplicationControl, IFdlPerformanceMessageReportCountView
    {
        #region Constructor

        public FdlPerformanceMessageReportCountPage()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because m_lstContent only exists after that
            // call.
            InitializeListView();
            // Replaces the texts set in the designer with localized resource strings.
            LoadStrings();           
        }

        #endregion

        #region Implementation of OnWrapControlsInViewItems

        /// <summary>
        /// Rows and labels are paired by index: Items[0] goes with m_lblT0, Items[1] with
        /// m_lblT0_1, and so on. Each row item gets the column count, which is 16 after
        /// InitializeListView.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Items[0] to Items[3] exist only because InitializeListView calls AddItem four times.
            // With fewer rows, these indexers would fail.
            T0RowViewItem = applicationUIFactory.CreateTableRowViewItem(m_lstContent.Items[0], m_lstContent.Columns.Count);
            T01RowViewItem = applicationUIFactory.CreateTableRowViewItem(m_lstContent.Items[1], m_lstContent.Columns.Count);
            T02RowViewItem = applicationUIFactory.CreateTableRowViewItem(m_lstContent.Items[2], m_lstContent.Columns.Count);
            T03RowViewItem = applicationUIFactory.CreateTableRowViewItem(m_lstContent.Items[3], m_lstContent.Columns.Count);

            T0LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT0);
            T01LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT0_1);
            T02LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT0_2);
            T03LabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblT0_3);
        }

        #endregion

        #region Implementation of OnUnwrapControlsFromViewItems

        /// <summary>
        /// Drops the references so callers no longer reach the wrapped rows and labels. The
        /// controls themselves stay on the page.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            T0RowViewItem = null;
            T01RowViewItem = null;
            T02RowViewItem = null;
            T03RowViewItem = null;

            T0LabelViewItem = null;
            T01LabelViewItem = null;
            T02LabelViewItem = null;
            T03LabelViewItem = null;
        }

        #endregion          

        #region Privates

        /// <summary>
        /// Every header and row label gets its text from LanguageResources. Any text typed in the
        /// designer is therefore only a placeholder until this runs.
        /// </summary>
        private void LoadStrings()
        {
            #region G Labels

            m_lblG1.Text = LanguageResources.Ds1FdlG1;
            m_lblG2.Text = LanguageResources.Ds1FdlG2;
            m_lblG3.Text = LanguageResources.Ds1FdlG3;
            m_lblG4.Text = LanguageResources.Ds1FdlG4;
            m_lblG5.Text = LanguageResources.Ds1FdlG5;
            m_lblG6.Text = LanguageResources.Ds1FdlG6;

            #endregion

            #region FE Labels

            m_lblFE.Text = LanguageResources.Ds1FdlFE;

            #endregion

            #region LB Labels

            m_lblLB.Text = LanguageResources.Ds1FdlLB;

            #endregion

            #region LV Labels

            m_lblLV.Text = LanguageResources.Ds1FdlLV;

            #endregion

            #region SE Labels

            m_lblSE.Text = LanguageResources.Ds1FdlSE;

            #endregion

            #region SL Labels

            m_lblSL.Text = LanguageResources.Ds1FdlSL;

            #endregion

            #region R Labels

            m_lblR.Text = LanguageResources.Ds1FdlR;

            #endregion

            #region U Labels

            m_lblU1.Text = LanguageResources.Ds1FdlU1;
            m_lblU2.Text = LanguageResources.Ds1FdlU2;

            #endregion

            #region N Labels

            m_lblNm.Text = LanguageResources.Ds1FdlNm;
            m_lblNl.Text = LanguageResources.Ds1FdlNl;

            #endregion

            #region Performance Information

            m_lblPerformanceInformation.Text = LanguageResources.PerformanceInformation;
            m_lblTime.Text = LanguageResources.Time;
            m_lblT0.Text = LanguageResources.Ds1FdlT0;
            m_lblT0_1.Text = LanguageResources.Ds1FdlT01;
            m_lblT0_2.Text = LanguageResources.Ds1FdlT02;
            m_lblT0_3.Text = LanguageResources.Ds1FdlT03;

            #endregion
        }

        /// <summary>
        /// The grid size matches the designer layout. The header labels start at x 99 and step 28,
        /// and 16 columns of 28 give 448, the list's width. Four rows of ItemHeight 17 give 68, its
        /// height. The list's y of 41 lines each row up with the T0 to T0-3 labels at 42, 59, 76
        /// and 93.
        /// </summary>
        private void InitializeListView()
        {
            #region Columns Initialization

            // Sixteen columns, one under each header label from G3 through NI.
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();
            AddColumn();

            #endregion

            #region Items Initialization

            // Four rows, one for each of T0, T0-1, T0-2 and T0-3. OnWrapControlsInViewItems
            // depends on this count.
            AddItem();
            AddItem();
            AddItem();
            AddItem();

            #endregion

            // Uses the same grey as the page and the item cells, so the rows do not stand out
            // against the background.
            m_lstContent.RowsBackColor1 = Color.FromArgb(242, 242, 242);           
        }

        private void AddColumn()
        {
            XColumnHeader newColumn = new XColumnHeader();
            // 28 pixels spans one 27-pixel header label plus the one-pixel gap after it.
            newColumn.Width = 28;

            m_lstContent.Columns.Add(newColumn);
        }

        private void AddItem()
        {
            // The item's own text is the first column's cell. Adding the 15 sub-items below makes
            // 16 cells, one per column.
            XListViewItem newItem = new XListViewItem("0");
            newItem.BackColor = Color.FromArgb(242, 242, 242);

            // Each cell starts at "0" and copies the row's grey background explicitly.
            // StringAlignment.Center is set on every cell.
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });            
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });            
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });             
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });            
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });            
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });            
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });            
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });             
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });            
            newItem.SubItems.Add(new XListViewSubItem("0") { StringAlignment = StringAlignment.Center, BackColor = newItem.BackColor });
            
            // Rows are appended in order, so the first call becomes Items[0], the T0 row.
            m_lstContent.Items.Add(newItem);
        }

        #endregion     
    }
}
