/*
 * Builds a dialog that lists module file names and file versions: the running executable, each
 * plugin assembly, and every referenced assembly found as a .dll in the executable's folder. The
 * constructor fills two parallel ArrayLists, with names and versions at matching indexes. It adds
 * the executable first, then walks its references, then adds each plugin and its references.
 * Finally it copies the pairs into the list view, which sorts them ascending by name.
 * addReferences follows reference chains recursively and skips names already collected.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

namespace Ralsanex.Kernos.IO.DataTransfer.HHDataTransfer
{
	/// <summary>
	/// Dialog listing the application's modules and their versions.
	/// </summary>
	public class ModuleVersions : Form
	{
		private const string UNINSTALL_REGISTRY_KEY =
			"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
		private const string INSTALL_KIT_INFO_REGISTRY_KEY =
			UNINSTALL_REGISTRY_KEY + @"\{10FAFF6C-7489-4BF0-B1E3-F47EA855F04F}4";
		private const string INSTALL_KIT_DISPLAY_NAME = "DisplayName";
		private const string INSTALL_KIT_VERSION_INFO = "DisplayVersion";

		private string rootPath;

		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listViewModules;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderVersion;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ModuleVersions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Referenced assemblies are looked up as files in this folder only, so rootPath has to
			// be set before addReferences runs.
			rootPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

			ArrayList modulesList = new ArrayList();
			ArrayList modulesVesionList = new ArrayList();
			string[] moduleInfo;
			FileVersionInfo versInfo;

			// Now all the executing assembly and all the plugin assemblies
			moduleInfo = 
				Assembly.GetExecutingAssembly().FullName.Split(new char[] {','}, 2);
			modulesList.Add(moduleInfo[0] + ".exe");
			versInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
			modulesVesionList.Add(versInfo.FileVersion.ToString());

			addReferences(Assembly.GetExecutingAssembly(), modulesList, modulesVesionList);

			foreach (Assembly assembly in MainContext.PluginAssemblies)
			{
				moduleInfo = assembly.FullName.Split(new char[] {','}, 2);

				// Only if we haven't got this assembly already...
				if (modulesList.IndexOf(moduleInfo[0] + ".dll") == -1)
				{
					modulesList.Add(moduleInfo[0] + ".dll");

					// The version comes from the .dll of that name in rootPath, not from wherever
					// the plugin assembly was loaded.
					versInfo = FileVersionInfo.GetVersionInfo(
						System.IO.Path.Combine(
						rootPath, (string) modulesList[modulesList.Count - 1]));
					modulesVesionList.Add(versInfo.FileVersion.ToString());
				}

				// References are walked even when the plugin itself was already listed, because
				// addReferences checks each name for duplicates itself.
				addReferences(assembly, modulesList, modulesVesionList);
			}

			for (int i = 0; i < modulesList.Count; i++)
			{
				listViewModules.Items.Add((string) modulesList[i])
					.SubItems.Add((string) modulesVesionList[i]);
			}
		}

		private void addReferences(Assembly assembly, 
			ArrayList modulesList, ArrayList modulesVesionList)
		{
			FileVersionInfo versInfo;
			AssemblyName[] assemblies = assembly.GetReferencedAssemblies();

			foreach (AssemblyName assemblyName in assemblies)
			{
				// Only if we haven't got this assembly already...
				if (modulesList.IndexOf(assemblyName.Name + ".dll") == -1)
				{
					try
					{
						string filename = System.IO.Path.Combine(
							rootPath, assemblyName.Name + ".dll");
						Assembly loadedAssembly = Assembly.LoadFrom(filename);
						// Because the recursion comes before the Add, a reference's own
						// dependencies enter the lists ahead of it.
						addReferences(loadedAssembly, modulesList, modulesVesionList);

						modulesList.Add(assemblyName.Name + ".dll");
						versInfo = FileVersionInfo.GetVersionInfo(filename);
						modulesVesionList.Add(versInfo.FileVersion.ToString());
					}
					catch (System.IO.FileNotFoundException)
					{
						// Just ignore...
					}
					catch (Exception e)
					{
						// Any other failure is shown in an error box owned by the main form, and
						// the loop goes on with the next reference.
						MessageBox.Show(MainContext.AppContext.MainForm, e.Message, 
							StringTable.GetString("message.Title.Error"),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleVersions));
			this.buttonClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listViewModules = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Name = "buttonClose";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.listViewModules);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// listViewModules
			// 
			resources.ApplyResources(this.listViewModules, "listViewModules");
			this.listViewModules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeaderName,
																							   this.columnHeaderVersion});
			this.listViewModules.FullRowSelect = true;
			this.listViewModules.GridLines = true;
			this.listViewModules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewModules.MultiSelect = false;
			this.listViewModules.Name = "listViewModules";
			this.listViewModules.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewModules.UseCompatibleStateImageBehavior = false;
			this.listViewModules.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderName
			// 
			resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
			// 
			// columnHeaderVersion
			// 
			resources.ApplyResources(this.columnHeaderVersion, "columnHeaderVersion");
			// 
			// ModuleVersions
			// 
			this.AcceptButton = this.buttonClose;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonClose;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModuleVersions";
			this.ShowInTaskbar = false;
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
