/*
 * First page of the export wizard: it fills a multi-select list box with the products held by the
 * shared product wizard service and mirrors each change of the user's selection into the products'
 * marks in that service. The product list is fetched only when the service holds none and is then
 * reused, so returning to this page shows the earlier choices preselected. The list box is
 * registered with the AVS control registration while the view is shown and unregistered when the
 * view is destroyed.
 */
namespace Ralsanex.Platform.UpdateManager
{
	using System;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Automation;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Platform.UpdateManager.Services;
	using global::UpdateManager.Definitions;
	using Ralsanex.Platform.UpdateManager.RemotingWrappers;


	public class ExportPackageSelectionView : Page
	{
		private int selectIndicsCount = 0;
		/// <summary>
		/// Selection count seen by the previous SelectedIndexChanged, used to tell whether the user
		/// added an item or removed one.
		/// </summary>
		private int previousSelectedCount = 0;

		IProductWizardService productWizardService;
		private System.ComponentModel.IContainer components;
		private XLabel m_lblViewHeader;
		private XListBox m_lstPackages;

		public ExportPackageSelectionView()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			FillExportProductList();
		}

		#region Methods

		#region Fill Export Product List
		
		private void FillExportProductList()
		{
			productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);

            IExportProduct iExportProduct = ExportProductWrapper.GetInstance();

			List<IProductInformation> aListAllProduct = new List<IProductInformation>();
			// Only a load that finds no list fetches the products; later loads keep the cached
			// array and with it the isProductMarked flags.
			if (productWizardService.AvailableProductList == null)
			{
				aListAllProduct.AddRange(iExportProduct.GetAllSoftwareProduct());			
				productWizardService.AvailableProductList = aListAllProduct.ToArray();
			}
			IProductInformation[] productList = productWizardService.AvailableProductList;

			m_lstPackages.Items.Clear();
			if (productList != null && productList.Length > 0)
			{
				for (int loop = 0; loop < productList.Length; loop++)
				{
					m_lstPackages.Items.Add(productList[loop].DisplaySPON() + " " + productList[loop].ProductVersion);
					// Restores the list box selection from the marks and asks the service to
					// enable the workspace buttons when a product is marked.
					if (productList[loop].isProductMarked)
					{
						m_lstPackages.SetSelected(loop, true);						
						productWizardService.EnableAllWorkspaceButtons();
					}
				}
			}
		}
		
		#endregion

		#region Methods for Register and UnRegister Controls For AVS

		public override void ShowView(IViewInfo displayInfo)
		{
			registerControls();
			base.ShowView(displayInfo);
		}

		private void registerControls()
		{
			//Register list View controls for AVS
			WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
			WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_lstPackages.ControlID, m_lstPackages);
			WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
		}

		public override void DestroyView()
		{
			unregisterControls();
			base.DestroyView();
		}

		private void unregisterControls()
		{
 			//Unregister all controls for AVS
			WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
			WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl(m_lstPackages.ControlID);
			WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
		}
		
		#endregion

		#endregion

		#region EventHandlers

		#region List View : m_lstPackages_SelectedIndexChanged

		private void m_lstPackages_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Next is turned off first; EnableAllWorkspaceButtons is only called from inside the
			// loops below, so with nothing selected it is not called at all.
			productWizardService.UpdateNextButton(false);

			selectIndicsCount = this.m_lstPackages.SelectedIndices.Count;
			// A grown count only needs the selected indices marked; otherwise an item was
			// deselected, so all marks are reset and the remaining selection is marked again.
			// Example: with 0 and 2 selected the user clears 2, the count drops from 2 to 1, the
			// marks are reset and only product 0 is marked.
			if (selectIndicsCount > previousSelectedCount)
			{
				foreach (int index in this.m_lstPackages.SelectedIndices)
				{
					productWizardService.SetProductSelection(index, true);
					productWizardService.EnableAllWorkspaceButtons();
				}
				previousSelectedCount = this.m_lstPackages.SelectedIndices.Count;
			}
			else
			{
				productWizardService.ResetProductSelectStatus();
				foreach (int index in this.m_lstPackages.SelectedIndices)
				{
					productWizardService.SetProductSelection(index, true);
					productWizardService.EnableAllWorkspaceButtons();
				}
				previousSelectedCount = this.m_lstPackages.SelectedIndices.Count;
			}
		}
		#endregion
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_lblViewHeader = new XLabel();
			this.m_lstPackages = new XListBox();
			this.SuspendLayout();
			// 
			// m_lblViewHeader
			// 
			this.m_lblViewHeader.AutoSize = true;
			this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblViewHeader.Location = new System.Drawing.Point(17, 10);
			this.m_lblViewHeader.Name = "m_lblViewHeader";
			this.m_lblViewHeader.Size = new System.Drawing.Size(150, 13);
			this.m_lblViewHeader.TabIndex = 8;
			// 
			// m_lstPackages
			// 
			this.m_lstPackages.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lstPackages.ControlID = new AvsControlID("Export.ListPackages");
			this.m_lstPackages.DrawMode = DrawMode.OwnerDrawFixed;
			this.m_lstPackages.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lstPackages.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lstPackages.FormattingEnabled = true;
			this.m_lstPackages.ItemHeight = 16;
			this.m_lstPackages.Location = new System.Drawing.Point(18, 28);
			this.m_lstPackages.Name = "m_lstPackages";
			this.m_lstPackages.SelectionMode = SelectionMode.MultiSimple;
			this.m_lstPackages.Size = new System.Drawing.Size(465, 244);
			this.m_lstPackages.TabIndex = 10;
			this.m_lstPackages.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
			this.m_lstPackages.WaitForUpdate = false;
			this.m_lstPackages.WaitForUpdateTimeout = 1000;
			this.m_lstPackages.SelectedIndexChanged += new EventHandler(this.m_lstPackages_SelectedIndexChanged);
			// 
			// ExportPackageSelectionView
			// 
			this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.Controls.Add(this.m_lstPackages);
			this.Controls.Add(this.m_lblViewHeader);
			this.Name = "ExportPackageSelectionView";
			this.Size = new System.Drawing.Size(500, 295);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
