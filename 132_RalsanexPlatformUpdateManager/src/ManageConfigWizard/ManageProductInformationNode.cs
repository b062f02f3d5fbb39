using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager.ManageConfigWizard
{
    /// <summary>
    /// This class define properties of single Node which include "Products" containing base products which
    /// can not be installed  
    /// </summary>
    public class ManageProductInformationNode
    {
        /// <summary>
        /// One grid row in the manage-configuration view. A parent row stands for a family and a
        /// child row for a specific product version.
        /// </summary>
        private string m_SPON;
        private string m_displaySPON;
        private IProductVersion m_version;
        private int m_noOfChild;
        private ManageProductInformationNodeType m_nodeType;
        private int m_parentID;
        private bool isProductSelected;
        /// <summary>
        /// This is the product's index in the source array. It is shared by the parent and child
        /// rows of the same product and is used as the key in the data model.
        /// </summary>
        private int m_productListIndex;
        /// <summary>
        /// The childs argument is overwritten by the grid's child-count pass, so the value given
        /// here only lasts until the grid is built.
        /// </summary>
        public ManageProductInformationNode(IProductInformation productInformation, ManageProductInformationNodeType nodeType, int parentID, int childs, int productIndex, bool isProductmarked)
        {
            m_nodeType = nodeType;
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
        public ManageProductInformationNodeType NodeType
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
        public bool IsProductSelectedForManageConfig
        {
            get
            {
                return isProductSelected;
            }
            set
            {
                // The data model is updated only for child rows and for standalone parents with no
                // children. A family parent with children only groups its rows and stands for no
                // product entry of its own.
                isProductSelected = value;
                    if ((NodeType == ManageProductInformationNodeType.ChildType)
                        ||
                        ((NodeType == ManageProductInformationNodeType.ParentType) && (NoOfChilds == 0))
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
    }
}
