using System.Globalization;
using System.Windows.Forms;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.MiniToolbox.Views
{
	/// <summary>
	/// The Modules tab of the system information: for each module the Modules page detected, its
	/// name, model, id, serial number and address.
	/// </summary>
	public class InfoModulesPage : NavigableZonePage, ISystemInfoView
	{
		private readonly Ralsanex.Kernos.Windows.Controls.XListView listTable;

		public InfoModulesPage()
		{
			this.listTable = new Ralsanex.Kernos.Windows.Controls.XListView();
			this.listTable.Dock = DockStyle.Fill;
			this.listTable.View = View.Details;
			this.listTable.FullRowSelect = true;
			this.Controls.Add(this.listTable);
			this.BackColor = Ralsanex.Kernos.Windows.Controls.RalsanexColors.WindowBackground;
		}

		public string ViewId
		{
			get { return ViewIds.ModulesInfoView.ToString(); }
		}

		public override void ShowView(IViewInfo displayInfo)
		{
			(this.ZoneActivationManager.ParentForm as SystemInfoDialog).Presenter.ShowView(this);
			this.BuildModulesInfo();
			base.ShowView(displayInfo);
		}

		internal void BuildModulesInfo()
		{
			ModulesPage modulesView = WorkspaceView.GetView<ModulesPage>(ViewIds.ModulesView, base.WorkContext);
			ProductManifestCollection modules = modulesView == null ? null : modulesView.productManifestCol;

			this.listTable.BeginUpdate();
			this.listTable.Items.Clear();
			this.listTable.Columns.Clear();
			this.listTable.Columns.Add(Properties.Resources.SystemInfoModulesHeaderField, 300, HorizontalAlignment.Left);
			this.listTable.Columns.Add(Properties.Resources.SystemInfoModulesHeaderValue, 200, HorizontalAlignment.Left);

			if (modules == null || modules.Count == 0)
			{
				this.listTable.Items.Add(new ListViewItem(Properties.Resources.NoModuleDetected));
			}
			else
			{
				for (int i = 0; i < modules.Count; i++)
				{
					ModuleManifest module = modules[i].ModuleManifest;
					this.AddRow(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Properties.Resources.SystemInfoModulesTableModule, i + 1), module.ModelName);
					this.AddRow(Properties.Resources.SystemInfoModulesTableName, modules[i].Name);
					this.AddRow(Properties.Resources.SystemInfoModulesTableModuleID, string.Format(CultureInfo.InvariantCulture, "0x{0:X}", module.Id));
					this.AddRow(Properties.Resources.SystemInfoModulesTableSN, module.SerialNumber);
					this.AddRow(Properties.Resources.SystemInfoModulesTableAddress, module.Address == null ? string.Empty : module.Address.ToString());
				}
			}
			this.listTable.EndUpdate();
		}

		private void AddRow(string field, string value)
		{
			ListViewItem item = new ListViewItem(field);
			item.SubItems.Add(value ?? string.Empty);
			this.listTable.Items.Add(item);
		}
	}
}
