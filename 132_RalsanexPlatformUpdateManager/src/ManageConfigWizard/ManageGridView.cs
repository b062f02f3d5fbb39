/*
 * Builds and maintains the row list for a grouped product grid used when managing a configuration,
 * and keeps each row's selection in step with what is installed or imported.
 * SetProductInformationGridView turns an ordered product array into parent rows, each followed by
 * its child rows, then collapses single-product groups into one standalone parent.
 * SetCurrentInformationGrid and setImportConfigurationGrid mark rows by matching installed or
 * imported products through isProductAvailable, and ToggleProductmarked applies a click to a row
 * and its group. These methods rely on the ParentID and NoOfChilds layout that the build step
 * leaves, so the build must run first.
 */
using System;
using System.Collections.Generic;
using UpdateManager.Definitions;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;

namespace Ralsanex.Platform.UpdateManager.ManageConfigWizard
{
    public class ManageGridView
    {
        /// <summary>
        /// Rows in display order. Each group is either a parent row, whose NoOfChilds holds its
        /// child count, followed by that many child rows with the same ParentID, or a lone parent
        /// row with NoOfChilds 0.
        /// </summary>
        private readonly List<ManageProductInformationNode> m_productInformations;
        /// <summary>
        /// Holds the ManageConfigurationWrapper instance fetched by the latest
        /// SetCurrentInformationGrid or ToggleProductmarked call; each of those calls fetches it
        /// again.
        /// </summary>
        private IManageConfiguration m_InstalledProducts; 

        public ManageGridView()
        {
            m_productInformations = new List<ManageProductInformationNode>();
        }

        
        /// <summary>
        /// Set the product information display grid view. This will refresh the display grid with the available products for installation
        /// </summary>
        /// <param name="productInformations">Products to be shown in the grid</param>
        public void SetProductInformationGridView(IProductInformation[] productInformations)
        {
            // Rebuilding starts from an empty list, so earlier rows and the selection flags held
            // on them are dropped.
            m_productInformations.Clear();
            // Placeholder previous product for the first isProductNew comparison; it is never
            // added as a row.
            IProductInformation lastProductInformation = new ProductInformation(string.Empty,
                                                                                "0.0.0.0",
                                                                                8);
            // current becomes the ParentID of the open group. manindex is the product's position
            // in the input array, which each node keeps as its ProductListIndex when it reports
            // its selection.
            int current = -1;
            int manindex = 0;
            foreach (IProductInformation productInformation in productInformations)
            {
                // Only neighbouring products are compared, so products of one group must already
                // be adjacent in the input.
                if (isProductNew(lastProductInformation, productInformation))
                {
                    current++;
                    // A new group gets a parent row and a first child row built from the same
                    // product, so both carry its SPON, version and ProductListIndex.
                    m_productInformations.Add(new ManageProductInformationNode(productInformation, ManageProductInformationNodeType.ParentType, current, 1, manindex, productInformation.isProductMarked));
                    m_productInformations.Add(new ManageProductInformationNode(productInformation, ManageProductInformationNodeType.ChildType, current, 1, manindex, productInformation.isProductMarked));
                }
                else
                    m_productInformations.Add(new ManageProductInformationNode(productInformation, ManageProductInformationNodeType.ChildType, current, 1, manindex, productInformation.isProductMarked));
                lastProductInformation = productInformation;
                manindex++;
            }

            // prevpar tracks the ParentID of the group being counted; its start value only has to
            // differ from every real ParentID, and those start at 0.
            int prevpar = -1010;

            int pos = 0;
            int no = 0;
            // Counting pass: each child gets its 1-based position in the group as NoOfChilds, and
            // the parent ends with the group's child count. Example: input A1, A2 (one group) then
            // B1 gives rows P0, A1, A2, P1, B1 with NoOfChilds 2, 1, 2, 1, 1.
            for (int i = 0; i < m_productInformations.Count; i++)
            {
                if (m_productInformations[i].NodeType == ManageProductInformationNodeType.ParentType)
                {
                    pos = i;
                    no = 0;
                    m_productInformations[i].NoOfChilds = no;
                    prevpar = m_productInformations[i].ParentID;
                }
                else if (prevpar == m_productInformations[i].ParentID)
                {
                    no++;
                    m_productInformations[i].NoOfChilds = no;
                    m_productInformations[pos].NoOfChilds = no;
                }
                else
                    prevpar = m_productInformations[i].ParentID;
            }

            // Collapse pass: a parent with a single child drops that child row and becomes a
            // standalone parent with NoOfChilds 0, which the toggle and selection code treat as a
            // row of its own. Continuing the example, B1's row is removed, leaving P0, A1, A2, P1
            // with P1 at 0.
            for (int i = 0; i < m_productInformations.Count; i++)
            {
                if (m_productInformations[i].NodeType == ManageProductInformationNodeType.ParentType && m_productInformations[i].NoOfChilds <= 1)
                {
                    m_productInformations[i].NoOfChilds = 0;
                    // After the removal, the next group's parent moves into index i + 1, which the
                    // loop visits next.
                    m_productInformations.RemoveAt(i + 1);
                }
            }
        }

