/*
 * Builds a page of three grouped list views for module description, installed software packages
 * and hardware options, all laid out in InitializeComponent. The rows for each view sit in
 * protected ArrayList fields, which this class never fills itself. For hardware options,
 * adjustInstalledHardwareOptionScroller sizes the scroller to the number of stored items, and the
 * scroll handler refills the view with a window of 11 of them. LoadStrings then replaces the
 * designer's group and column texts with translated strings.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using Ralsanex.Protocol.Services.Presentation.UI;
using System.Windows.Forms;

using Ralsanex.Kernos.Globalization;


namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Summary description for PageModuleInformations.
	/// </summary>
	public class PageModuleInformationsBase : PageBase
	{
		protected SuiListView m_moduleDescriptionList;
		private System.Windows.Forms.ColumnHeader m_colHeaderModuleDescriptionModuleId;
		private System.Windows.Forms.ColumnHeader m_colHeaderModuleDescriptionItem;
		private System.Windows.Forms.ColumnHeader m_colHeaderModuleDescriptionDescription;
		protected System.Windows.Forms.GroupBox m_grModuleDescription;
		protected SuiListView m_installedSoftwarePackagesList;
		private System.Windows.Forms.ColumnHeader m_colHeaderInstSoftPackagesSoftwareProduct;
		private System.Windows.Forms.ColumnHeader m_colHeaderInstSoftPackagesItem;
		private System.Windows.Forms.ColumnHeader m_colHeaderInstSoftPackagesDescription;
		protected ScrollerControl m_scrollerHardwareOptions;
		protected SuiListView m_installedHardwareOptionsList;
		private System.Windows.Forms.ColumnHeader m_colHeaderHardwareOptionsPortNumber;
		private System.Windows.Forms.ColumnHeader m_colHardwareOptionsItems;
		private System.Windows.Forms.ColumnHeader m_colHeaderHardwareOptionsDescription;
		protected System.Windows.Forms.GroupBox m_gbHardwareOptions;
		protected System.Windows.Forms.GroupBox m_gbSoftwarePackages;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Backing store for the hardware options view. The scroll handler casts each entry to
		/// ListViewItem, so entries must be ListViewItem objects, and its Count drives both the
		/// scroller range and which rows are shown.
		/// </summary>
		protected ArrayList m_installedHardwareOptions = new ArrayList();
		protected ArrayList m_installedSoftwarePackages = new ArrayList();
		protected ArrayList m_moduleDescription = new ArrayList();

		/// <summary>
		/// Rows shown at once in the hardware options view. It is also the scroller's LargeChange,
		/// so a page jump moves by one screen of 11 rows; the two constants below are the counts
		/// for the other lists.
		/// </summary>
		protected const int m_installedHardwareOptionsToDisplay = 11;
		protected const int m_installedSoftwarePackagesToDisplay = 4;
		protected const int m_moduleDescriptionToDisplay = 9;
		/// <summary>
		/// Both constructors run InitializeComponent so that the child controls exist before any
		/// other member touches them.
		/// </summary>
		public PageModuleInformationsBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public PageModuleInformationsBase(TopFolder topFolderInstance, uint PagePosIndex) : base(topFolderInstance, PagePosIndex)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, while base.Dispose runs in both
			// cases.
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
			this.m_moduleDescriptionList = new SuiListView();
			this.m_colHeaderModuleDescriptionModuleId = new System.Windows.Forms.ColumnHeader();
			this.m_colHeaderModuleDescriptionItem = new System.Windows.Forms.ColumnHeader();
			this.m_colHeaderModuleDescriptionDescription = new System.Windows.Forms.ColumnHeader();
			this.m_grModuleDescription = new System.Windows.Forms.GroupBox();
			this.m_installedSoftwarePackagesList = new SuiListView();
			this.m_colHeaderInstSoftPackagesSoftwareProduct = new System.Windows.Forms.ColumnHeader();
			this.m_colHeaderInstSoftPackagesItem = new System.Windows.Forms.ColumnHeader();
			this.m_colHeaderInstSoftPackagesDescription = new System.Windows.Forms.ColumnHeader();
			this.m_gbSoftwarePackages = new System.Windows.Forms.GroupBox();
			this.m_scrollerHardwareOptions = new ScrollerControl();
			this.m_installedHardwareOptionsList = new SuiListView();
			this.m_colHeaderHardwareOptionsPortNumber = new System.Windows.Forms.ColumnHeader();
			this.m_colHardwareOptionsItems = new System.Windows.Forms.ColumnHeader();
			this.m_colHeaderHardwareOptionsDescription = new System.Windows.Forms.ColumnHeader();
			this.m_gbHardwareOptions = new System.Windows.Forms.GroupBox();
			this.m_grModuleDescription.SuspendLayout();
			this.m_gbSoftwarePackages.SuspendLayout();
			this.m_gbHardwareOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_bttnPanelConfig
			// 
			this.m_bttnPanelConfig.Name = "m_bttnPanelConfig";
			// 
			// m_SepTitle
			// 
			this.m_SepTitle.Name = "m_SepTitle";
			// 
			// m_moduleDescriptionList
			// 
			this.m_moduleDescriptionList.AllowColumnChange = false;
			this.m_moduleDescriptionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									   this.m_colHeaderModuleDescriptionModuleId,
																									   this.m_colHeaderModuleDescriptionItem,
																									   this.m_colHeaderModuleDescriptionDescription});
			this.m_moduleDescriptionList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_moduleDescriptionList.GridLines = true;
			this.m_moduleDescriptionList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_moduleDescriptionList.HideSelection = false;
			this.m_moduleDescriptionList.Location = new System.Drawing.Point(8, 20);
			this.m_moduleDescriptionList.Name = "m_moduleDescriptionList";
			this.m_moduleDescriptionList.Scrollable = false;
			this.m_moduleDescriptionList.Size = new System.Drawing.Size(724, 164);
			this.m_moduleDescriptionList.TabIndex = 18;
			this.m_moduleDescriptionList.View = System.Windows.Forms.View.Details;
			// 
			// m_colHeaderModuleDescriptionModuleId
			// 
			this.m_colHeaderModuleDescriptionModuleId.Text = "Module Id";
			this.m_colHeaderModuleDescriptionModuleId.Width = 110;
			// 
			// m_colHeaderModuleDescriptionItem
			// 
			this.m_colHeaderModuleDescriptionItem.Text = "Item";
			this.m_colHeaderModuleDescriptionItem.Width = 214;
			// 
			// m_colHeaderModuleDescriptionDescription
			// 
			this.m_colHeaderModuleDescriptionDescription.Text = "Description";
			this.m_colHeaderModuleDescriptionDescription.Width = 482;
			// 
			// m_grModuleDescription
			// 
			this.m_grModuleDescription.Controls.Add(this.m_moduleDescriptionList);
			this.m_grModuleDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_grModuleDescription.Location = new System.Drawing.Point(5, 20);
			this.m_grModuleDescription.Name = "m_grModuleDescription";
			this.m_grModuleDescription.Size = new System.Drawing.Size(772, 188);
			this.m_grModuleDescription.TabIndex = 22;
			this.m_grModuleDescription.TabStop = false;
			this.m_grModuleDescription.Text = "Module Description";
			// 
			// m_installedSoftwarePackagesList
			// 
			this.m_installedSoftwarePackagesList.AllowColumnChange = false;
			this.m_installedSoftwarePackagesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																											  this.m_colHeaderInstSoftPackagesSoftwareProduct,
																											  this.m_colHeaderInstSoftPackagesItem,
																											  this.m_colHeaderInstSoftPackagesDescription});
			this.m_installedSoftwarePackagesList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_installedSoftwarePackagesList.GridLines = true;
			this.m_installedSoftwarePackagesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_installedSoftwarePackagesList.HideSelection = false;
			this.m_installedSoftwarePackagesList.Location = new System.Drawing.Point(8, 20);
			this.m_installedSoftwarePackagesList.Name = "m_installedSoftwarePackagesList";
			this.m_installedSoftwarePackagesList.Scrollable = false;
			this.m_installedSoftwarePackagesList.Size = new System.Drawing.Size(724, 80);
			this.m_installedSoftwarePackagesList.TabIndex = 18;
			this.m_installedSoftwarePackagesList.View = System.Windows.Forms.View.Details;
			// 
			// m_colHeaderInstSoftPackagesSoftwareProduct
			// 
			this.m_colHeaderInstSoftPackagesSoftwareProduct.Text = "Software Product";
			this.m_colHeaderInstSoftPackagesSoftwareProduct.Width = 110;
			// 
			// m_colHeaderInstSoftPackagesItem
			// 
			this.m_colHeaderInstSoftPackagesItem.Text = "Item";
			this.m_colHeaderInstSoftPackagesItem.Width = 130;
			// 
			// m_colHeaderInstSoftPackagesDescription
			// 
			this.m_colHeaderInstSoftPackagesDescription.Text = "Description";
			this.m_colHeaderInstSoftPackagesDescription.Width = 482;
			// 
			// m_gbSoftwarePackages
			// 
			this.m_gbSoftwarePackages.Controls.Add(this.m_installedSoftwarePackagesList);
			this.m_gbSoftwarePackages.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_gbSoftwarePackages.Location = new System.Drawing.Point(5, 209);
			this.m_gbSoftwarePackages.Name = "m_gbSoftwarePackages";
			this.m_gbSoftwarePackages.Size = new System.Drawing.Size(772, 104);
			this.m_gbSoftwarePackages.TabIndex = 21;
			this.m_gbSoftwarePackages.TabStop = false;
			this.m_gbSoftwarePackages.Text = "Installed Software Packages";
			// 
			// m_scrollerHardwareOptions
			// 
			this.m_scrollerHardwareOptions.CurrentPosition = 0;
			this.m_scrollerHardwareOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_scrollerHardwareOptions.LargeChange = PageModuleInformationsBase.m_installedHardwareOptionsToDisplay;
			this.m_scrollerHardwareOptions.Location = new System.Drawing.Point(736, 16);
			this.m_scrollerHardwareOptions.MaxPosition = 100;
			this.m_scrollerHardwareOptions.MinPosition = 0;
			this.m_scrollerHardwareOptions.Name = "m_scrollerHardwareOptions";
			this.m_scrollerHardwareOptions.Size = new System.Drawing.Size(28, 164);
			this.m_scrollerHardwareOptions.SmallChange = 1;
			this.m_scrollerHardwareOptions.TabIndex = 20;
			this.m_scrollerHardwareOptions.Scroll += new System.Windows.Forms.ScrollEventHandler(this.m_scrollerHardwareOptions_Scroll);
			// 
			// m_installedHardwareOptionsList
			// 
			this.m_installedHardwareOptionsList.AllowColumnChange = false;
			this.m_installedHardwareOptionsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																											 this.m_colHeaderHardwareOptionsPortNumber,
																											 this.m_colHardwareOptionsItems,
																											 this.m_colHeaderHardwareOptionsDescription});
			this.m_installedHardwareOptionsList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_installedHardwareOptionsList.GridLines = true;
			this.m_installedHardwareOptionsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_installedHardwareOptionsList.HideSelection = false;
			this.m_installedHardwareOptionsList.Location = new System.Drawing.Point(8, 16);
			this.m_installedHardwareOptionsList.Name = "m_installedHardwareOptionsList";
			this.m_installedHardwareOptionsList.Scrollable = false;
			this.m_installedHardwareOptionsList.Size = new System.Drawing.Size(724, 164);
			this.m_installedHardwareOptionsList.TabIndex = 18;
			this.m_installedHardwareOptionsList.View = System.Windows.Forms.View.Details;
			// 
			// m_colHeaderHardwareOptionsPortNumber
			// 
			this.m_colHeaderHardwareOptionsPortNumber.Text = "Port Number";
			this.m_colHeaderHardwareOptionsPortNumber.Width = 110;
			// 
			// m_colHardwareOptionsItems
			// 
			this.m_colHardwareOptionsItems.Text = "Items";
			this.m_colHardwareOptionsItems.Width = 130;
			// 
			// m_colHeaderHardwareOptionsDescription
			// 
			this.m_colHeaderHardwareOptionsDescription.Text = "Description";
			this.m_colHeaderHardwareOptionsDescription.Width = 482;
			// 
			// m_gbHardwareOptions
			// 
			this.m_gbHardwareOptions.Controls.Add(this.m_scrollerHardwareOptions);
			this.m_gbHardwareOptions.Controls.Add(this.m_installedHardwareOptionsList);
			this.m_gbHardwareOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_gbHardwareOptions.Location = new System.Drawing.Point(5, 314);
			this.m_gbHardwareOptions.Name = "m_gbHardwareOptions";
			this.m_gbHardwareOptions.Size = new System.Drawing.Size(772, 184);
			this.m_gbHardwareOptions.TabIndex = 20;
			this.m_gbHardwareOptions.TabStop = false;
			this.m_gbHardwareOptions.Text = "HardwareOptions";
			// 
			// PageModuleInformationsBase
			// 
			this.Controls.Add(this.m_grModuleDescription);
			this.Controls.Add(this.m_gbSoftwarePackages);
			this.Controls.Add(this.m_gbHardwareOptions);
			this.Name = "PageModuleInformationsBase";
			this.Size = new System.Drawing.Size(782, 499);
			this.Controls.SetChildIndex(this.m_gbHardwareOptions, 0);
			this.Controls.SetChildIndex(this.m_gbSoftwarePackages, 0);
			this.Controls.SetChildIndex(this.m_grModuleDescription, 0);
			this.Controls.SetChildIndex(this.m_SepTitle, 0);
			this.Controls.SetChildIndex(this.m_bttnPanelConfig, 0);
			this.m_grModuleDescription.ResumeLayout(false);
			this.m_gbSoftwarePackages.ResumeLayout(false);
			this.m_gbHardwareOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Call after changing m_installedHardwareOptions so the scroller range matches the list.
		/// For example, 15 options give MaxPosition 15 - 11 = 4 and an enabled scroller, and 7
		/// options give MaxPosition 0 and a disabled one. Exactly 11 options give MaxPosition 0 but
		/// leave the scroller enabled, because the test uses &gt;=.
		/// </summary>
		protected void adjustInstalledHardwareOptionScroller()
		{
			bool hasOptionsToDisplay = (m_installedHardwareOptions.Count - m_installedHardwareOptionsToDisplay) >= 0;
			
			if(hasOptionsToDisplay)
			{
				m_scrollerHardwareOptions.MaxPosition = m_installedHardwareOptions.Count - m_installedHardwareOptionsToDisplay; //nb scroll position
			}
			else
			{
				m_scrollerHardwareOptions.MaxPosition = 0;
			}

			m_scrollerHardwareOptions.Enabled = hasOptionsToDisplay;
		}

		#region Events

		/// <summary>
		/// Rebuilds the hardware options view from m_installedHardwareOptions on each scroll,
		/// showing the window of items that begins at the new position.
		/// </summary>
		private void m_scrollerHardwareOptions_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			m_installedHardwareOptionsList.Items.Clear();
			int start = 0;
			int end = 0;

			// With no stored options the view stays empty after the Clear above.
			if(m_installedHardwareOptions.Count > 0)
			{

				// A position at or past the end is pulled back so that the window ends at the last
				// item. For example, 15 items and NewValue 20 give end 14 and start 4, and the
				// scroller itself is moved back to 4.
				if(e.NewValue >= m_installedHardwareOptions.Count)
				{
					//nb scroll never go beyond the number of items
					end = m_installedHardwareOptions.Count - 1;
					start = end - m_installedHardwareOptionsToDisplay + 1;

					m_scrollerHardwareOptions.CurrentPosition = start;
				}
				else
				{
					// Otherwise the window is 11 items starting at NewValue, so NewValue 2 shows
					// indices 2 through 12 inclusive.
					end = e.NewValue + m_installedHardwareOptionsToDisplay - 1;
					start = e.NewValue;
				}

				for(int i = start; i <= end; i++)
				{
					m_installedHardwareOptionsList.Items.Add((ListViewItem)m_installedHardwareOptions[i]);
				}
			}
		}
		#endregion

		/// <summary>
		/// Applies translated texts from the protocol translator to the three group titles and the
		/// nine column headers.
		/// </summary>
		public override void LoadStrings()
		{
			Translator protoTranslator = SuiBase.Instance.ProtocolTranslator;

			m_grModuleDescription.Text = protoTranslator.GetString("Protocol.ModuleInformations.ModuleDescription");
			// AllowColumnChange is saved, set to true while the header texts are replaced, then
			// put back, so the list keeps whatever setting it had before the call. The same steps
			// repeat for the other two lists.
			bool columnChange = m_moduleDescriptionList.AllowColumnChange;
			m_moduleDescriptionList.AllowColumnChange = true;
			m_colHeaderModuleDescriptionModuleId.Text = protoTranslator.GetString("Protocol.ModuleInformations.ModuleId");
			m_colHeaderModuleDescriptionItem.Text = protoTranslator.GetString("Protocol.Common.Item");
			m_colHeaderModuleDescriptionDescription.Text = protoTranslator.GetString("Protocol.Common.Description");
			m_moduleDescriptionList.AllowColumnChange = columnChange;
			
			m_gbSoftwarePackages.Text = protoTranslator.GetString("Protocol.ModuleInformations.InstalledSoftwarePackages");
			columnChange = m_installedSoftwarePackagesList.AllowColumnChange;
			m_installedSoftwarePackagesList.AllowColumnChange = true;
			m_colHeaderInstSoftPackagesSoftwareProduct.Text = protoTranslator.GetString("Protocol.ModuleInformations.InstalledSoftwarePackages.SoftwareProduct");
			m_colHeaderInstSoftPackagesItem.Text = protoTranslator.GetString("Protocol.Common.Item");
			m_colHeaderInstSoftPackagesDescription.Text = protoTranslator.GetString("Protocol.Common.Description");
			m_installedSoftwarePackagesList.AllowColumnChange = columnChange;

			m_gbHardwareOptions.Text = protoTranslator.GetString("Protocol.ModuleInformations.HardwareOptions");
			columnChange = m_installedHardwareOptionsList.AllowColumnChange;
			m_installedHardwareOptionsList.AllowColumnChange = true;
			m_colHeaderHardwareOptionsPortNumber.Text = protoTranslator.GetString("Protocol.ModuleInformations.DeviceType");
			m_colHardwareOptionsItems.Text = protoTranslator.GetString("Protocol.Common.Item");
			m_colHeaderHardwareOptionsDescription.Text = protoTranslator.GetString("Protocol.Common.Description");
			m_installedHardwareOptionsList.AllowColumnChange = columnChange;
		}

		/// <summary>
		/// Only forwards to the base page's load handler.
		/// </summary>
		protected override void Page_Load(object sender, EventArgs e)
		{
			base.Page_Load(sender, e);
		}
	}
}
