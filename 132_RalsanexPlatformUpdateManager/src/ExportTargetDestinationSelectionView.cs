/*
 * Acts as the first page of the export wizard, where the user picks a target file with a save
 * dialog. The dialog is reopened until the chosen name contains ".umc", and cancelling then leaves
 * everything unchanged. The chosen path is shown in the read-only text box, while a rewritten name
 * is stored in ManageConfigurationDataModel.ExportFileName. That rewritten name has the current
 * baseline's BaseLineSPON in front and "Setup" added before the extension. A text change enables
 * or disables a control named "m_btnNext" among the grandparent's controls. ShowView registers the
 * text box and the Browse button with the IAvsControlRegistration service, and DestroyView
 * unregisters them before the base teardown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
	/// <summary>
	/// This class is used as the first screen in the export operation
	/// </summary>
	public class ExportTargetDestinationSelectionView : Page
	{
		#region Members

		private IContainer components;

		private XLabel m_lblViewHeader;
		private XButton m_btnBrowse;
		private XLabel m_lblFileName;
		private FolderBrowserDialog m_folderBrowserDialog;
		private XTextBox m_tbFileName;


		#endregion


		#region Constructors

		/// <summary>
		/// Only builds the controls; they are registered later, in ShowView.
		/// </summary>
		public ExportTargetDestinationSelectionView()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}


		#endregion

		/// <summary>
		/// Extracts the umc from file name.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		private string ExtractFileName(string fileName)
		{
			// The name is taken after the last backslash (or the platform's separator). With none,
			// LastIndexOfAny gives -1 and the whole string is kept.
			int fileNameLength = fileName.LastIndexOfAny(new char[] { '\\', System.IO.Path.DirectorySeparatorChar });
			string userProductName = fileName.Substring(fileNameLength + 1, fileName.Length - (fileNameLength + 1));
			// Every ".umc" in the name is removed, so "Plant.umc" becomes "Plant".
			string withoutExtension = userProductName.Replace(".umc", "");
			ICurrentProducts products = RemotingWrappers.CurrentProductsWrapper.GetInstance();
			IBaseLineInformation newBaseLine = products.GetCurrentBaseLineInformation();
			// Example: "C:\Exports\Plant.umc" gives "C:\Exports\" + BaseLineSPON + "PlantSetup.umc", in
			// the folder the user chose. The current baseline is read through the remoting wrapper on every call.
			string fullFileName = fileName.Substring(0, fileNameLength + 1) + newBaseLine.BaseLineSPON + withoutExtension + "Setup" + ".umc";
			return fullFileName;
		}

		#region Events Handling

		/// <summary>
		/// This method is called when the browse button is clicked by the user
		/// </summary>
		/// <param name="sender">This is the sender class</param>
		/// <param name="e">This is the event arguments class</param>
		private void m_btnBrowse_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog fileSaveDialog = new SaveFileDialog())
			{
				// With AddExtension set, a name typed without an extension gets the filter's
				// default one.
				fileSaveDialog.Filter = UpdateManagerConstants.CompressFileFilter;
				fileSaveDialog.AddExtension = true;
				DialogResult res = fileSaveDialog.ShowDialog();
				if (res == DialogResult.OK)
				{
					// The check is a plain substring test on the full path. A reopened dialog that
					// returns OK is checked again, and Cancel leaves the model and the text box as
					// they were.
					while (true)
					{
						if (fileSaveDialog.FileName.Contains(".umc"))
						{
							break;
						}
						res = fileSaveDialog.ShowDialog();
						if (res == DialogResult.Cancel)
						{
							return;
						}
					}
					string filename = fileSaveDialog.FileName;
					string fullFileName = ExtractFileName(filename);
					// The model keeps the rewritten name, while the text box shows the path the
					// user picked. Setting the text raises TextChanged, which enables the Next
					// control.
					ManageConfigurationDataModel.ExportFileName = fullFileName;
					m_tbFileName.Text = fileSaveDialog.FileName;
				}
			}
		}


		/// <summary>
		/// This method handles the text changed event of the m_tbFileName text box
		/// </summary>
		/// <param name="sender">This is the sender class</param>
		/// <param name="e">This is the event argument class</param>
		private void m_tbFileName_TextChanged(object sender, EventArgs e)
		{
			// Nothing changes until the page has a parent. The code then assumes a grandparent
			// exists.
			if (Parent != null)
			{
				if (string.IsNullOrEmpty(m_tbFileName.Text))
				{
					// The Next control is found by its Name, so renaming it would silently stop
					// this toggling.
					foreach (Control ctrl in Parent.Parent.Controls)
					{
						if (ctrl.Name == "m_btnNext")
						{
							ctrl.Enabled = false;
						}
					}
				}
				else
				{
					// Only the enabling branch catches NullReferenceException, and it shows the
					// exception's message.
					try
					{
						foreach (Control ctrl in Parent.Parent.Controls)
						{
							if (ctrl.Name == "m_btnNext")
							{
								ctrl.Enabled = true;
							}
						}
					}
					catch (NullReferenceException excep)
					{
						Ralsanex.Kernos.UI.Framework.Controls.MessageBox.Show(excep.Message);
					}
				}
			}
		}


		/// <summary>
		/// The controls are registered before the base view is shown.
		/// </summary>
		public override void ShowView(IViewInfo displayInfo)
		{
			registerControls();

			base.ShowView(displayInfo);
		}


		private void registerControls()
		{
			// The service is fetched again for each call, and both RegisterControl calls fall
			// between Begin and End.
			WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();

			WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(
				((IAvsControl)m_tbFileName).ControlID, m_tbFileName);

			WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(
				m_btnBrowse.ControlID, m_btnBrowse);

			WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();

		}

		/// <summary>
		/// Uses the same two ControlIDs as registerControls, and unregisters them before
		/// base.DestroyView runs.
		/// </summary>
		public override void DestroyView()
		{
			unregisterControls();


			base.DestroyView();
		}

		private void unregisterControls()
		{
			WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();

			WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(
				 ((IAvsControl)m_tbFileName).ControlID);

			WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(
				 m_btnBrowse.ControlID);



			WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();

		}

		#endregion


		#region Clean-up

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Designer Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblViewHeader = new XLabel();
			this.m_btnBrowse = new XButton();
			this.m_lblFileName = new XLabel();
			this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.m_tbFileName = new XTextBox();
			this.SuspendLayout();
			// 
			// m_lblViewHeader
			// 
			this.m_lblViewHeader.AutoSize = true;
			this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblViewHeader.Location = new System.Drawing.Point(22, 33);
			this.m_lblViewHeader.Name = "m_lblViewHeader";
			this.m_lblViewHeader.Size = new System.Drawing.Size(168, 13);
			this.m_lblViewHeader.TabIndex = 9;
			// 
			// m_btnBrowse
			// 
			this.m_btnBrowse.ControlID = new AvsControlID("ExportProducts.Browse");
			this.m_btnBrowse.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btnBrowse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_btnBrowse.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnBrowse.Location = new System.Drawing.Point(322, 91);
			this.m_btnBrowse.Name = "m_btnBrowse";
			this.m_btnBrowse.Size = new System.Drawing.Size(100, 35);
			this.m_btnBrowse.TabIndex = 14;
			this.m_btnBrowse.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Browse;
			this.m_btnBrowse.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_btnBrowse.UseVisualStyleBackColor = true;
			this.m_btnBrowse.WaitForUpdate = false;
			this.m_btnBrowse.WaitForUpdateTimeout = 1000;
			this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
			// 
			// m_lblFileName
			// 
			this.m_lblFileName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lblFileName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblFileName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lblFileName.Location = new System.Drawing.Point(1, 102);
			this.m_lblFileName.Name = "m_lblFileName";
			this.m_lblFileName.Size = new System.Drawing.Size(108, 20);
			this.m_lblFileName.TabIndex = 1;
			this.m_lblFileName.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// m_tbFileName
			// 
			((IAvsControl)this.m_tbFileName).ControlID = new AvsControlID("ExportProducts.FileNameText");
			this.m_tbFileName.Location = new System.Drawing.Point(84, 100);
			this.m_tbFileName.Name = "m_tbFileName";
			this.m_tbFileName.ReadOnly = true;
			this.m_tbFileName.Size = new System.Drawing.Size(234, 20);
			this.m_tbFileName.TabIndex = 0;
			this.m_tbFileName.TextChanged += new System.EventHandler(this.m_tbFileName_TextChanged);
			// 
			// ExportTargetDestinationSelectionView
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_tbFileName);
			this.Controls.Add(this.m_lblFileName);
			this.Controls.Add(this.m_btnBrowse);
			this.Controls.Add(this.m_lblViewHeader);
			this.Name = "ExportTargetDestinationSelectionView";
			this.Size = new System.Drawing.Size(500, 301);
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		#endregion

	}


}
