/*
 * Holds the data types for a test-flow job and its failed tests, and the RetryJob dialog that
 * lists test names for the user. One RetryJob constructor takes plain names, sorts them and can
 * hide the retry button or rename the column. The other takes names grouped by file and adds a
 * file-name column in front. Both fill the list and then widen the test column to fit. The retry
 * button closes the dialog with Retry only when an internet connection is available; otherwise a
 * message is shown and the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication.TestFlowJobControl
{
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// Test Flow Job
    /// </summary>
    public class TestFlowJob
    {
        /// <summary>
        /// Account Name
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// Related TestFlow Job ID
        /// </summary>
        public string JobId { get; set; }

        /// <summary>
        /// Identifiers
        /// </summary>
        public List<Guid> TestIdentifiers { get; set; }
    }

    /// <summary>
    /// Download Failed Job Info
    /// </summary>
    class DownloadFailedJobInfo
    {
        /// <summary>
        /// Get or Set Downloaded Files
        /// </summary>
        public Dictionary<Guid, Ralsanex.FastReporter.ContractLayer.Classes.JobFileData> DownloadedFileData { get; set; }

        /// <summary>
        /// Get or Set JobFileDataFailed
        /// </summary>
        public List<FailedTestInfo> FailedTests { get; set; }
    }

    /// <summary>
    /// Failed Test Info
    /// </summary>
    class FailedTestInfo
    {
        public string Identifier { get; set; }

        public ITest Test { get; set; }
    }

    /// <summary>
    /// This Class will keep the list of Failed Test Names
    /// </summary>
    sealed class RetryJob : Ralsanex.FastReporter.Common.UI.Controls.BaseForm
    {
        #region Private Fields: Declarations

        private System.ComponentModel.IContainer components;

        private Common.UI.Controls.BaseButton btnRetry;
        private Common.UI.Controls.BaseButton btnCancel;

        private DevComponents.DotNetBar.Controls.ListViewEx lstFailedTest;

        private System.Windows.Forms.ColumnHeader testCol;

        private Common.UI.Controls.BaseLabel lblCount;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Initialize a new instance of the <see cref="RetryJob"/> class.
        /// </summary>
        public RetryJob(String title, String[] tests)
            : this(title, tests, true, String.Empty)
        {
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="RetryJob"/> class.
        /// </summary>
        public RetryJob(String title, String[] tests, bool showRetryButton, string columnCaption)
        {
            this.InitializeComponent();

            // Appends the number to whatever text the resources gave the label; for 3 tests, "3"
            // is appended.
            this.lblCount.Text += tests.Length;
            this.Text = title;

            // With no tests the constructor stops here, so the retry button keeps its designer
            // visibility, the caption is not applied and the column width is not set.
            if (tests.Length == 0)
            {
                return;
            }

            // Array.Sort orders the caller's array in place, so the caller sees the sorted order
            // too.
            Array.Sort(tests);

            foreach (var test in tests)
            {
                this.lstFailedTest.Items.Add(test);
            }

            this.btnRetry.Visible = showRetryButton;

            if (!string.IsNullOrEmpty(columnCaption))
            {
                this.testCol.Text = columnCaption;
            }

            SetColumnWidth();
        }

        /// <summary>
        /// Will include the file name and test name in the listview
        /// </summary>
        /// <param name="title"></param>
        /// <param name="tests"></param>
        public RetryJob(String title, Dictionary<string, List<string>> tests)
        {
            this.InitializeComponent();

            // Counts every test across all files; for {"a": [t1, t2], "b": [t3]} the label gets 3.
            this.lblCount.Text += tests.SelectMany(_ => _.Value).Count();
            this.Text = title;

            ColumnHeader fileNameCol = new ColumnHeader()
            {
                Text = Ralsanex.FastReporter.HostApplication.Properties.Resources.FileNameCol
            };
            // Inserted at index 0 so each item's first sub-item, the file, sits under this column
            // and the test name falls under testCol.
            this.lstFailedTest.Columns.Insert(0, fileNameCol);

            foreach (string fileKey in tests.Keys)
            {
                foreach (string testName in tests[fileKey])
                {
                    this.lstFailedTest.Items.Add(new ListViewItem(new string[] { fileKey, testName }));
                }
            }

            SetColumnWidth();
        }

        #endregion

        /// <summary>
        /// Sizes the columns to their content but never lets testCol end up narrower than before.
        /// If testCol was 200 wide and its content needs 120, it is put back to 200.
        /// </summary>
        void SetColumnWidth()
        {
            // AutoResizeColumns sometimes shrinks the size!
            int width = this.testCol.Width;
            this.lstFailedTest.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

            if (width < this.testCol.Width)
            {
                return;
            }

            this.testCol.Width = width;
        }

        #region Evenet handlers

        private void RetryJob_LostFocus(object sender, EventArgs e)
        {
            // Takes focus back whenever the dialog loses it.
            this.Focus();
        }

        /// <summary>
        /// btnRetry's DialogResult is Retry, so the click closes the dialog unless the handler
        /// resets the result.
        /// </summary>
        private void btnRetry_Click(object sender, EventArgs e)
        {
            if (Common.Utilities.IsInternetConnectionAvailable())
            {
                return;
            }
            
            MessageBox.Show(this, Properties.Resources.NoInternetMessage, Application.ProductName);

            // None cancels the close that the Retry result would cause, so the dialog stays open
            // after the message.
            this.DialogResult = DialogResult.None;
        }

        #endregion

        #region Component designer generated code
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components only on an explicit Dispose, not when called from
            // a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RetryJob));
            this.btnRetry = new Ralsanex.FastReporter.Common.UI.Controls.BaseButton();
            this.btnCancel = new Ralsanex.FastReporter.Common.UI.Controls.BaseButton();
            this.lstFailedTest = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.testCol = new System.Windows.Forms.ColumnHeader();
            this.lblCount = new Ralsanex.FastReporter.Common.UI.Controls.BaseLabel();
            this.SuspendLayout();
            // 
            // btnRetry
            // 
            resources.ApplyResources(this.btnRetry, "btnRetry");
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lstFailedTest
            // 
            this.lstFailedTest.Border.Class = "ListViewBorder";
            this.lstFailedTest.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lstFailedTest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.testCol});
            this.lstFailedTest.DisabledBackColor = System.Drawing.Color.Empty;
            this.lstFailedTest.FullRowSelect = true;
            this.lstFailedTest.GridLines = true;
            this.lstFailedTest.HideSelection = false;
            resources.ApplyResources(this.lstFailedTest, "lstFailedTest");
            this.lstFailedTest.Name = "lstFailedTest";
            this.lstFailedTest.UseCompatibleStateImageBehavior = false;
            this.lstFailedTest.View = System.Windows.Forms.View.Details;
            // 
            // testCol
            // 
            resources.ApplyResources(this.testCol, "testCol");
            // 
            // lblCount
            // 
            resources.ApplyResources(this.lblCount, "lblCount");
            this.lblCount.Name = "lblCount";
            // 
            // RetryJob
            // 
            this.AcceptButton = this.btnRetry;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.LostFocus += new System.EventHandler(this.RetryJob_LostFocus);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lstFailedTest);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRetry);
            this.Name = "RetryJob";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
