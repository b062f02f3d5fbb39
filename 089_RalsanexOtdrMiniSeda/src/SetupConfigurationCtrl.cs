/*
 * Lets the user import, export or reset the setup held in SetupForm.setup, and reports each step
 * to the hosting form through three events. Import and reset raise UpdateSetupForms after the
 * setup has changed, so the host can refresh its editing forms from it. Export first raises
 * SetupValidation, where a handler can veto by calling SetInvalidSetup. It then raises UpdateSetup
 * so the host can copy its current values into the setup before the file is written.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Seda.AppModel;

namespace Ralsanex.Otdr.MiniSeda
{
	public class SetupConfigurationCtrl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private Kernos.Windows.Forms.GroupBox groupBox1;
        private Kernos.Windows.Forms.Button buttonImportConfiguration;
        private Kernos.Windows.Forms.GroupBox groupBox2;
        private Kernos.Windows.Forms.Button buttonExportConfiguration;
        private Kernos.Windows.Forms.Button buttonDefaultConfiguration;

        /// <summary>
        /// Raised after the shared setup has been replaced by an import or a reset.
        /// </summary>
        public event EventHandler UpdateSetupForms;
        public event EventHandler UpdateSetup;
        public event EventHandler SetupValidation;
        /// <summary>
        /// Set to true just before SetupValidation is raised; any handler that calls
        /// SetInvalidSetup cancels that export.
        /// </summary>
        private bool setupIsValid;
                
		public SetupConfigurationCtrl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        protected virtual void OnSetupValidation(EventArgs e)
        {
            if (this.SetupValidation != null)
                this.SetupValidation(this, e);
        }
        protected virtual void OnUpdateSetup(EventArgs e)
        {
            if (this.UpdateSetup != null)
                this.UpdateSetup(this, e);
        }
        protected virtual void OnUpdateSetupForms(EventArgs e)
        {
            if (this.UpdateSetupForms != null)
                this.UpdateSetupForms(this, e);
        }
        private void buttonImportConfiguration_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupConfigurationImportDialogFilter;
                dlg.FilterIndex = 0;
                dlg.InitialDirectory = AppModel.GetImportConfigurationPath();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The extension test ignores case, so "a.SEDA" is read. Any other
                        // extension throws so that it reaches the same error message as a failed
                        // read. UpdateSetupForms is raised only if ReadSetup returns without an
                        // exception.
                        if (Path.GetExtension(dlg.FileName).ToLower() == ".seda")
                        {
                            using (FileStream stream = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
                            {
                                SetupForm.setup.ReadSetup(stream);
                                this.OnUpdateSetupForms(EventArgs.Empty);
                            }
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    catch (Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(Ralsanex.Otdr.MiniSeda.Properties.Resources.ErrorInvalidFile, Ralsanex.Otdr.MiniSeda.Properties.Resources.ErrorConfiguration, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }
        /// <summary>
        /// Has effect only when called from a SetupValidation handler, because the next export
        /// click sets the flag back to true.
        /// </summary>
        public void SetInvalidSetup()
        {
            setupIsValid = false;
        }
        private void buttonExportConfiguration_Click(object sender, EventArgs e)
        {
            // The order matters: the flag must be true before the event is raised, so only a
            // handler's veto can stop the export. With no handlers attached, the export always
            // goes ahead.
            setupIsValid = true;
            this.OnSetupValidation(EventArgs.Empty);
            if (setupIsValid)
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupConfigurationExportSaveAsDialogFilter;
                    dlg.FilterIndex = 0;
                    dlg.InitialDirectory = AppModel.GetExportConfigurationPath();
                    dlg.FileName = Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupConfigurationExportDefaultFilename;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The suffix test is case sensitive, so "trace" becomes "trace.seda" and
                        // "trace.SEDA" becomes "trace.SEDA.seda". The dialog only saw the name
                        // without the suffix, so the appended name gets its own replace question
                        // here. Answering No abandons the export.
                        if (!dlg.FileName.EndsWith(".seda"))
                        {
                            dlg.FileName += ".seda";
                            if (File.Exists(dlg.FileName)) // Shall we replace ?
                            {
                                DialogResult replace = MessageForms.ShowYesNoQuestion(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainForm_menuFileSaveAs, string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.SetupConfigurationReplaceMessage, dlg.FileName));
                                if (replace == DialogResult.No)
                                    return;
                            }
                        }
                        // Raised before Export so that the file written carries the values the
                        // host currently shows.
                        this.OnUpdateSetup(EventArgs.Empty);
                        try
                        {
                            SetupForm.setup.Export(dlg.FileName);
                        }
                        catch (IOException)
                        {
                            // Error captions use the grandparent's Text, so the control must be
                            // hosted two containers deep. An IOException tries to remove the partly
                            // written file.
                            MessageForms.ShowError(this.Parent.Parent.Text, Ralsanex.Otdr.MiniSeda.Properties.Resources.SavingError);
                            try
                            {
                                File.Delete(dlg.FileName);
                            }
                            catch (IOException)
                            {
                                // The file is still in use and is left in place.
                            }
                        }
                        catch (UnauthorizedAccessException exx)
                        {
                            MessageForms.ShowError(this.Parent.Parent.Text,  exx.Message);
                        }
                        catch (Exception ex)
                        {
                            MessageForms.ShowError(this.Parent.Parent.Text, ex.Message);
                        }
                    }
                }
            }
        }

        private void buttonDefaultConfiguration_Click(object sender, EventArgs e)
        {
            // The shared setup is reset in place; the event then lets the host reload its forms
            // from the defaults.
            SetupForm.setup.Default();
            this.OnUpdateSetupForms(EventArgs.Empty);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupConfigurationCtrl));
            this.groupBox1 = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.buttonImportConfiguration = new Ralsanex.Kernos.Windows.Forms.Button();
            this.buttonExportConfiguration = new Ralsanex.Kernos.Windows.Forms.Button();
            this.groupBox2 = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.buttonDefaultConfiguration = new Ralsanex.Kernos.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonImportConfiguration);
            this.groupBox1.Controls.Add(this.buttonExportConfiguration);
            this.groupBox1.Name = "groupBox1";
            // 
            // buttonImportConfiguration
            // 
            resources.ApplyResources(this.buttonImportConfiguration, "buttonImportConfiguration");
            this.buttonImportConfiguration.Name = "buttonImportConfiguration";
            this.buttonImportConfiguration.Click += new System.EventHandler(this.buttonImportConfiguration_Click);
            // 
            // buttonExportConfiguration
            // 
            resources.ApplyResources(this.buttonExportConfiguration, "buttonExportConfiguration");
            this.buttonExportConfiguration.Name = "buttonExportConfiguration";
            this.buttonExportConfiguration.Click += new System.EventHandler(this.buttonExportConfiguration_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.buttonDefaultConfiguration);
            this.groupBox2.Name = "groupBox2";
            // 
            // buttonDefaultConfiguration
            // 
            resources.ApplyResources(this.buttonDefaultConfiguration, "buttonDefaultConfiguration");
            this.buttonDefaultConfiguration.Name = "buttonDefaultConfiguration";
            this.buttonDefaultConfiguration.Click += new System.EventHandler(this.buttonDefaultConfiguration_Click);
            // 
            // SetupConfigurationCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "SetupConfigurationCtrl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