        /// <summary>
        /// Marks or clears rows to match the installed products fetched from the service, depending
        /// on ManageConfigurationDataModel.CurrentConfigSelected; every installed product is
        /// compared with every row through isProductAvailable.
        /// </summary>
        public void SetCurrentInformationGrid()
        {

            m_InstalledProducts = ManageConfigurationWrapper.GetInstance();
            IProductInformation[] CurrentInstalledProduct = m_InstalledProducts.GetCurrentSoftwareProducts();

            int[] iStarendconnd;

            // Current configuration chosen: select each matching row and flag the installed
            // product as marked. Within a group only the parent and the last matching child stay
            // selected.
            if (ManageConfigurationDataModel.CurrentConfigSelected)
            {
                iStarendconnd = new int[2];

                foreach (IProductInformation currentProduct in CurrentInstalledProduct)
                {
                    foreach (ManageProductInformationNode pro in m_productInformations)
                    {
                        if (isProductAvailable(currentProduct, pro))
                        {
                            pro.IsProductSelectedForManageConfig = true;
                            currentProduct.isProductMarked = true;
                            // A child row, or a parent with children, needs its group reset. A top
                            // parent row with NoOfChilds 0 already stands alone.
                            if ((pro.NodeType == ManageProductInformationNodeType.ChildType) || ((pro.NodeType == ManageProductInformationNodeType.ParentType) && (pro.NoOfChilds > 0)))
                            {
                                int parID = pro.ParentID;
                                int startpoint = pro.ParentID;
                                int i = 0;

                                // The group's parent is the first row carrying this ParentID,
                                // because each group starts with its parent; a standalone parent
                                // finds itself.
                                foreach (ManageProductInformationNode prod in m_productInformations)
                                {
                                    if (prod.ParentID == startpoint)
                                        break;
                                    i++;
                                }



                                iStarendconnd[0] = i;
                                // Exclusive end of the group is the parent index plus its child
                                // count plus one. For P0 at index 0 with NoOfChilds 2, this covers
                                // rows 0 to 2.
                                iStarendconnd[1] = i + m_productInformations[i].NoOfChilds + 1;

                                // Clearing the whole group first means only the parent and the
                                // current row are selected after the next two lines. Each cleared
                                // child also reports false to ManageConfigurationDataModel through
                                // the node setter.
                                for (int j = iStarendconnd[0]; j < iStarendconnd[1]; j++)
                                    m_productInformations[j].IsProductSelectedForManageConfig = false;

                                // A parent row with children does not report through its setter,
                                // so only child rows carry the selection to
                                // ManageConfigurationDataModel.
                                this.ProductInformationNode[i].IsProductSelectedForManageConfig = true;
                                pro.IsProductSelectedForManageConfig = true;
                            }
                        }

                    }
                }



            }
            else
            {

                // Current configuration not chosen: every group holding an installed product is
                // cleared completely, parent included, and the installed product's mark is
                // cleared.
                iStarendconnd = new int[2];

                foreach (IProductInformation currentProduct in CurrentInstalledProduct)
                {
                    foreach (ManageProductInformationNode pro in m_productInformations)
                    {
                        if (isProductAvailable(currentProduct, pro))
                        {
                            int parID = pro.ParentID;
                            int startpoint = pro.ParentID;
                            int i = 0;

                            foreach (ManageProductInformationNode prod in m_productInformations)
                            {
                                if (prod.ParentID == startpoint)
                                    break;
                                i++;
                            }



                            // For a standalone parent NoOfChilds is 0, so the range holds only
                            // that row.
                            iStarendconnd[0] = i;
                            iStarendconnd[1] = i + m_productInformations[i].NoOfChilds + 1;

                            for (int j = iStarendconnd[0]; j < iStarendconnd[1]; j++)
                                m_productInformations[j].IsProductSelectedForManageConfig = false;

                            this.ProductInformationNode[i].IsProductSelectedForManageConfig = false;
                            pro.IsProductSelectedForManageConfig = false;
                            currentProduct.isProductMarked = false;

                        }

                    }
                }
            }


        }

