namespace Ralsanex.MiniToolbox.Views
{
	partial class InfoPlatformPage
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoPlatformPage));
			this.listTable = new Ralsanex.Kernos.Windows.Controls.XListView();
			this.SuspendLayout();
			// 
			// listTable
			// 
			this.listTable.FullRowSelect = true;
			this.listTable.HideSelection = false;
			resources.ApplyResources(this.listTable, "listTable");
			this.listTable.Name = "listTable";
			this.listTable.UseCompatibleStateImageBehavior = false;
			this.listTable.View = System.Windows.Forms.View.Details;
			// 
			// InfoPlatformPage
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.listTable);
			this.Name = "InfoPlatformPage";
			this.ResumeLayout(false);

		}

		#endregion

		private Kernos.Windows.Controls.XListView listTable;
	}
}
