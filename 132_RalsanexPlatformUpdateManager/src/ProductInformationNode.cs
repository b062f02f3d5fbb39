using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    /// <summary>
    /// This class define properties of single Node which include "Products" containing base products which
    /// can not be installed  
    /// </summary>
    public class ProductInformationNode
    {
        /// <summary>
        /// One install-grid row. It keeps its source product so callers can reach the full product
        /// information.
        /// </summary>
        private string m_SPON;
        private string m_displaySPON;
        private IProductVersion m_version;
        private int m_noOfChild;
        private ProductInformationNodeType m_nodeType;
        private int m_parentID;
        /// <summary>
        /// This single flag is shared by IsProductSelected and IsProductSelectedForManageConfig.
        /// Setting either changes what both return.
        /// </summary>
        private bool isProductSelected;
        private int m_productListIndex;
        private readonly IProductWizardService productWizardService;

        private readonly IProductInformation productInformation;
        public ProductInformationNode(IProductInformation productInformation, ProductInformationNodeType nodeType, int parentID, int childs, int productIndex, bool isProductmarked,
            IProductWizardService productWizardService)
        {
            this.productInformation = productInformation;
            m_nodeType = nodeType;
            this.productWizardService = productWizardService;
            m_noOfChild = childs;
            m_parentID = parentID;
            m_version = productInformation.ProductVersion;
            m_SPON = productInformation.SPON;
            m_displaySPON = productInformation.DisplaySPON();
            m_productListIndex = productIndex;
            isProductSelected = isProductmarked;
        }

        /// <summary>
        /// Gets and sets the Product Information Node Type
        /// </summary>
        public ProductInformationNodeType NodeType
        {
            get
            {
                return m_nodeType;
            }
            set
            {
                m_nodeType = value;
            }
        }

        /// <summary>
        /// Gets and Sets the number childs in the specified children nade index
        /// </summary>
        public int NoOfChilds
        {
            get
            {
                return m_noOfChild;
            }
            set
            {
                m_noOfChild = value;
            }
        }

        /// <summary>
        /// Gets and Sets the Parent ID of the node
        /// </summary>
        public int ParentID
        {
            get
            {
                return m_parentID;
            }
            set
            {
                m_parentID = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the value indicating the product information node is marked
        /// </summary>
        public bool IsProductSelected
        {
            get
            {
                return isProductSelected;
            }
            set
            {
                // Only child rows and standalone parents are reported to the wizard service,
                // because a family parent with children stands for no product entry of its own.
                isProductSelected = value;
                if ((NodeType == ProductInformationNodeType.ChildType)
                    ||
                    ((NodeType == ProductInformationNodeType.ParentType) && (NoOfChilds == 0))
                    )
                {
                    productWizardService.SetProductSelection(m_productListIndex, value);
                }
            }
        }


        /// <summary>
        /// Gets and sets the value indicating the product information node for manage configuration is marked
        /// </summary>
        public bool IsProductSelectedForManageConfig
        {
            get
            {
                return isProductSelected;
            }
            set
            {
                // This uses the same flag as IsProductSelected, but it reports to
                // ManageConfigurationDataModel and not to the wizard service.
                isProductSelected = value;
                if ((NodeType == ProductInformationNodeType.ChildType)
                    ||
                    ((NodeType == ProductInformationNodeType.ParentType) && (NoOfChilds == 0))
                    )
                {
                    ManageConfigurationDataModel.SetProductSelStatus(m_productListIndex, value);
                }
            }
        }

        /// <summary>
        /// Gets and sets the product SPON of the given prodcut information node
        /// </summary>
        public string ProductSPON
        {
            get
            {
                return m_SPON;
            }
            set
            {
                m_SPON = value;
            }
        }

        public string DisplaySPON
        {
            get
            {
                return m_displaySPON;
            }
        }

        /// <summary>
        /// Gets and sets the Product Version of the prodcut information node
        /// </summary>
        public IProductVersion Version
        {
            get
            {
                return m_version;
            }
            set
            {
                m_version = value;
            }
        }

        /// <summary>
        /// Gets and sets the product Index on which the Prduct Information Node is added
        /// </summary>
        public int ProductListIndex
        {
            get
            {
                return m_productListIndex;
            }
            set
            {
                m_productListIndex = value;
            }
        }

        public IProductInformation ProductInformation
        {
            get
            {
                return productInformation;
            }
        }
    }
}
