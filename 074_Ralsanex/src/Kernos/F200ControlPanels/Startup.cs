using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralsanex.Kernos.Platform.ApplicationLauncher;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.F200ControlPanels
{
    /// <summary>
    /// Panel choosing, for each detected module, the application the platform shell starts at boot.
    /// OK saves the choices in the launcher configuration and broadcasts
    /// RALSANEX_KERNOS_CONTROLPANELS_STARTUPAPPLICATION_CHANGED, on which the shell reloads it.
    /// </summary>
    public class Startup : System.Windows.Forms.Form
    {
        private const string StartupApplicationChangedMessage = "RALSANEX_KERNOS_CONTROLPANELS_STARTUPAPPLICATION_CHANGED";
        private static readonly IntPtr HWND_BROADCAST = new IntPtr(0xFFFF);
        private const int SMTO_ABORTIFHUNG = 0x0002;

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern uint RegisterWindowMessage(string lpString);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern int SendMessageTimeout(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, int fuFlags, IntPtr uTimeout, out IntPtr lpdwResult);

        private System.ComponentModel.IContainer components;
        private Label lblModules;
        private ListBox lstModules;
        private Label lblApplication;
        private ComboBox cboApplication;
        private Button btnOK;
        private Button btnCancel;

        private readonly Launcher launcher = new Launcher();
        private readonly ModuleApplicationCollection startupApplications = new ModuleApplicationCollection();
        private string noApplicationText;

        /// <summary>
        /// Create the instance of the Startup panel.
        /// </summary>
        public Startup()
        {
            InitializeComponent();

            // Program finds a running copy by this caption.
            this.Text = Ralsanex.Kernos.F200ControlPanels.Properties.Resources.StartupWindowText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                launcher.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Startup));
            this.lblModules = new Label();
            this.lstModules = new ListBox();
            this.lblApplication = new Label();
            this.cboApplication = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            resources.ApplyResources(this.lblModules, "lblModules");
            this.lblModules.Name = "lblModules";
            resources.ApplyResources(this.lstModules, "lstModules");
            this.lstModules.Name = "lstModules";
            this.lstModules.SelectedIndexChanged += new EventHandler(this.lstModules_SelectedIndexChanged);
            resources.ApplyResources(this.lblApplication, "lblApplication");
            this.lblApplication.Name = "lblApplication";
            resources.ApplyResources(this.cboApplication, "cboApplication");
            this.cboApplication.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboApplication.Name = "cboApplication";
            this.cboApplication.SelectedIndexChanged += new EventHandler(this.cboApplication_SelectedIndexChanged);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblModules);
            this.Controls.Add(this.lstModules);
            this.Controls.Add(this.lblApplication);
            this.Controls.Add(this.cboApplication);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Startup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.Startup_Load);
            this.ResumeLayout(false);
            noApplicationText = resources.GetString("NoApplication");
        }

        /// <summary>
        /// Detects the modules and reads their startup choices the way the shell does: the launcher
        /// configuration, checked against the product catalog.
        /// </summary>
        private void Startup_Load(object sender, EventArgs e)
        {
            using (Detection detection = new Detection())
            {
                launcher.UpdateProductCatalog(detection.GetProductCatalog());
            }

            foreach (ModuleApplication startupApplication in launcher.Configuration.StartupModuleApplication)
            {
                startupApplications.Add(startupApplication);
            }

            foreach (ProductManifest productManifest in launcher.ProductCatalog)
            {
                if (productManifest.ModuleManifest != null && productManifest.ModuleManifest.Address != null)
                {
                    lstModules.Items.Add(new ModuleItem(productManifest));
                }
            }

            if (lstModules.Items.Count > 0)
            {
                lstModules.SelectedIndex = 0;
            }
            else
            {
                cboApplication.Enabled = false;
            }
        }

        private void lstModules_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModuleItem item = (ModuleItem)lstModules.SelectedItem;
            cboApplication.Items.Clear();
            cboApplication.Items.Add(noApplicationText);
            foreach (ApplicationManifest applicationManifest in item.Product.Applications)
            {
                cboApplication.Items.Add(applicationManifest.Name);
            }

            ModuleApplication startupApplication = startupApplications.FindByModuleAddress(item.Product.ModuleManifest.Address);
            int index = startupApplication == null ? -1 : item.Product.Applications.IndexOf(startupApplication.ApplicationManifest);
            cboApplication.SelectedIndex = index + 1;
        }

        /// <summary>
        /// Item 0 is no application; item n is the product's application n - 1.
        /// </summary>
        private void cboApplication_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModuleItem item = (ModuleItem)lstModules.SelectedItem;
            object address = item.Product.ModuleManifest.Address;
            ModuleApplication startupApplication = startupApplications.FindByModuleAddress(address);
            if (startupApplication != null)
            {
                startupApplications.Remove(startupApplication);
            }

            if (cboApplication.SelectedIndex > 0)
            {
                startupApplications.Add(new ModuleApplication(address, item.Product.Applications[cboApplication.SelectedIndex - 1]));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            launcher.Configuration.StartupModuleApplication.Clear();
            foreach (ModuleApplication startupApplication in startupApplications)
            {
                launcher.Configuration.StartupModuleApplication.Add(startupApplication);
            }
            launcher.Configuration.Save();

            // The running shell reloads the configuration when it receives this message.
            IntPtr result;
            SendMessageTimeout(HWND_BROADCAST, (int)RegisterWindowMessage(StartupApplicationChangedMessage), IntPtr.Zero, IntPtr.Zero, SMTO_ABORTIFHUNG, new IntPtr(1000), out result);

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A module of the list: its model name and address.
        /// </summary>
        private sealed class ModuleItem
        {
            public readonly ProductManifest Product;

            public ModuleItem(ProductManifest product)
            {
                Product = product;
            }

            public override string ToString()
            {
                return string.Format("{0} ({1})", Product.ModuleManifest.ModelName, Product.ModuleManifest.Address);
            }
        }
    }
}
