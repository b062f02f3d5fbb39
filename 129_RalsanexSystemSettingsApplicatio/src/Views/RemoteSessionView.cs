/*
 * Shows the remote desktop page: a user list with checkboxes under an allow/deny radio pair, plus
 * a TightVNC service checkbox. The presenter fills the list through AddRowListViewUsers and the
 * SetCellValue methods, using the row indexes AddRowListViewUsers returns. It reads the list back
 * through the getters. Any change of the deny button clears the list, lets the presenter refill
 * it, applies enabled or grayed styling and saves. Toggling a user checkbox also saves. Handlers
 * call the presenter only once it is assigned, so earlier changes only affect the controls.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.SystemSettingsApplication.Presenters;
using Ralsanex.SystemSettingsApplication.Properties;

namespace Ralsanex.SystemSettingsApplication.Views
{
    public class RemoteSessionView : NavigableZonePage , IRemoteSessionView
    {        
        /// <summary>
        /// Row height in pixels; the constructor applies it after InitializeComponent, so it
        /// replaces the value of 40 set there.
        /// </summary>
        static readonly int DEFAULT_ROW_HEIGHT = 34;
        IRemoteSessionPresenter presenter;
        /// <summary>
        /// Rows added since the list was last cleared; it supplies row indexes, so the deny handler
        /// resets it whenever it clears the items.
        /// </summary>
        int m_nbUsers = 0;

        private System.ComponentModel.IContainer components = null;
        private XPanel panelRemoteSession;
        private System.Windows.Forms.Label labelRemoteSession;
        private XGroupBox groupBoxRemoteDesktop;
        private XRadioButton rdoAllow;
        private XRadioButton rdoDonotAllow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelAllowRemote;
        private XSortableDetailedListView xListViewUsers;
        private ScrollerControl scrollerControlUsers;
        private XGroupBox groupBoxTightVnc;
        private XCheckBox checkBoxTightVnc;

        public RemoteSessionView() :
            base()
        {
            InitializeComponent();

            // These run after InitializeComponent and override its values; for example, Selectable
            // becomes true and AlignmentItems becomes Far.
            xListViewUsers.ItemHeight = DEFAULT_ROW_HEIGHT;
            xListViewUsers.ColumnHeadersHeight = 0;
            xListViewUsers.MultiSelectable = false;
            xListViewUsers.Selectable = true;
            xListViewUsers.CheckBoxes = true;
            xListViewUsers.CursorNavigation = true;
            xListViewUsers.BackColor = SystemColors.Window;
            xListViewUsers.AutoAlternateRowsBackColor = false;
            xListViewUsers.AlignmentItems = StringAlignment.Far;
            xListViewUsers.ShowGridLines = false;
            xListViewUsers.AllowKeypadNavigation = true;
            
            //empty header for the listview else there will not be rows
            xListViewUsers.SelectItemOnMouseMove = false;
            XColumnHeader header =
            new XColumnHeader("");
            header.Width = 435;
            header.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            xListViewUsers.Columns.Add(header);            
        }            

        public IRemoteSessionPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// Adds an empty row whose CheckedChanged triggers a save and returns its index from the
        /// counter; after a clear, two calls return 0 and then 1.
        /// </summary>
        public int AddRowListViewUsers()
        {
            XListViewItem xListViewItem = new XListViewItem("");
            xListViewItem.CheckedChanged += new EventHandler(this.itemUsers_CheckedChanged);
            xListViewItem.TextMargins = new Margins(6, 0, 0, 0);
            xListViewUsers.Items.Add(xListViewItem);
            m_nbUsers++;
            return m_nbUsers - 1;
        }

        public void SetCellValueListViewUsers(int row, bool value)
        {
            xListViewUsers.Items[row].Checked = value;
        }

        public bool GetCellValueListViewUsers(int row)
        {
            return xListViewUsers.Items[row].Checked;
        }

        /// <summary>
        /// Tag keeps the caller's key for the row, while Text is what the row displays.
        /// </summary>
        public void SetCellValueListViewUsers(int row, string tag, string value)
        {
            xListViewUsers.Items[row].Tag = tag;
            xListViewUsers.Items[row].Text = value;
        }

        public void DisableAllControls()
        {
            rdoAllow.Enabled = false;
            rdoDonotAllow.Enabled = false;
            labelAllowRemote.Enabled = false;
            label2.Enabled = false;
            xListViewUsers.Enabled = false;
            scrollerControlUsers.Enabled = false;
            checkBoxTightVnc.Enabled = false;
        }

        public void CheckRadioButtonAllowRemote()
        {
            rdoAllow.Checked = true;
            rdoAllow.Select();
        }

        public bool RadioButtonAllowRemoteChecked()
        {
            return rdoAllow.Checked;
        }

        public void CheckRadioButtonNoRemote()
        {
            rdoDonotAllow.Checked = true;
            rdoDonotAllow.Select();
        }

        public bool RadioButtonNoRemoteChecked()
        {
            return rdoDonotAllow.Checked;
        }

        /// <summary>
        /// Read-only here means the row's checkbox is disabled; the getter below returns the
        /// inverse of CheckBoxEnabled.
        /// </summary>
        public void SetReadOnlyListViewUsers(int row, bool value)
        {
            xListViewUsers.Items[row].CheckBoxEnabled = !value;
        }

        public bool GetReadOnlyListViewUsers(int row)
        {
            return !xListViewUsers.Items[row].CheckBoxEnabled;
        }

        /// <summary>
        /// Uses the same gray styling the deny branch applies to every row, and disables the row's
        /// checkbox.
        /// </summary>
        public void DisableAdministrators(int row)
        {
            xListViewUsers.Items[row].BackColor = Color.White;
            xListViewUsers.Items[row].ForeColor = Color.DarkGray;
            xListViewUsers.Items[row].CheckBoxEnabled = false;
        }

        public XListViewItemCollection GetListViewRows()
        {
            return xListViewUsers.Items;
        }

        /// <summary>
        /// Sets the Checked property whose CheckedChanged drives checkBoxTightVnc_CheckedChanged,
        /// which installs or removes the service once a presenter is set.
        /// </summary>
        public void SetTightVncStatus(bool value)
        {
            checkBoxTightVnc.Checked = value;
        } 

        #region Events

        /// <summary>
        /// Wired only to rdoDonotAllow, so it runs both when that button is checked and when it is
        /// unchecked; the second case covers switching to allow.
        /// </summary>
        private void radioButtonNoRemote_CheckedChanged(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                xListViewUsers.Visible = false;
                xListViewUsers.Items.Clear();

                m_nbUsers = 0;

                // Runs with the list empty and the counter at zero, so rows added through
                // AddRowListViewUsers start again at index 0.
                presenter.GetRemoteSessionData();

                xListViewUsers.Visible = true;
            }

            if (rdoDonotAllow.Checked)
            {
                label2.Enabled = false;
                xListViewUsers.Enabled = false;
                scrollerControlUsers.Enabled = false;
                xListViewUsers.BackColor = Color.White;
                xListViewUsers.ForeColor = Color.DarkGray;

                XListViewItemCollection xListViewItems = xListViewUsers.Items;
                // While remote sessions are denied, every row is grayed and its checkbox disabled.
                foreach (XListViewItem xListViewItem in xListViewItems)
                {
                    xListViewItem.BackColor = Color.White;
                    xListViewItem.ForeColor = Color.DarkGray;
                    xListViewItem.CheckBoxEnabled = false;
                }
            }
            else
            {
                // Row checkboxes are not re-enabled here; with a presenter, the rows were just
                // rebuilt, so their state comes from that refill.
                label2.Enabled = true;
                scrollerControlUsers.Enabled = true;
                xListViewUsers.Enabled = true;
                xListViewUsers.BackColor = Color.White;
                xListViewUsers.ForeColor = Color.Black;
            }

            if (presenter != null)
            {
                // Saving runs last, after the list has been rebuilt and styled.
                presenter.SaveRemoteSessionData();
            }
        }

        /// <summary>
        /// Any key pressed on the deny button disables the list and scroller, before its Checked
        /// state changes.
        /// </summary>
        private void radioButtonNoRemote_KeyDown(object sender, KeyEventArgs e)
        {
            xListViewUsers.Enabled = false;
            scrollerControlUsers.Enabled = false;
        }

        private void itemUsers_CheckedChanged(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                presenter.SaveRemoteSessionData();
            }            
        }

        private void xListViewUsers_RowClick(int rowIndex, XListViewItem listViewItem)
        {

        }

        private void checkBoxTightVnc_CheckedChanged(object sender, EventArgs e)
        {
            if (presenter != null)
            {
                if (checkBoxTightVnc.Checked == true)
                {
                    // The wait cursor covers only the service installation.
                    this.Cursor = Cursors.WaitCursor;
                    presenter.InstallTightVncService();
                    this.Cursor = Cursors.Default;

                    bool IsPasswordSet = presenter.IsTightVncPasswordSet();

                    string strMessage = Resources.RS_MS_TightVncUserSettingsMessage;
                    // Without a password, the warning is added to the message on a new line.
                    if (IsPasswordSet == false)
                    {
                        strMessage = strMessage + "\r\n" + Resources.RS_MS_TightVncUserSettingsWarning;
                    }

                    DialogResult result = Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(
                          strMessage,
                          Resources.AL_menuGroupRemoteSessionText,
                          Resources.RS_MS_TightVncUserSettingsTitle,
                          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo,
                          Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Exclamation);

                    switch (result)
                    {
                        case DialogResult.No:
                            // No leaves the service installed and the checkbox checked.
                            return;
                        
                        case DialogResult.Yes:     
                            // With a password, settings always open, after the service is started
                            // if needed. Without one, a stopped service is only started, and
                            // settings open only when the process was already running.
                            if(IsPasswordSet == true)
                            {                                                              
                                if (presenter.IsTightVncServerProcessRunning() == false)
                                {
                                     presenter.StartTightVncService();
                                }
                                presenter.ExecuteTightVncSettings();
                            }
                            else
                            {
                                if (presenter.IsTightVncServerProcessRunning() == false)
                                {
                                     presenter.StartTightVncService();
                                }
                                else
                                {
                                     presenter.ExecuteTightVncSettings();
                                }
                                   
                            }                            
                            break;
                    }
                }
                else
                {
                    // Unchecking removes the service without asking.
                    presenter.RemoveTightVncService();
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and applies texts, positions and sizes from the resource file.
        /// Only rdoDonotAllow, checkBoxTightVnc and the list's RowClick get event handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteSessionView));
            this.panelRemoteSession = new XPanel();
            this.groupBoxTightVnc = new XGroupBox();
            this.checkBoxTightVnc = new XCheckBox();
            this.labelRemoteSession = new System.Windows.Forms.Label();
            this.groupBoxRemoteDesktop = new XGroupBox();
            this.scrollerControlUsers = new ScrollerControl();
            this.xListViewUsers = new XSortableDetailedListView();
            this.labelAllowRemote = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rdoAllow = new XRadioButton();
            this.rdoDonotAllow = new XRadioButton();
            this.panelRemoteSession.SuspendLayout();
            this.groupBoxTightVnc.SuspendLayout();
            this.groupBoxRemoteDesktop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRemoteSession
            // 
            resources.ApplyResources(this.panelRemoteSession, "panelRemoteSession");
            this.panelRemoteSession.Controls.Add(this.groupBoxTightVnc);
            this.panelRemoteSession.Controls.Add(this.labelRemoteSession);
            this.panelRemoteSession.Controls.Add(this.groupBoxRemoteDesktop);
            this.panelRemoteSession.Name = "panelRemoteSession";
            // 
            // groupBoxTightVnc
            // 
            resources.ApplyResources(this.groupBoxTightVnc, "groupBoxTightVnc");
            this.groupBoxTightVnc.AvsRegistrationName = null;
            this.groupBoxTightVnc.Controls.Add(this.checkBoxTightVnc);
            this.groupBoxTightVnc.Name = "groupBoxTightVnc";
            this.groupBoxTightVnc.TabStop = false;
            // 
            // checkBoxTightVnc
            // 
            resources.ApplyResources(this.checkBoxTightVnc, "checkBoxTightVnc");
            this.checkBoxTightVnc.AvsRegistrationName = null;
            this.checkBoxTightVnc.BackColor = Color.FromArgb(242, 242, 242);
            this.checkBoxTightVnc.ForeColor = Color.FromArgb(0, 0, 0);
            this.checkBoxTightVnc.Name = "checkBoxTightVnc";
            this.checkBoxTightVnc.PaintSelection = false;
            this.checkBoxTightVnc.UseVisualStyleBackColor = true;
            this.checkBoxTightVnc.CheckedChanged += new EventHandler(this.checkBoxTightVnc_CheckedChanged);
            // 
            // labelRemoteSession
            // 
            resources.ApplyResources(this.labelRemoteSession, "labelRemoteSession");
            this.labelRemoteSession.Name = "labelRemoteSession";
            // 
            // groupBoxRemoteDesktop
            // 
            resources.ApplyResources(this.groupBoxRemoteDesktop, "groupBoxRemoteDesktop");
            this.groupBoxRemoteDesktop.AvsRegistrationName = null;
            this.groupBoxRemoteDesktop.Controls.Add(this.scrollerControlUsers);
            this.groupBoxRemoteDesktop.Controls.Add(this.xListViewUsers);
            this.groupBoxRemoteDesktop.Controls.Add(this.labelAllowRemote);
            this.groupBoxRemoteDesktop.Controls.Add(this.label2);
            this.groupBoxRemoteDesktop.Controls.Add(this.rdoAllow);
            this.groupBoxRemoteDesktop.Controls.Add(this.rdoDonotAllow);
            this.groupBoxRemoteDesktop.Name = "groupBoxRemoteDesktop";
            this.groupBoxRemoteDesktop.TabStop = false;
            // 
            // scrollerControlUsers
            // 
            resources.ApplyResources(this.scrollerControlUsers, "scrollerControlUsers");
            this.scrollerControlUsers.AvsRegistrationName = null;
            this.scrollerControlUsers.LineScrolling = true;
            this.scrollerControlUsers.MaxPosition = 0;
            this.scrollerControlUsers.Name = "scrollerControlUsers";
            this.scrollerControlUsers.TabStop = false;
            // 
            // xListViewUsers
            // 
            this.xListViewUsers.AlignmentHeader = StringAlignment.Near;
            this.xListViewUsers.AlignmentItems = StringAlignment.Near;
            this.xListViewUsers.AllowKeypadNavigation = true;
            resources.ApplyResources(this.xListViewUsers, "xListViewUsers");
            this.xListViewUsers.AutoAlternateRowsBackColor = false;
            this.xListViewUsers.BackColor = Color.White;
            this.xListViewUsers.BorderStyle = BorderStyle.Fixed3D;
            this.xListViewUsers.CheckBoxes = true;
            this.xListViewUsers.ColumnHeadersHeight = 0;
            this.xListViewUsers.CursorNavigation = true;
            this.xListViewUsers.DrawEditionArrow = false;
            this.xListViewUsers.ItemHeight = 40;
            this.xListViewUsers.MultiSelectable = false;
            this.xListViewUsers.Name = "xListViewUsers";
            this.xListViewUsers.ScrollerControl = this.scrollerControlUsers;
            this.xListViewUsers.Selectable = false;
            this.xListViewUsers.SelectItemOnMouseMove = false;
            this.xListViewUsers.ShowColumnHeaders = false;
            this.xListViewUsers.ShowGridLines = false;
            this.xListViewUsers.TimedUpdates = false;
            this.xListViewUsers.UpdatesInterval = 1000;
            this.xListViewUsers.RowClick += new ListViewItemClickDelegate(this.xListViewUsers_RowClick);
            // 
            // labelAllowRemote
            // 
            resources.ApplyResources(this.labelAllowRemote, "labelAllowRemote");
            this.labelAllowRemote.Name = "labelAllowRemote";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // rdoAllow
            // 
            this.rdoAllow.AvsRegistrationName = null;
            this.rdoAllow.BackColor = Color.FromArgb(242, 242, 242);
            resources.ApplyResources(this.rdoAllow, "rdoAllow");
            this.rdoAllow.ForeColor = Color.FromArgb(0, 0, 0);
            this.rdoAllow.Name = "rdoAllow";
            this.rdoAllow.TabStop = true;
            this.rdoAllow.UseVisualStyleBackColor = true;
            // 
            // rdoDonotAllow
            // 
            this.rdoDonotAllow.AvsRegistrationName = null;
            this.rdoDonotAllow.BackColor = Color.FromArgb(242, 242, 242);
            resources.ApplyResources(this.rdoDonotAllow, "rdoDonotAllow");
            this.rdoDonotAllow.ForeColor = Color.FromArgb(0, 0, 0);
            this.rdoDonotAllow.Name = "rdoDonotAllow";
            this.rdoDonotAllow.TabStop = true;
            this.rdoDonotAllow.UseVisualStyleBackColor = true;
            this.rdoDonotAllow.CheckedChanged += new EventHandler(this.radioButtonNoRemote_CheckedChanged);
            this.rdoDonotAllow.KeyDown += new KeyEventHandler(this.radioButtonNoRemote_KeyDown);
            // 
            // RemoteSessionView
            // 
            this.Controls.Add(this.panelRemoteSession);
            resources.ApplyResources(this, "$this");
            this.Name = "RemoteSessionView";
            this.panelRemoteSession.ResumeLayout(false);
            this.panelRemoteSession.PerformLayout();
            this.groupBoxTightVnc.ResumeLayout(false);
            this.groupBoxRemoteDesktop.ResumeLayout(false);
            this.groupBoxRemoteDesktop.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
