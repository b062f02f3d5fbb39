namespace Ralsanex.SystemSettingsApplication.Views
{
	partial class StartupApplicationsView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupApplicationsView));
            this.imgAppIcons = new System.Windows.Forms.ImageList(this.components);
            this.labelStartupApplications = new System.Windows.Forms.Label();
            this.groupBoxAutomaticPowerOn = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.checkBoxPowerOn = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.panelStartupApplications = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.groupBoxModuleApplication = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.scrollerControlModuleApp = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.xListViewModuleApps = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.labelModuleSerial = new System.Windows.Forms.Label();
            this.labelModuleName = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.labelModule = new System.Windows.Forms.Label();
            this.groupBoxUtilityApplication = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.scrollerControlUtilityApp = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.xListViewUtilityApps = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxAutomaticPowerOn.SuspendLayout();
            this.panelStartupApplications.SuspendLayout();
            this.groupBoxModuleApplication.SuspendLayout();
            this.groupBoxUtilityApplication.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgAppIcons
            // 
            this.imgAppIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imgAppIcons, "imgAppIcons");
            this.imgAppIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelStartupApplications
            // 
            resources.ApplyResources(this.labelStartupApplications, "labelStartupApplications");
            this.labelStartupApplications.Name = "labelStartupApplications";
            // 
            // groupBoxAutomaticPowerOn
            // 
            this.groupBoxAutomaticPowerOn.AvsRegistrationName = null;
            this.groupBoxAutomaticPowerOn.Controls.Add(this.checkBoxPowerOn);
            resources.ApplyResources(this.groupBoxAutomaticPowerOn, "groupBoxAutomaticPowerOn");
            this.groupBoxAutomaticPowerOn.Name = "groupBoxAutomaticPowerOn";
            this.groupBoxAutomaticPowerOn.TabStop = false;
            // 
            // checkBoxPowerOn
            // 
            this.checkBoxPowerOn.AvsRegistrationName = null;
            this.checkBoxPowerOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.checkBoxPowerOn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.checkBoxPowerOn, "checkBoxPowerOn");
            this.checkBoxPowerOn.Name = "checkBoxPowerOn";
            this.checkBoxPowerOn.PaintSelection = false;
            this.checkBoxPowerOn.UseVisualStyleBackColor = true;
            this.checkBoxPowerOn.CheckStateChanged += new System.EventHandler(this.checkBoxPowerOn_CheckStateChanged);
            // 
            // panelStartupApplications
            // 
            resources.ApplyResources(this.panelStartupApplications, "panelStartupApplications");
            this.panelStartupApplications.Controls.Add(this.groupBoxModuleApplication);
            this.panelStartupApplications.Controls.Add(this.groupBoxUtilityApplication);
            this.panelStartupApplications.Controls.Add(this.groupBoxAutomaticPowerOn);
            this.panelStartupApplications.Controls.Add(this.labelStartupApplications);
            this.panelStartupApplications.Name = "panelStartupApplications";
            // 
            // groupBoxModuleApplication
            // 
            this.groupBoxModuleApplication.AvsRegistrationName = null;
            this.groupBoxModuleApplication.Controls.Add(this.scrollerControlModuleApp);
            this.groupBoxModuleApplication.Controls.Add(this.xListViewModuleApps);
            this.groupBoxModuleApplication.Controls.Add(this.labelModuleSerial);
            this.groupBoxModuleApplication.Controls.Add(this.labelModuleName);
            this.groupBoxModuleApplication.Controls.Add(this.labelSerialNumber);
            this.groupBoxModuleApplication.Controls.Add(this.labelModule);
            resources.ApplyResources(this.groupBoxModuleApplication, "groupBoxModuleApplication");
            this.groupBoxModuleApplication.Name = "groupBoxModuleApplication";
            this.groupBoxModuleApplication.TabStop = false;
            // 
            // scrollerControlModuleApp
            // 
            this.scrollerControlModuleApp.AvsRegistrationName = null;
            this.scrollerControlModuleApp.LineScrolling = true;
            resources.ApplyResources(this.scrollerControlModuleApp, "scrollerControlModuleApp");
            this.scrollerControlModuleApp.MaxPosition = 0;
            this.scrollerControlModuleApp.Name = "scrollerControlModuleApp";
            this.scrollerControlModuleApp.TabStop = false;
            // 
            // xListViewModuleApps
            // 
            this.xListViewModuleApps.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.xListViewModuleApps.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.xListViewModuleApps.AllowKeypadNavigation = true;
            this.xListViewModuleApps.AutoAlternateRowsBackColor = false;
            this.xListViewModuleApps.BackColor = System.Drawing.Color.White;
            this.xListViewModuleApps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xListViewModuleApps.CheckBoxes = true;
            this.xListViewModuleApps.ColumnHeadersHeight = 0;
            this.xListViewModuleApps.CursorNavigation = true;
            this.xListViewModuleApps.DrawEditionArrow = false;
            resources.ApplyResources(this.xListViewModuleApps, "xListViewModuleApps");
            this.xListViewModuleApps.ItemHeight = 40;
            this.xListViewModuleApps.MultiSelectable = false;
            this.xListViewModuleApps.Name = "xListViewModuleApps";
            this.xListViewModuleApps.ScrollerControl = this.scrollerControlModuleApp;
            this.xListViewModuleApps.Selectable = false;
            this.xListViewModuleApps.SelectItemOnMouseMove = false;
            this.xListViewModuleApps.ShowColumnHeaders = false;
            this.xListViewModuleApps.ShowGridLines = false;
            this.xListViewModuleApps.TimedUpdates = false;
            this.xListViewModuleApps.UpdatesInterval = 1000;
            // 
            // labelModuleSerial
            // 
            resources.ApplyResources(this.labelModuleSerial, "labelModuleSerial");
            this.labelModuleSerial.Name = "labelModuleSerial";
            // 
            // labelModuleName
            // 
            this.labelModuleName.AutoEllipsis = true;
            resources.ApplyResources(this.labelModuleName, "labelModuleName");
            this.labelModuleName.Name = "labelModuleName";
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            // 
            // labelModule
            // 
            resources.ApplyResources(this.labelModule, "labelModule");
            this.labelModule.Name = "labelModule";
            // 
            // groupBoxUtilityApplication
            // 
            this.groupBoxUtilityApplication.AvsRegistrationName = null;
            this.groupBoxUtilityApplication.Controls.Add(this.scrollerControlUtilityApp);
            this.groupBoxUtilityApplication.Controls.Add(this.xListViewUtilityApps);
            resources.ApplyResources(this.groupBoxUtilityApplication, "groupBoxUtilityApplication");
            this.groupBoxUtilityApplication.Name = "groupBoxUtilityApplication";
            this.groupBoxUtilityApplication.TabStop = false;
            // 
            // scrollerControlUtilityApp
            // 
            this.scrollerControlUtilityApp.AvsRegistrationName = null;
            this.scrollerControlUtilityApp.LineScrolling = true;
            resources.ApplyResources(this.scrollerControlUtilityApp, "scrollerControlUtilityApp");
            this.scrollerControlUtilityApp.MaxPosition = 0;
            this.scrollerControlUtilityApp.Name = "scrollerControlUtilityApp";
            this.scrollerControlUtilityApp.TabStop = false;
            // 
            // xListViewUtilityApps
            // 
            this.xListViewUtilityApps.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.xListViewUtilityApps.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.xListViewUtilityApps.AllowKeypadNavigation = true;
            this.xListViewUtilityApps.AutoAlternateRowsBackColor = false;
            this.xListViewUtilityApps.BackColor = System.Drawing.Color.White;
            this.xListViewUtilityApps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.xListViewUtilityApps.CheckBoxes = true;
            this.xListViewUtilityApps.ColumnHeadersHeight = 0;
            this.xListViewUtilityApps.CursorNavigation = true;
            this.xListViewUtilityApps.DrawEditionArrow = false;
            resources.ApplyResources(this.xListViewUtilityApps, "xListViewUtilityApps");
            this.xListViewUtilityApps.ItemHeight = 40;
            this.xListViewUtilityApps.MultiSelectable = false;
            this.xListViewUtilityApps.Name = "xListViewUtilityApps";
            this.xListViewUtilityApps.ScrollerControl = this.scrollerControlUtilityApp;
            this.xListViewUtilityApps.Selectable = false;
            this.xListViewUtilityApps.SelectItemOnMouseMove = false;
            this.xListViewUtilityApps.ShowColumnHeaders = false;
            this.xListViewUtilityApps.ShowGridLines = false;
            this.xListViewUtilityApps.TimedUpdates = false;
            this.xListViewUtilityApps.UpdatesInterval = 1000;
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 500;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // StartupApplicationsView
            // 
            this.Controls.Add(this.panelStartupApplications);
            resources.ApplyResources(this, "$this");
            this.Name = "StartupApplicationsView";
            this.Resize += new System.EventHandler(this.StartupApplicationsView_Resize);
            this.groupBoxAutomaticPowerOn.ResumeLayout(false);
            this.panelStartupApplications.ResumeLayout(false);
            this.panelStartupApplications.PerformLayout();
            this.groupBoxModuleApplication.ResumeLayout(false);
            this.groupBoxModuleApplication.PerformLayout();
            this.groupBoxUtilityApplication.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		#endregion
		
		private System.Windows.Forms.Label labelStartupApplications;
        private Selnerix.Windows.Controls.XGroupBox groupBoxAutomaticPowerOn;
        private Kernos.Windows.Controls.XCheckBox checkBoxPowerOn;
        private Kernos.Windows.Controls.XPanel panelStartupApplications;
        private System.Windows.Forms.ImageList imgAppIcons;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ImageList imageList1;
        private Selnerix.Windows.Controls.XGroupBox groupBoxModuleApplication;
        private Kernos.Windows.Controls.XSortableDetailedListView xListViewModuleApps;
        private System.Windows.Forms.Label labelModuleSerial;
        private System.Windows.Forms.Label labelModuleName;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.Label labelModule;
        private Kernos.Windows.Controls.ScrollerControl scrollerControlModuleApp;
        private Selnerix.Windows.Controls.XGroupBox groupBoxUtilityApplication;
        private Kernos.Windows.Controls.XSortableDetailedListView xListViewUtilityApps;
        private Kernos.Windows.Controls.ScrollerControl scrollerControlUtilityApp;
    }

}
