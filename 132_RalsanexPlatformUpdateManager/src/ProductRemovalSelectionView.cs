/*
 * Lets the user pick installed products for removal. On load it fills a three-column grid
 * (selection icon, name, version) from the remove-wizard service's product list, and it sends
 * every selection change back to that service. The list is fetched and unmarked only on the first
 * visit; later loads rebuild the grid from the stored list, so marks made earlier reappear. Two
 * parallel lists, parrentCol and rowProductIndex, hold one entry per grid row and must stay in
 * step with the rows. The click and select-all handlers use them to find each row's state and the
 * product index to pass to SetProductSelection.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Platform.UpdateManager.Services;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Automation;
using UpdateManager.Definitions;
using System.Collections.Generic;
using Ralsanex.Platform.UpdateManager.Entities;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// Select Product for deletion
    /// </summary>
    public partial class ProductRemovalSelectionView : Kernos.UI.Framework.Page
    {
        /// <summary>
        /// Selection state of each grid row, in row order. The icon in column 0 is only a picture,
        /// so this list, not the cell value, decides what a click toggles to.
        /// </summary>
        List<Boolean> parrentCol;
        /// <summary>
        /// One entry per grid row, in row order, holding the index of that row's product in the
        /// product list.
        /// </summary>
        List<int> rowProductIndex;
        /// <summary>
        /// Resolved in InitializeUI by service name; the handlers use it, so they depend on OnLoad
        /// having run first.
        /// </summary>
        private IProductWizardService productWizardService;
        
        public ProductRemovalSelectionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid and both per-row lists from scratch each time it runs, so running it
        /// again leaves no stale rows or entries.
        /// </summary>
        private void InitializeUI()
        {
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.RemoveProductService);

            // Turns off sorting on every column, including the icon column the designer set to
            // Automatic. Sorting would reorder rows away from the order of parrentCol and
            // rowProductIndex.
            for (int columnNo = 0; columnNo < m_dataGridRemoveSelection.Columns.Count; columnNo++)
            {
                m_dataGridRemoveSelection.Columns[columnNo].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Only the first load queries the installed products. Each one is unmarked so the
            // wizard starts with nothing selected, and the array is kept in the service so later
            // loads and the confirmation page read the same objects and marks.
            if (productWizardService.AvailableProductList == null)
            {
                ICurrentProducts currentProdMgr = CurrentProductsWrapper.GetInstance();
                IProductInformation[] availableProdList = currentProdMgr.GetCurrentSoftwaresProduct(false);
                foreach (var productInformation in availableProdList)
                {
                    productInformation.isProductMarked = false;
                }
                productWizardService.AvailableProductList = availableProdList;
            }
            m_dataGridRemoveSelection.Rows.Clear();
            IProductInformation[] productList = productWizardService.AvailableProductList;
            XMLProductInformation xmlProductInfo = XMLProductInformation.Instance;
            IProductInformation productInfo = null;
             IProductInformation parrentProduct = null;
             parrentCol = new List<Boolean>();
             rowProductIndex = new List<int>();
            if (productList != null && productList.Length > 0)
            {
                for (int index = 0; index < productList.Length; index++)
                {
                    productInfo = productList[index];
                    // Per-installation folder under the common application data folder, keyed by
                    // the product's InstallationGUID; both pack lookups below read from it.
                    String prodDirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\DORLEREX\UpdateManager\" + productList[index].InstallationGUID;
                    // Service-pack or isNsIndexPresent entries are shown using the pack
                    // information read from the folder. If that lookup returns null, productInfo
                    // becomes null and the product gets no row.
                    if ((productList[index].ProductVersion.ServicePackVersion > 0) || productList[index].isNsIndexPresent )
                    {
                        productInfo = xmlProductInfo.GetProductPack(prodDirPath);
                    }
                    else if (productInfo != null && productInfo.InstallationGUID != null)
                    {
                        // For other entries the folder's pack is read only to choose which XML
                        // file to try; if it is null, the list entry itself is shown.
                        parrentProduct = xmlProductInfo.GetProductPack(prodDirPath);

                        if (parrentProduct != null)
                        {
                            string productXmlPath;
                            // The file name is baseline SPON, SPSN and full version separated by
                            // spaces, so a baseline of A, an SPSN of B and a version of 1.0 give
                            // "A B 1.0.xml". DisplaySPSN() replaces the raw SPSN only when the
                            // parent is a product pack with an NSIdentificationNumber.
                            if (parrentProduct.NSIdentificationNumber != null && 
                                parrentProduct.SPPackageType == PackageType.ProductPack)
                            {
                                productXmlPath = prodDirPath + @"\" + productList[index].SPBaselineInfo.BaseLineSPON + " " + 
                                    productList[index].DisplaySPSN() + " " + 
                                    productList[index].ProductVersion.GetProductVersion() + ".xml";
                            }
                            else
                            {
                                productXmlPath = prodDirPath + @"\" + productList[index].SPBaselineInfo.BaseLineSPON + " " + productList[index].SPSN + " " + productList[index].ProductVersion.GetProductVersion() + ".xml";
                            }
                            // When the XML file yields product information it is shown instead of
                            // the list entry; otherwise the list entry is kept.
                            IProductInformation parentPatch = (IProductInformation)xmlProductInfo.GetXmlInfoFullPath(productXmlPath);
                            if (parentPatch != null)
                            {
                                productInfo = parentPatch;
                            }
                        }
                    }
                    // When a pack lookup returns null no row is added and no flag is recorded, so
                    // each row records the product list index that is given to SetProductSelection.
                    if (productInfo!=null)
                    {
                        // The icon follows the mark on the list entry, not on productInfo, because
                        // productInfo may be a pack or XML object that is only used here for
                        // display.
                        if (productList[index].isProductMarked)
                        {
                            // Plain product packs without an NSIdentificationNumber show SPON; all
                            // other rows show DisplaySPON().
                            if (productInfo.SPPackageType == PackageType.ProductPack && productInfo.NSIdentificationNumber == null)
                            {
                            m_dataGridRemoveSelection.Rows.Add(new Object[] { Resources.CheckboxSelected, productInfo.SPON,productInfo.ProductVersion.GetMajorMinorVersion() });
                            }
                            else
                            {
                                m_dataGridRemoveSelection.Rows.Add(new Object[] { Resources.CheckboxSelected, productInfo.DisplaySPON(), productInfo.ProductVersion.GetMajorMinorVersion() });
                            }
                           
                            // Stores the list index, not the row number, because skipped products
                            // make the two differ. For example, if product 0 gets no row, row 0
                            // maps to index 1.
                            rowProductIndex.Add(index);
                            parrentCol.Add(true);
                        }
                        else
                        {
                            if (productInfo.SPPackageType == PackageType.ProductPack && productInfo.NSIdentificationNumber == null)
                            {
                                m_dataGridRemoveSelection.Rows.Add(new Object[] { Resources.CheckboxNot_Selected, productInfo.SPON,productInfo.ProductVersion.GetMajorMinorVersion()});
                            }
                            else
                            {
                                m_dataGridRemoveSelection.Rows.Add(new Object[] { Resources.CheckboxNot_Selected, productInfo.DisplaySPON(), productInfo.ProductVersion.GetMajorMinorVersion() });
                            }
                            rowProductIndex.Add(index);
                            parrentCol.Add(false);
                        }
                    }
                }
            }
            // Restores the select-all state from an earlier visit. When this changes the check
            // state, the CheckStateChanged wiring runs m_chkSelectAll_CheckedChanged, which marks
            // every row as selected again.
            if (productWizardService.AllProductsSelected)
            {
                m_chkSelectAll.Checked = true;
            }
        }

        /// <summary>
        /// On page Load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after base.OnLoad so the grid is filled when the page loads; every handler
            // below relies on the lists it creates.
            InitializeUI();
        }

        /// <summary>
        /// On Check all btn clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // parrentCol is rebuilt to match the new state of every row. rowProductIndex is left
            // as is because the row order does not change.
            parrentCol.Clear();
            if (m_chkSelectAll.Checked)
            {
                // AllProductsSelected is set inside the loop, so with zero rows it keeps its
                // previous value.
                for (int i = 0; i < m_dataGridRemoveSelection.RowCount; i++)
                {
                    productWizardService.AllProductsSelected = true;
                    m_dataGridRemoveSelection.Rows[i].Cells[0].Value = Resources.CheckboxSelected;
                    productWizardService.SetProductSelection(rowProductIndex[i], true);
                    parrentCol.Add(true);

                }
            }
            else
            {
               for(int i = 0; i < m_dataGridRemoveSelection.RowCount; i++)
                {
                    productWizardService.AllProductsSelected = false;
                    
                    m_dataGridRemoveSelection.Rows[i].Cells[0].Value = Resources.CheckboxNot_Selected;
                    productWizardService.SetProductSelection(rowProductIndex[i], false);
                    parrentCol.Add(false);


                }
            }
        }

        /// <summary>
        /// Toggles one row's selection on a content click in any column, since no column check is
        /// made; header clicks arrive with RowIndex -1 and are ignored.
        /// </summary>
        private void m_dataGridRemoveSelection_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (parrentCol[e.RowIndex])
                {
                    m_dataGridRemoveSelection.Rows[e.RowIndex].Cells[0].Value = Resources.CheckboxNot_Selected;
                }
                else
                {
                    m_dataGridRemoveSelection.Rows[e.RowIndex].Cells[0].Value = Resources.CheckboxSelected;
                }
                // The flag is flipped after the icon is chosen from its old value and before it is
                // sent to the service, so the service, the icon and parrentCol agree.
                parrentCol[e.RowIndex] = !parrentCol[e.RowIndex];

                productWizardService.SetProductSelection(rowProductIndex[e.RowIndex], parrentCol[e.RowIndex]);
                // Deselecting a row clears select-all. The handler is detached first so that
                // unchecking the box does not also deselect every other row. Selecting the last
                // unselected row by hand does not check the box.
                if (!parrentCol[e.RowIndex])
                {
                    if (m_chkSelectAll.Checked)
                    {
                        m_chkSelectAll.CheckStateChanged -= m_chkSelectAll_CheckedChanged;
                        m_chkSelectAll.Checked = false;
                        productWizardService.AllProductsSelected = false;
                        m_chkSelectAll.CheckStateChanged += m_chkSelectAll_CheckedChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Called when page shown on screen
        /// </summary>
        /// <param name="displayInfo"></param>
        public override void ShowView(IViewInfo displayInfo)
        {
            // Registration comes before base.ShowView, so the select-all checkbox is registered by
            // the time the page is shown.
            registerControls();
            base.ShowView(displayInfo);
        }

        /// <summary>
        /// Register controls
        /// </summary>
        private void registerControls()
        {
            // Only the select-all checkbox is registered, under its ControlID, inside a Begin/End
            // pair; unregisterControls removes it with the same ID.
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginRegistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().RegisterControl(m_chkSelectAll.ControlID, m_chkSelectAll);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndRegistration();
        }

        /// <summary>
        /// UnRegister controls
        /// </summary>
        public override void DestroyView()
        {
            // Unregisters before base.DestroyView, in the reverse order of ShowView.
            unregisterControls();
            base.DestroyView();
        }


        /// <summary>
        /// UNRegister controls
        /// </summary>
        private void unregisterControls()
        {
            WorkContext.Services.GetService<IAvsControlRegistration>().BeginUnregistration();
            WorkContext.Services.GetService<IAvsControlRegistration>().UnregisterControl (m_chkSelectAll.ControlID);
            WorkContext.Services.GetService<IAvsControlRegistration>().EndUnregistration();
        }
    }
}
