/*
 * A Windows Forms dialog that activates software options from key files, either on the detected
 * platform or on one of its modules. The constructor disables the tab control and the OK button,
 * then OnLoad starts a worker thread. That thread builds an OptionsInformation and uses Invoke to
 * run DetectionDone on the UI thread, which fills the platform and module lists and turns the
 * controls back on. Platform activation checks that the platform serial number matches the key
 * file's serial and calls Activate with an address chosen by platform ID. Module activation
 * searches the module list for the module whose serial matches the key file. Three owner-draw
 * handlers paint the list rows with status icons or with module names and serial numbers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Threading;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.ControlPanels.OptionsActivation.Properties;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.OptionsManager;

namespace Ralsanex.Kernos.ControlPanels.OptionsActivation
{
    /// <summary>
    /// Summary description for OptionActivation.
    /// </summary>
    public class OptionsActivation : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tabModulesOptions;
        private System.Windows.Forms.TabPage tabplatform;
        private System.Windows.Forms.TabPage tabModules;
        private ControlPanelListbox lstPlatformOptions;
        private ControlPanelListbox lstModulesOptions;
        /// <summary>
        /// Read-only path of the module key file; only btnBrowseModuleOption_Click fills it, and
        /// btnActivateModuleOption_Click reads it.
        /// </summary>
        private System.Windows.Forms.TextBox txtModuleKeyPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBrowseModuleOption;
        /// <summary>
        /// Read-only path of the platform key file; only btnBrowsePlatformOption_Click fills it,
        /// and btnActivatePlatformOption_Click reads it.
        /// </summary>
        private System.Windows.Forms.TextBox txtPLT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnActivatePlatformOption;
        private System.Windows.Forms.Button btnBrowsePlatformOption;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtDescriptionModules;
        private System.Windows.Forms.TextBox txtDescriptionPlatform;
        private System.Windows.Forms.Button btnActivateModuleOption;
        /// <summary>
        /// Written on the detection thread and read by UI handlers only after DetectionDone has
        /// run, because the controls that use it stay disabled until then.
        /// </summary>
        private OptionsInformation optionsInformation;
        /// <summary>
        /// Lists the options of the module selected in lstModulesOptions;
        /// lstModulesOptions_SelectedIndexChanged clears and refills it.
        /// </summary>
        private ControlPanelListbox lstOptions;
        /// <summary>
        /// Created in the constructor, started in OnLoad and polled in OnClosing.
        /// </summary>
        private System.Threading.Thread detectThread;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public OptionsActivation()
        {
            InitializeComponent();

            // The tab control holds every browse and activate button. Keeping it and OK disabled
            // stops any handler from reading optionsInformation before detection fills it.
            tabModulesOptions.Enabled = false;
            btnOK.Enabled = false;

            // Row height is the not-installed icon height plus 6 pixels, shared by all three
            // lists; a 16-pixel icon gives 22-pixel rows, leaving room for the 16x16 icon drawn 2
            // pixels inside each row.
            lstPlatformOptions.ItemHeight = Resources.NotInstalled.Height + 6;
            lstModulesOptions.ItemHeight = Resources.NotInstalled.Height + 6;
            lstOptions.ItemHeight = Resources.NotInstalled.Height + 6;

            // DetectionDone restores the default cursor.
            this.Cursor = Cursors.WaitCursor;
            // The thread is only created here. Starting it in OnLoad means the form's handle
            // exists when the thread calls Invoke.
            detectThread = new Thread(new ThreadStart(ThreadDetection));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            detectThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread, so the OptionsInformation constructor does its work off the
        /// UI thread. Invoke then blocks until DetectionDone has finished on the UI thread.
        /// </summary>
        private void ThreadDetection()
        {
            optionsInformation = new OptionsInformation();
            try
            {
                this.Invoke(new EventHandler(DetectionDone));
            }
            catch (InvalidOperationException)
            {
                // The exception is swallowed only if the form is disposed or has no handle,
                // meaning the dialog closed before detection ended. Any other
                // InvalidOperationException is rethrown.
                if (!this.IsDisposed && this.IsHandleCreated)
                {
                    throw;
                }
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing waits until the detection thread leaves the Running state. An Invoke that
            // reaches a form already torn down is ignored in ThreadDetection.
            while (detectThread.ThreadState == System.Threading.ThreadState.Running)
            {
                // Polls every 50 ms on the UI thread; a thread that was never started is not
                // Running, so the loop is skipped.
                Thread.Sleep(50);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from ThreadDetection, after optionsInformation is
        /// set.
        /// </summary>
        private void DetectionDone(object sender, EventArgs e)
        {
            // A null PlatformOptionsInformation leaves the platform list empty, and the branch
            // below then disables platform activation.
            if (optionsInformation.PlatformOptionsInformation != null)
            {
                foreach (Option option in optionsInformation.PlatformOptionsInformation.Options)
                {
                    lstPlatformOptions.Items.Add(option as object);
                }
            }

            if (lstPlatformOptions.Items.Count > 0)
            {
                // Selecting index 0 raises lstPlatformOptions_SelectedIndexChanged, which shows
                // the first option's description.
                lstPlatformOptions.SelectedIndex = 0;
            }
            else
            {
                btnActivatePlatformOption.Enabled = false;
            }

            foreach (ModuleInformation module in optionsInformation.ModuleOptionsInformation)
            {
                lstModulesOptions.Items.Add(module as object);
            }

            if (lstModulesOptions.Items.Count > 0)
            {
                // Selecting the first module raises lstModulesOptions_SelectedIndexChanged, which
                // fills lstOptions for it.
                lstModulesOptions.SelectedIndex = 0;
            }
            else
            {
                // With no modules found there is nothing to match a module key file against, so
                // browsing is turned off.
                btnBrowseModuleOption.Enabled = false;
            }

            this.Cursor = Cursors.Default;
            // Re-enables the controls disabled in the constructor.
            tabModulesOptions.Enabled = true;
            btnOK.Enabled = true;
        }

        private void btnActivatePlatformOption_Click(object sender, System.EventArgs e)
        {
            // The path came from the browse dialog, but the file can be gone by the time Activate
            // is clicked.
            if (!System.IO.File.Exists(txtPLT.Text))
            {
                MessageBox.Show(
                    string.Format(Resources.FileNotFound, txtPLT.Text),
                    Resources.OptionActivation,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            btnActivatePlatformOption.Enabled = false;
            // Refresh repaints the disabled button at once, since the work below blocks the UI
            // thread and no paint messages are handled until it ends.
            btnActivatePlatformOption.Refresh();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Detection detector = new Detection();
                PlatformManifest manifest = detector.GetPlatform();
                // Leading zeros are stripped only from the platform serial. A manifest serial
                // "000123" therefore matches a key file serial "123".
                if (manifest.SerialNumber.TrimStart('0') !=
                    optionsInformation.GetKeyFileSerialNumber(txtPLT.Text))
                {
                    MessageBox.Show(
                        Resources.ActivationError + " " + Resources.ErrorInvalidSerial,
                        Resources.OptionActivation,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                    // This early return still runs the finally block, which re-enables the button
                    // and resets the cursor.
                    return;
                }

                object optionsAddress;

                // The address handed to Activate depends on the platform ID: ID 0x6008 gets an
                // SMBusAddress, and every other ID gets Address(0, 0, 0, 15).
                if (manifest.Id == 0x6008)
                {
                    optionsAddress = new SMBusAddress(0, 43, 0x6008);
                }
                else
                {
                    optionsAddress = new Address(0, 0, 0, 15);
                }

                if (optionsInformation.PlatformOptionsInformation.Activate(
                        txtPLT.Text,
                        optionsAddress))
                {
                    // On success each option's status is read again and the list is rebuilt inside
                    // BeginUpdate/EndUpdate. It then repaints once, showing the new installed
                    // icons.
                    lstPlatformOptions.BeginUpdate();
                    lstPlatformOptions.Items.Clear();
                    foreach (Option option in optionsInformation.PlatformOptionsInformation.Options)
                    {
                        option.UpdateStatus();
                        lstPlatformOptions.Items.Add(option as object);
                    }
                    lstPlatformOptions.EndUpdate();
                    lstPlatformOptions.Refresh();
                    MessageBox.Show(
                        Resources.ActivationSuccess,
                        Resources.OptionActivation,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    // Activate signals failure only by its return value. A last Win32 error of 16
                    // selects the invalid-serial message, and any other code selects the generic
                    // error.
                    if (Marshal.GetLastWin32Error() == 16)
                    {
                        MessageBox.Show(
                            Resources.ActivationError + " " + Resources.ErrorInvalidSerial,
                            Resources.OptionActivation,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        MessageBox.Show(
                            Resources.ActivationError,
                            Resources.OptionActivation,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from detection, the serial lookup or Activate lands here,
                // including one thrown by a null PlatformOptionsInformation.
                MessageBox.Show(
                    Resources.ActivationError,
                    Resources.OptionActivation,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs on every path, including the serial-mismatch return.
                btnActivatePlatformOption.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnActivateModuleOption_Click(object sender, System.EventArgs e)
        {
            if (!System.IO.File.Exists(txtModuleKeyPath.Text))
            {
                MessageBox.Show(
                    string.Format(Resources.FileNotFound, txtModuleKeyPath.Text),
                    Resources.OptionActivation,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            btnActivateModuleOption.Enabled = false;
            btnActivateModuleOption.Refresh();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Separates the "module not found" case from the outcomes handled inside the loop.
                bool moduleFound = false;

                // The key file serial is read again for each module compared. Leading zeros are
                // stripped only from the module serial.
                for (int i = 0; i < lstModulesOptions.Items.Count; i++)
                {
                    ModuleInformation module = lstModulesOptions.Items[i] as ModuleInformation;

                    if (module.SerialNumber.TrimStart('0') ==
                        optionsInformation.GetKeyFileSerialNumber(txtModuleKeyPath.Text))
                    {
                        moduleFound = true;

                        // A matching module whose manifest has no options support stops here;
                        // finally still restores the button and cursor.
                        if (module.ModuleManifest.OptionsInformation == null)
                        {
                            MessageBox.Show(
                                Resources.SoftwareOptionsNotSupported,
                                Resources.OptionActivation,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                            return;
                        }

                        // Activate receives the module's own address from its manifest, unlike the
                        // platform path, which chooses the address by platform ID.
                        if (module.ModuleManifest.OptionsInformation.Activate(
                                txtModuleKeyPath.Text,
                                module.ModuleManifest.Address))
                        {
                            // After the status refresh, selecting the module and repainting
                            // lstOptions lets the icons follow the updated Status values.
                            module.ModuleManifest.OptionsInformation.UpdateStatus();
                            lstModulesOptions.SelectedIndex = i;
                            lstOptions.Refresh();
                            MessageBox.Show(
                                Resources.ActivationSuccess,
                                Resources.OptionActivation,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            MessageBox.Show(
                                Resources.ActivationErrorTokenCheckUpdate,
                                Resources.OptionActivation,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                        }

                        // Only the first module with a matching serial is handled.
                        break;
                    }
                }

                if (!moduleFound)
                {
                    MessageBox.Show(
                        Resources.ActivationModuleNotFound,
                        Resources.OptionActivation,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception)
            {
                // The vendor name shown in the unknown-error message defaults to "DORLEREX". Only
                // platforms 0x6003 and 0x6006 read the identification EEPROM, and bit 0x02 of byte
                // 16 switches the name. This runs inside the catch, so an exception here is not
                // caught by this handler.
                Detection detector = new Detection();
                PlatformManifest manifest = detector.GetPlatform();

                string vendorName = "DORLEREX";
                if (manifest.Id == 0x6003 || manifest.Id == 0x6006)
                {
                    Module module = new Module(new Address(0, 0, 0, 15));
                    byte[] identificationBytes = module.IdentificationEeprom.GetBytes();

                    // Bit test example: byte 16 = 0x03 gives 0x03 & 0x02 = 0x02, so the second
                    // name is used; 0x01 gives 0 and the default stays.
                    if ((identificationBytes[16] & 0x02) == 0x02)
                    {
                        vendorName = "Norrazo";
                    }
                }

                // The chosen vendor name fills the placeholder in the ActivationErrorUnknown
                // format string.
                MessageBox.Show(
                    string.Format(Resources.ActivationErrorUnknown, vendorName),
                    Resources.OptionActivation,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs after every outcome, including the early return when options are not
                // supported.
                btnActivateModuleOption.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void lstModulesOptions_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;     // Needed if DrawItem is called when list is being created
            }

            e.DrawBackground();

            // The fill is inset by 1 pixel on each side. A 200x22 row at (X, Y) therefore gets a
            // 198x20 fill at (X+1, Y+1).
            Rectangle mainRect = new Rectangle(
                e.Bounds.X + 1,
                e.Bounds.Y + 1,
                e.Bounds.Width - 2,
                e.Bounds.Height - 2);

            // Selected rows are filled with the fixed colour (214, 223, 239) over the highlight
            // drawn by DrawBackground; other rows use the list's back colour.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                using (Brush drawBrush = new SolidBrush(Color.FromArgb(214, 223, 239)))
                {
                    e.Graphics.FillRectangle(drawBrush, mainRect);
                }
            }
            else
            {
                using (Brush drawBrush = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(drawBrush, mainRect);
                }
            }

            object mod = lstModulesOptions.Items[e.Index];
            ModuleInformation moduleInformation = mod as ModuleInformation;

            System.Drawing.Imaging.ImageAttributes imageAttribs =
                new System.Drawing.Imaging.ImageAttributes();
            imageAttribs.SetColorKey(Color.Magenta, Color.Magenta);
            imageAttribs.Dispose();

            // Items that are not ModuleInformation fall back to their ToString text.
            if (moduleInformation == null)
            {
                e.Graphics.DrawString(
                    mod.ToString(),
                    this.Font,
                    Brushes.Black,
                    e.Bounds.X + 1,
                    e.Bounds.Height / 4 + e.Bounds.Y - 3);
            }
            else
            {
                string modelName = moduleInformation.ModelName;
                // Unknown modules show Name instead of ModelName.
                if (moduleInformation.UnknownModule)
                {
                    modelName = moduleInformation.Name;
                }

                string modSerialNb = Resources.SN + moduleInformation.SerialNumber.TrimStart('0');

                string moduleNameString = modelName + " " + modSerialNb;
                // Only the model name is shortened, one trailing character per pass, until name
                // and serial fit the row width. The serial text itself is never cut.
                while (e.Graphics.MeasureString(moduleNameString, lstModulesOptions.Font).Width > e.Bounds.Width)
                {
                    modelName = modelName.Substring(0, modelName.Length - 1);
                    moduleNameString = modelName + " " + modSerialNb;
                }

                // Text starts a quarter of the row height down, minus 3 pixels. For a 22-pixel row
                // at Y = 44, that is 44 + 22/4 - 3 = 44 + 5 - 3 = 46.
                e.Graphics.DrawString(
                    moduleNameString,
                    this.Font,
                    Brushes.Black,
                    e.Bounds.X + 1,
                    e.Bounds.Height / 4 + e.Bounds.Y - 3);
            }

            e.DrawFocusRectangle();
        }

        private void lstOptions_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;     // Needed if DrawItem is called when list is being created
            }

            e.DrawBackground();

            Rectangle mainRect = new Rectangle(
                e.Bounds.X + 1,
                e.Bounds.Y + 1,
                e.Bounds.Width - 2,
                e.Bounds.Height - 2);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                using (Brush drawBrush = new SolidBrush(Color.FromArgb(214, 223, 239)))
                {
                    e.Graphics.FillRectangle(drawBrush, mainRect);
                }
            }
            else
            {
                using (Brush drawBrush = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(drawBrush, mainRect);
                }
            }

            // Items are the Option objects added by lstModulesOptions_SelectedIndexChanged.
            Option option = lstOptions.Items[e.Index] as Option;

            System.Drawing.Imaging.ImageAttributes imageAttribs =
                new System.Drawing.Imaging.ImageAttributes();
            imageAttribs.SetColorKey(Color.Magenta, Color.Magenta);
            imageAttribs.Dispose();

            // Status true draws the Installed icon and false the NotInstalled icon. Both are
            // scaled into a 16x16 box 2 pixels inside the row's top-left corner.
            if (option.Status)
            {
                e.Graphics.DrawIcon(
                    Resources.Installed,
                    new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, 16));
            }
            else
            {
                e.Graphics.DrawIcon(
                    Resources.NotInstalled,
                    new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, 16));
            }

            // The name starts at X+18, just right of the icon, which covers X+2 to X+18.
            e.Graphics.DrawString(
                option.Name,
                this.Font,
                Brushes.Black,
                e.Bounds.X + 18,
                e.Bounds.Height / 4 + e.Bounds.Y - 3);

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Uses the same layout as lstOptions_DrawItem, for the platform options added in
        /// DetectionDone and rebuilt after a successful activation.
        /// </summary>
        private void lstPlatformOptions_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;     // Needed if DrawItem is called when list is being created
            }

            e.DrawBackground();

            Rectangle mainRect = new Rectangle(
                e.Bounds.X + 1,
                e.Bounds.Y + 1,
                e.Bounds.Width - 2,
                e.Bounds.Height - 2);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                using (Brush drawBrush = new SolidBrush(Color.FromArgb(214, 223, 239)))
                {
                    e.Graphics.FillRectangle(drawBrush, mainRect);
                }
            }
            else
            {
                using (Brush drawBrush = new SolidBrush(e.BackColor))
                {
                    e.Graphics.FillRectangle(drawBrush, mainRect);
                }
            }

            Option option = lstPlatformOptions.Items[e.Index] as Option;

            System.Drawing.Imaging.ImageAttributes imageAttribs =
                new System.Drawing.Imaging.ImageAttributes();
            imageAttribs.SetColorKey(Color.Magenta, Color.Magenta);
            imageAttribs.Dispose();

            if (option.Status)
            {
                e.Graphics.DrawIcon(
                    Resources.Installed,
                    new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, 16));
            }
            else
            {
                e.Graphics.DrawIcon(
                    Resources.NotInstalled,
                    new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 16, 16));
            }

            e.Graphics.DrawString(
                option.Name,
                this.Font,
                Brushes.Black,
                e.Bounds.X + 18,
                e.Bounds.Height / 4 + e.Bounds.Y - 3);

            e.DrawFocusRectangle();
        }

        private void lstModulesOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both the options list and the module description are cleared first. A module without
            // OptionsInformation therefore leaves both empty.
            lstOptions.Items.Clear();

            txtDescriptionModules.Clear();

            ModuleInformation module = lstModulesOptions.SelectedItem as ModuleInformation;

            if ((module != null) && (module.OptionsInformation != null))
            {
                foreach (Option option in module.OptionsInformation.Options)
                {
                    lstOptions.Items.Add(option as object);
                }

                if (lstOptions.Items.Count > 0)
                {
                    // Selecting the first option raises lstOptions_SelectedIndexChanged, which
                    // fills the module description.
                    lstOptions.SelectedIndex = 0;
                }
            }
        }

        private void btnBrowsePlatformOption_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both browse buttons share openFileDialog, so the name is cleared and the filter
                // set again on each use.
                openFileDialog.FileName = string.Empty;
                openFileDialog.Filter = Resources.KeyFileFilter;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtPLT.Text = openFileDialog.FileName;
                    // Choosing a file enables platform activation even if DetectionDone disabled
                    // it for an empty platform list.
                    btnActivatePlatformOption.Enabled = true;
                }
            }
            catch (System.IO.IOException ex)
            {
                // Only IOException is caught. The text is the inner exception (empty when null)
                // followed by the message.
                MessageBox.Show(ex.InnerException + ex.Message);
            }
        }

        private void btnBrowseModuleOption_Click(object sender, System.EventArgs e)
        {
            try
            {
                openFileDialog.FileName = string.Empty;
                openFileDialog.Filter = Resources.KeyFileFilter;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    txtModuleKeyPath.Text = openFileDialog.FileName;
                    // Choosing a module key file is what enables module activation.
                    btnActivateModuleOption.Enabled = true;
                }
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(ex.InnerException + ex.Message);
            }
        }
        
        private void lstOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Option option = lstOptions.SelectedItem as Option;
			// A null selection leaves the previous description in place.
			if (option != null)
			{
            	txtDescriptionModules.Text = option.Description;
			}
        }

        private void lstPlatformOptions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Option option = lstPlatformOptions.SelectedItem as Option;
            // Platform options show their description in the platform tab's own text box.
            if (option != null)
            {
                txtDescriptionPlatform.Text = option.Description;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Close goes through OnClosing, which waits for the detection thread to stop running.
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs whether or not components is null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsActivation));
            this.btnOK = new System.Windows.Forms.Button();
            this.tabModulesOptions = new System.Windows.Forms.TabControl();
            this.tabplatform = new System.Windows.Forms.TabPage();
            this.txtDescriptionPlatform = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtPLT = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnActivatePlatformOption = new System.Windows.Forms.Button();
            this.btnBrowsePlatformOption = new System.Windows.Forms.Button();
            this.tabModules = new System.Windows.Forms.TabPage();
            this.txtDescriptionModules = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtModuleKeyPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnActivateModuleOption = new System.Windows.Forms.Button();
            this.btnBrowseModuleOption = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.lstPlatformOptions = new Ralsanex.Kernos.ControlPanels.OptionsActivation.ControlPanelListbox();
            this.lstOptions = new Ralsanex.Kernos.ControlPanels.OptionsActivation.ControlPanelListbox();
            this.lstModulesOptions = new Ralsanex.Kernos.ControlPanels.OptionsActivation.ControlPanelListbox();
            this.tabModulesOptions.SuspendLayout();
            this.tabplatform.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabModules.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabModulesOptions
            // 
            this.tabModulesOptions.AccessibleDescription = null;
            this.tabModulesOptions.AccessibleName = null;
            resources.ApplyResources(this.tabModulesOptions, "tabModulesOptions");
            this.tabModulesOptions.BackgroundImage = null;
            this.tabModulesOptions.Controls.Add(this.tabplatform);
            this.tabModulesOptions.Controls.Add(this.tabModules);
            this.tabModulesOptions.Font = null;
            this.tabModulesOptions.Name = "tabModulesOptions";
            this.tabModulesOptions.SelectedIndex = 0;
            // 
            // tabplatform
            // 
            this.tabplatform.AccessibleDescription = null;
            this.tabplatform.AccessibleName = null;
            resources.ApplyResources(this.tabplatform, "tabplatform");
            this.tabplatform.BackgroundImage = null;
            this.tabplatform.Controls.Add(this.txtDescriptionPlatform);
            this.tabplatform.Controls.Add(this.label7);
            this.tabplatform.Controls.Add(this.label6);
            this.tabplatform.Controls.Add(this.lstPlatformOptions);
            this.tabplatform.Controls.Add(this.groupBox2);
            this.tabplatform.Font = null;
            this.tabplatform.Name = "tabplatform";
            // 
            // txtDescriptionPlatform
            // 
            this.txtDescriptionPlatform.AccessibleDescription = null;
            this.txtDescriptionPlatform.AccessibleName = null;
            resources.ApplyResources(this.txtDescriptionPlatform, "txtDescriptionPlatform");
            this.txtDescriptionPlatform.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtDescriptionPlatform.BackgroundImage = null;
            this.txtDescriptionPlatform.Font = null;
            this.txtDescriptionPlatform.Name = "txtDescriptionPlatform";
            this.txtDescriptionPlatform.ReadOnly = true;
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.txtPLT);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.btnActivatePlatformOption);
            this.groupBox2.Controls.Add(this.btnBrowsePlatformOption);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtPLT
            // 
            this.txtPLT.AccessibleDescription = null;
            this.txtPLT.AccessibleName = null;
            resources.ApplyResources(this.txtPLT, "txtPLT");
            this.txtPLT.BackgroundImage = null;
            this.txtPLT.Font = null;
            this.txtPLT.Name = "txtPLT";
            this.txtPLT.ReadOnly = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // btnActivatePlatformOption
            // 
            this.btnActivatePlatformOption.AccessibleDescription = null;
            this.btnActivatePlatformOption.AccessibleName = null;
            resources.ApplyResources(this.btnActivatePlatformOption, "btnActivatePlatformOption");
            this.btnActivatePlatformOption.BackgroundImage = null;
            this.btnActivatePlatformOption.Font = null;
            this.btnActivatePlatformOption.Name = "btnActivatePlatformOption";
            this.btnActivatePlatformOption.Click += new System.EventHandler(this.btnActivatePlatformOption_Click);
            // 
            // btnBrowsePlatformOption
            // 
            this.btnBrowsePlatformOption.AccessibleDescription = null;
            this.btnBrowsePlatformOption.AccessibleName = null;
            resources.ApplyResources(this.btnBrowsePlatformOption, "btnBrowsePlatformOption");
            this.btnBrowsePlatformOption.BackgroundImage = null;
            this.btnBrowsePlatformOption.Font = null;
            this.btnBrowsePlatformOption.Name = "btnBrowsePlatformOption";
            this.btnBrowsePlatformOption.Click += new System.EventHandler(this.btnBrowsePlatformOption_Click);
            // 
            // tabModules
            // 
            this.tabModules.AccessibleDescription = null;
            this.tabModules.AccessibleName = null;
            resources.ApplyResources(this.tabModules, "tabModules");
            this.tabModules.BackgroundImage = null;
            this.tabModules.Controls.Add(this.txtDescriptionModules);
            this.tabModules.Controls.Add(this.label5);
            this.tabModules.Controls.Add(this.label4);
            this.tabModules.Controls.Add(this.label3);
            this.tabModules.Controls.Add(this.groupBox1);
            this.tabModules.Controls.Add(this.lstOptions);
            this.tabModules.Controls.Add(this.lstModulesOptions);
            this.tabModules.Font = null;
            this.tabModules.Name = "tabModules";
            // 
            // txtDescriptionModules
            // 
            this.txtDescriptionModules.AccessibleDescription = null;
            this.txtDescriptionModules.AccessibleName = null;
            resources.ApplyResources(this.txtDescriptionModules, "txtDescriptionModules");
            this.txtDescriptionModules.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtDescriptionModules.BackgroundImage = null;
            this.txtDescriptionModules.Font = null;
            this.txtDescriptionModules.Name = "txtDescriptionModules";
            this.txtDescriptionModules.ReadOnly = true;
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.txtModuleKeyPath);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnActivateModuleOption);
            this.groupBox1.Controls.Add(this.btnBrowseModuleOption);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtModuleKeyPath
            // 
            this.txtModuleKeyPath.AccessibleDescription = null;
            this.txtModuleKeyPath.AccessibleName = null;
            resources.ApplyResources(this.txtModuleKeyPath, "txtModuleKeyPath");
            this.txtModuleKeyPath.BackgroundImage = null;
            this.txtModuleKeyPath.Font = null;
            this.txtModuleKeyPath.Name = "txtModuleKeyPath";
            this.txtModuleKeyPath.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // btnActivateModuleOption
            // 
            this.btnActivateModuleOption.AccessibleDescription = null;
            this.btnActivateModuleOption.AccessibleName = null;
            resources.ApplyResources(this.btnActivateModuleOption, "btnActivateModuleOption");
            this.btnActivateModuleOption.BackgroundImage = null;
            this.btnActivateModuleOption.Font = null;
            this.btnActivateModuleOption.Name = "btnActivateModuleOption";
            this.btnActivateModuleOption.Click += new System.EventHandler(this.btnActivateModuleOption_Click);
            // 
            // btnBrowseModuleOption
            // 
            this.btnBrowseModuleOption.AccessibleDescription = null;
            this.btnBrowseModuleOption.AccessibleName = null;
            resources.ApplyResources(this.btnBrowseModuleOption, "btnBrowseModuleOption");
            this.btnBrowseModuleOption.BackgroundImage = null;
            this.btnBrowseModuleOption.Font = null;
            this.btnBrowseModuleOption.Name = "btnBrowseModuleOption";
            this.btnBrowseModuleOption.Click += new System.EventHandler(this.btnBrowseModuleOption_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // lstPlatformOptions
            // 
            this.lstPlatformOptions.AccessibleDescription = null;
            this.lstPlatformOptions.AccessibleName = null;
            resources.ApplyResources(this.lstPlatformOptions, "lstPlatformOptions");
            this.lstPlatformOptions.BackgroundImage = null;
            this.lstPlatformOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstPlatformOptions.Font = null;
            this.lstPlatformOptions.FormattingEnabled = true;
            this.lstPlatformOptions.Name = "lstPlatformOptions";
            this.lstPlatformOptions.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstPlatformOptions_DrawItem);
            this.lstPlatformOptions.SelectedIndexChanged += new System.EventHandler(this.lstPlatformOptions_SelectedIndexChanged);
            // 
            // lstOptions
            // 
            this.lstOptions.AccessibleDescription = null;
            this.lstOptions.AccessibleName = null;
            resources.ApplyResources(this.lstOptions, "lstOptions");
            this.lstOptions.BackgroundImage = null;
            this.lstOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstOptions.Font = null;
            this.lstOptions.FormattingEnabled = true;
            this.lstOptions.Name = "lstOptions";
            this.lstOptions.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstOptions_DrawItem);
            this.lstOptions.SelectedIndexChanged += new System.EventHandler(this.lstOptions_SelectedIndexChanged);
            // 
            // lstModulesOptions
            // 
            this.lstModulesOptions.AccessibleDescription = null;
            this.lstModulesOptions.AccessibleName = null;
            resources.ApplyResources(this.lstModulesOptions, "lstModulesOptions");
            this.lstModulesOptions.BackgroundImage = null;
            this.lstModulesOptions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.lstModulesOptions.Font = null;
            this.lstModulesOptions.FormattingEnabled = true;
            this.lstModulesOptions.Name = "lstModulesOptions";
            this.lstModulesOptions.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstModulesOptions_DrawItem);
            this.lstModulesOptions.SelectedIndexChanged += new System.EventHandler(this.lstModulesOptions_SelectedIndexChanged);
            // 
            // OptionsActivation
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.tabModulesOptions);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsActivation";
            this.tabModulesOptions.ResumeLayout(false);
            this.tabplatform.ResumeLayout(false);
            this.tabplatform.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabModules.ResumeLayout(false);
            this.tabModules.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
