/*
 * Hosts an owned dock form that tells the view controller an edit has finished whenever the form
 * loses focus, and builds a per-product "Graph.config" path under the user's local application
 * data folder. GetDataDockManagerFilePath computes the path fresh on each request and creates the
 * product folder if it is absent. FreezePainting keeps a nesting count, so several callers can
 * suspend window redraws, and painting resumes with a full repaint only after every freeze is
 * released.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal class GraphContainer : DockForm
    {
        private readonly FastReporterHaServices fastReporterHaServices;        
        private System.ComponentModel.IContainer components;
     
        #region UIStateMachine setting

        private int paintFrozen;
        private const int WM_SETREDRAW = 0x000B;
        [DllImport("User32", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        #endregion

        /// <summary>
        /// Passes null to the base DockForm and sets Owner, so the form stays tied to ownerForm.
        /// </summary>
        public GraphContainer(Form ownerForm):base(null)
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            Text = Resources.MainDataForm;
            this.Owner = ownerForm;

            this.Leave += GraphContainer_Leave;
        }

        /// <summary>
        /// Looks up the ViewController on each Leave; if none is registered, nothing happens.
        /// </summary>
        void GraphContainer_Leave(object sender, EventArgs e)
        {
            ViewController viewController = FastReporterHaServices.CreateInstance().GetService<ViewController>();
            if (viewController != null)
                viewController.EditOperationFinished();
        }

        public void LoadDockXmlData()
        {
            string savedConfigFilePath = GetDataDockManagerFilePath();
            File.Exists(savedConfigFilePath);
        }


        /// <summary>
        /// Reading this property can create the product folder on disk.
        /// </summary>
        public string DataDockManagerFilePath
        {
            get { return GetDataDockManagerFilePath(); }
        }
        /// <summary>
        /// Takes the directory above Application.LocalUserAppDataPath, dropping its last segment.
        /// For example, "A\B\C" with ProductName "P" gives "A\B\P\Graph.config". Returns an empty
        /// string when GetDirectoryName yields null.
        /// </summary>
        private string GetDataDockManagerFilePath()
        {

            FeatureController featureController = fastReporterHaServices.GetService<FeatureController>();
            string name = featureController.ProductName + "\\Graph.config";
            string appfolder = Path.GetDirectoryName(Application.LocalUserAppDataPath);
            if (appfolder != null)
            {
                string configFilePath = Path.Combine(appfolder, name);

                if (!Directory.Exists(Path.Combine(appfolder, "" + featureController.ProductName + "")))
                    Directory.CreateDirectory(Path.Combine(appfolder, "" + featureController.ProductName + ""));
                return configFilePath;
            }
            return String.Empty;
        }
        #region UIStateMachine setting

        /// <summary>
        /// Two true sets take the count to 2 but send WM_SETREDRAW with wParam 0 only once. The
        /// first false set leaves the count at 1, still frozen. The second brings it to 0,
        /// re-enables redraw and invalidates the form and its children.
        /// </summary>
        public bool FreezePainting
        {
            get { return paintFrozen > 0; }
            set
            {
                // A freeze request is ignored, with no increment, while the handle does not exist
                // or the form is hidden.
                if (value && IsHandleCreated && Visible)
                {
                    if (paintFrozen++ == 0)
                    {
                        SendMessage(Handle, WM_SETREDRAW, 0, 0);
                    }
                }
                if (!value)
                {
                    // Returns early when nothing is frozen, so the count never goes negative.
                    if (paintFrozen == 0)
                        return;
                    if (--paintFrozen == 0)
                    {
                        SendMessage(Handle, WM_SETREDRAW, 1, 0);
                        Invalidate(true);
                    }
                }
            }
        }

        #endregion

        #region Dispose and InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GraphContainer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 266);
            this.Name = "GraphContainer";
            this.Text = "GraphContainer";
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
