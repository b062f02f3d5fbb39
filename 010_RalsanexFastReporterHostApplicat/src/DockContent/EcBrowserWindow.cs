/*
 * Hosts a DORLEREX Connect style browser control in a window docked to the main form's left bar.
 * It switches between that browser and a login link depending on the session. Logged-in and
 * logged-out events from the ECInformation singleton, plus the initial token check, decide which
 * of the two is visible. A successful login reloads the browser data and opens the checked-out
 * files that are writable. Closing the window only hides it and saves the unchecked view setting.
 * Most public members forward paging, selection and single-file commands straight to the embedded
 * browser.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ElvoNix;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ProductManagement;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal class EcBrowserWindow : DockForm
    {
        private int logintry;
        /// <summary>
        /// This label is shown in place of the browser whenever there is no usable session.
        /// Clicking its link opens the login dialog.
        /// </summary>
        private readonly LinkLabel lbl1 = new LinkLabel();
        /// <summary>
        /// The base constructor runs first and assigns DotNetBarDockForm from barLeft.
        /// InitializeComponent below subscribes to that bar, so it depends on this order.
        /// </summary>
        public EcBrowserWindow()
            : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barLeft)
        {
            InitializeComponent(); 
            this.Icon = Resources.ECBrowserIcon;
            this.Text = Resources.ECBrowser;
            // These handlers stay attached to the singleton for the lifetime of this window.
            ECInformation.GetInstance().EcLoggedIn += ECBrowserWindow_EcLoggedIn;
            ECInformation.GetInstance().EcLoggedOut += ECBrowserWindow_EcLoggedOut;
            lbl1.Text = Resources.ECReconnecting_Message;
            // When the text exactly matches the default message, only the 4 characters starting at
            // index 52 are clickable. Otherwise the whole text is the link.
            if (lbl1.Text == "You are not logged in to DORLEREX Connect. Please click here to log in to DORLEREX Connect.")
            {
                lbl1.LinkArea = new LinkArea(52, 4);
            }
            else
                lbl1.LinkArea = new LinkArea(0, lbl1.Text.Length);

            lbl1.Font = new Font("Tahoma", 10f);
            lbl1.LinkClicked += new LinkLabelLinkClickedEventHandler(lbl1_LinkClicked);
            lbl1.Dock = DockStyle.Fill;
            lbl1.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(lbl1);
            // The browser is shown and loaded only when a token exists and the service reports
            // "Logged In". Any other status, or an empty token, shows the label.
            if(!string.IsNullOrEmpty(ECInformation.GetInstance().AuthenticationToken))
            {
                AuthenticationService authBL = new AuthenticationService();
                string loginStatus = authBL.GetLoginStatus();
                if(loginStatus == "Logged In")
                {
                    lbl1.Visible = false;
                    this.elvoNixBrowser1.Visible = true;
                    this.elvoNixBrowser1.LoadBrowerData();
                }
                else
                {
                    lbl1.Visible = true;
                    this.elvoNixBrowser1.Visible = false;
                }
            }
            else
            {
                lbl1.Visible = true;
                this.elvoNixBrowser1.Visible = false;
            }
        }
        /// <summary>
        /// The visibility of the label and the browser follows the refresh result, which is
        /// returned unchanged to the caller.
        /// </summary>
        internal bool UpdateEcBroser()
        {
            bool loadFlag = elvoNixBrowser1.AutoRefreshECBrowser();
            if (loadFlag)
            {
                lbl1.Visible = false;
                this.elvoNixBrowser1.Visible = true;
                return loadFlag;
            }
            else
            {
                lbl1.Visible = true;
                this.elvoNixBrowser1.Visible = false;
                return loadFlag;
            }
        }
        private void ECBrowserWindow_EcLoggedOut(object sender, System.EventArgs e)
        {
            lbl1.Visible = true;
            this.elvoNixBrowser1.Visible = false;
        }
        /// <summary>
        /// A progress bar stays open while the browser loads and is closed whether loading succeeds
        /// or fails. On failure the label is shown again.
        /// </summary>
        private void ECBrowserWindow_EcLoggedIn(object sender, ECInformation.EcLoggedInEventArgs args)
        {
            ActivityBar ecBarForm = null;
            ecBarForm = new ActivityBar(Resources.ActivityBarMessage);
            if (elvoNixBrowser1.LoadBrowerData())
            {
                // This maps the browser's list of checked-out files to local paths. A null result
                // skips opening files but still shows the browser.
                string[] files = CheckInCheckOutOperations.GetInstance().GetFileLists(elvoNixBrowser1.CheckedOutFilesToBeOpened);
                List<string> notReadOnlyFiles = new List<string>();
                if (files != null)
                {
                    foreach (string file in files)
                    {
                        if (File.Exists(file))
                        {
                            // Only files that exist and lack the read-only attribute are opened.
                            // For example, of three paths where one is missing and one is
                            // read-only, only one is opened.
                            if ((new FileInfo(file).Attributes & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
                            {
                                notReadOnlyFiles.Add(file);
                            }
                        }
                    }
                    if (notReadOnlyFiles != null && notReadOnlyFiles.Count > 0)
                    {
                        FastReporterHaServices.CreateInstance().GetService<HostApplication.FileOperations.FileManager>().HandleFileOpen(notReadOnlyFiles.ToArray(), MeasurementDirection.Unknown);
                    }
                }
                lbl1.Visible = false;
                this.elvoNixBrowser1.Visible = true;
                FastReporterHaServices.CreateInstance().GetService<MainForm>().Activate();
            }
            else
            {
                lbl1.Visible = true;
                this.elvoNixBrowser1.Visible = false;
            }
            if (ecBarForm != null)
            {
                ecBarForm.Close();
                ecBarForm.Dispose();
            }
        }

        /// <summary>
        /// The dialog is modal and owned by the main form. Any result arrives through the
        /// EcLoggedIn or EcLoggedOut events rather than from the dialog's return value.
        /// </summary>
        private void lbl1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ECLoginForm ecLogin = new ECLoginForm();
            ecLogin.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
            ecLogin.Dispose();
        }

        /// <summary>
        /// Canceling the close keeps this instance alive for reuse. The view checkbox and the saved
        /// setting are both set to false, and the View menu is refreshed so it shows the window as
        /// hidden.
        /// </summary>
        private void ECBrowserWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            Settings.Default.ViewECBrowserWindow1 = FastReporterHaServices.CreateInstance().GetService<MainForm>().chkBoxElvoNixBrowser.Checked = false;
            Settings.Default.Save();
            FastReporterHaServices.CreateInstance().GetService<ViewController>().UpdateViewMenuItems();
            e.Cancel = true;
        }
        internal Dictionary<string, string> SelectedFiles
        {
            get { return elvoNixBrowser1.SelectedFiles; }
        }
        internal void RefreshEcBrowerW()
        {
            elvoNixBrowser1.RefreshECBrowser();
        }
        /// <summary>
        /// This overrides the empty base hook so the browser can update the enabled state of its
        /// own operations.
        /// </summary>
        protected override void SetFormState()
        {
            elvoNixBrowser1.SetECOperationsState();
        }
        /// <summary>
        /// This method and the paging and selection methods after it only delegate to the embedded
        /// browser.
        /// </summary>
        public void GoToStartPage()
        {
            elvoNixBrowser1.GoToStartPage();
        }

        public void GoToEndPage()
        {
            elvoNixBrowser1.GoToEndPage();
        }

        public void GoToNextPage()
        {
            elvoNixBrowser1.GoToNextPage();
        }

        public void GoToPreviousPage()
        {
            elvoNixBrowser1.GoToPreviousPage();
        }

        public void RefreshEcBrowserPage()
        {
            elvoNixBrowser1.UpdateECBrowser();
        }

        public void SelectAll()
        {
            elvoNixBrowser1.SetSelectedStateInGrid();
        }

        public void SelectNone()
        {
            elvoNixBrowser1.SetUnSelectStateInGrid();
        }

        public void InvertSelection()
        {
            elvoNixBrowser1.InvertSelectionInGrid();
        }

        public void SelectRow()
        {
            elvoNixBrowser1.SelectGridRow();
        }

        /// <summary>
        /// The button moves the cursor 100 pixels to the right of the window's right edge, keeping
        /// its height, and focuses the main bar. It then calls ReDock on the left bar.
        /// </summary>
        private void btnHide_Click(object sender, EventArgs e)
        {
            Cursor.Position = new Point(this.PointToScreen(Point.Empty).X + this.Width + 100, Cursor.Position.Y);
            FastReporterHaServices.CreateInstance().GetService<MainForm>().barMain.Focus();
            FastReporterHaServices.CreateInstance().GetService<MainForm>().barLeft.ReDock();
        }

        private void DotNetBarDockForm_BarStateChanged(object sender, BarStateChangedEventArgs e)
        {
            // if the Bar state is Auto Hide then enable the button else disable the Button
            if (e.Bar.BarState == eBarState.AutoHide)
                this.btnHide.Enabled = true;
            else
                this.btnHide.Enabled = false;
        }

        /// <summary>
        /// The single-file operations below act on the browser's current selection and hold no
        /// state of their own.
        /// </summary>
        public void CheckInSingleFile()
        {
            elvoNixBrowser1.CheckInSingleFile();
        }

        public void DownloadSingleFile()
        {
            elvoNixBrowser1.DownloadSingleFile();
        }

        public void CheckOutSingleFile()
        {
            elvoNixBrowser1.CheckOutSingleFile();
        }

        public void DiscardCheckOutSingleFile()
        {
            elvoNixBrowser1.DiscardCheckOutSingleFile();
        }

        public void ExportSingleFile()
        {
            elvoNixBrowser1.ExportSingleFile();
        }
        internal void SetInvertSelection()
        {
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts fire even when a child control has focus.
        /// </summary>
        private void ECBrowserWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                this.SelectAll();
            }
            else if (e.Control && e.KeyCode == Keys.I)
            {
                this.SetInvertSelection();
            }
        }

        /// <summary>
        /// Each read calls into the browser again, so callers get its current list.
        /// </summary>
        internal Dictionary<string, string> GetReadOnlyFilesList
        {
            get { return elvoNixBrowser1.GetReadOnlyFilesList(); }
        }
        internal Dictionary<string, string> GetCheckOutFilesList
        {
            get { return elvoNixBrowser1.GetCheckOutFilesList(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EcBrowserWindow));
            this.elvoNixBrowser1 = new Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser();
            this.btnHide = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // elvoNixBrowser1
            // 
            this.elvoNixBrowser1.CheckedOutFilesToBeOpened = ((System.Collections.Generic.List<string>)(resources.GetObject("elvoNixBrowser1.CheckedOutFilesToBeOpened")));
            this.elvoNixBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elvoNixBrowser1.Location = new System.Drawing.Point(0, 0);
            this.elvoNixBrowser1.MeasurementFileList = null;
            this.elvoNixBrowser1.Name = "elvoNixBrowser1";
            this.elvoNixBrowser1.Size = new System.Drawing.Size(772, 266);
            this.elvoNixBrowser1.TabIndex = 0;
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.Image = ((System.Drawing.Image)(resources.GetObject("btnHide.Image")));
            this.btnHide.Location = new System.Drawing.Point(730, 18);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(30, 23);
            this.btnHide.TabIndex = 1;
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // EcBrowserWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 266);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.elvoNixBrowser1);
            this.KeyPreview = true;
            this.Name = "EcBrowserWindow";
            this.ShowInTaskbar = false;
            this.Text = "EC Browser Window";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ECBrowserWindow_FormClosing);
            this.DotNetBarDockForm.BarStateChanged += new DevComponents.DotNetBar.BarStateChangedEventHandler(this.DotNetBarDockForm_BarStateChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ECBrowserWindow_KeyDown);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private Ralsanex.FastReporter.ElvoNix.ElvoNixBrowser elvoNixBrowser1;
        private System.Windows.Forms.Button btnHide;
    }
}
