using System;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// This class stores product and staus as its data members 
    /// </summary>
    [Serializable]
    public class ProductSetupAction : IProductSetupAction
    {
        private readonly IProductInformation m_productInformation;
        private ProductActionStatus m_actionStatus;

        /// <summary>
        /// This constructor takes productinformation and status as its arguments
        /// </summary>
        /// <param name="pInfo">IProductInformation</param>
        /// <param name="status">ProductActionStatus</param>
        public ProductSetupAction(IProductInformation pInfo, ProductActionStatus status)
        {
            // The product is fixed at construction; only the action status can change later.
            m_productInformation = pInfo;
            m_actionStatus = status;
        }


        public IProductInformation ProductInformation
        {
            get
            {
                return m_productInformation;
            }
        }

        public ProductActionStatus ProductAction
        {
            get { return m_actionStatus; }
            set { m_actionStatus = value; }
        }
    }
}
