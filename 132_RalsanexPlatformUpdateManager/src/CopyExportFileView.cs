/*
 * Final page of the export wizard: as soon as it loads, it builds the export package from the
 * products marked in the shared product wizard service, records a success or error message there,
 * and shows the outcome in a read-only text box. The package is built before the text is composed,
 * and the selection is reset only after both have read the product marks.
 */
namespace Ralsanex.Platform.UpdateManager
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Kernos.UI.Automation;
	using Ralsanex.Platform.UpdateManager.Services;
	using Ralsanex.Platform.UpdateManager.RemotingWrappers;
	using global::UpdateManager.Definitions;
	using System.IO;
	using System.Drawing;

	public class CopyExportFileView : Page
	{
		private IProductWizardService productWizardService;
		private System.ComponentModel.IContainer components;
		private XLabel m_lblCopyExport;
		private RichTextBox m_tbFinishStatus;

		public CopyExportFileView()
		{
			InitializeComponent();
		}

		#region Initialize View

		private void InitializeUI()
		{
			// Looked up by the name under which the wizard form registers its service;
			// CopyExportProduct reads this field, so the lookup has to come first.
			productWizardService = 
				WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);

			//copy the export package files to external share
			Boolean isExportSuccess = CopyExportProduct(ManageConfigurationDataModel.ExportFileName);

			//retrieve export package file list
			IProductInformation[] productList = (IProductInformation[])productWizardService.AvailableProductList;
			ProductInformation pInfo;

			//display export package selected by user
			if (productList != null)
			{
				StringBuilder sb = new StringBuilder();
				int count = 0;
				
				// On failure the box shows only the first finish status; on success that line is
				// followed by one line per marked product, formatted as DisplaySPON, a hyphen and
				// the version.
				if (isExportSuccess == false)
				{
					sb.Append(productWizardService.GetProductFinishStatus()[0] + Environment.NewLine);				
				}
				else
				{
					sb.Append(productWizardService.GetProductFinishStatus()[0] + Environment.NewLine);		
					foreach (IProductInformation pInfo1 in productList)
					{
						pInfo= (ProductInformation)pInfo1;
						if (pInfo != null && pInfo.isProductMarked)
						{
							sb.Append( pInfo.DisplaySPON() + "-" + pInfo.ProductVersion + Environment.NewLine);
							count++;
						}
					}
				}
				m_tbFinishStatus.Text = sb.ToString();
			}
			//clear the existing export package selection data
			productWizardService.ResetProductSelection();
							
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			InitializeUI();
		}

		#region Export File

		public bool CopyExportProduct(string filename)
		{
			bool status = false;
			IProductInformation[] productList = (IProductInformation[])productWizardService.AvailableProductList;

			// Keeps each marked product at its own index and leaves the other slots null, so the
			// array has the list's length: with three products where the first and third are
			// marked, the package receives [p0, null, p2]. A null list yields an empty array.
			ProductInformation[] marketProductList = new ProductInformation[productList != null ? productList.Length : 0];
			if (productList != null)
			{
				long index = 0;
				foreach (IProductInformation pInfo in productList)
				{
					ProductInformation p = (ProductInformation)pInfo;
					if (p.isProductMarked)
					{
						marketProductList[index] = p;
					}
					index++;
				}
			}
			//export product selected by users
			ExportProduct exportProductInformation = new ExportProduct();
			ExportProductResult exportproductresult = null;
			  
			exportproductresult = exportProductInformation.CreateExportPackage(filename,marketProductList);	
			// Any result other than Failed counts as success.
			if (exportproductresult.Result == ExportResult.Failed)
			{
				status = false;
			}
			else
			{
				status = true;
			}
			// The finish page shows this result first, as the other progression pages record theirs.
			productWizardService.SetProductFinishStatus(status ? Properties.Resources.ProgressionView_SuccessMessage : Properties.Resources.ManageConfig_Progression_ErrorOccurred);
			return status;
		}
		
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
			this.m_lblCopyExport = new XLabel();
			this.m_tbFinishStatus = new RichTextBox();
			this.SuspendLayout();
			// 
			// m_lblCopyExport
			// 
			this.m_lblCopyExport.AutoSize = true;
			this.m_lblCopyExport.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblCopyExport.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lblCopyExport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblCopyExport.Location = new System.Drawing.Point(20, 15);
			this.m_lblCopyExport.Name = "m_lblCopyExport";
			this.m_lblCopyExport.Size = new System.Drawing.Size(39, 13);
			this.m_lblCopyExport.TabIndex = 0;
			this.m_lblCopyExport.Text = "Finish";
			// 
			// m_tbFinishStatus
			// 
			this.m_tbFinishStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_tbFinishStatus.Location = new System.Drawing.Point(22, 32);
			this.m_tbFinishStatus.Name = "m_tbFinishStatus";
			this.m_tbFinishStatus.ReadOnly = true;
			this.m_tbFinishStatus.Size = new System.Drawing.Size(398, 215);
			this.m_tbFinishStatus.TabIndex = 11;
			this.m_tbFinishStatus.Text = "";
			// 
			// CopyExportFileView
			// 
			this.Controls.Add(this.m_tbFinishStatus);
			this.Controls.Add(this.m_lblCopyExport);
			this.Name = "CopyExportFileView";
			this.Size = new System.Drawing.Size(475, 270);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	
	}	
}
