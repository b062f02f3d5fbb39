/*
 * Builds the grouped product grid used by the installation wizard and applies row clicks to
 * groups. SetProductInformationGridView groups an ordered product array into parent rows with
 * child rows and collapses single-product groups, as the manage-configuration grid does, but keys
 * groups on SPSN and seeds the first comparison with the baseline version of the wizard service's
 * selected baseline. ToggleProductmarked and ToggleProductMarkedForManageConfig apply the same
 * click rules but write through different node properties, so selection reaches either the wizard
 * service or ManageConfigurationDataModel. Both properties share one backing flag in each node, so
 * either toggle sees the state left by the other.
 */
using System.Collections.Generic;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    public class ProductInformationGridView
    {
        /// <summary>
        /// Rows in display order: a parent row with its child count, followed by its child rows, or
        /// a standalone parent row with NoOfChilds 0.
        /// </summary>
        private readonly List<ProductInformationNode> m_productInformations;
        /// <summary>
        /// Passed to every node, which forwards IsProductSelected changes to its
        /// SetProductSelection. It is also read for the selected baseline when the grid is built.
        /// </summary>
        private readonly IProductWizardService productWizardService;
        

        public ProductInformationGridView(IProductWizardService productWizardService)
        {
            m_productInformations = new List<ProductInformationNode>();
            this.productWizardService = productWizardService;
        }

        
        /// <summary>
        /// Set the product information display grid view. This will refresh the display grid with the available products for installation
        /// </summary>
        /// <param name="productInformations">Products to be shown in the grid</param>
        public void SetProductInformationGridView(IProductInformation[] productInformations)
        {
            // Rebuilding discards all earlier rows and the selection flags held on them.
            m_productInformations.Clear();
            // Placeholder previous product for the first isProductNew comparison, never added as a
            // row. Building it reads SelectedBaseLineInfo, so the service needs a selected
            // baseline before this method runs.
            IProductInformation lastProductInformation = new ProductInformation(string.Empty,
                                                                                "0.0.0.0",
                                                                                productWizardService.SelectedBaseLineInfo.BaseLineVersion);
            // current becomes each group's ParentID. manindex is the product's input position,
            // which both the parent and the first child keep as ProductListIndex.
            int current = -1;
            int manindex = 0;
            foreach (IProductInformation productInformation in productInformations)
            {
                // Only neighbouring products are compared, so products of one group must be
                // adjacent in the input.
                if (isProductNew(lastProductInformation, productInformation))
                {
                    current++;
                    m_productInformations.Add(new ProductInformationNode(productInformation, ProductInformationNodeType.ParentType, current, 1, manindex, productInformation.isProductMarked, productWizardService));
                    m_productInformations.Add(new ProductInformationNode(productInformation, ProductInformationNodeType.ChildType, current, 1, manindex, productInformation.isProductMarked, productWizardService));
                }
                else
                    m_productInformations.Add(new ProductInformationNode(productInformation, ProductInformationNodeType.ChildType, current, 1, manindex, productInformation.isProductMarked, productWizardService));
                lastProductInformation = productInformation;
                manindex++;
            }

            int prevpar = -1010;

            int pos = 0;
            int no = 0;
            // Counting pass: each parent ends with its group's child count, and each child holds
            // its 1-based position. Example: X1, X2 of one group then Y1 give rows P0, X1, X2, P1,
            // Y1 with counts 2, 1, 2, 1, 1.
            for (int i = 0; i < m_productInformations.Count; i++)
            {
                if (m_productInformations[i].NodeType == ProductInformationNodeType.ParentType)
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

            // A parent with one child loses that child row and keeps NoOfChilds 0, becoming a
            // standalone row. In the example, Y1's row goes, leaving P0, X1, X2, P1.
            for (int i = 0; i < m_productInformations.Count; i++)
            {
                if (m_productInformations[i].NodeType == ProductInformationNodeType.ParentType && m_productInformations[i].NoOfChilds <= 1)
                {
                    m_productInformations[i].NoOfChilds = 0;
                    m_productInformations.RemoveAt(i + 1);
                }
            }

        }


        /// <summary>
        /// Renumbers ProductListIndex to each row's list position, replacing the input-array
        /// position set at build time; the nodes then report selection under the new numbers.
        /// </summary>
        private void RebuildProductIndex()
        {
            int index = 0;
            foreach (ProductInformationNode node in m_productInformations)
            {
                node.ProductListIndex = index;
                index++;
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
        public List<ProductInformationNode> ProductInformationNode
        {
            // Returns the internal list, not a copy; the toggles index into it by row position.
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
            // Products that disallow multiple installation group by SPSN ignoring case, and a null
            // SPSN on either side always starts a new group. Other products group by equal SPSN
            // (case-sensitive) with equal major and minor version.
            if (!product2.AllowMultipleInstallation)
            {
                if (product1.SPSN != null && product2.SPSN != null && 
                    product1.SPSN.ToLower() == product2.SPSN.ToLower())
                    return false;
                return true;
            }
            else
            {
                if (product1.SPSN == product2.SPSN && product1.ProductVersion.MajorVersion == product2.ProductVersion.MajorVersion)
                    return !(product1.ProductVersion.MinorVersion == product2.ProductVersion.MinorVersion);
                return true;
            }
        }

        /// <summary>
        /// add new node to the node List
        /// </summary>
        /// <param name="node">Product information node to be added to the existing proudct information node list</param>
        public void AddNode(ProductInformationNode node)
        {
            // No regrouping happens here: ParentID and NoOfChilds are left as given, and the
            // toggle ranges depend on them.
            m_productInformations.Add(node);
        }

        /// <summary>
        /// remove the selected product in node
        /// </summary>
        /// <param name="node">selected product information node to be removed from the product information node list</param>
        /// <returns>returns true if the node exists and removed; else returns false</returns>
        public bool RemoveNode(ProductInformationNode node)
        {
            // Removing a row shifts later indexes and leaves the parent's NoOfChilds unchanged.
            return m_productInformations.Remove(node);
        }

        public void ClearNodeList()
        {
            m_productInformations.Clear();
        }

        /// <summary>
        /// Toggles the marked status of the node item in the grid
        /// </summary>
        /// <param name="nodeID">Grid node index for which mark status to be toggled</param>
        /// <returns>int Array with start position and end posttion items</returns>
        public int[] ToggleProductMarkedForManageConfig(int nodeID)
        {
            // Same click rules as ToggleProductmarked, but each change goes through
            // IsProductSelectedForManageConfig and so reaches ManageConfigurationDataModel instead
            // of the wizard service. Returns the start and exclusive end row index of the affected
            // range.
            int[] iStarendpos = new int[2];
            int parID = ((ProductInformationNode)ProductInformationNode[nodeID]).ParentID;

            if (m_productInformations[nodeID].NodeType == ProductInformationNodeType.ParentType)
            {

                if (m_productInformations[nodeID].NoOfChilds == 0)//top parent
                {
                    m_productInformations[nodeID].IsProductSelectedForManageConfig = !(m_productInformations[nodeID].IsProductSelectedForManageConfig);
                    iStarendpos[0] = nodeID;
                    iStarendpos[1] = nodeID + 1;
                }
                else
                {
                    // Header with children: an unselected header selects itself and its first
                    // child; a selected one clears the header and all children, for example rows 0
                    // to 2 for a header at 0 with two children.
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
                // Child row: the group's parent is the first row with the same ParentID, and the
                // range runs to that parent's child count plus one.
                int i = 0;
                foreach (ProductInformationNode pro in m_productInformations)
                {
                    if (pro.ParentID == parID)
                        break;
                    i++;
                }

                iStarendpos[0] = i;
                iStarendpos[1] = i + m_productInformations[i].NoOfChilds + 1;
                // An unselected child clears the whole group, then selects the parent and itself,
                // leaving one selected child. A selected child stays selected, and only the parent
                // is set again.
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
            return iStarendpos;

        }


        /// <summary>
        /// Toggles the marked status of the node item in the grid
        /// </summary>
        /// <param name="nodeID">Grid node index for which mark status to be toggled</param>
        /// <returns>int Array with start position and end posttion items</returns>
        public int[] ToggleProductmarked(int nodeID)
        {
            // Wizard selection toggle with the same rules, written through IsProductSelected.
            // Child rows and standalone parents report to the wizard service under their
            // ProductListIndex; a header with children keeps the change to itself.
            int[] iStarendpos = new int[2];
            int parID = ((ProductInformationNode)ProductInformationNode[nodeID]).ParentID;

            if (m_productInformations[nodeID].NodeType == ProductInformationNodeType.ParentType)
            {

                if (m_productInformations[nodeID].NoOfChilds == 0)//top parent
                {
                    // Standalone parent: flips its own flag. Example: clicking row 3 in P0, X1,
                    // X2, P1 returns 3 and 4.
                    m_productInformations[nodeID].IsProductSelected = !(m_productInformations[nodeID].IsProductSelected);
                    iStarendpos[0] = nodeID;
                    iStarendpos[1] = nodeID + 1;
                }
                else
                {
                    iStarendpos[0] = nodeID;
                    iStarendpos[1] = nodeID + m_productInformations[nodeID].NoOfChilds + 1;

                    if (!(this.ProductInformationNode[nodeID].IsProductSelected))
                    {
                        m_productInformations[iStarendpos[0]].IsProductSelected = true;
                        if (m_productInformations[iStarendpos[0]].NoOfChilds > 0)
                            m_productInformations[iStarendpos[0] + 1].IsProductSelected = true;

                    }
                    else
                    {
                        for (int i = iStarendpos[0]; i < iStarendpos[1]; i++)//disable all
                        {
                            m_productInformations[i].IsProductSelected = false;

                        }
                    }
                }
            }
            else
            {
                int i = 0;
                foreach (ProductInformationNode pro in m_productInformations)
                {
                    if (pro.ParentID == parID)
                        break;
                    i++;
                }

                iStarendpos[0] = i;
                iStarendpos[1] = i + m_productInformations[i].NoOfChilds + 1;
                // Example: rows P0, X1, X2, P1 with X1 selected. Clicking row 2 clears rows 0 to 2
                // and selects rows 0 and 2, so the wizard service receives false for X1 and X2,
                // then true for X2.
                if (!(this.ProductInformationNode[nodeID].IsProductSelected))
                {
                    for (int j = iStarendpos[0]; j < iStarendpos[1]; j++)
                        m_productInformations[j].IsProductSelected = false;

                    this.ProductInformationNode[i].IsProductSelected = true;
                    this.ProductInformationNode[nodeID].IsProductSelected = true;
                }
                else
                {
                    this.ProductInformationNode[i].IsProductSelected = true;
                }

            }
            return iStarendpos;

        }
    }
}
