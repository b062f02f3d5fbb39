/*
 * Pairs one product's information with a dependency status in a serializable object, whose two
 * values are fixed at construction and exposed read-only through its properties.
 */
using System;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// This class stores a dependent product and its status
    /// </summary>
    [Serializable]
    public class DependendProductinformation : IDependendProductinformation
    {
        private readonly IProductInformation m_ProductInformation;
        private readonly DependendProductStatus m_DependendProductStatus;

        /// <summary>
        /// Stores both arguments as given, with no null check, so a null product passes straight
        /// through to ProductInformation unchanged.
        /// </summary>
        public DependendProductinformation(IProductInformation productInformation, DependendProductStatus DependendProductStatus)
        {
            m_ProductInformation = productInformation;
            m_DependendProductStatus = DependendProductStatus;
        }

        public IProductInformation ProductInformation
        {
            get
            {
                return m_ProductInformation;
            }
        }

        public DependendProductStatus ProductStatus
        {
            get { return m_DependendProductStatus; }
        }
    }
}