        /// <summary>
        /// A row matches when SPON agrees ignoring case and the version strings are equal; the
        /// extra lists then decide. If both sides list hotfixes, any shared hotfix matches.
        /// Otherwise, if both list NS entries, any shared NS entry matches. Otherwise the row
        /// matches only when it lists neither.
        /// </summary>
        private bool isProductAvailable(IProductInformation currentProduct, ManageProductInformationNode pro)
        {
            if (currentProduct.SPON.ToLower().ToString() == pro.ProductSPON.ToLower().ToString()
                && currentProduct.ProductVersion.ToString() == pro.Version.ToString())
            {
                // When both sides have hotfixes and none is shared, the result is false; NS is not
                // checked.
                if (currentProduct.ProductVersion.HotFixes != null && currentProduct.ProductVersion.HotFixes.Length > 0
                    && pro.Version.HotFixes != null && pro.Version.HotFixes.Length > 0)
                {
                    foreach (string hf in currentProduct.ProductVersion.HotFixes)
                    {
                        if (pro.Version.HotFixes != null)
                        {
                            foreach (string hfId in pro.Version.HotFixes)
                            {
                                if (hf.ToString() == hfId.ToString())
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }
                else
                {
                    if (currentProduct.ProductVersion.NS != null && currentProduct.ProductVersion.NS.Length > 0
                        && pro.Version.NS != null && pro.Version.NS.Length > 0)
                    {

                        foreach (string hf in currentProduct.ProductVersion.NS)
                        {
                            if (pro.Version.NS != null)
                            {
                                foreach (string hfId in pro.Version.NS)
                                {
                                    if (hf.ToString() == hfId.ToString())
                                    {
                                        return true;
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Here the row matches only if it lists no hotfixes and no NS entries. An
                        // installed product with extra entries therefore still matches a bare row,
                        // while a row with entries fails.
                        if ((pro.Version.HotFixes == null || pro.Version.HotFixes.Length < 1) &&
                            (pro.Version.NS == null || pro.Version.NS.Length < 1))
                        {
                            return true;
                        }

                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Marks the rows that match the products of the configuration named by
        /// ManageConfigurationDataModel.importConfigurationName, after clearing every row's
        /// selection.
        /// </summary>
        public void setImportConfigurationGrid()
        {

            IManageConfiguration m_InstalledProducts = ManageConfigurationWrapper.GetInstance();

            ResultLoadConfiguration resultLoadConfiguration = m_InstalledProducts.LoadConfiguration(ManageConfigurationDataModel.importConfigurationName);

            // Clearing comes before marking, so only rows matching the loaded products end up
            // selected.
            RebuildProductIndex();
            IProductInformation[] CurrentInstalledProduct = resultLoadConfiguration.ConfigurationProducts;

            // No group reset happens here, so several children of one group can be selected. A
            // parent row with children shares SPON and version with its first child, so the two
            // match the same loaded products.
            foreach (IProductInformation currentProduct in CurrentInstalledProduct)
                foreach (ManageProductInformationNode pro in m_productInformations)
                {
                    if (isProductAvailable(currentProduct, pro))
                        pro.IsProductSelectedForManageConfig = true;
                }
        }



        /// <summary>
        /// Clears every row's selection. Child rows and standalone parents also report false to
        /// ManageConfigurationDataModel through the node setter.
        /// </summary>
        private void RebuildProductIndex()
        {
            foreach (ManageProductInformationNode node in m_productInformations)
            {
                node.IsProductSelectedForManageConfig = false;
            }
        }
        
        /// <summary>
        /// Gets a value indicating the count of Nodes in the product information node list
        /// </summary>
        public int Count
        {
            get
            {
                if (m_productInformations != null)
                    return m_productInformations.Count;

                return 0;
            }
        }

        /// <summary>
        /// Gets product information node from specified node index
        /// </summary>
        /// <value></value>
        public List<ManageProductInformationNode> ProductInformationNode
        {
            // Returns the internal list itself, so callers that change it change the grid;
            // ToggleProductmarked indexes into it by row position.
            get { return m_productInformations; }
        }

        /// <summary>
        /// checks if the product starts a new group in the grid
        /// </summary>
        /// <param name="product1"></param>
        /// <param name="product2"></param>
        /// <returns></returns>
        private bool isProductNew(IProductInformation product1, IProductInformation product2)
        {
            // A product that disallows multiple installation groups by SPON alone, compared
            // case-sensitively. Other products group by SPON with equal major and minor version.
            // Only the second product's flag is read.
            if (!product2.AllowMultipleInstallation)
            {
                if (product1.SPON == product2.SPON)
                    return false;
                return true;
            }
            else
            {
                if (product1.SPON == product2.SPON && product1.ProductVersion.MajorVersion == product2.ProductVersion.MajorVersion)
                    return !(product1.ProductVersion.MinorVersion == product2.ProductVersion.MinorVersion);
                return true;
            }
        }

        /// <summary>
        /// add new node to the node List
        /// </summary>
        /// <param name="node">Product information node to be added to the existing proudct information node list</param>
        public void AddNode(ManageProductInformationNode node)
        {
            // Appends without recomputing ParentID or NoOfChilds, so the group ranges used by
            // ToggleProductmarked depend on the caller keeping the layout consistent.
            m_productInformations.Add(node);
        }

        /// <summary>
        /// remove the selected product in node
        /// </summary>
        /// <param name="node">selected product information node to be removed from the product information node list</param>
        /// <returns>returns true if the node exists and removed; else returns false</returns>
        public bool RemoveNode(ManageProductInformationNode node)
        {
            // Removing a row shifts later indexes and leaves its parent's NoOfChilds unchanged.
            return m_productInformations.Remove(node);
        }

        /// <summary>
        /// Empties the rows without touching the selection already reported to
        /// ManageConfigurationDataModel.
        /// </summary>
        public void ClearNodeList()
        {
            m_productInformations.Clear();
        }

        /// <summary>
        /// Toggles the marked status of the node item in the grid
        /// </summary>
        /// <param name="nodeID">Grid node index for which mark status to be toggled</param>
        /// <returns>int Array with start position and end posttion items</returns>
        public int[] ToggleProductmarked(int nodeID)
        {
            // Holds the start and exclusive end row index of the range the click can affect: the
            // whole group for a child or header, or just the row for a standalone parent.
            int[] iStarendpos = new int[2];
            int parID = ((ManageProductInformationNode)ProductInformationNode[nodeID]).ParentID;
            
            if (m_productInformations[nodeID].NodeType == ManageProductInformationNodeType.ParentType)
            {
                // Standalone parent: flips its own flag. Example: clicking row 3 in P0, A1, A2, P1
                // returns 3 and 4.
                if (m_productInformations[nodeID].NoOfChilds == 0)//top parent
                {
                    m_productInformations[nodeID].IsProductSelectedForManageConfig = !(m_productInformations[nodeID].IsProductSelectedForManageConfig);
                    iStarendpos[0] = nodeID;
                    iStarendpos[1] = nodeID+1;
                }
                else
                {
                    // Group header: an unselected header selects itself and its first child; a
                    // selected header clears itself and every child. Example: clicking an
                    // unselected P0 with two children selects rows 0 and 1 and returns 0 and 3.
                    iStarendpos[0] = nodeID;
                    iStarendpos[1] = nodeID + m_productInformations[nodeID].NoOfChilds + 1;

                    if (!(this.ProductInformationNode[nodeID].IsProductSelectedForManageConfig))
                    {
                        m_productInformations[iStarendpos[0]].IsProductSelectedForManageConfig = true;
                        if (m_productInformations[iStarendpos[0]].NoOfChilds > 0)
                            m_productInformations[iStarendpos[0] + 1].IsProductSelectedForManageConfig = true;

                    }
                    else
                    {
                        for (int i = iStarendpos[0]; i < iStarendpos[1]; i++)//disable all
                        {
                            m_productInformations[i].IsProductSelectedForManageConfig = false;

                        }
                    }

                }
            }
            else
            {
                // Child row: locate the group's parent as the first row with the same ParentID.
                int i = 0;
                foreach (ManageProductInformationNode pro in m_productInformations)
                {
                    if (pro.ParentID == parID)
                        break;
                    i++;
                }

                iStarendpos[0] = i;
                iStarendpos[1] = i + m_productInformations[i].NoOfChilds + 1;
                // An unselected child clears the group, then selects the parent and itself, so one
                // child per group stays selected. Clicking a selected child keeps it selected and
                // only sets the parent again. Example: in P0, A1, A2, P1 with A1 selected,
                // clicking row 2 clears rows 0 to 2, selects rows 0 and 2, and returns 0 and 3.
                if (!(this.ProductInformationNode[nodeID].IsProductSelectedForManageConfig))
                {
                    for (int j = iStarendpos[0]; j < iStarendpos[1]; j++)
                        m_productInformations[j].IsProductSelectedForManageConfig = false;

                    this.ProductInformationNode[i].IsProductSelectedForManageConfig = true;
                    this.ProductInformationNode[nodeID].IsProductSelectedForManageConfig = true;
                }
                else
                {
                    this.ProductInformationNode[i].IsProductSelectedForManageConfig = true;
                }

            }

            // With the current configuration chosen, any installed product whose matching row is
            // now unselected turns CurrentConfigSelected off; nothing here turns it back on.
            if (ManageConfigurationDataModel.CurrentConfigSelected)
            {
                m_InstalledProducts = ManageConfigurationWrapper.GetInstance();
                IProductInformation[] CurrentInstalledProduct = m_InstalledProducts.GetCurrentSoftwareProducts();

                foreach (IProductInformation currentProduct in CurrentInstalledProduct)
                {
                    foreach (ManageProductInformationNode pro in m_productInformations)
                    {
                        if (isProductAvailable(currentProduct, pro))
                        {
                            if (!pro.IsProductSelectedForManageConfig)
                                ManageConfigurationDataModel.CurrentConfigSelected = false;
                        }
                    }
                }

            }
            return iStarendpos;

        }


        private void SetCurrentGridView()
        {
        }


        /// <summary>
        /// Returns true as soon as one of install's hotfixes equals the first entry of available's
        /// hotfix list. It returns false when install has none, when available has none, or when
        /// nothing matches; later entries of available are not compared.
        /// </summary>
        private bool IsHotFixInstalled(IProductVersion install, IProductVersion available)
        {
            // By default return false;
            bool isHFInstalled = false;

            if (install.HotFixes != null)
            {
                foreach (string hotFixNumber in install.HotFixes)
                {
                    if (available.HotFixes == null || available.HotFixes.Length < 1)
                        return false;

                    // Found hotfix
                    if (hotFixNumber.Equals(available.HotFixes[0]))
                        return true;
                }
            }

            return isHFInstalled;
        }

        /// <summary>
        /// Same rule as IsHotFixInstalled, applied to the NS lists.
        /// </summary>
        private static bool IsNSInstalled(IProductVersion install, IProductVersion available)
        {
            // By default return false;
            bool isNSInstalled = false;

            if (install.NS != null)
            {
                foreach (String nsNumber in install.NS)
                {
                    if (available.NS == null || available.NS.Length < 1)
                        return false;

                    // Found NS
                    if (nsNumber.Equals(available.NS[0]))
                        return true;
                }
            }

            return isNSInstalled;
        }
    }
}
